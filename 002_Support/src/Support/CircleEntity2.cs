/*
 * Holds a circle's data as plain fields behind properties, and exposes part of it through the
 * explicit IEntity2 interface under other names: Layer maps to Normal, LineType to LineType3,
 * Color to LineWeight, and XData to Handles. The Normal, LineType3 and LineWeight setters reject
 * null with ArgumentNullException, and the Color2 setter normalizes its value before storing it.
 * IEntity2.Kind returns the netDxf Circle entity type.
 */
namespace Support
{
    using System;
    using System.Collections.Generic;

    internal class CircleEntity2 : NamedItem, IEntity2
    {
        private const netDxf.Entities.EntityType CircleType = netDxf.Entities.EntityType.Circle;
        private Point3D layer3;
        private double radius;
        private double thickness;
        private DimensionStyle lineType3;
        private LayerRef normal;
        private DataSeries lineWeight;
        private Point3D color2;
        /// <summary>
        /// Neither constructor sets this field, so Handles and IEntity2.XData are null until
        /// something assigns them.
        /// </summary>
        private Dictionary<Handle, LayerMapping> handles;

        /// <summary>
        /// Layer3 starts at the origin, radius and thickness take loader defaults, and the
        /// reference-typed fields start at their shared defaults so their getters never return
        /// null.
        /// </summary>
        public CircleEntity2() : base(Graphics3DManifestLoaderAlt.hyh(15679))
        {
            this.layer3 = Point3D.Origin;
            this.radius = Graphics3DManifestLoader.xgi(128613);
            this.thickness = Graphics3DManifestLoader.xgi(128621);
            this.lineType3 = DimensionStyle.ByLayer;
            this.normal = LayerRef.Default;
            this.lineWeight = DataSeries.EmptySeries;
            this.color2 = Point3D.DefaultScale;
        }

        /// <summary>
        /// The radius b is stored without any range check, so a zero or negative value is accepted
        /// as it is.
        /// </summary>
        public CircleEntity2(Point3D a, double b) : base(Graphics3DManifestLoaderAlt.hyh(15679))
        {
            this.layer3 = a;
            this.radius = b;
            this.thickness = Graphics3DManifestLoader.xgi(128605);
            this.lineType3 = DimensionStyle.ByLayer;
            this.normal = LayerRef.Default;
            this.lineWeight = DataSeries.EmptySeries;
            this.color2 = Point3D.DefaultScale;
        }

        public Point3D Layer3
        {
            get
            {
                return layer3;
            }
            set
            {
                layer3 = value;
            }
        }

        public double Radius
        {
            get
            {
                return radius;
            }
            set
            {
                radius = value;
            }
        }

        public double Thickness
        {
            get
            {
                return thickness;
            }
            set
            {
                thickness = value;
            }
        }

        public Point3D Color2
        {
            get
            {
                return color2;
            }
            set
            {
                // Normalize runs on value before it is stored, so Color2 always holds the
                // normalized form of what was assigned.
                value.Normalize();
                color2 = value;
            }
        }

        public netDxf.Entities.EntityType Type
        {
            get
            {
                return (netDxf.Entities.EntityType)Graphics3DManifestLoader.hyd(128501);
            }
        }

        public LayerRef Normal
        {
            get
            {
                return normal;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853));
                }
                normal = value;
            }
        }

        public DimensionStyle LineType3
        {
            get
            {
                return lineType3;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853));
                }
                lineType3 = value;
            }
        }

        public DataSeries LineWeight
        {
            get
            {
                return lineWeight;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853));
                }
                lineWeight = value;
            }
        }

        public Dictionary<Handle, LayerMapping> Handles
        {
            get
            {
                return handles;
            }
            // Unlike the other reference-typed setters, this one accepts null.
            set
            {
                handles = value;
            }
        }

        public override string ToString()
        {
            return ((netDxf.Entities.EntityType)Graphics3DManifestLoader.hyd(128601)).ToString();
        }

        #region IEntity2

        /// <summary>
        /// These explicit members are reachable only through an IEntity2 reference and delegate to
        /// the public properties, so they share the same null checks.
        /// </summary>
        netDxf.Entities.EntityType IEntity2.Kind
        {
            get { return CircleType; }
        }

        LayerRef IEntity2.Layer
        {
            get { return Normal; }
            set { Normal = value; }
        }

        DimensionStyle IEntity2.LineType
        {
            get { return LineType3; }
            set { LineType3 = value; }
        }

        DataSeries IEntity2.Color
        {
            get { return LineWeight; }
            set { LineWeight = value; }
        }

        System.Collections.Generic.Dictionary<Handle, LayerMapping> IEntity2.XData
        {
            get { return Handles; }
            set { Handles = value; }
        }

        #endregion
    }
}
