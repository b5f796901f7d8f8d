/*
 * Finds a route through a World's grid by A* over the six face neighbours, keeping open nodes in a
 * MinHeap ordered by path cost plus squared distance to the goal. FindPath searches from the goal
 * back to the start, so the returned node sits at the caller's start and its chain leads to the
 * goal; null means no route.
 */
namespace Tests
{
    public static class PathFinder
    {
        private class Surr
        {
            public Point3D Point;
            public int Cost;
            public Surr(int x, int y, int z)
            {
                this.Point = new Point3D(x, y, z);
                // A unit step costs 1, e.g. (0,1,0) gives 0+1+0.
                this.Cost = x * x + y * y + z * z;
            }
        }               


        private static Surr[] surrounding =
        {
            new Surr(0, 1, 0),new Surr(0, 0, 1),new Surr(-1, 0, 0),
            new Surr(1, 0, 0),new Surr(0, 0, -1),new Surr(0, -1, 0)
        };


        public static SearchNode FindPath(World world, Point3D start, Point3D end)
        {

            return FindPathReversed(world, end, start);
        }



        private static SearchNode FindPathReversed(World world, Point3D start, Point3D end)
        {
            SearchNode path = new SearchNode(start, 0, 0, null);
            MinHeap heap = new MinHeap();
            heap.Add(path);

            int length = world.Right;
            int height = world.Top;
            int depth = world.Back;

            bool[] visited = new bool[length * height * depth];

            // Cells flatten as X + (Y + Z*height)*length, so in a 20-cube (1,2,3) is 1 + 62*20 =
            // 1241; marking on queueing lets each cell enter the heap once.
            visited[start.X + (start.Y + (start.Z * height)) * length] = true;

            while (heap.HasNext())
            {
                SearchNode pathToGrow = heap.ExtractFirst();

                // Squared distance 3 or less means the goal touches this cell by face, edge or
                // corner, e.g. (18,18,18) to (19,19,19), so the goal node is linked on directly.
                if (pathToGrow.position.GetDistanceSquared(end) <= 3)
                {
                    return new SearchNode(end, pathToGrow.pathCost + 1, pathToGrow.cost + 1, pathToGrow);
                }
                else
                {
                    for (int i = 0; i < surrounding.Length; i++)
                    {
                        Surr s = surrounding[i];
                        Point3D v = new Point3D(pathToGrow.position, s.Point);
                        int checkedIndex = v.X + (v.Y + (v.Z * height)) * length;
                        if (world.PositionIsFree(v) && (!visited[checkedIndex]))
                        {
                            visited[checkedIndex] = true;

                            int pathCost = pathToGrow.pathCost + s.Cost;
                            int cost = pathCost + v.GetDistanceSquared(end);

                            SearchNode newPath = new SearchNode(v, cost, pathCost, pathToGrow);
                            heap.Add(newPath);
                        }
                    }
                }
            }
            return null;
        }
    }
}
