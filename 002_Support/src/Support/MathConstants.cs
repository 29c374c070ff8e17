namespace Support
{
    internal class MathConstants
    {
        /// <summary>
        /// These constants are π/180, 180/π, π/2 and 2π.
        /// </summary>
        public const double DegToRad = 0.017453292519943295;
        public const double RadToDeg = 57.29577951308232;
        public const double HalfPi = 1.5707963267948966;
        public const double TwoPi = 6.283185307179586;
        public MathConstants()
        {
        }

        /// <summary>
        /// The numbers 0 and 1 are fixed explicitly, so values stored as integers keep their
        /// meaning.
        /// </summary>
        public enum AngleUnit : int
        {
            Degrees = 0,
            Radians = 1
        }
    }
}
