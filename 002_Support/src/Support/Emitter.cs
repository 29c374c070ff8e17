/*
 * Emitter is a Drawable that overrides Appearance to return its private Extents field; it also
 * holds tag, title and description fields and has only a parameterless constructor.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Support
{
    internal class Emitter : Drawable
    {
        private Extents appearance;
        private object tag;
        private string title;
        private string description;

        #region << CONSTRUCTORS (1) >>
        public Emitter()
        {

        }
        #endregion << CONSTRUCTORS >>

        #region << HIDDEN DATA & PROPERTIES (1) >>
        public override Extents Appearance
        {
            get { return appearance; }
        }
        #endregion << HIDDEN DATA & PROPERTIES >>
    }
}
