/*
 * A Drawable with one 3D position. Appearance builds a fresh Extents whose two points both equal
 * that position, describing a zero-size box at the item.
 */
namespace Support
{
    internal class RenderItem : Drawable
    {
        #region Public Fields

        public Fenrivia.Graphics3D.Base.Vector3f Position;

        #endregion

        #region Public Properties

        public override Extents Appearance
        {
            get
            {
                return new Extents()
                {
                    Point1 = this.Position,
                    Point2 = this.Position
                };
            }
        }

        #endregion

        #region Constructor and Destructor

        public RenderItem()
        {
        }

        #endregion
    }
}
