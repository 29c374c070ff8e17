using System;
using System.Collections.Generic;
using netDxf.Entities;

namespace Support {
    /// <summary>
    /// Line entity whose EntityKind and ToString report Line. Length is stored separately and not
    /// computed from Start and End, so moving either endpoint leaves it unchanged.
    /// </summary>
    internal class Mesh : NamedItem, IEntity2 {
        private const EntityType MeshEntityType = netDxf.Entities.EntityType.Line;
        private LayerInfo start;
        private LayerInfo end;
        private double length;
        private LayerRef linetype;
        private DimensionStyle style;
        private DataSeries weight;
        private LayerInfo normal;
        private Dictionary<Handle, LayerMapping> extendedData;

        public Mesh(LayerInfo start, LayerInfo end)
          : base(Graphics3DManifestLoaderAlt.GetString(15638)) {
            this.start = start;
            this.end = end;
            length = Graphics3DManifestLoader.GetDouble(74006);
            style = DimensionStyle.Default;
            linetype = LayerRef.Default;
            weight = DataSeries.EmptySeries;
            normal = LayerInfo.UnitZ;
        }

        /// <summary>
        /// Both endpoints start at Zero and the normal starts at UnitZ.
        /// </summary>
        public Mesh()
          : base(Graphics3DManifestLoaderAlt.GetString(15638)) {
            start = LayerInfo.Zero;
            end = LayerInfo.Zero;
            length = Graphics3DManifestLoader.GetDouble(74014);
            style = DimensionStyle.Default;
            linetype = LayerRef.Default;
            weight = DataSeries.EmptySeries;
            normal = LayerInfo.UnitZ;
        }

        public LayerInfo Start {
            get { return start; }
            set { start = value; }
        }

        public LayerInfo End {
            get { return end; }
            set { end = value; }
        }

        public double Length {
            get { return length; }
            set { length = value; }
        }

        public LayerInfo Normal {
            get { return normal; }
            set {
                // A zero vector has no direction, so it is rejected before it is normalized.
                if (LayerInfo.AreEqual(LayerInfo.Zero, value)) {
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853),
                                                Graphics3DManifestLoaderAlt.GetString(3864));
                }
                // Stored after normalizing, so Normal holds the normalized form of the vector
                // given.
                value.Normalize();
                normal = value;
            }
        }

        public EntityType EntityKind {
            get { return netDxf.Entities.EntityType.Line; }
        }

        public LayerRef Linetype {
            get { return linetype; }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
                }
                linetype = value;
            }
        }

        public DimensionStyle Style {
            get { return style; }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
                }
                style = value;
            }
        }

        public DataSeries Weight {
            get { return weight; }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
                }
                weight = value;
            }
        }

        /// <summary>
        /// Null until assigned; neither constructor creates it.
        /// </summary>
        public Dictionary<Handle, LayerMapping> ExtendedData {
            get { return extendedData; }
            set { extendedData = value; }
        }

        public override String ToString() {
            return netDxf.Entities.EntityType.Line.ToString();
        }
    }
}
