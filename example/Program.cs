// Plays the Unity host's part: makes the objects a scene would hold, then runs frames.
//   dotnet run --project example -- astar [SEED]
//   dotnet run --project example -- wheel X,Y X,Y ...
using System;
using UnityEngine;

if (args.Length > 0 && args[0] == "astar")
{
	if (args.Length > 1)
		UnityEngine.Random.InitState(int.Parse(args[1]));
	Transform cube = new GameObject().transform;
	GameObject flyer = new GameObject();
	LineRenderer line = flyer.AddComponent<LineRenderer>();
	flyer.AddComponent<SmoothLookAt>();
	flyer.AddComponent<AStarRunner>().prefab = cube;
	int objects = Host.objects.Count, frame = 0;
	while (Host.Frame(0.1f))
	{
		if (++frame == 1)
			Console.WriteLine($"cubes placed: {Host.objects.Count - objects}, line vertices: {line.positionCount}");
		if (frame % 10 == 0)
			Console.WriteLine($"{frame / 10} s: position {flyer.transform.position}, rotation {flyer.transform.rotation}");
	}
	Console.WriteLine($"ends at {flyer.transform.position}");
}
else
	Console.WriteLine("usage: astar [SEED] | wheel X,Y X,Y ...");
