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
        Guass = 3,
        /// <summary>
        /// The name the console menu of Model.Main uses; the spherical model.
        /// </summary>
        wa = Spher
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
        UniversalKriging = 3,
        /// <summary>
        /// Names Model.getPerdictivePoint switches on. Each has the code of the method it runs:
        /// IDW runs OrdinaryKriging, Kriging runs SimpleKriging and RBF runs the universal
        /// kriging of Delegates.
        /// </summary>
        IDW = OrdinaryKriging,
        Kriging = SimpleKriging,
        RBF = UniversalKriging
    }
}
