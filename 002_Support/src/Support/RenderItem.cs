namespace Support
{
    internal class RenderItem : Drawable
    {
        #region Public Fields

        public FloatVector3 Position;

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
