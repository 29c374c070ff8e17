/*
 * Stores the settings of one light: kind, position, angle, distance, falloff, mode, shape, layer,
 * indices and handle bindings. Each of the five constructors passes the name "Default" to
 * NamedItem and sets the same defaults, and they differ only in how the position is given.
 * Two-dimensional inputs place the light at z = 0. The properties read and write their fields
 * directly, except that Falloff rejects values outside 0 to 1, and ToString shows the base Name2.
 */
using System;
using System.Collections.Generic;

namespace Support
{
    /// <summary>
    /// Data type that defines a light.
    /// </summary>
    internal class Light2 : NamedItem
    {
        private LightKind valKind;
        private Point3D valPosition;
        /// <summary>
        /// No constructor sets valIndices or valBindings, so both stay null until they are assigned
        /// through Indices and Bindings.
        /// </summary>
        private int[] valIndices;
        private double valAngle;
        private double valDistance;
        private double valFalloff;
        private LayerRef valMode;
        private DimensionStyle valShape;
        private DataSeries valLayer;
        private Dictionary<Handle, LayerMapping> valBindings;

        #region << CONSTRUCTORS (5) >>
        /// <summary>
        /// Constructor for class Light2.
        /// </summary>
        public Light2()
            : base("Default")
        {
            // These are the defaults every constructor shares: a point light at the origin with
            // falloff 1.0, angle 0.2 and distance 2.0. The constructors assign the fields
            // directly, so the Falloff range check is not run, although 1.0 is in range.
            this.valKind = LightKind.Point;
            this.valPosition = Point3D.Origin;
            this.valShape = DimensionStyle.ByLayer;
            this.valMode = LayerRef.Default;
            this.valLayer = DataSeries.EmptySeries;
            this.valFalloff = 1.0;
            this.valAngle = 0.2;
            this.valDistance = 2.0;
        }

        /// <summary>
        /// Constructor for class Light2.
        /// </summary>
        /// <param name="p0">Position 3d</param>
        public Light2(Point3D p0)
            : base("Default")
        {
            this.valKind = LightKind.Point;
            // The given point becomes the position, and the other settings match the parameterless
            // constructor.
            this.valPosition = p0;
            this.valShape = DimensionStyle.ByLayer;
            this.valMode = LayerRef.Default;
            this.valLayer = DataSeries.EmptySeries;
            this.valFalloff = 1.0;
            this.valAngle = 0.2;
            this.valDistance = 2.0;
        }

        /// <summary>
        /// Constructor for class Light2.
        /// </summary>
        /// <param name="p0">Position 2d</param>
        public Light2(Vector22 p0)
            : base("Default")
        {
            this.valKind = LightKind.Point;
            // A 2D position lies in the z = 0 plane; for example, (3, 4) becomes (3, 4, 0).
            this.valPosition = new Point3D(p0.X, p0.Y, 0.0);
            this.valShape = DimensionStyle.ByLayer;
            this.valMode = LayerRef.Default;
            this.valLayer = DataSeries.EmptySeries;
            this.valFalloff = 1.0;
            this.valAngle = 0.2;
            this.valDistance = 2.0;
        }

        /// <summary>
        /// Constructor for class Light2.
        /// </summary>
        /// <param name="x">X Position 3d</param>
        /// <param name="y">Y Position 3d</param>
        /// <param name="z">Z Position 3d</param>
        public Light2(double x, double y, double z)
            : base("Default")
        {
            this.valKind = LightKind.Point;
            // Builds the position from the three given coordinates.
            this.valPosition = new Point3D(x, y, z);
            this.valShape = DimensionStyle.ByLayer;
            this.valMode = LayerRef.Default;
            this.valLayer = DataSeries.EmptySeries;
            this.valFalloff = 1.0;
            this.valAngle = 0.2;
            this.valDistance = 2.0;
        }

        /// <summary>
        /// Constructor for class Light2.
        /// </summary>
        /// <param name="x">X Position 2d</param>
        /// <param name="y">Y Position 2d</param>
        public Light2(double x, double y)
            : base("Default")
        {
            this.valKind = LightKind.Point;
            // Two coordinates give a position with z = 0, as in the Vector22 constructor.
            this.valPosition = new Point3D(x, y, 0.0);
            this.valShape = DimensionStyle.ByLayer;
            this.valMode = LayerRef.Default;
            this.valLayer = DataSeries.EmptySeries;
            this.valFalloff = 1.0;
            this.valAngle = 0.2;
            this.valDistance = 2.0;
        }
        #endregion << CONSTRUCTORS >>

        #region << DATA & PROPERTIES (10) >>
        /// <summary>
        /// Position of the light
        /// </summary>
        public Point3D Position
        {
            set
            {
                this.valPosition = value;
            }
            get
            {
                return this.valPosition;
            }
        }
        /// <summary>
        /// List of indices
        /// </summary>
        public int[] Indices
        {
            set
            {
                // The array reference is stored as given, so later changes the caller makes to
                // that array show through this property.
                this.valIndices = value;
            }
            get
            {
                return this.valIndices;
            }
        }

        public double Angle
        {
            set
            {
                this.valAngle = value;
            }
            get
            {
                return this.valAngle;
            }
        }

        public double Distance
        {
            set
            {
                this.valDistance = value;
            }
            get
            {
                return this.valDistance;
            }
        }

        public double Falloff
        {
            set
            {
                // The range is inclusive, so 0.0 and 1.0 are accepted. A value such as 1.5 or -0.1
                // throws ArgumentOutOfRangeException and the old value stays.
                if (value < 0.0 || value > 1.0)
                {
                    throw new ArgumentOutOfRangeException("value", value, "The falloff is out of range.");
                }
                this.valFalloff = value;
            }
            get
            {
                return this.valFalloff;
            }
        }

        public LightKind Kind
        {
            set
            {
                this.valKind = value;
            }
            get
            {
                return this.valKind;
            }
        }

        public LayerRef Mode
        {
            set
            {
                this.valMode = value;
            }
            get
            {
                return this.valMode;
            }
        }

        public DimensionStyle Shape
        {
            set
            {
                this.valShape = value;
            }
            get
            {
                return this.valShape;
            }
        }

        public DataSeries Layer
        {
            set
            {
                this.valLayer = value;
            }
            get
            {
                return this.valLayer;
            }
        }

        public Dictionary<Handle, LayerMapping> Bindings
        {
            set
            {
                // The dictionary is stored by reference and is null until it is set.
                this.valBindings = value;
            }
            get
            {
                return this.valBindings;
            }
        }
        #endregion << DATA & PROPERTIES >>

        #region << METHODS (1) >>

        /// <summary>
        /// Represent the name of the light.
        /// </summary>
        /// <returns>Return the name of the light.</returns>
        public override string ToString()
        {
            return base.Name2;
        }

        #endregion << METHODS >>
    }
}
