namespace Fenrivia.Graphics3D.Algorithm.Kriging
{
    /// <summary>
    /// Simple kriging: the mean is taken as known, here the mean of the samples.
    /// </summary>
    internal static class SimpleKriging
    {
        /// <summary>
        /// Fills model.GridResults with the simple kriging estimate at every grid node.
        /// </summary>
        /// <remarks>
        /// Works with covariances C(h) = Nugget + Sill - γ(h) and solves C·w = c0 for each node;
        /// the estimate is m + Σ wi·(zi - m) with m the sample mean. Far from every sample the
        /// weights vanish and the estimate falls back to m.
        /// </remarks>
        internal static void getPerdictivePoint(Model model)
        {
            int n = model.SampleCount;
            double sill = model.Nugget + model.Sill;
            double mean = 0.0;
            for (int i = 0; i < n; i++)
                mean += model.Samples[i].Z_s;
            if (n > 0)
                mean /= n;

            double[,] a = new double[n, n];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                    a[i, j] = sill - OrdinaryKriging.Semivariance(model, OrdinaryKriging.Distance(model, i, j));
            }
            int[] perm = OrdinaryKriging.Decompose(a);

            double[] b = new double[n];
            OrdinaryKriging.ForEachNode(model, null, (x, y) =>
            {
                for (int i = 0; i < n; i++)
                    b[i] = sill - OrdinaryKriging.Semivariance(model, OrdinaryKriging.Distance(model, i, x, y));
                double[] w = OrdinaryKriging.Solve(a, perm, b);
                double z = mean;
                for (int i = 0; i < n; i++)
                    z += w[i] * (model.Samples[i].Z_s - mean);
                return z;
            });
        }
    }
}
