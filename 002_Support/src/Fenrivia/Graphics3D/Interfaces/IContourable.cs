using Fenrivia.Graphics3D.Entities;

namespace Fenrivia.Graphics3D.Interfaces
{
    /// <summary>
    /// Defines the level-set interface
    /// </summary>
    public interface IContourable
    {
        // Properties
        Contour Contour { get; set; }
        /// <summary>
        /// Controls display independently of whether a Contour is assigned.
        /// </summary>
        bool ShowContour { get; set; }
    }
}
