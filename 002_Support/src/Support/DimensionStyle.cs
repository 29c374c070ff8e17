/*
 * Describes a named style that carries a justification, a line weight and a bold flag. Its name is
 * fixed at construction. The constructor rejects a null or empty name and fills the other settings
 * with defaults. The two setters for reference values refuse null. Default and ByLayer build a
 * fresh instance on each read, so two reads give two distinct objects.
 */
using System;

namespace Support {
    internal class DimensionStyle : NamedItem, INamed {
        private static String defaultFontName;
        private readonly String styleName;
        private LayerRef justification;
        private bool isBold;
        private DataSeries lineWeight;

        /// <summary>
        /// The base receives a loaded string, not the style name. The style name lives only in
        /// styleName, which is what StyleName, ToString and INamed.Name all return.
        /// </summary>
        public DimensionStyle(String name)
          : base(Graphics3DManifestLoaderAlt.GetString(9580)) {
            // Null and empty names are both refused, each with ArgumentNullException.
            if (String.IsNullOrEmpty(name)) {
                throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(13254));
            }
            styleName = name;
            justification = LayerRef.Standard;
            lineWeight = DataSeries.LabeledSeries;
            isBold = Graphics3DManifestLoader.GetInt32(73942) != 0;
        }

        /// <summary>
        /// Each read constructs a new instance, so a change made to one returned object does not
        /// reach the next read.
        /// </summary>
        public static DimensionStyle Default {
            get { return new DimensionStyle(Graphics3DManifestLoaderAlt.GetString(3801)); }
        }

        /// <summary>
        /// A new "ByLayer" style on every read.
        /// </summary>
        public static DimensionStyle ByLayer {
            get { return new DimensionStyle("ByLayer"); }
        }

        /// <summary>
        /// Static and shared by every instance. The field has no initializer, so reads return null
        /// until a value is set.
        /// </summary>
        internal static String DefaultFontName {
            set { defaultFontName = value; }
            get { return defaultFontName; }
        }

        public DataSeries LineWeight {
            get { return lineWeight; }
            // Null is refused with NullReferenceException, not with the ArgumentNullException the
            // constructor uses. Justification below follows the same rule.
            set {
                if (value == null) {
                    throw new System.NullReferenceException(Graphics3DManifestLoaderAlt.GetString(3853));
                }
                lineWeight = value;
            }
        }

        public LayerRef Justification {
            get { return justification; }
            set {
                if (value == null) {
                    throw new System.NullReferenceException(Graphics3DManifestLoaderAlt.GetString(3853));
                }
                justification = value;
            }
        }

        public bool IsBold {
            get { return isBold; }
            set { isBold = value; }
        }

        public String StyleName {
            get { return styleName; }
        }

        public override String ToString() {
            return styleName;
        }

        string INamed.Name {
            get { return styleName; }
        }
    }
}
