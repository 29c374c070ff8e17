namespace Fenrivia.Graphics3D.Algorithm.Kriging
{
    /// <summary>
    /// Defines the Kriging modes.
    /// </summary>
    public enum Modes
    { 
        /// <summary>
        /// Variogram model codes start at 1, so 0 is not a valid mode.
        /// </summary>
        Spher = 1,
        Expon = 2,
        Guass = 3
    }

    /// <summary>
    /// Defines the kriging methods
    /// </summary>
    public enum Methods
    {
        /// <summary>
        /// Method codes start at 1, so a default of 0 matches no method.
        /// </summary>
        SimpleKriging = 1,
        OrdinaryKriging = 2,
        UniversalKriging = 3
    }
}
