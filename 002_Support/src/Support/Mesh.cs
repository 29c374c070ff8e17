/*
 * Holds a line-kind drawing entity between two Point3D ends, with layer, style, weight and normal
 * settings. These are exposed through its own properties and again, under other names, through
 * IEntity2. Both constructors give every field except extendedData a default, so ExtendedData
 * reads null until assigned. The reference setters reject null and the Normal setter rejects the
 * zero vector. The point and length setters accept any value.
 */
using System;
using System.Collections.Generic;
using netDxf.Entities;

namespace Support {
    internal class Mesh : NamedItem, IEntity2 {
        /// <summary>
        /// Returned by IEntity2.Kind. EntityKind and ToString use the same enum member directly, so
        /// all three agree.
        /// </summary>
        private const EntityType MeshEntityType = netDxf.Entities.EntityType.Line;
        private Point3D start;
        private Point3D end;
        /// <summary>
        /// Stored on its own: changing Start or End does not recompute it.
        /// </summary>
        private double length;
        private LayerRef linetype;
        private DimensionStyle style;
        private DataSeries weight;
        private Point3D normal;
        private Dictionary<Handle, LayerMapping> extendedData;

        public Mesh(Point3D start, Point3D end)
          : base(Graphics3DManifestLoaderAlt.GetString(15638)) {
            this.start = start;
            this.end = end;
            // Starts from a loaded value, not from the distance between start and end.
            length = Graphics3DManifestLoader.GetDouble(74006);
            style = DimensionStyle.Default;
            linetype = LayerRef.Default;
            weight = DataSeries.EmptySeries;
            normal = Point3D.UnitZ;
        }

        /// <summary>
        /// Same defaults as the two-point constructor, except that both ends are Point3D.Zero and
        /// the length is read under its own loaded key.
        /// </summary>
        public Mesh()
          : base(Graphics3DManifestLoaderAlt.GetString(15638)) {
            start = Point3D.Zero;
            end = Point3D.Zero;
            length = Graphics3DManifestLoader.GetDouble(74014);
            style = DimensionStyle.Default;
            linetype = LayerRef.Default;
            weight = DataSeries.EmptySeries;
            normal = Point3D.UnitZ;
        }

        public Point3D Start {
            get { return start; }
            set { start = value; }
        }

        public Point3D End {
            get { return end; }
            set { end = value; }
        }

        public double Length {
            get { return length; }
            set { length = value; }
        }

        public Point3D Normal {
            get { return normal; }
            set {
                // A zero normal is refused before Normalize runs. The test uses Point3D.AreEqual
                // against Point3D.Zero, not a reference comparison.
                if (Point3D.AreEqual(Point3D.Zero, value)) {
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853),
                                                Graphics3DManifestLoaderAlt.GetString(3864));
                }
                // The value is normalized before it is stored, so Normal reads back the normalized
                // vector.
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
        /// No default and no null check, so reads return null until a dictionary is assigned.
        /// </summary>
        public Dictionary<Handle, LayerMapping> ExtendedData {
            get { return extendedData; }
            set { extendedData = value; }
        }

        public override String ToString() {
            return netDxf.Entities.EntityType.Line.ToString();
        }

        #region IEntity2

        /// <summary>
        /// Explicit implementations under different names: Layer forwards to Linetype, LineType to
        /// Style, Color to Weight and XData to ExtendedData. Each goes through the public property,
        /// so the null checks above also apply to interface callers.
        /// </summary>
        netDxf.Entities.EntityType IEntity2.Kind
        {
            get { return MeshEntityType; }
        }

        LayerRef IEntity2.Layer
        {
            get { return Linetype; }
            set { Linetype = value; }
        }

        DimensionStyle IEntity2.LineType
        {
            get { return Style; }
            set { Style = value; }
        }

        DataSeries IEntity2.Color
        {
            get { return Weight; }
            set { Weight = value; }
        }

        System.Collections.Generic.Dictionary<Handle, LayerMapping> IEntity2.XData
        {
            get { return ExtendedData; }
            set { ExtendedData = value; }
        }

        #endregion
    }
}
