/*
 * A LabeledAttribute subclass with no additions. Its empty constructor still runs the base one, so
 * Selected starts true.
 */
namespace Support
{
    internal class LabeledAttributeCopy : LabeledAttribute
    {
        #region Constructor and Destructor

        public LabeledAttributeCopy()
        {
        }

        #endregion
    }
}
