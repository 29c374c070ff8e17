/*
 * Adds priority, pinning and comment data to a StyledItem. Construction only runs the StyledItem
 * setup, leaving the added fields at their defaults.
 */
namespace Support
{
    internal class PrioritizedItem : StyledItem
    {
        #region Public Fields

        public int Priority;
        public bool IsPinned = false;
        private StyledItem parent = null;
        public string Comment2 = "";

        #endregion

        #region Constructor and Destructor

        public PrioritizedItem()
        {
        }

        #endregion
    }
}
