// Plays the Unity host's part: makes the objects a scene would hold, then runs frames.
//   dotnet run --project example -- astar [SEED]
//   dotnet run --project example -- wheel X,Y X,Y ...
using System;
using UnityEngine;

// Runs the scripts without Unity, in the mode named by the first argument: astar builds a flyer
// with a line, SmoothLookAt and AStarRunner, then steps 0.1 s frames while Host.Frame reports
// pending work; wheel replays pointer points through a SteeringWheel.
if (args.Length > 0 && args[0] == "astar")
{
	if (args.Length > 1)
		UnityEngine.Random.InitState(int.Parse(args[1]));
	Transform cube = new GameObject().transform;
	GameObject flyer = new GameObject();
	LineRenderer line = flyer.AddComponent<LineRenderer>();
	flyer.AddComponent<SmoothLookAt>();
	flyer.AddComponent<AStarRunner>().prefab = cube;
	// Counted before any frame, so the figure printed on frame 1 is the objects added during it.
	int objects = Host.objects.Count, frame = 0;
	while (Host.Frame(0.1f))
	{
		if (++frame == 1)
			Console.WriteLine($"cubes placed: {Host.objects.Count - objects}, line vertices: {line.positionCount}");
		// At 0.1 s a frame, every tenth frame is one second.
		if (frame % 10 == 0)
			Console.WriteLine($"{frame / 10} s: position {flyer.transform.position}, rotation {flyer.transform.rotation}");
	}
	Console.WriteLine($"ends at {flyer.transform.position}");
}
else if (args.Length > 1 && args[0] == "wheel")
{
	Screen.height = 1080;
	SteeringWheel wheel = new GameObject().AddComponent<SteeringWheel>();
	wheel.wheelTexture = new Texture2D(550, 550);
	// Once the points run out, frames go on at the last pointer position until the wheel is back
	// at 0.
	for (int i = 1; i < args.Length || wheel.GetAngle() != 0; i++)
	{
		if (i < args.Length)
		{
			string[] xy = args[i].Split(',');
			Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
		}
		// Host clears both flags after each frame, so the press lands on the first point and the
		// release on the last.
		Input.buttonDown = i == 1;
		Input.buttonUp = i == args.Length - 1;
		Host.Frame(0.1f);
		Console.WriteLine($"pointer {Input.mousePosition}, held {i < args.Length - 1}, angle {wheel.GetAngle()}");
	}
}
else
	Console.WriteLine("usage: astar [SEED] | wheel X,Y X,Y ...");
