/*
 * Holds a point collection, an active subset with its segments, and a total, and measures the
 * closed path through the active points. The active state counts as unavailable while activePoints
 * is null: ActivePoints, ActiveSegments and Total all throw InvalidOperationException then.
 */
using System;
using System.Collections.Generic;

namespace Support {
    internal partial class PointGroup {
        private PointCollection points, activePoints;
        private List<PointEntity3> activeSegments;
        private double total;
        private bool disposed;

        public PointGroup() {
        }
        
        /// <summary>
        /// Finalizer; passes a loaded flag to the Dispose overload of this partial class.
        /// </summary>
        ~PointGroup() {
            Dispose(Graphics3DManifestLoader.GetInt32(75694) != 0);
        }

        public PointCollection Points {
            get { return points; }
            set { points = value; }
        }

        public PointCollection ActivePoints {
            get {
                if (activePoints == null) {
                    throw new System.InvalidOperationException(Graphics3DManifestLoaderAlt.GetString(18403));
                }
                return activePoints;
            }
        }

        public List<PointEntity3> ActiveSegments {
            get {
                // Guards on activePoints, not on activeSegments. Once activePoints is set, a null
                // activeSegments is returned as null.
                if (activePoints == null) {
                    throw new System.InvalidOperationException(Graphics3DManifestLoaderAlt.GetString(18403));
                }
                return activeSegments;
            }
        }

        public double Total {
            get {
                if (activePoints == null) {
                    throw new System.InvalidOperationException(Graphics3DManifestLoaderAlt.GetString(18403));
                }
                return total;
            }
        }

        /// <summary>
        /// Adds the distance between each pair of neighbouring active points, then one more
        /// distance from a point near the end back to a point near the start, which closes the
        /// loop. It has no null check, so reading it while activePoints is null throws
        /// NullReferenceException, not InvalidOperationException.
        /// </summary>
        public double PathLength {
            get {
                double length = Graphics3DManifestLoader.GetDouble(75698);

                for (int i = Graphics3DManifestLoader.GetInt32(75706); i < activePoints.Count - Graphics3DManifestLoader.GetInt32(75718); i += Graphics3DManifestLoader.GetInt32(75714)) {
                    length += activePoints[i].DistanceTo(activePoints[i + Graphics3DManifestLoader.GetInt32(75710)]);
                }

                length += activePoints[activePoints.Count - Graphics3DManifestLoader.GetInt32(75722)].DistanceTo(activePoints[Graphics3DManifestLoader.GetInt32(75726)]);

                return length;
            }
        }
    }
}
