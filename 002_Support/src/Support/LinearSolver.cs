namespace Support
{
    /// <summary>
    /// Solves 3×3 linear systems.
    /// </summary>
    internal class LinearSolver
    {
        /// <summary>
        /// Solves m·x = v by Cramer's rule. A singular m gives infinite or NaN components.
        /// </summary>
        /// <param name="m">The coefficients</param>
        /// <param name="v">The right-hand side</param>
        /// <returns>The solution x</returns>
        public static Coordinate3 Solve(Matrix32 m, Coordinate3 v)
        {
            double det = m.Determinant;
            // Each unknown is the determinant with its column replaced by v, over det.
            Matrix32 mx = new Matrix32(v.X, m.M12, m.M13, v.Y, m.M22, m.M23, v.Z, m.M32, m.M33);
            Matrix32 my = new Matrix32(m.M11, v.X, m.M13, m.M21, v.Y, m.M23, m.M31, v.Z, m.M33);
            Matrix32 mz = new Matrix32(m.M11, m.M12, v.X, m.M21, m.M22, v.Y, m.M31, m.M32, v.Z);
            return new Coordinate3(mx.Determinant / det, my.Determinant / det, mz.Determinant / det);
        }
    }
}
