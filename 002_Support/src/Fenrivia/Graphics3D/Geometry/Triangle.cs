using Support;

namespace Fenrivia.Graphics3D.Geometry
{
    /// <summary>
    /// A triangle given by its three corner points, as used by the Support mesh and plane code.
    /// Not to be confused with the drawable <see cref="Fenrivia.Graphics3D.Entities.Triangle"/>.
    /// </summary>
    internal class Triangle
    {
        /// <summary>
        /// Gets or sets the first corner.
        /// </summary>
        internal Point3D Vertex1 { get; set; }

        /// <summary>
        /// Gets or sets the second corner.
        /// </summary>
        internal Point3D Vertex2 { get; set; }

        /// <summary>
        /// Gets or sets the third corner.
        /// </summary>
        internal Point3D Vertex3 { get; set; }
    }
}
