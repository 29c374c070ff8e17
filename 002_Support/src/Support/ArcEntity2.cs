/*
 * Holds the data of an arc entity: a Point3D position kept as Layer4, a radius, start and end
 * angles, a thickness, a Point3D material, and three style references plus a handle dictionary.
 * Public properties guard some of these values: the radius must be positive, the material cannot
 * be exactly the origin, and the style references cannot be null. The explicit IEntity2 members
 * pass through to these public properties, so the same checks apply whichever way the arc is
 * reached. Both constructors set the style fields to the same defaults.
 */
using System;
using System.Collections.Generic;
using netDxf.Entities;

namespace Support
{
    internal class ArcEntity2 : NamedItem, IEntity2
    {
        #region private fields

        /// <summary>
        /// Kind6, IEntity2.Kind and ToString all report this one constant.
        /// </summary>
        private const EntityType TypeOfEntity = EntityType.Arc;
        private Point3D layer4;
        private double radius;
        private double startAngle;
        private double endAngle;
        private double thickness;
        private Point3D material;
        private LayerRef lineType;
        private DimensionStyle weight;
        private DataSeries transparency;
        /// <summary>
        /// Neither constructor assigns this field, so Properties and IEntity2.XData return null
        /// until a dictionary is set.
        /// </summary>
        private Dictionary<Handle, LayerMapping> properties;

        #endregion

        #region constructors

        /// <summary>
        /// Radius and angles are stored in the fields directly, so the positive-radius check in the
        /// Radius setter does not run here.
        /// </summary>
        public ArcEntity2(Point3D layer, double radius, double startAngle, double endAngle)
            : base(Graphics3DManifestLoaderAlt.hyh(15743))
        {
            layer4 = layer;
            this.radius = radius;
            this.startAngle = startAngle;
            this.endAngle = endAngle;
            thickness = Graphics3DManifestLoader.xgi(83819);
            weight = DimensionStyle.ByLayer;
            lineType = LayerRef.Default;
            transparency = DataSeries.EmptySeries;
            material = Point3D.DefaultScale;
        }

        /// <summary>
        /// Starts the position at Point3D.Origin and reads the numeric fields from
        /// Graphics3DManifestLoader.xgi lookups.
        /// </summary>
        public ArcEntity2()
            : base(Graphics3DManifestLoaderAlt.hyh(15743))
        {
            layer4 = Point3D.Origin;
            radius = Graphics3DManifestLoader.xgi(83827);
            startAngle = Graphics3DManifestLoader.xgi(83835);
            endAngle = Graphics3DManifestLoader.xgi(83843);
            thickness = Graphics3DManifestLoader.xgi(83851);
            weight = DimensionStyle.ByLayer;
            lineType = LayerRef.Default;
            transparency = DataSeries.EmptySeries;
            material = Point3D.DefaultScale;
        }

        #endregion

        #region public properties

        public Point3D Layer4
        {
            get => layer4;
            set => layer4 = value;
        }

        public double Radius
        {
            get => radius;
            set
            {
                // Zero and negative values, such as 0 or -1.5, throw ArgumentOutOfRangeException
                // with the rejected value as the message text.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException(Graphics3DManifestLoaderAlt.hyh(3853), value.ToString());
                radius = value;
            }
        }

        public double StartAngle
        {
            get => startAngle;
            set => startAngle = value;
        }

        public double EndAngle
        {
            get => endAngle;
            set => endAngle = value;
        }

        public double Thickness
        {
            get => thickness;
            set => thickness = value;
        }

        /// <summary>
        /// Throws when the value matches Point3D.wpa; the value's man() call runs before it is
        /// stored, so a throw from it leaves the old material in place.
        /// </summary>
        public Point3D Material
        {
            get => material;
            set
            {
                // Only a value exactly equal to Point3D.Origin is rejected; a value that is
                // nonzero but very close to it passes on to Normalize.
                if (Point3D.AreExactlyEqual(Point3D.Origin, value))
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853), Graphics3DManifestLoaderAlt.hyh(3864));
                value.Normalize();
                material = value;
            }
        }

        public EntityType Kind6 => TypeOfEntity;

        public LayerRef LineType4
        {
            get => lineType;
            set
            {
                // Null is rejected; IEntity2.Layer also writes through this setter.
                if (value == null)
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853));
                lineType = value;
            }
        }

        public DimensionStyle Weight
        {
            get => weight;
            set
            {
                if (value == null)
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853));
                weight = value;
            }
        }

        public DataSeries Transparency
        {
            get => transparency;
            set
            {
                if (value == null)
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853));
                transparency = value;
            }
        }

        public Dictionary<Handle, LayerMapping> Properties
        {
            get => properties;
            set => properties = value;
        }

        #endregion

        #region public methods

        public override string ToString()
        {
            return TypeOfEntity.ToString();
        }

        #endregion

        #region IEntity2

        netDxf.Entities.EntityType IEntity2.Kind
        {
            get { return TypeOfEntity; }
        }

        /// <summary>
        /// The explicit interface members map across as Layer to LineType4, LineType to Weight,
        /// Color to Transparency and XData to Properties.
        /// </summary>
        LayerRef IEntity2.Layer
        {
            get { return LineType4; }
            set { LineType4 = value; }
        }

        DimensionStyle IEntity2.LineType
        {
            get { return Weight; }
            set { Weight = value; }
        }

        DataSeries IEntity2.Color
        {
            get { return Transparency; }
            set { Transparency = value; }
        }

        /// <summary>
        /// This mapping adds no null check, unlike the other three interface members.
        /// </summary>
        System.Collections.Generic.Dictionary<Handle, LayerMapping> IEntity2.XData
        {
            get { return Properties; }
            set { Properties = value; }
        }

        #endregion
    }
}
