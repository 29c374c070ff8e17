/*
 * Holds the drawing state of a chart renderer: display flags, colors, extents, brushes, pen and
 * font, plus a Session model whose Started, Progressed, Stopped and Failed events go to handlers
 * on this class. The constructor fills in the defaults, reading most counts, flags and sizes from
 * Graphics3DManifestLoader.hyd and xgh; an integer result counts as a true flag when it is
 * non-zero. It hands the canvas both to the static SharedCanvas and to the model. The properties
 * mostly expose single fields or forward them into the RenderState and Session objects.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Support
{
	internal partial class ChartRenderer
	{
		private float factor;

		public Color Background;

		public float Spacing;

		public Shading Shading;

		private Brush fillBrush;

		private SolidBrush solidBrush;

		public int Index;

		private Fenrivia.Graphics3D.Base.Vector3f offset;

		public byte Mode;

		public Extents ClipArea;

		private ArrayList items;

		public Session Model;

		private SceneNode selected;

		public Color Foreground;

		private RenderState renderState;

		public Extents Inset;

		private Fenrivia.Graphics3D.Entities.ProgressBar.Orientation direction;

		private int colorChoice;

		private int fillChoice;

		public Extents Area;

		private Font font;

		/// <summary>
		/// This field is static, so constructing any renderer replaces the canvas seen by every
		/// instance.
		/// </summary>
		public static Graphics SharedCanvas;

		private int counter;

		private ArrayList segments;

		private Fenrivia.Graphics3D.Base.Vector3f[] corners;

		public bool Visible;

		public bool ShowGrid;

		private bool encoded;

		public bool ShowLabels;

		public bool ShowAxis;

		public bool ShowTicks;

		public bool AutoScale;

		public bool Snap;

		public float Tension;

		private int angle;

		public int Precision;

		private Pen pen;

		private ArrayList references;

		private Extents frame;

		public double Ratio;

		private CoordinateTable coordinates;

		private Connection connection;

		public bool ShowMarkers;

		public bool ShowLines;

		public bool ShowBars;

		public Extents Hit;

		private Fenrivia.Graphics3D.Base.Vector3f pattern;

		public float Left;
		public float Top;
		public float Right;
		public float Bottom;

		private float logicalWidth;
		private float logicalHeight;
		private float logicalDepth;

		/// <summary>
		/// The order matters here: SharedCanvas is set before CreateSession builds the model, the
		/// model's handlers are attached next, and Model.Canvas is assigned near the end.
		/// </summary>
		public ChartRenderer( Graphics canvas )
		{
			this.corners = new Fenrivia.Graphics3D.Base.Vector3f[Graphics3DManifestLoader.hyd( 107495 )];
			this.Tension = Graphics3DManifestLoader.xgh( 107499 );
			this.Precision = Graphics3DManifestLoader.hyd( 107503 );
			this.connection = new Connection();
			this.Hit = default( Extents );
			SharedCanvas = canvas;
			this.encoded = Graphics3DManifestLoader.hyd( 107507 ) != 0;
			this.Model = this.CreateSession();
			this.references = new ArrayList();
			this.pen = new Pen( Brushes.Black );
			this.fillBrush = Brushes.White;
			this.font = new Font( Graphics3DManifestLoaderAlt.hyh( 9732 ), Graphics3DManifestLoader.xgh( 107511 ) );
			this.Mode = ColorPalette.DefaultMode;
			// Model must already exist before these handlers can be attached, which is why
			// CreateSession runs above.
			this.Model.Progressed += new ChangeHandler( this.OnProgressed );
			this.Model.Stopped += new ChangeHandler( this.OnStopped );
			this.Model.Started += new ChangeHandler( this.OnStarted );
			this.Model.Failed += new ChangeHandler( this.OnFailed );
			this.Snap = Graphics3DManifestLoader.hyd( 107515 ) != 0;
			this.ShowBars = Graphics3DManifestLoader.hyd( 107519 ) != 0;
			this.ShowMarkers = Graphics3DManifestLoader.hyd( 107523 ) != 0;
			this.ShowAxis = Graphics3DManifestLoader.hyd( 107527 ) != 0;
			this.ShowTicks = Graphics3DManifestLoader.hyd( 107531 ) != 0;
			this.direction = Fenrivia.Graphics3D.Entities.ProgressBar.Orientation.Horizontal;
			this.Background = Color.White;
			this.Foreground = Color.Black;
			this.coordinates = new CoordinateTable();
			// The coordinate table is reset right after it is created, the same way SceneNode
			// prepares its Matrix.
			this.coordinates.Reset();
			this.segments = new ArrayList();
			this.items = new ArrayList();
			this.ShowGrid = Graphics3DManifestLoader.hyd( 107539 ) != 0;
			this.ShowLabels = Graphics3DManifestLoader.hyd( 107543 ) != 0;
			this.AutoScale = Graphics3DManifestLoader.hyd( 107547 ) != 0;
			this.Area = new Extents( Graphics3DManifestLoader.xgh( 107551 ), Graphics3DManifestLoader.xgh( 107555 ), Graphics3DManifestLoader.xgh( 107559 ), Graphics3DManifestLoader.xgh( 107563 ) );
			this.Inset = ColorPalette.DefaultExtents();
			this.frame = new Extents( Graphics3DManifestLoader.xgh( 107567 ), Graphics3DManifestLoader.xgh( 107571 ), Graphics3DManifestLoader.xgh( 107575 ), Graphics3DManifestLoader.xgh( 107579 ) );
			this.selected = null;
			this.Visible = Graphics3DManifestLoader.hyd( 107583 ) != 0;
			this.renderState = new RenderState();
			this.ShowLines = Graphics3DManifestLoader.hyd( 107587 ) != 0;
			this.Model.Canvas = SharedCanvas;
			this.Spacing = Graphics3DManifestLoader.xgh( 107591 );
			this.Shading = Shading.Flat;
		}

		public event ChangeHandler Changed;

		/// <summary>
		/// Reads and writes renderState.Weight directly; nothing else changes.
		/// </summary>
		protected float ZoomFactor
		{
			get { return this.renderState.Weight; }
			set { this.renderState.Weight = value; }
		}

		public ArrayList Items
		{
			get { return this.items; }
		}

		public SceneNode Selected
		{
			get { return this.selected; }
			// value must not be null, because Order, Appearance and Kind are read from it at once.
			// The setter copies the node's Order into Model.Precision and passes its Appearance to
			// ApplyFill, with the second argument true only for a SolidColor node.
			set
			{
				this.selected = value;
				this.Model.Precision = this.selected.Order;
				this.ApplyFill( this.selected.Appearance, this.selected.Kind == ItemKind.SolidColor );
			}
		}

		public Color Accent
		{
			get { return this.Foreground; }
			set
			{
				// Accent is another name for Foreground. The inequality check only skips a
				// redundant assignment, and no event is raised.
				if( this.Foreground != value )
				{
					this.Foreground = value;
				}
			}
		}

		public Fenrivia.Graphics3D.Entities.ProgressBar.Orientation Direction
		{
			get { return this.direction; }
			set
			{
				// The inequality check only skips a redundant assignment, and no event is raised.
				if( this.direction != value )
				{
					this.direction = value;
				}
			}
		}

		protected float Spread
		{
			// Forwards to the Y component of renderState.Shader.
			get { return this.renderState.Shader.Y; }
			set { this.renderState.Shader.Y = value; }
		}

		public ArrayList Entries
		{
			// Returns the model's own list, so changes made through it affect the Session
			// directly.
			get { return this.Model.ItemList; }
		}

		public Extents Clip
		{
			// Exposes ClipArea, which the constructor leaves at its default value.
			get { return this.ClipArea; }
		}

		public Extents Frame
		{
			get { return this.frame; }
		}
	}
}
