/*
 * Three internal helper types and an insert-style drawing record live here. EnumInfo only accepts
 * an enum type. StringValueAttribute holds a single read-only string. InsertEntity stores a
 * document reference, placement (position, normal, rotation, scale), drawing style references and
 * a list of InsertAttribute objects built from the document's attribute definitions. Its explicit
 * IEntity2 members forward to its public properties, so the setter checks apply either way.
 * PlaceholderEntity is an Entity subclass with no added behaviour.
 */
using System;

namespace Support {
    internal class EnumInfo {
        private readonly Type enumType;

        /// <summary>
        /// Throws ArgumentException for any non-enum type, with the type formatted into the
        /// message, so EnumType is an enum type on every constructed instance.
        /// </summary>
        public EnumInfo(Type enumType) {
            if (!enumType.IsEnum) {
                throw new ArgumentException(string.Format(Graphics3DManifestLoaderAlt.hyh(95634), enumType));
            }
            this.enumType = enumType;
        }

        public Type EnumType {
            get {
                return this.enumType;
            }
        }

        private static readonly System.Collections.Hashtable cache = new System.Collections.Hashtable();
    }


    /// <summary>
    /// Takes its string at construction and exposes it only through the read-only Value property.
    /// </summary>
    internal class StringValueAttribute : System.Attribute {
        public StringValueAttribute(string value) {
            this.value = value;
        }

        public string Value {
            get {
                return this.value;
            }
        }

        private readonly string value;
    }

    internal class InsertEntity : NamedItem, IEntity2 {
        /// <summary>
        /// A null document throws before any field is assigned. The attributes list gets one
        /// InsertAttribute per entry of document.AttributeDefinitions.Values, in that collection's
        /// enumeration order. This is the only place it is filled, so later changes to the
        /// document's definitions are not picked up.
        /// </summary>
        public InsertEntity(DxfDocument document, Point3D position) : base(Graphics3DManifestLoaderAlt.hyh(19718)) {
            if (document == null) {
                throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(95723));
            }
            this.document = document;
            this.position = position;
            this.normal = new Point3D(Graphics3DManifestLoader.xgi(124713), Graphics3DManifestLoader.xgi(124721), Graphics3DManifestLoader.xgi(124729));
            this.rotation = Graphics3DManifestLoader.xgi(124737);
            this.scale = Point3D.DefaultScale;
            this.lineType = DimensionStyle.ByLayer;
            this.layer = LayerRef.Default;
            this.lineWeight = DataSeries.EmptySeries;
            this.attributes = new System.Collections.Generic.List<InsertAttribute>();
            foreach (AttributeDefinition definition in document.AttributeDefinitions.Values) {
                this.attributes.Add(new InsertAttribute(definition));
            }
            this.extendedData = new Sentinel();
        }

