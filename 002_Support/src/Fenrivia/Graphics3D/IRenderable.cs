namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Marks an object that draws itself into a viewport, such as the legend of a contour.
    /// </summary>
    public interface IRenderable
    {
    }
}
