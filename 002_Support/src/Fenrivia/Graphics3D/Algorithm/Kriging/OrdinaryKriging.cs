using System;

namespace Fenrivia.Graphics3D.Algorithm.Kriging
{
    /// <summary>
    /// Ordinary kriging: the mean is unknown and the weights are made to sum to one.
    /// </summary>
    /// <remarks>
    /// Also holds the parts shared by the kriging variants: the semivariogram chosen by
    /// Model.Mode, the sample distances and an LU solver for the kriging system.
    /// </remarks>
    internal static class OrdinaryKriging
    {
        /// <summary>
        /// Fills model.GridResults with the ordinary kriging estimate at every grid node.
        /// </summary>
        /// <remarks>
        /// Solves [Γ 1; 1ᵀ 0]·[w; μ] = [γ0; 1] for each node, where Γ holds the semivariances
        /// between samples and γ0 those between the samples and the node; the estimate is Σ wi·zi.
        /// The matrix does not depend on the node, so it is factored once.
        /// </remarks>
        internal static void getPerdictivePoint(Model model)
        {
            int n = model.SampleCount;
            double[,] a = new double[n + 1, n + 1];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                    a[i, j] = Semivariance(model, Distance(model, i, j));
                a[i, n] = 1.0;
                a[n, i] = 1.0;
            }
            a[n, n] = 0.0;
            int[] perm = Decompose(a);

            double[] b = new double[n + 1];
            ForEachNode(model, null, (x, y) =>
            {
                for (int i = 0; i < n; i++)
                    b[i] = Semivariance(model, Distance(model, i, x, y));
                b[n] = 1.0;
                double[] w = Solve(a, perm, b);
                double z = 0.0;
                for (int i = 0; i < n; i++)
                    z += w[i] * model.Samples[i].Z_s;
                return z;
            });
        }

        /// <summary>
        /// The semivariance at distance dis for the model chosen by model.Mode; zero at zero
        /// distance. Modes other than Expon and Guass use the spherical model.
        /// </summary>
        internal static double Semivariance(Model model, double dis)
        {
            // The nugget is a jump just past zero, so a point paired with itself has none.
            if (dis == 0.0)
                return 0.0;
            switch (model.Mode)
            {
                case Modes.Expon:
                    return Model.ExponentialModel(model, dis);
                case Modes.Guass:
                    return Model.GaussianModel(model, dis);
                default:
                    return Model.SphericalModel(model, dis);
            }
        }

        /// <summary>
        /// The distance between samples i and j, read from the upper triangle that
        /// Model.getDistance fills.
        /// </summary>
        internal static double Distance(Model model, int i, int j)
        {
            return i <= j ? model.Distances[i, j] : model.Distances[j, i];
        }

        /// <summary>
        /// The distance in the x-y plane between sample i and the point (x, y).
        /// </summary>
        internal static double Distance(Model model, int i, double x, double y)
        {
            double dx = model.Samples[i].x - x;
            double dy = model.Samples[i].y - y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Calls estimate for every grid node and stores the node with its value in
        /// model.GridResults. Node (i, j) lies at (MinX + i·CellWidth, MinY + j·CellHeight) and is
        /// stored at (ResolutionY + 1)·i + j. The progress bar, when given, counts the nodes; a
        /// cancellation request stops the loop.
        /// </summary>
        internal static void ForEachNode(Model model, Entities.ProgressBar progressBar, Func<double, double, double> estimate)
        {
            int rows = model.ResolutionY + 1;
            int total = (model.ResolutionX + 1) * rows;
            if (progressBar != null)
            {
                progressBar.Minimum = 0;
                progressBar.Maximum = total;
            }
            for (int i = 0; i <= model.ResolutionX; i++)
            {
                for (int j = 0; j <= model.ResolutionY; j++)
                {
                    int k = rows * i + j;
                    double x = model.MinX + i * model.CellWidth;
                    double y = model.MinY + j * model.CellHeight;
                    model.GridResults[k].x = x;
                    model.GridResults[k].y = y;
                    model.GridResults[k].Z_s = estimate(x, y);
                }
                if (progressBar != null)
                {
                    if (progressBar.CancellationPending)
                    {
                        if (progressBar.doWorkArgs != null)
                            progressBar.Cancel = true;
                        return;
                    }
                    progressBar.Value = rows * (i + 1);
                }
            }
        }

        /// <summary>
        /// LU decomposition with partial pivoting, in place. Returns the row permutation.
        /// </summary>
        internal static int[] Decompose(double[,] a)
        {
            int n = a.GetLength(0);
            int[] perm = new int[n];
            for (int i = 0; i < n; i++)
                perm[i] = i;
            for (int k = 0; k < n; k++)
            {
                int pivot = k;
                for (int i = k + 1; i < n; i++)
                {
                    if (Math.Abs(a[i, k]) > Math.Abs(a[pivot, k]))
                        pivot = i;
                }
                if (pivot != k)
                {
                    for (int j = 0; j < n; j++)
                    {
                        double t = a[k, j];
                        a[k, j] = a[pivot, j];
                        a[pivot, j] = t;
                    }
                    int p = perm[k];
                    perm[k] = perm[pivot];
                    perm[pivot] = p;
                }
                // A zero pivot (coincident samples) leaves infinities or NaN in the results.
                for (int i = k + 1; i < n; i++)
                {
                    a[i, k] /= a[k, k];
                    double f = a[i, k];
                    if (f == 0.0)
                        continue;
                    for (int j = k + 1; j < n; j++)
                        a[i, j] -= f * a[k, j];
                }
            }
            return perm;
        }

        /// <summary>
        /// Solves the system factored by <see cref="Decompose"/> for the right-hand side b.
        /// </summary>
        internal static double[] Solve(double[,] lu, int[] perm, double[] b)
        {
            int n = perm.Length;
            double[] x = new double[n];
            for (int i = 0; i < n; i++)
            {
                double sum = b[perm[i]];
                for (int j = 0; j < i; j++)
                    sum -= lu[i, j] * x[j];
                x[i] = sum;
            }
            for (int i = n - 1; i >= 0; i--)
            {
                double sum = x[i];
                for (int j = i + 1; j < n; j++)
                    sum -= lu[i, j] * x[j];
                x[i] = sum / lu[i, i];
            }
            return x;
        }
    }
}
