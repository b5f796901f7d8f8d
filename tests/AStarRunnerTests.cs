/*
 * Plays a whole scene on the stub host: a cube prefab, and a flyer with a line, SmoothLookAt and
 * AStarRunner. It then checks the drawn line and the flyer's final pose.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace ScriptTests
{
	public class AStarRunnerTests
	{
		/// <summary>
		/// Floor maps a point to its cell. For example, (0.5, 0.5, 0.5) becomes (0, 0, 0).
		/// </summary>
		static (int, int, int) Cell(Vector3 v) => ((int)Math.Floor(v.x), (int)Math.Floor(v.y), (int)Math.Floor(v.z));

		static LineRenderer Fly(int seed)
		{
			// Clearing the scene and reseeding makes each seed replay the same scene.
			Host.objects.Clear();
			UnityEngine.Random.InitState(seed);
			// The cube is created first and the flyer second, so Skip(2) below keeps only the
			// instantiated cubes.
			Transform cube = new GameObject().transform;
			GameObject flyer = new GameObject();
			LineRenderer line = flyer.AddComponent<LineRenderer>();
			flyer.AddComponent<SmoothLookAt>();
			flyer.AddComponent<AStarRunner>().prefab = cube;
			// Frame returns false once no coroutine or Invoke is pending.
			while (Host.Frame(0.1f)) { }
			return line;
		}

		[Fact]
		public void FliesAlongTheDrawnPathBetweenTheCubesToTheFarCorner()
		{
			LineRenderer line = Fly(1);
			GameObject flyer = line.gameObject;

			Vector3[] points = Enumerable.Range(0, line.positionCount).Select(line.GetPosition).ToArray();
			Assert.Equal((0.5f, 0.5f, 0.5f), (points[0].x, points[0].y, points[0].z));
			Assert.Equal((19.5f, 19.5f, 19.5f), (points[^1].x, points[^1].y, points[^1].z));
			for (int i = 1; i < points.Length; i++)
			{
				Vector3 step = points[i] - points[i - 1];
				// Each step moves -1, 0 or 1 along every axis.
				Assert.All(new[] { step.x, step.y, step.z }, d => Assert.Contains(d, new[] { -1f, 0f, 1f }));
			}
			var cubes = Host.objects.Skip(2).Select(o => Cell(o.transform.position)).ToHashSet();
			Assert.NotEmpty(cubes);
			// Only interior points are checked, leaving out the start and the end.
			Assert.DoesNotContain(points[1..^1], p => cubes.Contains(Cell(p)));
			Assert.Equal(points[^1], flyer.transform.position);
			Assert.NotEqual(Quaternion.identity, flyer.transform.rotation);
		}

		[Fact]
		public void StaysAtTheStartWhenTheWallLeavesNoWayThrough()
		{
			LineRenderer line = Fly(14);
			// A single position means the line never left the start.
			Assert.Equal(1, line.positionCount);
			Assert.Equal(line.GetPosition(0), line.transform.position);
		}
	}
}
