using System;

namespace Support
{
    class Coordinate3
    {
        double x;
        double y;
        double z;

        public Coordinate3()
        {
        }
        public Coordinate3(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public Coordinate3(Point3D v3)
        {
            x = v3.X;
            y = v3.Y;
            z = v3.Z;
        }

        /// <summary>
        /// XOR hash: permutations of the same values, such as (1,2,3) and (3,2,1), collide.
        /// </summary>
        public override int GetHashCode()
        {
            int xCode = x.GetHashCode();
            int yCode = y.GetHashCode();
            int zCode = z.GetHashCode();
            // returns 32 bit integer
            return (xCode ^ yCode ^ zCode);
        }

        public override bool Equals(object obj)
        {
            Coordinate3 other = obj as Coordinate3;
            if (other == null) return false;
            // Exact floating-point equality with no tolerance, matching the hash.
            return x == other.x && y == other.y && z == other.z;
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        public double Z
        {
            get { return z; }
            set { z = value; }
        }
        public double Length
        {
            get {
                return Math.Sqrt(x * x + y * y + z * z);
            }
            set {
                double len = Length;
                // Vectors below this length are left unchanged rather than divided by a near-zero
                // value.
                if(len < Graphics3DManifestLoader.xgi(109497)) return;
                // Rescales to the requested length: (3,4,0) set to 10 gives f=2 and (6,8,0).
                double f = value/len;
                x = f * x;
                y = f * y;
                z = f * z;
            }
        }

        public override String ToString()
        {
            string[] j = new string[] {Graphics3DManifestLoaderAlt.hyh(9500), x.ToString(FormatStrings.CoordinateFormat), ",", y.ToString(FormatStrings.CoordinateFormat), ",", z.ToString(FormatStrings.CoordinateFormat), " }"};
            return String.Concat(j);
        }
        /// <summary>
        /// Cross product a × b.
        /// </summary>
        internal static Coordinate3 Cross(Coordinate3 a, Coordinate3 b)
        {
            return new Coordinate3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        /// <summary>
        /// Dot product a · b.
        /// </summary>
        internal static double Dot(Coordinate3 a, Coordinate3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        /// <summary>
        /// Sum a + b.
        /// </summary>
        internal static Coordinate3 Add(Coordinate3 a, Coordinate3 b)
        {
            return new Coordinate3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        /// <summary>
        /// The vector scaled by s.
        /// </summary>
        internal static Coordinate3 Scale(double s, Coordinate3 v)
        {
            return new Coordinate3(s * v.x, s * v.y, s * v.z);
        }

        /// <summary>
        /// True when this vector and other do not span a plane: they are parallel within
        /// FormatStrings.Epsilon (sine of the angle), or either is zero.
        /// </summary>
        internal bool IsParallelTo(Coordinate3 other)
        {
            double lengths = Length * other.Length;
            if (lengths == 0.0) return true;
            return Cross(this, other).Length <= FormatStrings.Epsilon * lengths;
        }

        /// <summary>
        /// This vector scaled to unit length; the zero vector stays zero.
        /// </summary>
        internal Coordinate3 Normalized()
        {
            double len = Length;
            if (len == 0.0) return new Coordinate3(x, y, z);
            return new Coordinate3(x / len, y / len, z / len);
        }

        /// <summary>
        /// A unit vector perpendicular to this one, taken from the cross product with the axis
        /// this vector has the smallest component along.
        /// </summary>
        internal Coordinate3 Perpendicular()
        {
            Coordinate3 axis;
            double ax = Math.Abs(x), ay = Math.Abs(y), az = Math.Abs(z);
            if (ax <= ay && ax <= az) axis = new Coordinate3(1.0, 0.0, 0.0);
            else if (ay <= az) axis = new Coordinate3(0.0, 1.0, 0.0);
            else axis = new Coordinate3(0.0, 0.0, 1.0);
            return Cross(this, axis).Normalized();
        }

        /// <summary>
        /// The unit direction with its sign chosen so that the first nonzero component is
        /// positive, so opposite vectors give the same result.
        /// </summary>
        internal Coordinate3 CanonicalDirection()
        {
            Coordinate3 u = Normalized();
            bool flip = u.x != 0.0 ? u.x < 0.0 : (u.y != 0.0 ? u.y < 0.0 : u.z < 0.0);
            return flip ? Scale(-1.0, u) : u;
        }

        /// <summary>
        /// A copy of this vector.
        /// </summary>
        internal Coordinate3 Copy()
        {
            return new Coordinate3(x, y, z);
        }

        internal double LengthSquared
        {
            get {
                return x * x + y * y + z * z;
            }
        }
    }
}
