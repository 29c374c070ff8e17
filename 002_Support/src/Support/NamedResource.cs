/*
 * Holds a fixed name plus five Vector22 points and two Point3D edges, all freely settable. The
 * name is stored as given, with no null or empty check, and Name5, ToString and INamed.Name all
 * return it. The base constructor receives a loaded string instead of the name.
 */
using System;

namespace Support {
    internal class NamedResource : NamedItem, INamed {
        private readonly string name;
        private Vector22 primaryPoint;
        private Vector22 secondaryPoint;
        private Vector22 tertiaryPoint;
        private Vector22 quaternaryPoint;
        private Vector22 referencePoint;
        /// <summary>
        /// Point3D is a reference type (other code here assigns it null). These two fields have no
        /// initializer, so they stay null until set.
        /// </summary>
        private Point3D leftEdge;
        private Point3D rightEdge;

        public NamedResource(string name)
          : base(Graphics3DManifestLoaderAlt.GetString(15330)) {
            this.name = name;
        }

        /// <summary>
        /// Builds a new instance named from a loaded string on every read, so callers never share
        /// one default object.
        /// </summary>
        internal static NamedResource DefaultInstance {
            get { return new NamedResource(Graphics3DManifestLoaderAlt.GetString(17963)); }
        }

        public Vector22 PrimaryPoint {
            get { return primaryPoint; }
            set { primaryPoint = value; }
        }

        public Vector22 SecondaryPoint {
            get { return secondaryPoint; }
            set { secondaryPoint = value; }
        }

        public Vector22 TertiaryPoint {
            get { return tertiaryPoint; }
            set { tertiaryPoint = value; }
        }

        public Vector22 QuaternaryPoint {
            get { return quaternaryPoint; }
            set { quaternaryPoint = value; }
        }

        public Vector22 ReferencePoint {
            get { return referencePoint; }
            set { referencePoint = value; }
        }
        
        public Point3D LeftEdge {
            get { return leftEdge; }
            set { leftEdge = value; }
        }        

        public Point3D RightEdge {
            get { return rightEdge; }
            set { rightEdge = value; }
        }        

        public String Name5 {
            get { return name; }
        }

        public override String ToString() {
            return name;
        }

        string INamed.Name {
            get { return name; }
        }
    }
}
