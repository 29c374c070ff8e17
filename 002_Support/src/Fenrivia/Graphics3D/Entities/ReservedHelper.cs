namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// The state block that Entity.CreateStateBlock hands out for a colour. No entity keeps any
    /// state in it, so it holds nothing.
    /// </summary>
    internal class ReservedHelper
    {
    }
}
