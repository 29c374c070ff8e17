/*
 * Models drawable scene items as a chain of classes. Drawable supplies shared fields, a change
 * event and virtual defaults; ItemContainer adds a child list; GridShape, ShapeBase, PathShape and
 * ExtrudedShape add grid, path and extrusion state; PenItem, LabeledItem and DefaultItem keep
 * their color in a Pen. PolylineEntity and LightweightPolylineEntity hold vertices, widths, flags
 * and style references. Their explicit IEntity2 and IShapedEntity members forward to the public
 * properties, so interface writes pass the same checks. Many defaults come from
 * Graphics3DManifestLoader and Graphics3DManifestLoaderAlt lookups by numeric key.
 * ContourResources creates one ResourceManager lazily and reads strings through it, with an
 * optional culture override.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using netDxf.Entities;

namespace Support
{
    /// <summary>
    /// Drawable item.
    /// </summary>
    internal partial class Drawable
    {
        public bool Selected;
        /// <summary>
        /// Owning session. GridShape.Children reads its ShowHidden flag, and a null Parent makes
        /// GridShape fall back to Items.
        /// </summary>
        public Session Parent;
        public string Label;
        public FlaggedEntity Style;
        public float Scale;
        public int Order;
        public string Tag;
        public string Comment;
        public bool IsEnabled;
        /// <summary>
        /// Backing delegate for Changed. The event accessors replace it with compare-and-swap loops
        /// instead of a lock.
        /// </summary>
        private ChangeHandler changed;

        /// <summary>
        /// Initializes a new instance of the <see cref="Drawable"/> class.
        /// </summary>
        public Drawable()
        {
            // Label, Scale and the enabled flag take their defaults from manifest-loader lookups
            // by numeric key. Tag and Comment start as empty strings rather than null.
            Label = Graphics3DManifestLoaderAlt.GetString(3773);
            Scale = Graphics3DManifestLoader.GetSingle(9251);
            Tag = "";
            Comment = "";
            // The looked-up integer is read as a boolean, so any nonzero value enables the item.
            IsEnabled = Graphics3DManifestLoader.GetInt32(9255) != 0;
        }

        /// <summary>
        /// Occurs when the item changes.
        /// </summary>
        public event ChangeHandler Changed
        {
            // Adds a handler without a lock. The accessor reads the current delegate, builds the
            // combined one and publishes it only if no other thread changed the field meanwhile;
            // otherwise it retries with the newer value.
            add
            {
                // Snapshot of the current list. Each retry starts from the value CompareExchange
                // last reported.
                ChangeHandler a = changed;
                ChangeHandler b;
                do
                {
                    b = a;
                    ChangeHandler c = (ChangeHandler)(Delegate.Combine(b, value));
                    // CompareExchange returns the value it found in changed. If that is not the
                    // snapshot b, another add or remove won the race and the loop repeats.
                    // Example: X reads A, Y swaps in A+h1, and X's exchange returns A+h1, which is
                    // not A, so X recombines from A+h1 and h1 is kept.
                    a = System.Threading.Interlocked.CompareExchange(ref changed, c, b);
                } while (a != (object)b);
            }
            // Same retry loop as add, using Delegate.Remove. Removing a handler that is not
            // subscribed leaves the list as it was.
            remove
            {
                ChangeHandler a = changed;
                ChangeHandler b;
                do
                {
                    b = a;
                    ChangeHandler c = (ChangeHandler)(Delegate.Remove(b, value));
                    a = System.Threading.Interlocked.CompareExchange(ref changed, c, b);
                } while (a != (object)b);
            }
        }

        /// <summary>
        /// Gets the appearance.
        /// </summary>
        public virtual Extents Appearance
        {
            // Base items report the palette's default extents. ItemContainer returns its Primary
            // field instead.
            get { return ColorPalette.DefaultExtents(); }
        }

        /// <summary>
        /// Gets/ sets the color of entity.
        /// </summary>
        public virtual System.Drawing.Color Color
        {
            // The base color is always the palette default, and assignments are discarded.
            // GridShape and PenItem override both accessors to keep a real color.
            get
            {
                return ColorPalette.DefaultColor;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets count of sub-items
        /// </summary>
        public virtual int ChildCount
        {
            get
            {
                // A plain Drawable reports a looked-up count rather than counting anything, since
                // its Children is null.
                return Graphics3DManifestLoader.GetInt32(9243);
            }
        }

        /// <summary>
        /// Gets the sub-item list.
        /// </summary>
        public virtual System.Collections.ArrayList Children
        {
            get
            {
                // Callers must handle null here. Among the shown classes, only ItemContainer and
                // its subclasses return a real list.
                return null;
            }
        }

        /// <summary>
        /// Gets the weight.
        /// </summary>
        public virtual float Weight
        {
            get
            {
                return Graphics3DManifestLoader.GetSingle(9247);
            }
        }

        /// <summary>
        /// Gets whether the item is ready.
        /// </summary>
        public bool IsReady => EvaluateReady();
    }

    /// <summary>
    /// Container of sub-items.
    /// </summary>
    internal class ItemContainer : Drawable
    {
        /// <summary>
        /// Extents returned by Appearance. Nothing in this class assigns it.
        /// </summary>
        public Extents Primary;
        /// <summary>
        /// Backing list for ChildCount and Children. It is untyped, so any object can be added and
        /// readers must cast.
        /// </summary>
        public System.Collections.ArrayList Items = new System.Collections.ArrayList();
        /// <summary>
        /// Revision starts from a looked-up value, and nothing shown here changes it afterwards.
        /// </summary>
        public int Revision = Graphics3DManifestLoader.GetInt32(9275);

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemContainer"/> class.
        /// </summary>
        public ItemContainer()
        {
        }

        /// <summary>
        /// Gets the appearance.
        /// </summary>
        public override Extents Appearance
        {
            get { return Primary; }
        }

        /// <summary>
        /// Gets count of sub-items
        /// </summary>
        public override int ChildCount
        {
            get
            {
                // Counts Items directly. GridShape overrides this again with CountChildren.
                return Items.Count;
            }
        }

        /// <summary>
        /// Gets the sub-item list.
        /// </summary>
        public override System.Collections.ArrayList Children
        {
            get
            {
                return Items;
            }
        }
    }

    /// <summary>
    /// Grid shape.
    /// </summary>
    internal partial class GridShape : ItemContainer
    {
        public System.Collections.ArrayList Segments;
        public bool IsClosed;
        private float depth;
        public int Sections;
        public float Spacing;
        public int Rows;
        public int Columns;
        protected bool IsFilled;
        protected int Quality;
        private float threshold;
        /// <summary>
        /// Points, Shading, pendingPoints, hiddenChildren and Fragments are created with the
        /// instance. Segments is left null until assigned.
        /// </summary>
        public System.Collections.ArrayList Points = new System.Collections.ArrayList();
        public DisplayItem Shading = new DisplayItem();
        /// <summary>
        /// Exposed only through PendingPoints, so callers can change its contents but cannot swap
        /// the list itself.
        /// </summary>
        private System.Collections.ArrayList pendingPoints = new System.Collections.ArrayList();
        private System.Collections.ArrayList hiddenChildren = new System.Collections.ArrayList();
        public System.Collections.ArrayList Fragments = new System.Collections.ArrayList();

        /// <summary>
        /// Initializes a new instance of the <see cref="GridShape"/> class.
        /// </summary>
        public GridShape()
        {
        }

        /// <summary>
        /// Gets/ sets the color of entity.
        /// </summary>
        public override System.Drawing.Color Color
        {
            get
            {
                // The color lives on the Shading display item, so the shape's color and the
                // shading color are one value.
                return Shading.Color;
            }

            set
            {
                // Writes through to Shading. ExtrudedShape relies on this when it calls
                // base.Color.
                Shading.Color = value;
            }
        }

        /// <summary>
        /// Gets count of sub-items
        /// </summary>
        public override int ChildCount
        {
            // Counts through CountChildren rather than Items.Count as ItemContainer does.
            get { return CountChildren(); }
        }

        /// <summary>
        /// Gets the sub-item list.
        /// </summary>
        public override System.Collections.ArrayList Children
        {
            // Returns Items when there is no parent or the parent's ShowHidden is true, and
            // hiddenChildren when ShowHidden is false. The same shape can therefore hand out
            // different lists depending on its session.
            get { return Parent != null ? (Parent.ShowHidden ? Items : hiddenChildren) : Items; }
        }

        /// <summary>
        /// Gets whether the shape is solid.
        /// </summary>
        public bool IsSolid
        {
            // IsSolid, IsHollow and IsTransparent are recomputed by their Evaluate methods on
            // every read; nothing is cached here.
            get { return EvaluateSolid(); }
        }

        /// <summary>
        /// Gets whether the shape is hollow.
        /// </summary>
        public bool IsHollow
        {
            get { return EvaluateHollow(); }
        }

        /// <summary>
        /// Gets whether the shape is transparent.
        /// </summary>
        public bool IsTransparent
        {
            get { return EvaluateTransparent(); }
        }

        /// <summary>
        /// Gets whether the grid is complete.
        /// </summary>
        public bool IsComplete {
            get {
                // Both dimensions must pass looked-up minimums. Rows compare with >= but Columns
                // with >, so a column count equal to its minimum fails.
                bool v = Rows >= Graphics3DManifestLoader.GetInt32(9719) && Columns > Graphics3DManifestLoader.GetInt32(9723);
                // Once the size test passes, the grid is complete only with exactly one fragment
                // per cell. Example: Rows 3 and Columns 4 need Fragments.Count of 12; 11, 13 or a
                // null Fragments gives false.
                return v ? Fragments != null && Rows * Columns == Fragments.Count : false;
            }
        }

        /// <summary>
        /// Gets the layout.
        /// </summary>
        public LayoutInfo Layout
        {
            // Read through Shading, so Layout always reflects the Node that the shading item
            // currently holds.
            get { return Shading.Node; }
        }

        /// <summary>
        /// Gets the pending points.
        /// </summary>
        public System.Collections.ArrayList PendingPoints
        {
            get { return pendingPoints; }
        }

        /// <summary>
        /// Gets the hidden sub-items.
        /// </summary>
        public System.Collections.ArrayList HiddenChildren
        {
            // Same list object Children returns when the parent's ShowHidden is false.
            get { return hiddenChildren; }
        }

        /// <summary>
        /// Gets the visible sub-items.
        /// </summary>
        public System.Collections.ArrayList VisibleChildren
        {
            // Always Items, whatever the parent's ShowHidden setting, unlike Children.
            get { return Items; }
        }
    }

    /// <summary>
    /// Shape with a height.
    /// </summary>
    internal class ShapeBase : GridShape
    {
        /// <summary>
        /// Visible only to ShapeBase and its subclasses; nothing shown here sets it.
        /// </summary>
        protected float Height;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeBase"/> class.
        /// </summary>
        public ShapeBase()
        {
        }
    }

    /// <summary>
    /// Shape built from a path.
    /// </summary>
    internal class PathShape : ShapeBase
    {
        private Fenrivia.Graphics3D.Base.Vector3f startPoint;
        private Fenrivia.Graphics3D.Base.Vector3f endPoint;
        private bool isReversed;
        private float pathLength;
        /// <summary>
        /// Edges and Holes are protected so subclasses can fill them. nodes is private, and only
        /// its count leaves the class through NodeCount.
        /// </summary>
        protected System.Collections.ArrayList Edges = new System.Collections.ArrayList();
        private System.Collections.ArrayList nodes = new System.Collections.ArrayList();
        protected System.Collections.ArrayList Holes = new System.Collections.ArrayList();

        /// <summary>
        /// Initializes a new instance of the <see cref="PathShape"/> class.
        /// </summary>
        public PathShape()
        {
            // Path shapes start with the palette's default quality. GridShape and ShapeBase
            // instances keep int's default of zero.
            Quality = ColorPalette.DefaultQuality;
        }

        /// <summary>
        /// Gets the number of edges.
        /// </summary>
        public int EdgeCount
        {
            get { return Edges.Count; }
        }

        /// <summary>
        /// Gets the number of nodes.
        /// </summary>
        public int NodeCount
        {
            get { return nodes.Count; }
        }
    }

    /// <summary>
    /// Shape extruded along a profile.
    /// </summary>
    internal class ExtrudedShape : PathShape
    {
        private bool useDirection;
        private Fenrivia.Graphics3D.Base.Vector3f direction;
        private float angle;
        private float taper;
        private int steps;
        private string profileName;
        private string profileKey;
        /// <summary>
        /// Created in the constructor, and it receives every color assigned through Color.
        /// </summary>
        public ProfileSettings Profile;
        public bool IsCapped;
        private float length;
        public Fenrivia.Graphics3D.Base.Vector3f Origin;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtrudedShape"/> class.
        /// </summary>
        public ExtrudedShape()
        {
            // A nonzero lookup turns useDirection on. The direction, step count and origin
            // components are each read from their own manifest key.
            useDirection = Graphics3DManifestLoader.GetInt32(11007) != 0;
            direction = new Fenrivia.Graphics3D.Base.Vector3f(Graphics3DManifestLoader.GetSingle(11011), Graphics3DManifestLoader.GetSingle(11015), Graphics3DManifestLoader.GetSingle(11019));
            steps = Graphics3DManifestLoader.GetInt32(11023);
            profileName = "";
            // profileName starts empty while profileKey gets a looked-up string.
            profileKey = Graphics3DManifestLoaderAlt.GetString(3850);
            Profile = new ProfileSettings();
            Origin = new Fenrivia.Graphics3D.Base.Vector3f(Graphics3DManifestLoader.GetSingle(11027), Graphics3DManifestLoader.GetSingle(11031), Graphics3DManifestLoader.GetSingle(11035));
        }

        /// <summary>
        /// Gets/ sets the color of entity.
        /// </summary>
        public override System.Drawing.Color Color
        {
            get
            {
                // Returns GridShape's value, that is Shading.Color. Profile.Color is not
                // consulted, so the two can differ if Profile is changed directly.
                return base.Color;
            }

            set
            {
                // The base is set first, then Profile. If Profile has been set to null, the second
                // write throws after Shading already holds the new color.
                base.Color = value;
                Profile.Color = value;
            }
        }
    }

    /// <summary>
    /// Item drawn with a pen.
    /// </summary>
    internal class PenItem : Drawable
    {
        /// <summary>
        /// Each PenItem owns its own Pen, created with the palette's default pen color.
        /// </summary>
        private System.Drawing.Pen pen = new System.Drawing.Pen(ColorPalette.DefaultPenColor);

        /// <summary>
        /// Initializes a new instance of the <see cref="PenItem"/> class.
        /// </summary>
        public PenItem()
        {
        }

        /// <summary>
        /// Gets/ sets the color of entity.
        /// </summary>
        public override System.Drawing.Color Color
        {
            // No separate color field exists, so Color always reads and writes the current Pen.
            get { return pen.Color; }
            set { pen.Color = value; }
        }

        /// <summary>
        /// Gets or sets the pen.
        /// </summary>
        public System.Drawing.Pen Pen
        {
            get { return pen; }
            // Replacing the Pen also changes the color Color reports.
            set { pen = value; }
        }
    }

    /// <summary>
    /// Pen item with a caption.
    /// </summary>
    internal class LabeledItem : PenItem
    {
        #region Fields

        /// <summary>
        /// Plain public field. Neither LabeledItem nor DefaultItem adds any behavior beyond it.
        /// </summary>
        public string Caption;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LabeledItem"/> class.
        /// </summary>
        public LabeledItem()
        {
        }
    }

    /// <summary>
    /// Default labeled item.
    /// </summary>
    internal class DefaultItem : LabeledItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultItem"/> class.
        /// </summary>
        public DefaultItem()
        {
        }
    }

    /// <summary>
    /// Maps a handle to its layer items.
    /// </summary>
    internal class LayerMapping
    {
        #region Fields

        /// <summary>
        /// Fixed at construction. ToString reads its Text.
        /// </summary>
        private readonly Handle layer;
        private List<CodeValuePair> entries;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerMapping"/> class.
        /// </summary>
        /// <param name="handle"> The handle. </param>
        public LayerMapping(Handle handle)
        {
            this.layer = handle;

            // Starts as an empty list, so Entries is non-null on a new instance, and its setter
            // keeps it that way.
            this.entries = new List<CodeValuePair>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the layer handle.
        /// </summary>
        public Handle Layer => this.layer;

        /// <summary>
        /// Gets or sets the entries.
        /// </summary>
        /// <exception cref="NullReferenceException">
        /// </exception>
        public List<CodeValuePair> Entries {
            get {
                return this.entries;
            }

            set {
                // Null is rejected with NullReferenceException, not the ArgumentNullException the
                // polyline setters use, so callers that catch must match this type.
                if (value == null) { throw new NullReferenceException(Graphics3DManifestLoaderAlt.GetString(3853)); }

                this.entries = value;
            }
        }

        #endregion

        #region Methods

        /// <summary> The to string. </summary>
        /// <returns> The <see cref="string"/>. </returns>
        public override string ToString()
        {
            // Throws if the constructor was given a null handle, because the constructor stores it
            // without checking.
            return this.Layer.Text;
        }

        #endregion
    }

    /// <summary>
    /// Item with a name and an alias.
    /// </summary>
    internal class NamedItem
    {
        #region Fields

        /// <summary>
        ///     Name.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// Alias.
        /// </summary>
        private string alias;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NamedItem"/> class.
        /// </summary>
        /// <param name="name"> The name. </param>
        public NamedItem(string name)
        {
            // name is set once here. Alias stays null until code inside the assembly assigns it.
            this.name = name;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name2 => name;

        /// <summary>
        /// Gets or sets the alias.
        /// </summary>
        public string Alias
        {
            get { return alias; }
            // Any caller can read Alias, but only code in the same assembly can set it.
            internal set { alias = value; }
        }

        #endregion
    }

    /// <summary>
    /// Represents a polyline object.
    /// </summary>
    internal class PolylineEntity : NamedItem, IShapedEntity, IEntity2
    {
        // Constants
        private const EntityType EntityKind = EntityType.Polyline;

        // Fields
        private readonly Sentinel hostData;
        private DimensionStyle smoothing;
        private EntityFlags flags;
        /// <summary>
        /// The list is held by reference. A list passed to a constructor is stored as is, so the
        /// caller's later changes show up here, and the constructors do not reject null as the
        /// setter does.
        /// </summary>
        private System.Collections.Generic.List<Vertex> vertices;
        private bool isClosed;

        private double
            startWidth,
            endWidth;

        private DataSeries endCap;
        private Point3D normal;
        private LayerRef orientation;
        private System.Collections.Generic.Dictionary<Handle, LayerMapping> layerMap;

        /// <summary>
        /// All three constructors pass the same looked-up name to NamedItem and start the style
        /// references at their library defaults. They differ in where vertices, closedness and
        /// flags come from.
        /// </summary>
        public PolylineEntity(System.Collections.Generic.List<Vertex> vertices, bool isClosed) : base(Graphics3DManifestLoaderAlt.GetString(3939))
        {
            this.vertices = vertices;
            this.isClosed = isClosed;
            smoothing = DimensionStyle.Default;
            orientation = LayerRef.Default;
            endCap = DataSeries.EmptySeries;
            normal = Point3D.Default;
            startWidth = Graphics3DManifestLoader.GetDouble(11191);
            endWidth = Graphics3DManifestLoader.GetDouble(11199);
            // The initial flags depend on isClosed: closed and open polylines start from two
            // different looked-up values.
            flags = isClosed ? (EntityFlags)Graphics3DManifestLoader.GetInt32(11211) : (EntityFlags)Graphics3DManifestLoader.GetInt32(11207);
            hostData = new Sentinel();
        }

        public PolylineEntity(System.Collections.Generic.List<Vertex> vertices) : base(Graphics3DManifestLoaderAlt.GetString(3939))
        {
            this.vertices = vertices;
            // Without an isClosed argument, closedness comes from a lookup. Flags come from one
            // lookup that does not depend on it.
            isClosed = Graphics3DManifestLoader.GetInt32(11215) != 0;
            smoothing = DimensionStyle.Default;
            orientation = LayerRef.Default;
            endCap = DataSeries.EmptySeries;
            normal = Point3D.Default;
            startWidth = Graphics3DManifestLoader.GetDouble(11219);
            endWidth = Graphics3DManifestLoader.GetDouble(11227);
            flags = (EntityFlags)Graphics3DManifestLoader.GetInt32(11235);
            hostData = new Sentinel();
        }

        public PolylineEntity() : base(Graphics3DManifestLoaderAlt.GetString(3939))
        {
            // The parameterless form starts with a new empty vertex list, so Vertices is non-null.
            vertices = new System.Collections.Generic.List<Vertex>();
            isClosed = Graphics3DManifestLoader.GetInt32(11239) != 0;
            smoothing = DimensionStyle.Default;
            orientation = LayerRef.Default;
            endCap = DataSeries.EmptySeries;
            normal = Point3D.Default;
            startWidth = Graphics3DManifestLoader.GetDouble(11243);
            endWidth = Graphics3DManifestLoader.GetDouble(11251);
            flags = (EntityFlags)Graphics3DManifestLoader.GetInt32(11259);
            hostData = new Sentinel();
        }

        public System.Collections.Generic.List<Vertex> Vertices {
            get {
                return vertices;
            }

            set {
                // Null is rejected, but an empty list is accepted.
                if (value == null) { throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853)); }

                vertices = value;
            }
        }

        public virtual bool IsClosed {
            get {
                return isClosed;
            }

            set {
                // The chosen bit value is ORed into the existing flags, so bits already set stay
                // set. Example: flags holding bit X, plus a value of bit Y, gives X|Y, and setting
                // false later still leaves Y. isClosed then records the new value.
                flags = (EntityFlags)(((int)flags) | (value ? Graphics3DManifestLoader.GetInt32(11059) : Graphics3DManifestLoader.GetInt32(11055)));
                isClosed = value;
            }
        }

        public Point3D Normal {
            get {
                return normal;
            }

            set {
                // A normal equal to Point3D.Empty is refused before normalizing.
                if (Point3D.AreEqual(Point3D.Empty, value)) {
                    throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853), Graphics3DManifestLoaderAlt.GetString(3864));
                }

                // Normalize is called before the value is stored.
                value.Normalize();
                normal = value;
            }
        }

        public double EndWidth {
            get {
                return endWidth;
            }

            set {
                // No range check: any double, including a negative one, is stored as given.
                // StartWidth behaves the same.
                endWidth = value;
            }
        }

        public double StartWidth {
            get {
                return startWidth;
            }

            set {
                startWidth = value;
            }
        }

        /// <summary>
        /// Created once per instance and readable only within the assembly. The lightweight entity
        /// has no such member.
        /// </summary>
        internal Sentinel HostData => hostData;

        public EntityFlags Flags => flags;

        /// <summary>
        /// Kind2 comes from a lookup, while IEntity2.Kind returns the EntityKind constant.
        /// </summary>
        public EntityType Kind2 => (EntityType)Graphics3DManifestLoader.GetInt32(11063);

        public LayerRef Orientation {
            get {
                return orientation;
            }

            set {
                if (value == null) { throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853)); }

                orientation = value;
            }
        }

        public DimensionStyle Smoothing {
            get {
                return smoothing;
            }

            set {
                if (value == null) { throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853)); }

                smoothing = value;
            }
        }

        public DataSeries EndCap {
            get {
                return endCap;
            }

            set {
                if (value == null) { throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853)); }

                endCap = value;
            }
        }

        /// <summary>
        /// Null until assigned. Unlike the other reference setters, it accepts null.
        /// </summary>
        public System.Collections.Generic.Dictionary<Handle, LayerMapping> LayerMap {
            get {
                return layerMap;
            }

            set {
                layerMap = value;
            }
        }

        public override string ToString()
        {
            return ((EntityType)Graphics3DManifestLoader.GetInt32(11187)).ToString();
        }

        #region IEntity2

        /// <summary>
        /// Callers that hold an IEntity2 see Kind, Layer, LineType, Color and XData. Layer,
        /// LineType, Color and XData forward to Orientation, Smoothing, EndCap and LayerMap, so
        /// interface writes hit the same null checks.
        /// </summary>
        netDxf.Entities.EntityType IEntity2.Kind
        {
            get { return EntityKind; }
        }

        LayerRef IEntity2.Layer
        {
            get { return Orientation; }
            set { Orientation = value; }
        }

        DimensionStyle IEntity2.LineType
        {
            get { return Smoothing; }
            set { Smoothing = value; }
        }

        DataSeries IEntity2.Color
        {
            // IEntity2.Color maps to EndCap, a DataSeries, not to a drawing color.
            get { return EndCap; }
            set { EndCap = value; }
        }

        System.Collections.Generic.Dictionary<Handle, LayerMapping> IEntity2.XData
        {
            get { return LayerMap; }
            set { LayerMap = value; }
        }

        /// <summary>
        /// IShapedEntity.Outline exposes the same flags value as Flags.
        /// </summary>
        EntityFlags IShapedEntity.Outline
        {
            get { return flags; }
        }

        #endregion
    }

    /// <summary>
    /// Represents a LwPolyline object.
    /// </summary>
    internal class LightweightPolylineEntity : NamedItem, IShapedEntity, IEntity2
    {
        // Constants
        private const EntityType EntityKind = EntityType.LightWeightPolyline;

        // Fields
        private DimensionStyle smoothing;
        private EntityFlags flags;
        private System.Collections.Generic.List<ElevatedPoint> vertices;
        private bool isClosed;

        private double
            startWidth,
            endWidth;

        private DataSeries endCap;
        private Point3D normal;
        private LayerRef orientation;
        private System.Collections.Generic.Dictionary<Handle, LayerMapping> layerMap;

        /// <summary>
        /// Mirrors PolylineEntity with ElevatedPoint vertices and its own lookup keys for defaults,
        /// and has no hostData.
        /// </summary>
        public LightweightPolylineEntity(System.Collections.Generic.List<ElevatedPoint> vertices, bool isClosed) : base(Graphics3DManifestLoaderAlt.GetString(3956))
        {
            this.vertices = vertices;
            this.isClosed = isClosed;
            smoothing = DimensionStyle.Default;
            orientation = LayerRef.Default;
            endCap = DataSeries.EmptySeries;
            normal = Point3D.Default;
            startWidth = Graphics3DManifestLoader.GetDouble(11407);
            endWidth = Graphics3DManifestLoader.GetDouble(11415);
            // Like the polyline, closed and open entities start from two different looked-up flag
            // values.
            flags = isClosed ? (EntityFlags)Graphics3DManifestLoader.GetInt32(11427) : (EntityFlags)Graphics3DManifestLoader.GetInt32(11423);
        }

        public LightweightPolylineEntity(System.Collections.Generic.List<ElevatedPoint> vertices) : base(Graphics3DManifestLoaderAlt.GetString(3956))
        {
            this.vertices = vertices;
            isClosed = Graphics3DManifestLoader.GetInt32(11431) != 0;
            smoothing = DimensionStyle.Default;
            orientation = LayerRef.Default;
            endCap = DataSeries.EmptySeries;
            normal = Point3D.Default;
            startWidth = Graphics3DManifestLoader.GetDouble(11435);
            endWidth = Graphics3DManifestLoader.GetDouble(11443);
            flags = (EntityFlags)Graphics3DManifestLoader.GetInt32(11451);
        }

        public LightweightPolylineEntity() : base(Graphics3DManifestLoaderAlt.GetString(3956))
        {
            vertices = new System.Collections.Generic.List<ElevatedPoint>();
            isClosed = Graphics3DManifestLoader.GetInt32(11455) != 0;
            smoothing = DimensionStyle.Default;
            orientation = LayerRef.Default;
            endCap = DataSeries.EmptySeries;
            normal = Point3D.Default;
            startWidth = Graphics3DManifestLoader.GetDouble(11459);
            endWidth = Graphics3DManifestLoader.GetDouble(11467);
            flags = (EntityFlags)Graphics3DManifestLoader.GetInt32(11475);
        }

        public System.Collections.Generic.List<ElevatedPoint> Vertices {
            get {
                return vertices;
            }

            set {
                if (value == null) { throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853)); }

                vertices = value;
            }
        }

        public virtual bool IsClosed {
            get {
                return isClosed;
            }

            set {
                // Same OR-only update as PolylineEntity.IsClosed, with this class's own pair of
                // looked-up values.
                flags = (EntityFlags)(((int)flags) | (value ? Graphics3DManifestLoader.GetInt32(11267) : Graphics3DManifestLoader.GetInt32(11263)));
                isClosed = value;
            }
        }

        public Point3D Normal {
            get {
                return normal;
            }

            set {
                // Same rejection of Point3D.Empty and normalization before storing as
                // PolylineEntity.Normal.
                if (Point3D.AreEqual(Point3D.Empty, value)) {
                    throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853), Graphics3DManifestLoaderAlt.GetString(3864));
                }

                value.Normalize();
                normal = value;
            }
        }

        public double EndWidth {
            get {
                return endWidth;
            }

            set {
                endWidth = value;
            }
        }

        public double StartWidth {
            get {
                return startWidth;
            }

            set {
                startWidth = value;
            }
        }

        public EntityFlags Flags => flags;

        /// <summary>
        /// Read from a lookup, separate from the EntityKind constant that IEntity2.Kind returns.
        /// </summary>
        public EntityType Kind3 => (EntityType)Graphics3DManifestLoader.GetInt32(11271);

        public LayerRef Orientation {
            get {
                return orientation;
            }

            set {
                if (value == null) { throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853)); }

                orientation = value;
            }
        }

        public DimensionStyle Smoothing {
            get {
                return smoothing;
            }

            set {
                if (value == null) { throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853)); }

                smoothing = value;
            }
        }

        public DataSeries EndCap {
            get {
                return endCap;
            }

            set {
                if (value == null) { throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853)); }

                endCap = value;
            }
        }

        public System.Collections.Generic.Dictionary<Handle, LayerMapping> LayerMap {
            get {
                return layerMap;
            }

            set {
                layerMap = value;
            }
        }

        /// <summary>
        /// Prints the name of a looked-up EntityType value, so every instance gives the same text
        /// whatever its vertices.
        /// </summary>
        public override string ToString()
        {
            return ((EntityType)Graphics3DManifestLoader.GetInt32(11403)).ToString();
        }

        #region IEntity2

        netDxf.Entities.EntityType IEntity2.Kind
        {
            get { return EntityKind; }
        }

        LayerRef IEntity2.Layer
        {
            get { return Orientation; }
            set { Orientation = value; }
        }

        DimensionStyle IEntity2.LineType
        {
            get { return Smoothing; }
            set { Smoothing = value; }
        }

        DataSeries IEntity2.Color
        {
            get { return EndCap; }
            set { EndCap = value; }
        }

        /// <summary>
        /// Forwards to LayerMap, so XData also accepts null.
        /// </summary>
        System.Collections.Generic.Dictionary<Handle, LayerMapping> IEntity2.XData
        {
            get { return LayerMap; }
            set { LayerMap = value; }
        }

        EntityFlags IShapedEntity.Outline
        {
            get { return flags; }
        }

        #endregion
    }

    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class ContourResources
    {
        #region Fields

        /// <summary>
        /// Null means lookups use the current thread's UI culture, as ResourceManager.GetString
        /// does for a null culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Holds the ResourceManager after the first read of ResourceManager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        #endregion

        /// <summary>
        /// Every member is static, so no instance is needed to read resources.
        /// </summary>
        internal ContourResources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first read and reused afterwards. The base name comes from a
                // looked-up string, and resources are read from this class's assembly.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(Graphics3DManifestLoaderAlt.GetString(3977), typeof(ContourResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                // Static, so setting it changes every later read of ShowContour and
                // ShowContourDescription in the process.
                resourceCulture = value;
            }
        }

        internal static string ShowContour
        {
            get
            {
                // Each read does a fresh lookup under resourceCulture. A name missing from the
                // resources yields null rather than an exception.
                return ResourceManager.GetString(Graphics3DManifestLoaderAlt.GetString(3986), resourceCulture);
            }
        }

        internal static string ShowContourDescription
        {
            get
            {
                // Same lookup as ShowContour with a different looked-up resource name.
                return ResourceManager.GetString(Graphics3DManifestLoaderAlt.GetString(4009), resourceCulture);
            }
        }
    }
}
