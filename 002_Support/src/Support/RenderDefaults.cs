/*
 * Static, process-wide tunable values shared by all users of RenderDefaults. Enabled starts false
 * and the constants keep their declared values until code changes them.
 */
using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Base;

namespace Support
{
  partial class RenderDefaults
  {
    /// <summary>
    /// Static, so every reader of this flag sees the same value.
    /// </summary>
    internal static bool Enabled = false;
    internal static double DefaultAlpha = 0.001;
    internal static double DefaultBeta = 0.001;
    internal static double DefaultGamma = 0.00001;
    internal static double DefaultDelta = 0.001;
    internal static double DefaultEpsilon = 0.00001;
    internal static double DefaultZeta = 0.001;
    internal static double DefaultEta = 0.00001;
    internal static double DefaultTheta = 0.0001;
    internal static double DefaultIota = 0.001;
  }
}
