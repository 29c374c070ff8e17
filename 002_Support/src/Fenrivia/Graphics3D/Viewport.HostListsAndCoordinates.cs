using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Graphics3D.OpenGL;
using Support;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// The viewport's host, size, scene lists, coordinate conversions and drawing helpers.
    /// </summary>
    public partial class Viewport
    {
        private const int GL_PACK_ALIGNMENT = 0x0D05;

        /// <summary>
        /// Entities added before the control had an OpenGL context; they are initialized and
        /// updated before the next frame is drawn.
        /// </summary>
        private readonly List<IEntity> pendingEntities = new List<IEntity>();

        /// <summary>
        /// The pick list of the last DrawVisible3DForWindowToWorld.
        /// </summary>
        private List<IEntity> visibleEntities = new List<IEntity>();

        private Vector3 sortOrigin;
        private Vector3 sortDirection;

        private bool showOutline;
        private bool enableFog;
        private bool useSketchMode;
        private bool showGround;
        private bool enableGlobalSphereEnvironmentMap;
        private int minLabelHeight;
        private int maxLabelHeight;

        #region HOST AND SIZE

        /// <summary>
        /// The control that hosts this viewport; null until the viewport is added to one.
        /// </summary>
        [Browsable(false)]
        public GraphicsControl Container
        {
            get { return Host; }
        }

        /// <summary>
        /// Left edge in pixels of the control.
        /// </summary>
        [Browsable(false)]
        public int X
        {
            get { return ViewLeft; }
        }

        /// <summary>
        /// Bottom edge in pixels, counted upward from the bottom of the control as OpenGL does.
        /// </summary>
        [Browsable(false)]
        public int Y
        {
            get { return Host == null ? 0 : Host.Height - ViewTop - ViewHeight; }
        }

        /// <summary>
        /// Width in pixels.
        /// </summary>
        [Browsable(false)]
        public int Width
        {
            get { return ViewWidth; }
            internal set { ViewWidth = value; }
        }

        /// <summary>
        /// Height in pixels.
        /// </summary>
        [Browsable(false)]
        public int Height
        {
            get { return ViewHeight; }
            internal set { ViewHeight = value; }
        }

        /// <summary>
        /// True while the host has an OpenGL context to draw and read with.
        /// </summary>
        private bool HasContext
        {
            get { return Host != null && Host.RenderContext != null; }
        }

        /// <summary>
        /// Joins the viewport to its owner, keeping its relative place in it, and registers again
        /// the entities it holds.
        /// </summary>
        internal void OwnerSet(GraphicsControl owner)
        {
            if (owner == null)
            {
                if (this.Host != null)
                    this.Host.Resize -= new EventHandler(this.OnHostResize);
                this.Host = null;
                return;
            }
            this.AttachHost(owner, this.RelativeLeft, this.RelativeTop, this.RelativeWidth, this.RelativeHeight);
            foreach (IEntity entity in this.EntityStore)
            {
                this.RegisterEntity(entity);
            }
        }

        /// <summary>
        /// Follows the host's size: the pixel rectangle is computed again from the relative one,
        /// the scene is resized when a context exists, and the host repaints.
        /// </summary>
        internal void OnHostResize(object sender, EventArgs e)
        {
            if (this.Host == null)
                return;
            this.ViewLeft = (int)(this.RelativeLeft * this.Host.Width);
            this.ViewTop = (int)(this.RelativeTop * this.Host.Height);
            this.ViewWidth = (int)(this.RelativeWidth * this.Host.Width);
            this.ViewHeight = (int)(this.RelativeHeight * this.Host.Height);
            if (this.HasContext)
            {
                this.MakeContextCurrent();
                this.ResizeScene();
            }
            this.Host.Invalidate();
        }

        /// <summary>
        /// The viewport rectangle in OpenGL window coordinates.
        /// </summary>
        internal RectangleF ComputeContextBound()
        {
            return new RectangleF(this.X, this.Y, this.Width, this.Height);
        }

        /// <summary>
        /// The area the background covers, in the viewport's own pixels.
        /// </summary>
        internal RectangleF BackRefinePos()
        {
            return new RectangleF(0f, 0f, this.Width, this.Height);
        }

        /// <summary>
        /// The control that shows the image of this viewport.
        /// </summary>
        internal Control GetImager()
        {
            return this.Host;
        }

        /// <summary>
        /// Sets the defaults that the scene setup does not: view mode, background kind, look-at
        /// point, zoom and the drawing switches.
        /// </summary>
        internal void InitializeDefaults()
        {
            this.CurrentViewMode = GraphicsControlViewMode.ParallelView;
            this.BackgroundKind = GraphicsControlBackgroundType.VerticalGradient;
            this.ViewAnchor = new Vector3(0.0, 0.0, 0.0);
            this.ModelScale = 1f;
            this.ModelRadius = 100.0;
            this.ShowLabels2 = true;
            this.IsSorted = true;
            this.minLabelHeight = 4;
            this.maxLabelHeight = 512;
        }

        /// <summary>
        /// Each tick of the flash timer toggles the flash state and repaints the host.
        /// </summary>
        internal void FlashTimer_OnTimedEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.IsHidden = !this.IsHidden;
            this.InvalidateHost();
        }

        #endregion

        #region VIEW SETTINGS

        /// <summary>
        /// Projection and navigation mode of the view.
        /// </summary>
        [Browsable(true), Description("Gets or sets the projection and navigation mode of the view"), Category("View")]
        public GraphicsControlViewMode ViewMode
        {
            get { return this.CurrentViewMode; }
            set
            {
                if (this.CurrentViewMode == value)
                    return;
                this.CurrentViewMode = value;
                this.IsLoaded = false;
                if (this.HasContext)
                {
                    this.MakeContextCurrent();
                    this.ResizeScene();
                }
                this.InvalidateHost();
            }
        }

        internal GraphicsControlViewMode viewMode
        {
            get { return this.CurrentViewMode; }
        }

        /// <summary>
        /// Pan and zoom state of the view modes.
        /// </summary>
        internal ViewportState cameraView
        {
            get { return this.PlanarState; }
        }

        /// <summary>
        /// Camera of the model modes.
        /// </summary>
        internal Camera cameraModel
        {
            get { return this.ActiveCamera; }
        }

        /// <summary>
        /// Rotation of the view modes.
        /// </summary>
        internal SpatialView cameraOrbit
        {
            get { return this.Orientation; }
        }

        /// <summary>
        /// Turn of the view about its vertical axis, in degrees.
        /// </summary>
        internal double yrot
        {
            get { return this.Orientation.RotationY; }
        }

        /// <summary>
        /// Field of view of the perspective view, in degrees.
        /// </summary>
        [Browsable(true), Description("Gets or sets the field of view of the perspective view in degrees"), Category("View")]
        public float FieldViewAngle
        {
            get { return this.FieldOfView; }
            set
            {
                this.FieldOfView = value;
                this.FovTangent = (float)Math.Tan(value * Math.PI / 360.0);
            }
        }

        /// <summary>
        /// The renderer kind the display entities draw for.
        /// </summary>
        internal PickState RendererKind
        {
            get { return this.Renderer; }
        }

        /// <summary>
        /// Reference size of the model that scaled glyphs (markers, tensors) grow with.
        /// </summary>
        internal double ModelReferenceSize
        {
            get { return this.ModelRadius; }
        }

        /// <summary>
        /// True while the user moves the view with the mouse; labels are simplified meanwhile.
        /// </summary>
        [Browsable(false)]
        public bool ModelViewChanging
        {
            get { return this.IsDirtyView; }
            internal set { this.IsDirtyView = value; }
        }

        /// <summary>
        /// Whether transparent entities are sorted by their distance to the viewer.
        /// </summary>
        [Browsable(true), Description("Gets or sets whether entities are sorted by their distance to the viewer"), Category("View")]
        public bool AscendSorting
        {
            get { return this.IsSorted; }
            set { this.IsSorted = value; }
        }

        [Browsable(true), Description("Gets or sets whether labels are shown"), Category("Draw")]
        public bool ShowLabels
        {
            get { return this.ShowLabels2; }
            set
            {
                this.ShowLabels2 = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets whether a frame is drawn along the edges of the viewport"), Category("Draw")]
        public bool ShowOutline
        {
            get { return this.showOutline; }
            set
            {
                this.showOutline = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets whether fog is drawn"), Category("Draw")]
        public bool EnableFog
        {
            get { return this.enableFog; }
            set
            {
                this.enableFog = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets whether glyphs are drawn in the simple sketch form"), Category("Draw")]
        public bool UseSketchMode
        {
            get { return this.useSketchMode; }
            set
            {
                this.useSketchMode = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets whether a ground plane is drawn below the model"), Category("Draw")]
        public bool ShowGround
        {
            get { return this.showGround; }
            set
            {
                this.showGround = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets whether the model casts a shadow on the ground"), Category("Draw")]
        public bool AllowShadowOnGround
        {
            get { return this.IsShadowed; }
            set
            {
                this.IsShadowed = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets whether entities may reflect the background as a sphere map"), Category("Draw")]
        public bool EnableGlobalSphereEnvironmentMap
        {
            get { return this.enableGlobalSphereEnvironmentMap; }
            set
            {
                this.enableGlobalSphereEnvironmentMap = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets the smallest height in pixels at which a label is drawn"), Category("Draw")]
        public int MinLabelHeight
        {
            get { return this.minLabelHeight; }
            set { this.minLabelHeight = value; }
        }

        [Browsable(true), Description("Gets or sets the largest height in pixels at which a label is drawn"), Category("Draw")]
        public int MaxLabelHeight
        {
            get { return this.maxLabelHeight; }
            set { this.maxLabelHeight = value; }
        }

        #endregion

        #region BACKGROUND

        [Browsable(true), Description("Gets or sets the kind of background"), Category("Background")]
        public GraphicsControlBackgroundType BackgroundType
        {
            get { return this.BackgroundKind; }
            set
            {
                this.BackgroundKind = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets the colour of a solid background"), Category("Background")]
        public Color BackgroundSolidColor
        {
            get { return this.FrameColor; }
            set
            {
                this.FrameColor = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets the colour at the top of a gradient background"), Category("Background")]
        public Color BackgroundTopColor
        {
            get { return this.ColorTop; }
            set
            {
                this.ColorTop = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets the colour at half height of a gradient background"), Category("Background")]
        public Color BackgroundMiddleColor
        {
            get { return this.ColorMiddle; }
            set
            {
                this.ColorMiddle = value;
                this.InvalidateHost();
            }
        }

        [Browsable(true), Description("Gets or sets the colour at the bottom of a gradient background"), Category("Background")]
        public Color BackgroundBottomColor
        {
            get { return this.ColorBottom; }
            set
            {
                this.ColorBottom = value;
                this.InvalidateHost();
            }
        }

        private void InvalidateHost()
        {
            if (this.Host != null)
                this.Host.Invalidate();
        }

        #endregion

        #region ENTITY LISTS

        /// <summary>
        /// The entities this viewport shows.
        /// </summary>
        [Browsable(false)]
        public EntityCollection Entities
        {
            get { return this.EntityStore; }
        }

        /// <summary>
        /// Registers an entity added to Entities: 2D entities go to the overlay list, the others
        /// to the scene list, interactive ones also to the interaction list. The entity is then
        /// initialized and updated for this viewport, and its requests to repaint or update are
        /// followed.
        /// </summary>
        internal void RegisterEntity(IEntity e)
        {
            if (e == null)
                return;
            if (e is Entity2D)
            {
                if (!this.Entities2D.Contains(e))
                    this.Entities2D.Add(e);
            }
            else if (!this.HudEntities.Contains(e))
            {
                this.HudEntities.Add(e);
            }
            if (e is IInteractive && !this.InteractiveEntities.Contains(e))
                this.InteractiveEntities.Add(e);
            e.TriggersInvalidate -= new EventHandler(this.OnEntityInvalidate);
            e.TriggersInvalidate += new EventHandler(this.OnEntityInvalidate);
            e.TriggersUpdateView -= new EventHandler(this.OnEntityUpdateView);
            e.TriggersUpdateView += new EventHandler(this.OnEntityUpdateView);
            this.PrepareEntity(e, true);
        }

        /// <summary>
        /// Takes an entity removed from Entities out of every list of this viewport.
        /// </summary>
        internal void UnregisterEntity(IEntity e)
        {
            if (e == null)
                return;
            this.HudEntities.Remove(e);
            this.Entities2D.Remove(e);
            this.InteractiveEntities.Remove(e);
            this.pendingEntities.Remove(e);
            e.TriggersInvalidate -= new EventHandler(this.OnEntityInvalidate);
            e.TriggersUpdateView -= new EventHandler(this.OnEntityUpdateView);
        }

        private void OnEntityInvalidate(object sender, EventArgs e)
        {
            this.InvalidateHost();
        }

        private void OnEntityUpdateView(object sender, EventArgs e)
        {
            IEntity entity = sender as IEntity;
            if (entity != null)
                this.PrepareEntity(entity, false);
            this.InvalidateHost();
        }

        /// <summary>
        /// Initializes (when asked) and updates an entity for this viewport with the host's
        /// context current; without a context it waits until the next frame.
        /// </summary>
        private void PrepareEntity(IEntity e, bool initialize)
        {
            if (!this.HasContext)
            {
                if (!this.pendingEntities.Contains(e))
                    this.pendingEntities.Add(e);
                return;
            }
            this.MakeContextCurrent();
            if (initialize)
                e.Initialize(this);
            e.UpdateView(this);
        }

        /// <summary>
        /// Initializes and updates the entities that were added while there was no context. The
        /// host calls this with its context current before drawing.
        /// </summary>
        internal void InitializePendingEntities()
        {
            if (this.pendingEntities.Count == 0)
                return;
            List<IEntity> waiting = new List<IEntity>(this.pendingEntities);
            this.pendingEntities.Clear();
            foreach (IEntity e in waiting)
                this.PrepareEntity(e, true);
        }

        /// <summary>
        /// Adds an entity given in viewport pixels (X to the right and Y upward from the lower
        /// left corner); it is drawn over the scene.
        /// </summary>
        public void AddEntityWithViewportCoordinateSystem(IEntity e)
        {
            if (e == null)
                return;
            this.SecondaryEntities.Add(e);
            this.PrepareEntity(e, true);
        }

        /// <summary>
        /// The first entity of that name in viewport pixels, or null.
        /// </summary>
        public IEntity GetEntityWithViewportCoordinateSystem(string name)
        {
            foreach (IEntity e in this.SecondaryEntities)
            {
                if (e != null && e.Name == name)
                    return e;
            }
            return null;
        }

        /// <summary>
        /// Removes every entity of that name in viewport pixels.
        /// </summary>
        public void RemoveEntityWithViewportCoordinateSystem(string name)
        {
            List<IEntity> removed = this.SecondaryEntities.FindAll(e => e != null && e.Name == name);
            foreach (IEntity e in removed)
            {
                this.SecondaryEntities.Remove(e);
                this.pendingEntities.Remove(e);
            }
        }

        /// <summary>
        /// Removes all entities in viewport pixels.
        /// </summary>
        public void ClearEntityWithViewportCoordinateSystem()
        {
            foreach (IEntity e in this.SecondaryEntities)
                this.pendingEntities.Remove(e);
            this.SecondaryEntities.Clear();
        }

        /// <summary>
        /// Adds a helper entity in world coordinates, beside the drawing layers.
        /// </summary>
        internal void AddEntityWithWorldCoordinateSystem(IEntity e)
        {
            if (e == null)
                return;
            this.AllEntities.Add(e);
            this.PrepareEntity(e, true);
        }

        /// <summary>
        /// The first helper entity in world coordinates of that name, or null.
        /// </summary>
        internal IEntity GetEntityWithWorldCoordinateSystem(string name)
        {
            foreach (IEntity e in this.AllEntities)
            {
                if (e != null && e.Name == name)
                    return e;
            }
            return null;
        }

        /// <summary>
        /// Removes every helper entity in world coordinates of that name.
        /// </summary>
        internal void RemoveEntityWithWorldCoordinateSystem(string name)
        {
            this.AllEntities.RemoveAll(e => e != null && e.Name == name);
        }

        /// <summary>
        /// Finishes the current drawing action: builds the drawn entity (the points, a line, the
        /// circle, or an open or closed polyline; nothing for an unfinished triangle), reports it
        /// with a draw event, clears the drawing layers and rubber lines, and returns the
        /// control to no action.
        /// </summary>
        internal IEntity FinishDrawing()
        {
            IEntity result = null;
            switch (this.CurrentAction)
            {
                case GraphicsControlDrawingAction.Points:
                    result = this.GetEntityWithViewportCoordinateSystem(DrawnPointsName);
                    this.RemoveEntityWithViewportCoordinateSystem(DrawnPointsName);
                    break;
                case GraphicsControlDrawingAction.Line:
                    if (this.PolylineLayer.nVertex >= 2)
                        result = new Line(this.PolylineLayer.Vertices[0], this.PolylineLayer.Vertices[1]);
                    break;
                case GraphicsControlDrawingAction.Circle:
                    result = this.CircleLayer;
                    this.AllEntities.Remove(this.CircleLayer);
                    this.CircleLayer = new Circle();
                    this.AllEntities.Add(this.CircleLayer);
                    break;
                case GraphicsControlDrawingAction.OpenPolyline:
                case GraphicsControlDrawingAction.ClosedPolyline:
                    if (this.PolylineLayer.nVertex >= 2)
                    {
                        Polyline polyline = new Polyline();
                        for (int i = 0; i < this.PolylineLayer.nVertex; i++)
                            polyline.AddVertex(this.PolylineLayer.Vertices[i]);
                        polyline.Closed = this.CurrentAction == GraphicsControlDrawingAction.ClosedPolyline;
                        polyline.Color = this.RubberLineAttribute.Color;
                        result = polyline;
                    }
                    break;
            }
            this.PolylineLayer.Clear();
            this.RemoveEntityWithViewportCoordinateSystem(RubberLineName);
            this.RemoveEntityWithViewportCoordinateSystem(TrailingRubberLineName);
            if (this.Host != null)
            {
                if (result != null)
                    this.Host.OnActionPerformed(new GraphicsControl.ActionDrawEventArgs(result, this.Host.Action));
                this.Host.Action = GraphicsControlAction.None;
                this.Host.UseActionAccelerator = false;
                this.Host.Cursor = Cursors.Arrow;
            }
            return result;
        }

        #endregion

        #region DRAWING

        /// <summary>
        /// Draws a list for a pass. The normal pass draws each visible entity with the alpha of
        /// its transparency (a percentage), opaque entities first and translucent ones after
        /// them; a picking pass hands out pick ids instead.
        /// </summary>
        internal void DrawListHandler(List<IEntity> eList, GraphicsControl.RenderPass pass)
        {
            if (eList == null)
                return;
            if (pass != GraphicsControl.RenderPass.Normal)
            {
                this.AssignPickIds(eList);
                return;
            }
            bool markPicked = this.Host != null && this.Host.MarkPickedObject;
            for (int phase = 0; phase < 2; phase++)
            {
                bool opaque = phase == 0;
                foreach (IEntity e in eList)
                {
                    if (e == null || !e.Visible)
                        continue;
                    int transparency = Math.Max(0, Math.Min(100, e.Transparency));
                    byte alpha = (byte)(255 * (100 - transparency) / 100);
                    if (opaque != (alpha == 255))
                        continue;
                    e.Draw(this, alpha, 0, markPicked, opaque);
                }
            }
        }

        /// <summary>
        /// Draws the scene of vp in one go, for the renderer kind that skips the labels,
        /// interaction handles and outline of the full pass: background, entities, overlays,
        /// progress bar, drawing layers, the selection window and the entities in viewport
        /// pixels.
        /// </summary>
        internal void DrawForPickingFlying(Viewport vp)
        {
            vp.ApplyViewport();
            vp.InitializeRendering(GraphicsControl.RenderPass.Normal);
            vp.ApplyViewTransform(GraphicsControl.RenderPass.Draw);
            vp.RenderBackground(GraphicsControl.RenderPass.Draw);
            vp.ApplyModelScale();
            vp.RenderLocalLights(GraphicsControl.RenderPass.Draw);
            vp.DrawListHandler(vp.HudEntities, GraphicsControl.RenderPass.Normal);
            vp.DrawListHandler(vp.AllEntities, GraphicsControl.RenderPass.Normal);
            vp.DrawListHandler(vp.Entities2D, GraphicsControl.RenderPass.Normal);
            vp.DrawListHandler(new List<IEntity> { vp.LoadProgress }, GraphicsControl.RenderPass.Normal);
            vp.DrawRealTimeEntities(GraphicsControl.RenderPass.Normal);
            GLRender.PushAll();
            GLRender.SetupTwoDimensionalTransformation(0.0);
            vp.DrawListHandler(vp.SecondaryEntities, GraphicsControl.RenderPass.Normal);
            if (vp.IsHighlighted)
                vp.DrawWindowLine(255, 255, 255);
            GLRender.PopAll();
            GLRender.FinishRendering();
        }

        /// <summary>
        /// Writes the name of each visible, named entity at the centre of its bounding box.
        /// </summary>
        internal void DrawListEntityWithName(List<IEntity> eList)
        {
            if (this.Host == null)
                return;
            foreach (IEntity e in eList)
            {
                if (e == null || !e.Visible || String.IsNullOrEmpty(e.Name))
                    continue;
                Vector3 centre = e.GetBoundingBox().Centroid();
                GLRender.DrawGlText(this, centre.ToFloat(), e.Name, this.Host.Font, false);
            }
        }

        /// <summary>
        /// Moves the look-at point to the origin, after the model scale, so that rotation and
        /// zoom act around it.
        /// </summary>
        internal void ResetEnvironment()
        {
            GlApi.Translatef((float)-this.ViewAnchor.X, (float)-this.ViewAnchor.Y, (float)-this.ViewAnchor.Z);
        }

        /// <summary>
        /// Draws the ground in eye coordinates: a flat grey area along the bottom of the view,
        /// from the near plane back to the ground depth.
        /// </summary>
        internal void RenderGround()
        {
            float y = -this.Height / 2f;
            float x = this.Width;
            float near = -this.GetNearPlane();
            GLRender.PushAll();
            GlApi.Disable(GL_LIGHTING);
            GlApi.Disable(GL_TEXTURE_2D);
            GlApi.Begin(GL_QUADS);
            GlApi.Color3ub(160, 160, 160);
            GlApi.Vertex3f(-x, y, near);
            GlApi.Vertex3f(x, y, near);
            GlApi.Vertex3f(x, y, this.GroundDepth);
            GlApi.Vertex3f(-x, y, this.GroundDepth);
            GlApi.End();
            GLRender.PopAll();
        }

        /// <summary>
        /// Draws the shadow of the scene on the ground: the model, turned and scaled as in the
        /// view, is flattened onto the ground height and drawn in its simple shadow form.
        /// </summary>
        internal void RenderShadow()
        {
            GLRender.PushAll();
            GlApi.Disable(GL_LIGHTING);
            GlApi.Translatef(0f, -this.Height / 2f + 1f, 0f);
            GlApi.Scalef(1f, 0f, 1f);
            this.Orientation.Render();
            this.ApplyModelScale();
            GlApi.Color3ub(64, 64, 64);
            foreach (IEntity e in this.HudEntities)
            {
                if (e != null && e.Visible)
                    e.DrawForShadowSimple(this);
            }
            GLRender.PopAll();
        }

        /// <summary>
        /// Reads the viewport's pixels from the back buffer, where the last frame was drawn, into
        /// a bitmap.
        /// </summary>
        internal Bitmap GetImage()
        {
            int width = Math.Max(this.Width, 1);
            int height = Math.Max(this.Height, 1);
            byte[] pixels = new byte[width * height * 4];
            GlApi.ReadBuffer(GL_BACK);
            GlApi.PixelStorei(GL_PACK_ALIGNMENT, 4);
            GLRender.ReadPixelsInto(new Point(this.X, this.Y), new Size(width, height),
                GLRender.PixelFormat.Bgra, GLRender.ScalarType.UnsignedByte, pixels);
            Bitmap image = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            BitmapData data = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            // OpenGL rows run upward from the bottom, bitmap rows downward from the top.
            for (int row = 0; row < height; row++)
            {
                Marshal.Copy(pixels, (height - 1 - row) * width * 4, data.Scan0 + row * data.Stride, width * 4);
            }
            image.UnlockBits(data);
            return image;
        }

        #endregion

        #region CORNERS

        /// <summary>
        /// Orders two corners so that the first is the lower left one.
        /// </summary>
        internal void OrderCorners(ref int x1, ref int y1, ref int x2, ref int y2)
        {
            if (x1 > x2)
            {
                int t = x1;
                x1 = x2;
                x2 = t;
            }
            if (y1 > y2)
            {
                int t = y1;
                y1 = y2;
                y2 = t;
            }
        }

        /// <summary>
        /// Orders two corners so that the first is the lower left one.
        /// </summary>
        internal void ValidateCoordinateMapping(ref float x1, ref float y1, ref float x2, ref float y2)
        {
            if (x1 > x2)
            {
                float t = x1;
                x1 = x2;
                x2 = t;
            }
            if (y1 > y2)
            {
                float t = y1;
                y1 = y2;
                y2 = t;
            }
        }

        #endregion

        #region COORDINATES

        /// <summary>
        /// Makes the host's context current and loads the matrices of the last frame, so that
        /// points can be projected; false without a context.
        /// </summary>
        private bool ApplyWorldTransform()
        {
            if (!this.HasContext)
                return false;
            this.MakeContextCurrent();
            this.ApplyViewport();
            this.ApplyViewTransform(GraphicsControl.RenderPass.Pick);
            this.ApplyModelScale();
            return true;
        }

        private int HostHeight
        {
            get { return this.Host == null ? this.Height : this.Host.Height; }
        }

        /// <summary>
        /// Converts a point of the control (Y downward) into viewport pixels (Y upward).
        /// </summary>
        public Vector3 WindowToViewport(Point win)
        {
            return new Vector3(win.X - this.X, this.HostHeight - win.Y - this.Y, 0.0);
        }

        /// <summary>
        /// Converts viewport pixels (Y upward) into a point of the control (Y downward).
        /// </summary>
        public Point ViewportToWindow(Vector3 view)
        {
            return new Point((int)Math.Round(view.X) + this.X, this.HostHeight - this.Y - (int)Math.Round(view.Y));
        }

        /// <summary>
        /// Projects world points into viewport pixels (Y upward, Z zero).
        /// </summary>
        public Vector3[] WorldToViewport(Vector3[] world)
        {
            Vector3[] result = new Vector3[world.Length];
            bool ready = this.ApplyWorldTransform();
            for (int i = 0; i < world.Length; i++)
            {
                if (!ready)
                {
                    result[i] = Vector3.NotValid;
                    continue;
                }
                Vector3 view = GLRender.ProjectPoint(this, world[i]);
                result[i] = new Vector3(view.X, view.Y, 0.0);
            }
            return result;
        }

        /// <summary>
        /// Projects a world point into the control: X and Y in pixels (Y downward), Z the depth
        /// from 0 at the near plane to 1 at the far plane.
        /// </summary>
        public Vector3 WorldToWindow(Vector3 world)
        {
            if (!this.ApplyWorldTransform())
                return Vector3.NotValid;
            return GLRender.ProjectToWindow(this, world);
        }

        /// <summary>
        /// The world point under a point of the control at the given depth (0 near, 1 far).
        /// </summary>
        public Vector3 WindowToWorld(Point win, double depth)
        {
            if (!this.ApplyWorldTransform())
                return Vector3.NotValid;
            return GLRender.ProjectPointWithDepth(this, win, depth);
        }

        /// <summary>
        /// The world move that carries the mouse from one point of the control to another, taken
        /// at the depth of the reference point.
        /// </summary>
        public Vector3 WindowToWorld(Vector3 reference, Point from, Point to)
        {
            if (!this.ApplyWorldTransform())
                return new Vector3(0.0, 0.0, 0.0);
            double depth = GLRender.ProjectToWindow(this, reference).Z;
            Vector3 start = GLRender.ProjectPointWithDepth(this, from, depth);
            Vector3 end = GLRender.ProjectPointWithDepth(this, to, depth);
            return end - start;
        }

        /// <summary>
        /// Draws the pick pass that WindowToWorld(Point, out IEntity) reads.
        /// </summary>
        internal void DrawVisible3DForWindowToWorld()
        {
            if (!this.HasContext)
            {
                this.visibleEntities = new List<IEntity>();
                return;
            }
            this.MakeContextCurrent();
            this.visibleEntities = this.RenderEntitiesForPass(GraphicsControl.RenderPass.Pick) ?? new List<IEntity>();
        }

        /// <summary>
        /// The world point under a point of the control on the entity hit there, or on the plane
        /// of the look-at point when nothing is hit.
        /// </summary>
        internal Vector3 WindowToWorld(Point win, out IEntity entity)
        {
            entity = null;
            if (!this.HasContext)
                return Vector3.NotValid;
            Vector3[] hit;
            uint index;
            if (this.TryPickWorld(this.visibleEntities, win, out hit, out entity, out index))
                return hit[0];
            return this.DefaultPointCalculation(win);
        }

        /// <summary>
        /// TryPickWorld for callers that need only the world point.
        /// </summary>
        internal bool TryPickWorld(List<IEntity> entityList, Point point, out Vector3 vertex, out IEntity entity, out uint index)
        {
            Vector3[] hit;
            bool found = this.TryPickWorld(entityList ?? new List<IEntity>(), point, out hit, out entity, out index);
            vertex = hit[0];
            return found;
        }

        /// <summary>
        /// The world point of a point of the control on the plane through the look-at point
        /// facing the viewer, with the matrices of the last pass.
        /// </summary>
        internal Vector3 DefaultPointCalculation(Point win)
        {
            double depth = GLRender.ProjectToWindow(this, this.GetLookAt()).Z;
            return GLRender.ProjectPointWithDepth(this, win, depth);
        }

        /// <summary>
        /// Finds what is visible under a point of the control. Returns true when an entity is
        /// hit there, with the world point on it, the entity and the index of its part.
        /// </summary>
        public bool WindowToWorldWithDrawingVisible3D(Point win, out Vector3 world, out IEntity entity, out uint index)
        {
            world = Vector3.NotValid;
            entity = null;
            index = uint.MaxValue;
            if (!this.HasContext)
                return false;
            this.MakeContextCurrent();
            List<IEntity> candidates = this.RenderEntitiesForPass(GraphicsControl.RenderPass.Pick);
            if (candidates == null)
                return false;
            return this.TryPickWorld(candidates, win, out world, out entity, out index);
        }

        /// <summary>
        /// The world point under a point of the control (on the entity hit, else on the plane of
        /// the look-at point), the surface normal there, and the centre of the entity hit (the
        /// look-at point when nothing is hit).
        /// </summary>
        public Vector3[] WindowToWorldWithDrawingVisible3D(Point win)
        {
            Vector3[] result = new Vector3[] { Vector3.NotValid, Vector3.NotValid, this.GetLookAt() };
            if (!this.HasContext)
                return result;
            this.MakeContextCurrent();
            List<IEntity> candidates = this.RenderEntitiesForPass(GraphicsControl.RenderPass.Pick) ?? new List<IEntity>();
            Vector3[] hit;
            IEntity entity;
            uint index;
            if (this.TryPickWorld(candidates, win, out hit, out entity, out index))
            {
                result[0] = hit[0];
                if (hit.Length > 1)
                    result[1] = hit[1];
                result[2] = entity.GetBoundingBox().Centroid();
            }
            else
            {
                result[0] = this.DefaultPointCalculation(win);
            }
            return result;
        }

        /// <summary>
        /// The entity visible under a point of the control, or null.
        /// </summary>
        public IEntity SelectEntityFromVisible3D(Point win)
        {
            if (!this.HasContext)
                return null;
            this.MakeContextCurrent();
            List<IEntity> candidates = this.RenderEntitiesForPass(GraphicsControl.RenderPass.Pick);
            if (candidates == null)
                return null;
            uint index;
            return this.PickEntityAt(candidates, win, out index);
        }

        #endregion

        #region EXTENTS

        /// <summary>
        /// The box around all visible entities of the scene.
        /// </summary>
        public Cube GetVisibleModelExtent()
        {
            Cube box = Cube.Nothing;
            foreach (IEntity e in this.HudEntities)
            {
                if (e == null || !e.Visible)
                    continue;
                Cube part = e.GetBoundingBox();
                if (part.MinimumX <= part.MaximumX)
                    box.ResizeToInclude(part);
            }
            return box;
        }

        /// <summary>
        /// Centres the view on the visible entities and zooms so that their bounding sphere fills
        /// the smaller side of the viewport.
        /// </summary>
        public void ZoomExtents()
        {
            Cube box = this.GetVisibleModelExtent();
            if (box.MinimumX > box.MaximumX)
                return;
            this.ModelBounds = box;
            this.VisibleBounds = box;
            double size = box.Size().Mag();
            // The same reference size as ApplyViewSetting derives.
            double reference = size / 900.0;
            if (reference <= 1.0)
                reference = 100.0;
            this.ModelRadius = reference;
            if (size <= 0.0)
                size = 1.0;
            Vector3 centre = box.Centroid();
            int side = Math.Max(1, Math.Min(this.Width, this.Height));
            switch (this.CurrentViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                    {
                        this.SetLookAt(centre);
                        // One model unit becomes ModelScale pixels, so the sphere of diameter
                        // size spans the smaller side.
                        this.ModelScale = (float)(side / size);
                        double radius = side / 2.0;
                        // The model is moved back by the distance at which the perspective view
                        // sees the whole sphere; both projections keep twice the radius in front
                        // of and behind its centre.
                        double distance = radius / this.FovTangent;
                        this.RotationX = (float)-distance;
                        this.NearClip = (float)Math.Max(distance - 2.0 * radius, distance * 0.01);
                        this.FarClip = (float)(distance + 2.0 * radius);
                        this.OffsetZ = this.NearClip;
                        this.OrthoFar = this.FarClip;
                        this.UpdateDepthRange();
                    }
                    break;
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                    this.ActiveCamera.LookAt = centre;
                    // At this distance the sphere fills the camera's field of view.
                    this.ActiveCamera.ViewRadius = size / 2.0 / Math.Tan(Camera.FieldOfView * Math.PI / 360.0);
                    break;
            }
            this.InvalidateHost();
        }

        #endregion

        #region SORTING

        /// <summary>
        /// Takes the current line of sight for the distance sort of DistanceAlongSight.
        /// </summary>
        internal void CaptureLineOfSight()
        {
            this.sortOrigin = this.GetLookAt();
            this.sortDirection = this.GetRotationMatrix().Inverse().TransformCoordinate(new Vector3(0.0, 0.0, -1.0));
        }

        /// <summary>
        /// Distance of a point along the line of sight taken by CaptureLineOfSight; larger is farther away.
        /// </summary>
        internal double DistanceAlongSight(Vector3 point)
        {
            return (point - this.sortOrigin) | this.sortDirection;
        }

        #endregion

        #region SELECTION STEPS

        /// <summary>
        /// Draws a list for selection: the view transform of the pass, then pick ids for every
        /// entity.
        /// </summary>
        internal void PrepareSelection(List<IEntity> eList, GraphicsControl.RenderPass pass)
        {
            this.ApplyViewport();
            this.InitializeRendering(pass);
            this.ApplyViewTransform(pass);
            this.ApplyModelScale();
            this.AssignPickIds(eList);
            GLRender.FinishRendering();
        }

        /// <summary>
        /// The pick ids around a point of the control; see ReadPickIds.
        /// </summary>
        internal List<uint> Pick(Point point, int amplitude)
        {
            return this.ReadPickIds(point, amplitude);
        }

        /// <summary>
        /// The distinct pick ids in a rectangle given by its lower left corner in OpenGL window
        /// coordinates and its size, read the way ReadPickIds reads them.
        /// </summary>
        internal List<uint> Pick(Point corner, int width, int height)
        {
            List<uint> queue = new List<uint>();
            if (width <= 0 || height <= 0)
                return queue;
            byte[] pixels = new byte[width * height * 4];
            GlApi.ReadBuffer(GL_BACK);
            GlApi.PixelStorei(GL_PACK_ALIGNMENT, 1);
            GLRender.ReadPixelsInto(corner, new Size(width, height), GLRender.PixelFormat.Bgra, GLRender.ScalarType.UnsignedByte, pixels);
            for (int i = 0; i < width * height * 4; i += 4)
            {
                Color color = Color.FromArgb(Consts.FULL_OPAQUE, pixels[i], pixels[i + 1], pixels[i + 2]);
                uint value = new RGBA(color).ToIndex();
                if (value > 0 && !queue.Contains(value))
                    queue.Add(value);
            }
            return queue;
        }

        /// <summary>
        /// How many of the ids belong to the entity.
        /// </summary>
        internal int Pick(List<uint> queue, IEntity entity)
        {
            return this.FilterPicks(queue, entity).Count;
        }

        /// <summary>
        /// Draws the entities for OpenGL selection, each under its list index as name.
        /// </summary>
        internal void Pick(List<IEntity> eList, List<int> names)
        {
            this.RenderPickNames(eList, names);
        }

        /// <summary>
        /// Sets the viewport and a projection limited to the region between two points of the
        /// control.
        /// </summary>
        internal void SetPickRegion(Point begin, Point end)
        {
            this.ApplyViewport();
            this.ApplyPickMatrix(begin, end);
        }

        /// <summary>
        /// Adds the model scale and look-at move to the transform set by SetPickRegion.
        /// </summary>
        internal void ApplyProjection()
        {
            this.ApplyModelScale();
        }

        #endregion

        #region BACKGROUND WORK

        /// <summary>
        /// Runs method in the background with the progress bar shown, then afterMethod on the
        /// control's thread when the work has ended, was cancelled or failed.
        /// </summary>
        public void ExecuteBackgroundWork(ExecuteMethodCallback method, ExecuteMethodCallback afterMethod)
        {
            if (this.RenderStartCallback != null)
                return;
            this.CompletedCallback = afterMethod;
            this.ExecuteBackgroundWork(method);
        }

        #endregion
    }
}
