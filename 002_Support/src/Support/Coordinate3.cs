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
            string[] j = new string[] {Graphics3DManifestLoaderAlt.hyh(9500), x.ToString(FormatStrings.nff), ",", y.ToString(FormatStrings.nff), ",", z.ToString(FormatStrings.nff), " }"};
            return String.Concat(j);
        }
        internal double LengthSquared
        {
            get {
                return x * x + y * y + z * z;
            }
        }
    }
}
