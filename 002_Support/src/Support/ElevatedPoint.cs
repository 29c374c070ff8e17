/*
 * Pairs a 2D Vector22 position with a separate elevation. The five constructors differ only in
 * which of the two they accept. Each constructor without an elevation argument reads its default
 * from a loaded value under its own key, and the parameterless one also starts the position at
 * Vector22.Zero. Both properties are plain get/set with no checks.
 */
namespace Support {
    internal class ElevatedPoint {
        private Vector22 position;
        private double elevation;

        public ElevatedPoint() {
            position = Vector22.Zero;
            elevation = Graphics3DManifestLoader.GetDouble(73974);
        }

        public ElevatedPoint(double x, double y) {
            position = new Vector22(x, y);
            elevation = Graphics3DManifestLoader.GetDouble(73982);
        }

        public ElevatedPoint(double x, double y, double elevation) {
            position = new Vector22(x, y);
            this.elevation = elevation;
        }

        public ElevatedPoint(Vector22 position) {
            this.position = position;
            elevation = Graphics3DManifestLoader.GetDouble(73990);
        }

        public ElevatedPoint(Vector22 position, double elevation) {
            this.position = position; this.elevation = elevation;
        }

        public Vector22 Position {
            get { return position; }
            set { position = value; }
        }

        public double Elevation {
            get { return elevation; }
            set { elevation = value; }
        }
    }
}
