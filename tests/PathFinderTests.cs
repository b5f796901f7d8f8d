/*
 * Checks PathFinder.FindPath on 5x5x5 worlds by walking the returned node's next links. Host and
 * Input are static and shared with the other test classes, so parallel runs are turned off for the
 * assembly.
 */
using System.Collections.Generic;
using Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScriptTests
{
	public class PathFinderTests
	{
		static readonly Point3D Start = new Point3D(0, 0, 0), End = new Point3D(4, 4, 4);

		/// <summary>
		/// Collects positions until next is null; a null node gives an empty list.
		/// </summary>
		static List<Point3D> Chain(SearchNode node)
		{
			var chain = new List<Point3D>();
			for (; node != null; node = node.next)
				chain.Add(node.position);
			return chain;
		}

		[Fact]
		public void OpenWorldChainRunsFromStartToEndInFaceSteps()
		{
			List<Point3D> chain = Chain(PathFinder.FindPath(new World(5, 5, 5), Start, End));

			Assert.Equal(Start.ToArray(), chain[0].ToArray());
			Assert.Equal(End.ToArray(), chain[^1].ToArray());
			// The first step may be diagonal, with a squared distance of 1 to 3. Every later step
			// must be a face step, exactly 1.
			Assert.InRange(chain[0].GetDistanceSquared(chain[1]), 1, 3);
			for (int i = 2; i < chain.Count; i++)
				Assert.Equal(1, chain[i - 1].GetDistanceSquared(chain[i]));
		}

		[Fact]
		public void WallWithOneHoleIsCrossedThroughTheHole()
		{
			var world = new World(5, 5, 5);
			for (int x = 0; x < 5; x++)
				for (int y = 0; y < 5; y++)
					world.MarkPosition(new Point3D(x, y, 2), x != 3 || y != 1);

			List<Point3D> chain = Chain(PathFinder.FindPath(world, Start, End));

			Assert.Contains(chain, p => p.X == 3 && p.Y == 1 && p.Z == 2);
			Assert.All(chain, p => Assert.True(world.PositionIsFree(p)));
		}

		[Fact]
		public void EndShutInByBlockedCellsHasNoPath()
		{
			var world = new World(5, 5, 5);
			// These are the three in-world face neighbours of (4,4,4), so the test expects null.
			world.MarkPosition(new Point3D(3, 4, 4), true);
			world.MarkPosition(new Point3D(4, 3, 4), true);
			world.MarkPosition(new Point3D(4, 4, 3), true);

			Assert.Null(PathFinder.FindPath(world, Start, End));
		}
	}
}
