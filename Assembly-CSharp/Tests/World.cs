/*
 * Grid of blocked flags whose extents come from the array's dimensions. Every cell starts free,
 * because a new bool array holds false.
 */
namespace Tests
{
    public class World
    {
        private bool[,,] blocked;

        public World(int width, int height, int depth)
        {
            blocked = new bool[width, height, depth];
        }

        public int Right { get { return blocked.GetLength(0); } }
        public int Top { get { return blocked.GetLength(1); } }
        public int Back { get { return blocked.GetLength(2); } }

        /// <summary>
        /// There is no bounds check here, so a point outside the grid throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void MarkPosition(Point3D point, bool isBlocked)
        {
            blocked[point.X, point.Y, point.Z] = isBlocked;
        }

        /// <summary>
        /// False for a blocked cell and for every point outside the world.
        /// </summary>
        public bool PositionIsFree(Point3D point)
        {
            // The bounds tests come first so that && stops before the array read. In a 5x5x5
            // world, (5,0,0) fails because Right is 5.
            return point.X >= 0 && point.X < Right && point.Y >= 0 && point.Y < Top && point.Z >= 0 && point.Z < Back
                && !blocked[point.X, point.Y, point.Z];
        }
    }
}