        /// <summary>
        /// Matches the other constructor except that position starts at Point3D.Origin and normal
        /// and rotation are read from different stored values. Both constructors assign scale
        /// directly, so they skip the check in the Scale setter.
        /// </summary>
        public InsertEntity(DxfDocument document) : base(Graphics3DManifestLoaderAlt.hyh(19718)) {
            if (document == null) {
                throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(95723));
            }
            this.document = document;
            this.position = Point3D.Origin;
            this.normal = new Point3D(Graphics3DManifestLoader.xgi(124745), Graphics3DManifestLoader.xgi(124753), Graphics3DManifestLoader.xgi(124761));
            this.rotation = Graphics3DManifestLoader.xgi(124769);
            this.scale = Point3D.DefaultScale;
            this.lineType = DimensionStyle.ByLayer;
            this.layer = LayerRef.Default;
            this.lineWeight = DataSeries.EmptySeries;
            this.attributes = new System.Collections.Generic.List<InsertAttribute>();
            foreach (AttributeDefinition definition in document.AttributeDefinitions.Values) {
                this.attributes.Add(new InsertAttribute(definition));
            }
            this.extendedData = new Sentinel();
        }

        public System.Collections.Generic.List<InsertAttribute> Attributes {
            get {
                return this.attributes;
            }
        }

        public DxfDocument Document {
            get {
                return this.document;
            }
        }

        public Point3D Position {
            get {
                return this.position;
            }
            set {
                this.position = value;
            }
        }

        public Point3D Normal {
            get {
                return this.normal;
            }
            set {
                this.normal = value;
            }
        }

        public double Rotation {
            get {
                return this.rotation;
            }
            set {
                this.rotation = value;
            }
        }

        /// <summary>
        /// The setter rejects a value exactly equal to Point3D.Origin, calls Normalize on the
        /// incoming value, and then stores it.
        /// </summary>
        public Point3D Scale {
            get {
                return this.scale;
            }
            set {
                if (Point3D.AreExactlyEqual(Point3D.Origin, value)) {
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853), Graphics3DManifestLoaderAlt.hyh(3864));
                }
                value.Normalize();
                this.scale = value;
            }
        }

        internal Sentinel ExtendedData {
            get {
                return this.extendedData;
            }
        }

        /// <summary>
        /// The value is looked up through Graphics3DManifestLoader.hyd at each read. IEntity2.Kind
        /// instead returns the insertType constant, and nothing in this class ties the two
        /// together.
        /// </summary>
        public netDxf.Entities.EntityType EntityKind {
            get {
                return (netDxf.Entities.EntityType) Graphics3DManifestLoader.hyd(124705);
            }
        }

        /// <summary>
        /// This getter and setter are reached directly and through IEntity2.Layer, and null is
        /// rejected on both paths. LineType2 and LineWeight follow the same pattern.
        /// </summary>
        public LayerRef Layer2 {
            get {
                return this.layer;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853));
                }
                this.layer = value;
            }
        }

        public DimensionStyle LineType2 {
            get {
                return this.lineType;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853));
                }
                this.lineType = value;
            }
        }

        public DataSeries LineWeight {
            get {
                return this.lineWeight;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(3853));
                }
                this.lineWeight = value;
            }
        }

        /// <summary>
        /// Neither constructor assigns this dictionary, so it is null until set. Unlike the other
        /// setters, this one stores null without complaint.
        /// </summary>
        public System.Collections.Generic.Dictionary<Handle, LayerMapping> AttributeValues {
            get {
                return this.attributeValues;
            }
            set {
                this.attributeValues = value;
            }
        }

        /// <summary>
        /// Returns the name of an EntityType value obtained from a Graphics3DManifestLoader.hyd
        /// lookup, rather than from insertType.
        /// </summary>
        public override string ToString() {
            return ((netDxf.Entities.EntityType)Graphics3DManifestLoader.hyd(124709)).ToString();
        }

        private const netDxf.Entities.EntityType insertType = netDxf.Entities.EntityType.Insert;

        private readonly Sentinel extendedData;

        private LayerRef layer;

        private DimensionStyle lineType;

        private DataSeries lineWeight;

        private readonly DxfDocument document;

        private Point3D position;

        private Point3D normal;

        private double rotation;

        private Point3D scale;

        private readonly System.Collections.Generic.List<InsertAttribute> attributes;

        private System.Collections.Generic.Dictionary<Handle, LayerMapping> attributeValues;

        #region IEntity2

        /// <summary>
        /// Each explicit IEntity2 member forwards to the matching public property instead of a
        /// field, so any validation in the public setters also runs for callers that hold the
        /// interface.
        /// </summary>
        netDxf.Entities.EntityType IEntity2.Kind
        {
            get { return insertType; }
        }

        LayerRef IEntity2.Layer
        {
            get { return Layer2; }
            set { Layer2 = value; }
        }

        DimensionStyle IEntity2.LineType
        {
            get { return LineType2; }
            set { LineType2 = value; }
        }

        /// <summary>
        /// The interface's Color reads and writes LineWeight, so a null assigned through IEntity2
        /// throws the same way as a direct assignment.
        /// </summary>
        DataSeries IEntity2.Color
        {
            get { return LineWeight; }
            set { LineWeight = value; }
        }

        System.Collections.Generic.Dictionary<Handle, LayerMapping> IEntity2.XData
        {
            get { return AttributeValues; }
            set { AttributeValues = value; }
        }

        #endregion
    }

    /// <summary>
    /// Adds only a reservedFlags constant of zero to Entity, and its constructor does nothing
    /// beyond the base construction.
    /// </summary>
    internal class PlaceholderEntity : Fenrivia.Graphics3D.Entities.Entity {
        public PlaceholderEntity() {
        }

        internal const uint reservedFlags = 0u;
    }
}
