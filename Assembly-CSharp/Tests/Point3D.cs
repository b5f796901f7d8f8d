/*
 * Integer grid cell with public, writable coordinates, used both as a position in the world and as
 * a neighbour offset.
 */
namespace Tests
{
    public class Point3D
    {
        public static readonly Point3D Zero = new Point3D(0, 0, 0);

        public int X;
        public int Y;
        public int Z;

        public Point3D(int x, int y, int z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        /// <summary>
        /// The sum a + b, as a cell plus a neighbour offset.
        /// </summary>
        public Point3D(Point3D a, Point3D b) : this(a.X + b.X, a.Y + b.Y, a.Z + b.Z)
        {
        }

        /// <summary>
        /// The result stays an integer. For example, (0,0,0) to (1,1,1) gives 3, and one face step
        /// gives 1.
        /// </summary>
        public int GetDistanceSquared(Point3D other)
        {
            int dx = X - other.X, dy = Y - other.Y, dz = Z - other.Z;
            return dx * dx + dy * dy + dz * dz;
        }

        /// <summary>
        /// Point3D does not override equality, so the tests compare these arrays to match
        /// coordinates.
        /// </summary>
        public int[] ToArray()
        {
            return new int[] { X, Y, Z };
        }
    }
}
