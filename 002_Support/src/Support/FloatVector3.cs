/*
 * Plain mutable value type holding three single-precision components, with a constructor that sets
 * all three.
 */
namespace Support
{
    internal struct FloatVector3
    {
        public float X;
        public float Y;
        public float Z;

        public FloatVector3(float x, float y, float z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }
    }
}
