/*
 * An ItemContainer subclass that adds a second label string and marks itself Selected when
 * constructed.
 */
namespace Support
{
    internal class LabeledAttribute : ItemContainer
    {
        #region Public Fields

        public string Label2 = "";

        #endregion

        #region Constructor and Destructor

        public LabeledAttribute()
        {
            this.Selected = true;
        }

        #endregion
    }
}
