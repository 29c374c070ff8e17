namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Orientation of the parallel and perspective view modes as three angles in degrees: the
    /// turn about the X axis, then about Y, then about Z. A derived view turns the angles into
    /// its rotation.
    /// </summary>
    internal abstract class ParallelViewSettings
    {
        private double rotationX;
        private double rotationY;
        private double rotationZ;

        /// <summary>
        /// Turn about the X axis, in degrees.
        /// </summary>
        public double RotationX
        {
            get { return rotationX; }
            set
            {
                rotationX = value;
                ApplyRotation();
            }
        }

        /// <summary>
        /// Turn about the Y axis, in degrees.
        /// </summary>
        public double RotationY
        {
            get { return rotationY; }
            set
            {
                rotationY = value;
                ApplyRotation();
            }
        }

        /// <summary>
        /// Turn about the Z axis, in degrees.
        /// </summary>
        public double RotationZ
        {
            get { return rotationZ; }
            set
            {
                rotationZ = value;
                ApplyRotation();
            }
        }

        /// <summary>
        /// Copies the three angles without rebuilding the rotation.
        /// </summary>
        protected void CopyAngles(ParallelViewSettings source)
        {
            rotationX = source.rotationX;
            rotationY = source.rotationY;
            rotationZ = source.rotationZ;
        }

        /// <summary>
        /// Rebuilds the rotation from the three angles after one of them changed.
        /// </summary>
        protected abstract void ApplyRotation();
    }
}
