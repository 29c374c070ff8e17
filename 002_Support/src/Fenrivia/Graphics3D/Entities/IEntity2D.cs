using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// An entity placed in the viewport's 2D screen space rather than in the 3D scene, such as a
    /// chart, an axes icon or a progress bar.
    /// </summary>
    public interface IEntity2D : IEntity, IInteractive
    {
    }
}
