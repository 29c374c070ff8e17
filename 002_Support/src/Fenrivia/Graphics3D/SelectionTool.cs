using System.Drawing;

namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Settings of the viewport's selection by pick: the size of the box, in pixels, searched
    /// around the pressed point.
    /// </summary>
    internal class SelectionTool
    {
        /// <summary>
        /// Width and height of the pick box, centred on the mouse point.
        /// </summary>
        internal Size PickBox;

        /// <summary>
        /// Sets the pick box back to its default of 5 by 5 pixels.
        /// </summary>
        internal void Initialize()
        {
            PickBox = new Size(5, 5);
        }
    }
}
