/*
 * Holds the state of one viewport in a 3D graphics control and turns navigation requests into
 * changes of that state. The viewport's place in its host control is kept as fractions, and pixel
 * bounds are derived from them whenever a host is attached. The view state has two families.
 * ParallelView and PerspectiveView act on the Orientation and PlanarState pair, while
 * ParallelModel, PerspectiveModel and FirstPerson act on ActiveCamera. Change events from all
 * three objects go to OnViewChanged, which clears IsLoaded, and each public navigation method ends
 * by invalidating Container so the control repaints.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Timers;
using Support;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Utilities;

namespace Fenrivia.Graphics3D
{
    public partial class Viewport
    {
        #region DEPENDENT INTERNAL FIELDS

        /// <summary>
        /// Version constant kept as stated; nothing in this class reads it.
        /// </summary>
        internal const uint VersionCode = 10200; // 0x000027D8
        /// <summary>
        /// Also used as the length of ScreenXs and ScreenYs, so both arrays get 31 entries.
        /// </summary>
        internal const int ModeMask = 31; // 0x0000001F
        /// <summary>
        /// ViewLeft, ViewTop, ViewWidth and ViewHeight are pixel bounds that AttachHost computes
        /// from the Relative fractions and the host size, truncating toward zero.
        /// </summary>
        internal int ViewLeft;
        internal int ViewTop;
        internal int ViewWidth;
        internal int ViewHeight;
        /// <summary>
        /// Fractions of the host control's size in the range given to AttachHost; for example
        /// RelativeWidth 0.5 with an 800-pixel host gives ViewWidth 400.
        /// </summary>
        internal double RelativeLeft;
        internal double RelativeTop;
        internal double RelativeWidth;
        internal double RelativeHeight;
        /// <summary>
        /// Control whose Resize event this viewport listens to; AttachHost moves that subscription
        /// when the host changes.
        /// </summary>
        internal GraphicsControl Host;
        /// <summary>
        /// PlanarState and Orientation drive the parallel and perspective view modes, and
        /// ActiveCamera drives the model and first-person modes; InitializeScene replaces all three
        /// with new instances and hooks their change events.
        /// </summary>
        internal ViewportState PlanarState;
        internal SpatialView Orientation;
        internal Camera ActiveCamera;
        /// <summary>
        /// Screen coordinate buffers sized by ModeMask.
        /// </summary>
        internal double[] ScreenXs;
        internal double[] ScreenYs;
        /// <summary>
        /// The collection receives a reference back to this viewport in the constructor.
        /// </summary>
        internal EntityCollection EntityStore;
        internal bool ShowGrid;
        internal int LineCount;
        internal int MarkerSize;
        internal float PointScale;
        internal bool IsLocked;
        internal bool IsDirty;
        internal int ActiveLayer;
        internal SelectionTool Selector;
        internal double ZoomMin;
        internal double ZoomMax;
        internal double ZoomStep;
        internal bool IsSelecting;
        internal bool IsPanning;
        internal Vector3 ViewAnchor;
        internal float ModelScale;
        internal static bool IsTraceEnabled;
        internal static bool IsVerbose;
        internal bool IsRendering;
        internal Bitmap BackgroundImage;
        internal uint BackgroundTextureId;
        internal bool BackgroundUploaded;
        internal LineAttribute DefaultLine;
        internal bool IsDrawingEnabled;
        internal GraphicsControlDrawingAction CurrentAction;
        /// <summary>
        /// Always contains PointsLayer, PolylineLayer and CircleLayer after InitializeScene, each
        /// at most once.
        /// </summary>
        internal List<IEntity> AllEntities;
        internal List<IEntity> SecondaryEntities;
        internal LineAttribute RubberLine;
        internal LineAttribute WindowLine;
        internal bool AutoWindowLine;
        internal PointsWithSingleColor PointsLayer;
        internal Polyline PolylineLayer;
        internal Circle CircleLayer;
        internal Vector3 CircleCenter;
        internal List<IEntity> Entities2D;
        internal List<IEntity> InteractiveEntities;
        internal bool IsHighlighted;
        internal Color SelectionColor;
        internal bool ShowAxes;
        internal bool ShowLabels2;
        internal GraphicsControlViewMode CurrentViewMode;
        internal GraphicsControlBackgroundType BackgroundKind;
        internal Color ColorTop;
        internal Color ColorBottom;
        internal Color ColorMiddle;
        internal Color FrameColor;
        internal Cube VisibleBounds;
        internal Cube ModelBounds;
        internal double ModelRadius;
        private bool isReady;
        internal float FieldOfView;
        internal float FovTangent;
        internal float NearClip;
        internal float FarClip;
        internal float OffsetZ;
        internal float OrthoFar;
        internal float DepthHalfRange;
        internal float DepthOffset;
        internal float RotationX;
        internal float GroundDepth;
        internal bool IsOrthographic;
        /// <summary>
        /// Nine slots; InitializeScene fills all of them but assigns an Index only to slots 0 to 7.
        /// </summary>
        internal Light[] Lights;
        internal Material DefaultMaterial;
        internal List<IEntity> HudEntities;
        internal Point ScreenOrigin;
        internal Point LastMousePoint;
        internal int PendingSteps;
        /// <summary>
        /// Fires every 500 ms on a thread-pool thread, because it is a System.Timers.Timer rather
        /// than a Forms timer, so its handler runs off the UI thread.
        /// </summary>
        internal System.Timers.Timer AnimationTimer;
        internal int FrameIndex;
        internal bool IsAnimating;
        internal bool IsSmoothing;
        internal bool IsHidden;
        internal List<IEntity> TransientEntities;
        internal System.Windows.Forms.Timer RedrawTimer;
        internal bool IsRedrawPending;
        internal List<Bitmap> Frames;
        internal double[] PickXs;
        internal double[] PickYs;
        internal int[] PickIndices;

        internal BackgroundWorker RenderWorker;
        internal ExecuteMethodCallback RenderStartCallback;
        internal ExecuteMethodCallback CompletedCallback;

        internal Fenrivia.Graphics3D.Entities.ProgressBar LoadProgress;

        private Point lastMousePosition;
        /// <summary>
        /// Cleared by OnViewChanged whenever the planar state, orientation or camera reports a
        /// change.
        /// </summary>
        internal bool IsLoaded;
        internal bool IsCaptured;
        internal bool IsBusy;

        internal int PivotX;
        internal int PivotY;
        internal int PivotZ;

        internal bool IsTextureEnabled;
        internal Texture SurfaceTexture;
        internal bool IsLit;
        internal bool IsShadowed;
        internal float ZoomFactor;
        internal float[] DepthValues;
        internal PickState Renderer;
        internal int TextureIndex;
        internal float[] ColorValues;
        internal bool IsSorted;
        internal Bitmap ScreenshotImage;
        internal bool IsExporting;
        internal uint ExportFlags;
        internal bool IsPrinting;
        internal Color HighlightColor;
        internal int SelectedCount;
        internal uint RenderPass;
        internal double[] ProjectedXs;
        internal double[] ProjectedYs;
        internal double[] ProjectedZs;
        internal double[] ClipValues;
        internal Vector3f ClipOffset;
        internal int[] VisibleIndices;
        internal bool IsDirtyView;

        #endregion    
  

        #region DEPENDENT PROPERTIES - PUBLIC

        /// <summary>
        /// Plain pass-through to CurrentAction with no validation or side effects.
        /// </summary>
        public GraphicsControlDrawingAction DrawingAction
        {
            get { return CurrentAction; }
            set { CurrentAction = value; }
        }

        /// <summary>
        /// Returns the live instance rather than a copy, but InitializeScene rewrites its width,
        /// color and vertex settings, so edits made before AttachHost is called are overwritten.
        /// </summary>
        [Browsable(true), Description("Gets attribute of rubber line used for drawing line on screen"), Category("Draw")]
        public LineAttribute RubberLineAttribute
        {
            get { return RubberLine; }
        }

        /// <summary>
        /// Live instance; InitializeScene resets it to a 1-pixel white dashed line each time it
        /// runs.
        /// </summary>
        [Browsable(true), Description("Gets attribute of window line used for selection by window or zoom by window"), Category("Draw")]
        public LineAttribute WindowLineAttribute
        {
            get { return WindowLine; }
        }

        /// <summary>
        /// Backs AutoWindowLine, which the constructor sets to true.
        /// </summary>
        [Browsable(true), Description("Gets or sets whether automatically set window line that is used for drawing window in case of selection by window or zoom by window"), Category("Draw")]
        public bool AutoSetWindowLine
        {
            get { return AutoWindowLine; }
            set { AutoWindowLine = value; }
        }
      
        #endregion
      
        #region CONSTRUCTORS - PUBLIC

        /// <summary>
        /// Builds every collection and buffer first, because InitializeScene adds the three layer
        /// entities to AllEntities and reconfigures RubberLine and WindowLine, so those objects
        /// must already exist.
        /// </summary>
        public Viewport()
          : base()
        {
            this.ScreenXs = new double[ModeMask];
            this.ScreenYs = new double[ModeMask];
            this.ShowGrid = false;
            this.LineCount = 0;
            this.MarkerSize = 0;
            this.PointScale = -256f;
            this.IsLocked = false;
            // A 1x1 bitmap, so the Image background case always has something to draw even before
            // a real image is set.
            this.BackgroundImage = new Bitmap(1, 1);
            this.DefaultLine = new LineAttribute();
            this.AllEntities = new List<IEntity>();
            this.SecondaryEntities = new List<IEntity>();
            this.RubberLine = new LineAttribute();
            this.WindowLine = new LineAttribute();
            this.AutoWindowLine = true;
            this.PointsLayer = new PointsWithSingleColor();
            this.PolylineLayer = new Polyline();
            this.CircleLayer = new Circle();
            this.InteractiveEntities = new List<IEntity>();
            this.SelectionColor = Color.Red;
            this.ShowAxes = false;
            this.NearClip = 1f;
            this.FarClip = -1f;
            this.OffsetZ = 1f;
            this.OrthoFar = -1f;
            this.DepthHalfRange = 1f;
            this.DepthOffset = -1f;
            this.RotationX = 0f;
            this.GroundDepth = 0f;
            // The Elapsed handler is attached later, in InitializeScene, not here.
            this.AnimationTimer = new System.Timers.Timer(500.0);
            this.IsAnimating = false;
            this.IsSmoothing = false;
            this.PickXs = new double[3];
            this.PickYs = new double[3];
            this.PickIndices = new int[3];
            this.lastMousePosition = new Point();
            this.PivotX = 0;
            this.PivotY = 0;
            this.PivotZ = 0;
            this.ZoomFactor = 1f;
            this.DepthValues = new float[3];
            this.TextureIndex = 4;
            this.ColorValues = new float[4] { 1f, 1f, 1f, 1f };
            this.HighlightColor = Color.Yellow;
            this.SelectedCount = 0;
            this.ProjectedXs = new double[3];
            this.ProjectedYs = new double[3];
            this.ProjectedZs = new double[3];
            this.ClipValues = new double[3];
            this.ClipOffset = new Vector3f(0.10510422298749296f, -0.48896683890949554f, 2.3996980321048798f);
            this.VisibleIndices = new int[3];
            // Placeholder bounds that AttachHost replaces; with zero width and height, nothing
            // derived from them has any extent until a host is attached.
            this.ViewLeft = 10;
            this.ViewTop = 20;
            this.ViewWidth = 0;
            this.ViewHeight = 0;
            this.RelativeWidth = 1.0;
            this.RelativeHeight = 1.0;
            this.RelativeLeft = 0.0;
            this.RelativeTop = 0.0;
            // The back-reference is set before the initializers run so that the collection is
            // already tied to this viewport during setup.
            this.EntityStore = new EntityCollection();
            this.EntityStore.ActiveViewport = this;
            this.InitializeDefaults();
            this.InitializeScene();
            this.InitializeBackgroundWorker();
        }
        
        #endregion

        #region CONSTRUCTORS - PRIVATE

        /// <summary>
        /// These flags are static, so they are shared by every viewport and start false for all of
        /// them.
        /// </summary>
        static Viewport()
        {
            Viewport.IsTraceEnabled = false;
            Viewport.IsVerbose = false;
        }

        #endregion

        #region METHODS - INTERNAL

        /// <summary>
        /// Binds the viewport to a host and places it by fractions of the host's size; a null
        /// graphicsContainer throws at the subscription, after Host has already been set to null.
        /// </summary>
        internal void AttachHost(GraphicsControl graphicsContainer, double x, double y, double width, double height)
        {
            // Unsubscribing from the previous host stops a re-attached viewport from also reacting
            // to resizes of its old host.
            if (this.Host != null)
                this.Host.Resize -= new EventHandler(this.OnHostResize);
            this.Host = graphicsContainer;
            this.Host.Resize += new EventHandler(this.OnHostResize);
            this.RelativeLeft = x;
            this.RelativeTop = y;
            this.RelativeWidth = width;
            this.RelativeHeight = height;
            // Example: x = 0.25 on a 1000-pixel-wide host gives ViewLeft 250; 0.333 gives 333
            // because the cast truncates.
            this.ViewLeft = (int)(this.RelativeLeft * graphicsContainer.Width);
            this.ViewTop = (int)(this.RelativeTop * graphicsContainer.Height);
            this.ViewWidth = (int)(this.RelativeWidth * graphicsContainer.Width);
            this.ViewHeight = (int)(this.RelativeHeight * graphicsContainer.Height);
            // InitializeScene creates new Orientation, PlanarState and Camera objects, so
            // attaching, or re-attaching, discards the current view and restores the default
            // lights and line styles.
            this.InitializeScene();
        }

        /// <summary>
        /// Fills the whole Width by Height area according to BackgroundType; any type other than
        /// Solid, Gradient or Image leaves the area untouched.
        /// </summary>
        internal virtual void PaintBackground(PaintEventArgs pe)
        {
            Graphics graphics = pe.Graphics;
            Rectangle rect = new Rectangle(0, 0, Width, Height);
            System.Drawing.Brush brush = null;
            // Each brush is disposed right after use in its own case, so no brush outlives the
            // call.
            switch (BackgroundType)
            {
                case GraphicsControlBackgroundType.Solid:
                    brush = new SolidBrush(BackgroundSolidColor);
                    graphics.FillRectangle(brush, rect);
                    brush.Dispose();
                    break;
                case GraphicsControlBackgroundType.Gradient:
                    brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, BackgroundTopColor, BackgroundBottomColor, LinearGradientMode.Vertical);
                    graphics.FillRectangle(brush, rect);
                    brush.Dispose();
                    break;
                case GraphicsControlBackgroundType.Image:
                    // The image is stretched to the full viewport size, with no aspect-ratio
                    // correction.
                    graphics.DrawImage(BackgroundImage, 0, 0, Width, Height);
                    break;
            }
            // The Graphics from pe is flushed and then disposed, so callers must not draw on
            // pe.Graphics after this returns.
            pe.Graphics.Flush();
            pe.Graphics.Dispose();
        }

        /// <summary>
        /// Resets the scene to defaults and is called both from the constructor and from
        /// AttachHost. The Contains checks and the remove-then-add on the timer keep repeated calls
        /// from duplicating layer entities or Elapsed handlers.
        /// </summary>
        internal virtual void InitializeScene()
        {          
            Entities2D = new List<IEntity>();
            HudEntities = new List<IEntity>();
            isReady = true;
            PlanarState = new ViewportState();
            Orientation = new SpatialView();
            ActiveCamera = new Camera();
            // All three objects share one handler, so a change to any of them clears IsLoaded.
            PlanarState.ViewChanged += new EventHandler(this.OnViewChanged);
            Orientation.CoordinateChanged += new EventHandler(this.OnViewChanged);
            ActiveCamera.CoordinateChanged += new EventHandler(this.OnViewChanged);
            FieldOfView = 35f;
            // Tangent of half the field of view: 35 degrees times pi/360 is 17.5 degrees in
            // radians, and its tangent is about 0.3153.
            FovTangent = (float)Math.Tan(FieldOfView * Math.PI / 360.0);
            ModelBounds = new Cube(-1.5, 1.5, -1.5, 1.5, -1.5, 1.5);
            IsOrthographic = false;
            ScreenOrigin = new Point(0, 0);
            LastMousePoint = new Point(0, 0);
            ColorBottom = Color.White;
            FrameColor = Color.White;
            ColorTop = Color.Blue;
            ColorMiddle = Color.LightBlue;
            DefaultMaterial = new Material();
            // Every slot is created disabled; only slots 4 and 5 are switched on below, and slot 8
            // gets no Index.
            Lights = new Light[9];
            for (int index = 0; index <= 8; ++index)
            {
                Lights[index] = new Light();
                Lights[index].Enabled = false;
            }
            // Slots 0 to 7 receive matching LightIndex values.
            Lights[0].Index = Fenrivia.Graphics3D.Utilities.Light.LightIndex.Light0;
            Lights[1].Index = Fenrivia.Graphics3D.Utilities.Light.LightIndex.Light1;
            Lights[2].Index = Fenrivia.Graphics3D.Utilities.Light.LightIndex.Light2;
            Lights[3].Index = Fenrivia.Graphics3D.Utilities.Light.LightIndex.Light3;
            Lights[4].Index = Fenrivia.Graphics3D.Utilities.Light.LightIndex.Light4;
            Lights[5].Index = Fenrivia.Graphics3D.Utilities.Light.LightIndex.Light5;
            Lights[6].Index = Fenrivia.Graphics3D.Utilities.Light.LightIndex.Light6;
            Lights[7].Index = Fenrivia.Graphics3D.Utilities.Light.LightIndex.Light7;
            // Light 0 is set up as an infinite light pointing along -Z, but it stays disabled from
            // the loop above.
            Lights[0].Ambient = new float[4]
      {
        0.2f,
        0.2f,
        0.2f,
        1f
      };
            Lights[0].Diffuse = new float[4]
      {
        0.8f,
        0.8f,
        0.8f,
        1f
      };
            Lights[0].Specular = new float[4]
      {
        0.5f,
        0.5f,
        0.5f,
        1f
      };
            Lights[0].Direction = new float[4]
      {
        0.0f,
        0.0f,
        -1f,
        0.0f
      };
            Lights[0].Type = LightType.Infinite;
            // Light 4 gets the same colors as light 0 but as a point light with a zero direction,
            // and it is enabled.
            Lights[4].Ambient = new float[4]
      {
        0.2f,
        0.2f,
        0.2f,
        1f
      };
            Lights[4].Diffuse = new float[4]
      {
        0.8f,
        0.8f,
        0.8f,
        1f
      };
            Lights[4].Specular = new float[4]
      {
        0.5f,
        0.5f,
        0.5f,
        1f
      };
            Lights[4].Direction = new float[4]
      {
        0.0f,
        0.0f,
        0.0f,
        0.0f
      };
            Lights[4].Type = LightType.Point;
            Lights[4].Enabled = true;
            // Light 5 is enabled with only IsGlobalSource changed; light 6 stays disabled and
            // invisible but gets a fixed position.
            Lights[5].Enabled = true;
            Lights[5].IsGlobalSource = false;
            Lights[6].Visible = false;
            Lights[6].IsGlobalSource = false;
            Lights[6].Position = new float[4]
      {
        1000f,
        -1000f,
        1000f,
        0.0f
      };
            // These settings overwrite any earlier customization of the rubber and window lines on
            // every call.
            RubberLine.Width = 5;
            RubberLine.Color = Color.Green;
            RubberLine.VertexAttribute.Size = 8;
            RubberLine.VertexAttribute.Color = Color.Yellow;
            WindowLine.Width = 1;
            WindowLine.Color = Color.White;
            WindowLine.Style = DashStyle.Dash;
            // The layers survive across calls because only the lists for 2D and HUD entities are
            // recreated; the Contains checks keep each layer in AllEntities once.
            if (!AllEntities.Contains(PointsLayer))
                AllEntities.Add(PointsLayer);
            if (!AllEntities.Contains(PolylineLayer))
                AllEntities.Add(PolylineLayer);
            if (!AllEntities.Contains(CircleLayer))
                AllEntities.Add(CircleLayer);
            ActiveLayer = 1;
            Selector = new SelectionTool();
            Selector.Initialize();
            ZoomMin = 0.01;
            ZoomMax = 100.0;
            ZoomStep = 1.2;
            // Removing before adding leaves exactly one subscription of FlashTimer_OnTimedEvent,
            // however many times this method runs.
            AnimationTimer.Elapsed -= new System.Timers.ElapsedEventHandler(FlashTimer_OnTimedEvent);
            AnimationTimer.Elapsed += new System.Timers.ElapsedEventHandler(FlashTimer_OnTimedEvent);
        }

        /// <summary>
        /// Resizes the viewport, then the view object that matches the current mode, then every 2D
        /// and HUD entity, each with the new Width and Height.
        /// </summary>
        internal virtual void ResizeScene()
        {
            ResizeViewport(Width, Height);
            // Both parallel-family cases do the same work; the model and first-person modes resize
            // only the camera, leaving Orientation and PlanarState at their old sizes.
            switch (CurrentViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                    Orientation.Resize(Width, Height);
                    PlanarState.Resize(Width, Height, this);
                    break;
                case GraphicsControlViewMode.PerspectiveView:
                    Orientation.Resize(Width, Height);
                    PlanarState.Resize(Width, Height, this);
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    ActiveCamera.Resize(Width, Height);
                    break;
            }
            // The foreach casts each item to Entity2D, so a non-Entity2D item in Entities2D throws
            // InvalidCastException; changing either list during this loop throws
            // InvalidOperationException.
            foreach (Entity2D item_1 in this.Entities2D)
            {
                item_1.Resize(this);
            }
            using (List<IEntity>.Enumerator enumerator2 = this.HudEntities.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    IEntity entity = enumerator2.Current;
                    entity.Resize(this);
                }
            }
        }

        /// <summary>
        /// Makes the Container's rendering context current; this call should come before issuing
        /// drawing commands for this viewport.
        /// </summary>
        internal void MakeContextCurrent()
        {
            this.Container.MakeCurrent();
        }

        /// <summary>
        /// Snapshot counterpart of ApplyViewSetting: the returned object holds a copy made by
        /// ViewSetting.Copy and can be handed back later to restore the view.
        /// </summary>
        internal virtual GraphicsControl.ViewSetting CaptureViewSetting()
        {
            GraphicsControl.ViewSetting now = new GraphicsControl.ViewSetting();
            now.Copy(this);
            return now;
        }

        /// <summary>
        /// Any change to the planar state, orientation or camera marks the view as not loaded.
        /// </summary>
        internal void OnViewChanged(object Sender, System.EventArgs e)
        {
            this.IsLoaded = false;
        }

        /// <summary>
        /// Restores a snapshot from CaptureViewSetting; a null snapshot is ignored and leaves the
        /// view untouched.
        /// </summary>
        internal virtual void ApplyViewSetting(GraphicsControl.ViewSetting view_setting)
        {
            if (view_setting == null)
                return;
            this.ViewAnchor = view_setting.Anchor;
            this.ModelScale = Convert.ToSingle(view_setting.Scale);
            this.FieldViewAngle = Convert.ToSingle(view_setting.FieldAngle);
            // Copies into the existing objects instead of replacing them, so the change handlers
            // attached in InitializeScene stay on the same instances.
            this.Orientation.Copy(view_setting.Orientation);
            this.PlanarState.Copy(view_setting.PlanarState);
            this.ActiveCamera.Copy(view_setting.Camera);
            this.VisibleBounds = view_setting.VisibleBounds;
            this.ModelBounds = view_setting.ModelBounds;
            this.ViewMode = view_setting.ViewMode;

            // Derives ModelRadius from the magnitude of ModelBounds.Size() divided by 900, with
            // 100 as the fallback; a magnitude of 1800 gives 2, while 900 or less gives 1 or less
            // and so becomes 100, as the default ±1.5 cube does (about 5.2 / 900).
            double d = this.ModelBounds.Size().Mag() / 900.0;
            if (d <= 1.0)
                d = 100.0;
            this.ModelRadius = d;

        }

        /// <summary>
        /// Turns the view to face the plane spanned by dx and dy, then looks at o and repaints;
        /// modes outside the two families skip the rotation but still move the look-at point.
        /// </summary>
        public void SetViewToFaceMe(Vector3 o, Vector3 dx, Vector3 dy)
        {
            switch (ViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    // The frame sits at the world origin, so only the directions dx and dy affect
                    // the rotation; o is used only by SetLookAt.
                    Transformer3 planeFrame = new Transformer3(Vector3.Zero, dx, dy);
                    this.Orientation.Set_Rotate(planeFrame.ToMatrix4().Inverse() * Matrix4.SetToRotateX(MathConstants.HalfPi));
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    // Builds axes from dx, dy and their & combination; the third axis feeds the
                    // spherical angles, which are converted from degrees to radians.
                    Axes3 axes = new Axes3(dx, dy, dx & dy);
                    Vector2 sphericalAngles = Orientation3.GetSphericalAngles(axes.e3) * Math.PI / 180.0;
                    double roll = axes.Pitch() * Math.PI / 180.0;
                    // Math.Asin(1.0) is pi/2, about 1.5708, so this branch handles the third axis
                    // pointing straight at a pole, where the second spherical angle is undefined;
                    // it is forced to 0 and roll is taken from the angle between e1 and world X
                    // instead.
                    if (Math3.DoubleEqualityTest(Math.Abs(sphericalAngles.X), Math.Asin(1.0), Axes3.epsilon))
                    {
                        sphericalAngles.Y = 0.0;
                        Vector3 worldX = new Vector3(1.0, 0.0, 0.0);
                        roll = Math.Acos(axes.e1 | worldX) * 180.0 / Math.PI;
                        // & binds tighter than |, so this evaluates world Y | (e1 & worldX); a
                        // negative result flips the sign of roll, which tells the two rotation
                        // directions apart.
                        double side = new Vector3(0.0, 1.0, 0.0) | axes.e1 & worldX;
                        if (side < 0.0)
                            roll = -roll;
                    }
                    if (Math3.DoubleEqualityTest(Math.Abs(sphericalAngles.X), -Math.Asin(1.0), Axes3.epsilon))
                    {
                        sphericalAngles.Y = 0.0;
                        Vector3 worldX = new Vector3(1.0, 0.0, 0.0);
                        roll = Math.Acos(axes.e1 | worldX) * 180.0 / Math.PI;
                        double side = new Vector3(0.0, 1.0, 0.0) | axes.e1 & worldX;
                        if (side < 0.0)
                            roll = -roll;
                    }
                    // The camera takes the spherical angles as its first two components and roll
                    // as the third.
                    ActiveCamera.Orientation = new Fenrivia.Graphics3D.Base.Vector3(sphericalAngles.X, sphericalAngles.Y, roll);
                    break;
            }
            // Runs in every mode, after the orientation has been set.
            this.SetLookAt(o);
            this.Container.Invalidate();
        }

        /// <summary>
        /// Returns a board whose corners lie in the plane through ori spanned by dx and dy, and
        /// turns the view to face it; the board is only returned, not added to any entity list
        /// here.
        /// </summary>
        public Fenrivia.Graphics3D.Entities.DrawingBoard SetupTwoDimDrawingView(Vector3 ori, Vector3 dx, Vector3 dy, double width, double height)
        {
            Fenrivia.Graphics3D.Entities.DrawingBoard drawingBoard=new DrawingBoard();
            // The frame maps local (0,0,0) to ori and local unit X and Y toward ori + dx and ori +
            // dy.
            Transformer3 boardFrame = new Transformer3(ori, dx + ori, dy + ori);
            // Corners in local plane coordinates, counter-clockwise: with width 4 and height 2, V3
            // is local (4, 2, 0).
            drawingBoard.V1 = boardFrame.Transform(new Vector3(0.0, 0.0, 0.0));
            drawingBoard.V2 = boardFrame.Transform(new Vector3(width, 0.0, 0.0));
            drawingBoard.V3 = boardFrame.Transform(new Vector3(width, height, 0.0));
            drawingBoard.V4 = boardFrame.Transform(new Vector3(0.0, height, 0.0));
            // ori is passed both as the plane origin and as the look-at target.
            this.SetViewToFaceMe(ori, dx, dy);
            return drawingBoard;
        }

        /// <summary>
        /// Returns the same rotation as GetRotationMatrix but as a flat array, or null for an
        /// unknown mode.
        /// </summary>
        internal double[] GetRotationValues()
        {
            switch (this.CurrentViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    Fenrivia.Graphics3D.Base.Matrix4 quarterTurn = Fenrivia.Graphics3D.Base.Matrix4.SetToRotateX(MathConstants.HalfPi);
                    Fenrivia.Graphics3D.Base.Matrix4 rotation = this.Orientation.Rotate_;
                    rotation *= quarterTurn;
                    return rotation.ToArray();
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    return this.ActiveCamera.GetRotateMatrix();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Parallel-family modes multiply the orientation rotation by a quarter turn about X; the
        /// model and first-person modes wrap the camera's matrix. An unknown mode gives Identity,
        /// not null.
        /// </summary>
        internal Matrix4 GetRotationMatrix()
        {
            switch (this.CurrentViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    Fenrivia.Graphics3D.Base.Matrix4 quarterTurn = Fenrivia.Graphics3D.Base.Matrix4.SetToRotateX(MathConstants.HalfPi);
                    Fenrivia.Graphics3D.Base.Matrix4 rotation = this.Orientation.Rotate_;
                    rotation *= quarterTurn;
                    return rotation;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    return new Fenrivia.Graphics3D.Base.Matrix4(this.ActiveCamera.GetRotateMatrix());
                default:
                    return Fenrivia.Graphics3D.Base.Matrix4.Identity;
            }
        }

        /// <summary>
        /// Parallel-family modes rotate Orientation by dv about world X; camera modes pass dv as
        /// the second component of RotateWith.
        /// </summary>
        public void RotateAroundAxisX(double dv)
        {
            switch (ViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    Orientation.Rotate(dv, new Fenrivia.Graphics3D.Base.Vector3(1.0, 0.0, 0.0));
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    // The axis maps to a different component of the camera rotation: X goes to the
                    // second slot here, Y to the negated first slot and Z to the negated third.
                    ActiveCamera.RotateWith(new Vector3(0.0, dv, 0.0));
                    break;
            }
            Container.Invalidate();
        }

        /// <summary>
        /// Same dispatch as RotateAroundAxisX, about world Y for Orientation and as -dv in the
        /// first component for the camera.
        /// </summary>
        public void RotateAroundAxisY(double dv)
        {
            switch (ViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    Orientation.Rotate(dv, new Fenrivia.Graphics3D.Base.Vector3(0.0, 1.0, 0.0));
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    ActiveCamera.RotateWith(new Vector3(-dv, 0.0, 0.0));
                    break;
            }
            Container.Invalidate();
        }

        /// <summary>
        /// Same dispatch, about world Z for Orientation and as -dv in the third component for the
        /// camera.
        /// </summary>
        public void RotateAroundAxisZ(double dv)
        {
            switch (ViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    Orientation.Rotate(dv, new Fenrivia.Graphics3D.Base.Vector3(0.0, 0.0, 1.0));
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    ActiveCamera.RotateWith(new Vector3(0.0, 0.0, -dv));
                    break;
            }
            Container.Invalidate();
        }

        /// <summary>
        /// Parallel-family modes shift PlanarState by -20 * df pixels, truncated: df 0.5 gives -10,
        /// but any |df| below 0.05 truncates to 0 and moves nothing.
        /// </summary>
        public void PanAlongAxisX(double df)
        {
            switch (ViewMode)
            {                
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    PlanarState.Move((int)(-20.0 * df), 0);
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    // Camera modes scale the step by ViewRadius, so the same df moves farther in a
                    // larger scene; X panning moves the camera along its second component.
                    ActiveCamera.Move(new Vector3(0.0, -20.0 * df * ActiveCamera.ViewRadius, 0.0));
                    break;
            }
            Container.Invalidate();
        }

        /// <summary>
        /// Vertical counterpart of PanAlongAxisX, with the same -20 scale and truncation, moving
        /// PlanarState in y and the camera along its third component.
        /// </summary>
        public void PanAlongAxisY(double df)
        {
            switch (ViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    PlanarState.Move(0, (int)(df * -20.0));
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    ActiveCamera.Move(new Vector3(0.0, 0.0, -20.0 * df * ActiveCamera.ViewRadius));
                    break;
            }
            Container.Invalidate();
        }

        /// <summary>
        /// Sets fixed angles rather than rotating from the current view, so calling it twice gives
        /// the same result.
        /// </summary>
        public void LookForward()
        {
            switch (ViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    // Roll -90 with yaw -90 and pitch 0 is the planar forward preset; LookRight
                    // and LookLeft keep the same yaw and pitch and change only roll, to 180 and 0.
                    Orientation.Roll = -90.0;
                    Orientation.Yaw = -90.0;
                    Orientation.Pitch = 0.0;
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    // The camera preset for forward is (0, 90, -90); the right and left presets
                    // use ±90 in the first component with 90 and 0 after it.
                    ActiveCamera.Orientation = new Vector3(0.0, 90.0, -90.0);
                    break;
            }
            this.Container.Invalidate();
        }

        /// <summary>
        /// Fixed right-facing preset for either family, followed by a repaint.
        /// </summary>
        public void LookRight()
        {
            switch (ViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    Orientation.Roll = 180.0;
                    Orientation.Yaw = -90.0;
                    Orientation.Pitch = 0.0;
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    ActiveCamera.Orientation = new Vector3(90.0, 90.0, 0.0);
                    break;
            }
            Container.Invalidate();
        }

        /// <summary>
        /// Fixed left-facing preset, mirroring LookRight in the sign of the camera's first
        /// component.
        /// </summary>
        public void LookLeft()
        {
            switch (ViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    Orientation.Roll = 0.0;
                    Orientation.Yaw = -90.0;
                    Orientation.Pitch = 0.0;
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    ActiveCamera.Orientation = new Vector3(-90.0, 90.0, 0.0);
                    break;
            }
            Container.Invalidate();
        }
        #endregion
    }
}
