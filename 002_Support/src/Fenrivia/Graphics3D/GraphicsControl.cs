using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Graphics3D.OpenGL;
using Support;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Windows Forms control that shows a 3D scene with OpenGL. It holds the viewports and the
    /// entities, creates the OpenGL context on its window, paints every viewport through its
    /// render passes and turns mouse input into the actions of the current viewport.
    /// </summary>
    public class GraphicsControl : UserControl
    {
        private const int GL_LIGHTING = 0x0B50;
        private const int GL_TEXTURE_2D = 0x0DE1;
        private const int GL_DEPTH_TEST = 0x0B71;
        private const int GL_LINE_LOOP = 0x0002;
        private const int GL_QUADS = 0x0007;

        #region NESTED TYPES

        /// <summary>
        /// The passes a viewport renders. The normal pass draws the picture; the others draw
        /// pick ids for a list of entities and give that list back.
        /// </summary>
        internal enum RenderPass
        {
            /// <summary>The picture.</summary>
            Normal = 0,
            /// <summary>The picture; the same pass as Normal.</summary>
            Draw = Normal,
            /// <summary>Pick ids of the interactive entities, drawn through the list handler.</summary>
            Pickable = 1,
            /// <summary>Pick ids of all entities, drawn through the list handler.</summary>
            E_Faces = 2,
            /// <summary>Pick ids of the interactive entities.</summary>
            P_Wireframe = 3,
            /// <summary>Pick ids of all entities.</summary>
            PE_Edges = 4,
            /// <summary>Pick ids of a list given by the caller.</summary>
            Separate = 5,
            /// <summary>Picking points on the entities.</summary>
            Pick = PE_Edges,
            /// <summary>Picking interactive entities for a mouse press.</summary>
            Interaction = P_Wireframe,
            /// <summary>Picking a point for the distance, direction and rotation-centre actions.</summary>
            QueryPoint = PE_Edges,
            /// <summary>Picking an entity to query.</summary>
            QueryGeneral = PE_Edges,
            /// <summary>Picking entities to select.</summary>
            Selection = E_Faces
        }

        /// <summary>
        /// Mouse buttons that can start an action when the action accelerator is on.
        /// </summary>
        public enum keyAndButton
        {
            /// <summary>No button; the action is not started by the mouse.</summary>
            None,
            /// <summary>The left button.</summary>
            DefaultButton,
            /// <summary>The middle button.</summary>
            MiddleButton
        }

        /// <summary>
        /// Snapshot of a viewport's view, taken by CaptureViewSetting and given back by
        /// ApplyViewSetting.
        /// </summary>
        internal class ViewSetting
        {
            internal Vector3 Anchor;
            internal double Scale;
            internal double FieldAngle;
            internal SpatialView Orientation;
            internal ViewportState PlanarState;
            internal Camera Camera;
            internal Cube VisibleBounds;
            internal Cube ModelBounds;
            internal GraphicsControlViewMode ViewMode;

            /// <summary>
            /// Takes the view of the viewport; orientation, pan state and camera are copied.
            /// </summary>
            internal void Copy(Viewport viewport)
            {
                Anchor = new Vector3(viewport.ViewAnchor.X, viewport.ViewAnchor.Y, viewport.ViewAnchor.Z);
                Scale = viewport.ModelScale;
                FieldAngle = viewport.FieldOfView;
                Orientation = new SpatialView();
                Orientation.Copy(viewport.Orientation);
                PlanarState = new ViewportState();
                PlanarState.Copy(viewport.PlanarState);
                Camera = new Camera();
                Camera.Copy(viewport.ActiveCamera);
                VisibleBounds = viewport.VisibleBounds;
                ModelBounds = viewport.ModelBounds;
                ViewMode = viewport.ViewMode;
            }
        }

        /// <summary>
        /// Result of an action carried out with the mouse.
        /// </summary>
        public class ActionEventArgs : EventArgs
        {
            private readonly GraphicsControlAction action;

            public ActionEventArgs(GraphicsControlAction action)
            {
                this.action = action;
            }

            /// <summary>
            /// The action that produced the result.
            /// </summary>
            public GraphicsControlAction Action
            {
                get { return action; }
            }
        }

        /// <summary>
        /// The world point under the mouse and the entity there.
        /// </summary>
        public class ActionQueryCoordEventArgs : ActionEventArgs
        {
            public ActionQueryCoordEventArgs(Vector3 coordinate, IEntity entity, GraphicsControlAction action)
                : base(action)
            {
                Coordinate = coordinate;
                Entity = entity;
            }

            public Vector3 Coordinate { get; private set; }

            /// <summary>
            /// The entity under the mouse; null when nothing was hit.
            /// </summary>
            public IEntity Entity { get; private set; }
        }

        /// <summary>
        /// The new centre of rotation.
        /// </summary>
        public class ActionResetRotateCenterEventArgs : ActionEventArgs
        {
            public ActionResetRotateCenterEventArgs(Vector3 center, GraphicsControlAction action)
                : base(action)
            {
                Center = center;
            }

            public Vector3 Center { get; private set; }
        }

        /// <summary>
        /// Two world points and the distance between them.
        /// </summary>
        public class ActionQueryDistanceEventArgs : ActionEventArgs
        {
            public ActionQueryDistanceEventArgs(Vector3 start, Vector3 end, double distance, GraphicsControlAction action)
                : base(action)
            {
                Start = start;
                End = end;
                Distance = distance;
            }

            public Vector3 Start { get; private set; }

            public Vector3 End { get; private set; }

            public double Distance { get; private set; }
        }

        /// <summary>
        /// Two world points giving a direction, and the distance between them.
        /// </summary>
        public class ActionQueryDirectionEventArgs : ActionQueryDistanceEventArgs
        {
            public ActionQueryDirectionEventArgs(Vector3 start, Vector3 end, double distance, GraphicsControlAction action)
                : base(start, end, distance, action)
            {
            }
        }

        /// <summary>
        /// The entity queried and what it says about the point queried.
        /// </summary>
        public class ActionQueryGeneralEventArgs : ActionEventArgs
        {
            public ActionQueryGeneralEventArgs(IEntity entity, GraphicsControlAction action)
                : base(action)
            {
                Entity = entity;
                MessageList = new List<string>();
            }

            public IEntity Entity { get; private set; }

            public List<string> MessageList { get; set; }
        }

        /// <summary>
        /// The entities picked after a selection.
        /// </summary>
        public class ActionSelectEventArgs : ActionEventArgs
        {
            public ActionSelectEventArgs(List<IEntity> entities, GraphicsControlAction action)
                : base(action)
            {
                Entities = entities;
            }

            public List<IEntity> Entities { get; private set; }
        }

        /// <summary>
        /// The entity drawn with the mouse.
        /// </summary>
        public class ActionDrawEventArgs : ActionEventArgs
        {
            public ActionDrawEventArgs(IEntity entity, GraphicsControlAction action)
                : base(action)
            {
                Entity = entity;
            }

            public IEntity Entity { get; private set; }
        }

        #endregion

        #region FIELDS

        /// <summary>
        /// The viewports of this control.
        /// </summary>
        internal ViewportCollection viewports;

        /// <summary>
        /// The viewport the mouse acts on; the one last pressed.
        /// </summary>
        internal Viewport currentViewer;

        /// <summary>
        /// False while a mouse button is held over the control.
        /// </summary>
        internal bool isMouseUp = true;

        /// <summary>
        /// Where the last mouse button went down.
        /// </summary>
        internal Point defLastMouseDownLocation;

        /// <summary>
        /// Hit records of OpenGL selection: four values per hit while one name is on the stack.
        /// </summary>
        internal int[] selectBuffer = new int[4 * 1024];

        internal int selectSize = 4 * 1024;

        private static int usageCount;

        private readonly Viewport mainViewport;
        private readonly EntityCollection entities;
        private readonly GraphicsControlInteraction interaction;
        private readonly GraphicsControlInteraction.InteractionSelection selection;
        private RenderContext2 renderContext;
        private ToolTip toolTip;
        private string toolTipText;

        private GraphicsControlAction action;
        private bool canInteract;
        private bool canQueryWithMouseOver;
        private bool markPickedObject;
        private Color pickedIndicator;
        private bool rotateSuppressed;
        private bool showToolTips;
        private bool useActionAccelerator;

        #endregion

        #region CONSTRUCTION

        public GraphicsControl()
        {
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, false);

            viewports = new ViewportCollection();
            viewports.OwnerControl = this;
            // The viewport builds OpenGL objects (contour textures of its light markers) while it
            // is constructed, so the window and its context come first.
            CreateHandle();
            mainViewport = new Viewport();
            viewports.Add(mainViewport);
            currentViewer = mainViewport;

            entities = new EntityCollection();
            entities.Control = this;

            interaction = new GraphicsControlInteraction(this);
            selection = new GraphicsControlInteraction.InteractionSelection();
            selection.viewer = this;

            markPickedObject = true;
            pickedIndicator = Color.Red;
            PanActionKey = keyAndButton.MiddleButton;
            RotateActionKey = keyAndButton.DefaultButton;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (toolTip != null)
                {
                    toolTip.Dispose();
                    toolTip = null;
                }
                if (renderContext != null)
                {
                    renderContext.Dispose();
                    renderContext = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region LICENCE

        /// <summary>
        /// True when the library is licensed: either the licence provider is marked validated, or
        /// it grants a licence for this control from the saved key of the current licence
        /// context. There is no other way in.
        /// </summary>
        private static bool IsLicensed()
        {
            if (ActivationLicenseProvider.IsValidated)
                return true;
            System.ComponentModel.License license = new ActivationLicenseProvider().GetLicense(LicenseManager.CurrentContext, typeof(GraphicsControl), null, false);
            if (license == null)
                return false;
            license.Dispose();
            return true;
        }

        /// <summary>
        /// Whether the viewports may draw; false without a licence.
        /// </summary>
        internal static bool LoopDev
        {
            get { return IsLicensed(); }
        }

        /// <summary>
        /// Number of frames painted by all controls of the process.
        /// </summary>
        internal static int UsageCount
        {
            get { return usageCount; }
        }

        /// <summary>
        /// Number of frames that may be painted: unlimited with a licence, none without.
        /// </summary>
        internal static int UsageLimit
        {
            get { return IsLicensed() ? int.MaxValue : 0; }
        }

        /// <summary>
        /// Whether the OBJ importer may start; false without a licence.
        /// </summary>
        internal static bool IsReady()
        {
            return IsLicensed();
        }

        /// <summary>
        /// Whether the OBJ importer may read the file; false without a licence.
        /// </summary>
        internal static bool IsLoaded()
        {
            return IsLicensed();
        }

        /// <summary>
        /// Whether the 3DS importer may start; false without a licence.
        /// </summary>
        internal static bool xfy()
        {
            return IsLicensed();
        }

        /// <summary>
        /// Whether the 3DS importer may read the file; false without a licence.
        /// </summary>
        internal static bool xfu()
        {
            return IsLicensed();
        }

        /// <summary>
        /// Whether stored objects may be read back; false without a licence.
        /// </summary>
        internal static bool ImporterAllowed()
        {
            return IsLicensed();
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// The main viewport.
        /// </summary>
        [Browsable(false)]
        public Viewport Viewport
        {
            get { return mainViewport; }
        }

        /// <summary>
        /// The entities of the scene; every viewport shows them.
        /// </summary>
        [Browsable(false)]
        public EntityCollection Entities
        {
            get { return entities; }
        }

        [Browsable(true), Description("Gets or sets the action of the mouse"), Category("Action")]
        public GraphicsControlAction Action
        {
            get { return action; }
            set { action = value; }
        }

        [Browsable(true), Description("Gets or sets the shape drawn by the Draw action"), Category("Action")]
        public GraphicsControlDrawingAction DrawingAction
        {
            get { return mainViewport.DrawingAction; }
            set
            {
                foreach (Viewport viewport in viewports)
                    viewport.DrawingAction = value;
            }
        }

        /// <summary>
        /// The background image; the viewports use it for the image background.
        /// </summary>
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set
            {
                base.BackgroundImage = value;
                if (value == null)
                    return;
                Bitmap bitmap = value as Bitmap ?? new Bitmap(value);
                foreach (Viewport viewport in viewports)
                    viewport.SetBackgroundImage(bitmap);
            }
        }

        [Browsable(true), Description("Gets or sets whether interactive entities answer the mouse"), Category("Action")]
        public bool CanInteract
        {
            get { return canInteract; }
            set { canInteract = value; }
        }

        [Browsable(true), Description("Gets or sets whether the entity under the resting mouse is queried"), Category("Action")]
        public bool CanQueryWithMouseOver
        {
            get { return canQueryWithMouseOver; }
            set { canQueryWithMouseOver = value; }
        }

        [Browsable(true), Description("Gets or sets whether picked entities are drawn in the picked colour"), Category("Draw")]
        public bool MarkPickedObject
        {
            get { return markPickedObject; }
            set
            {
                markPickedObject = value;
                Invalidate();
            }
        }

        [Browsable(true), Description("Gets or sets the colour of picked entities and highlights"), Category("Draw")]
        public Color PickedIndicator
        {
            get { return pickedIndicator; }
            set
            {
                pickedIndicator = value;
                Invalidate();
            }
        }

        [Browsable(true), Description("Gets or sets whether the mouse may not rotate the view"), Category("Action")]
        public bool RotateSuppressed
        {
            get { return rotateSuppressed; }
            set { rotateSuppressed = value; }
        }

        [Browsable(true), Description("Gets or sets whether the tool tip of the entity under the mouse is shown"), Category("Action")]
        public bool ShowToolTips
        {
            get { return showToolTips; }
            set
            {
                showToolTips = value;
                if (!value)
                    HideToolTip();
            }
        }

        [Browsable(true), Description("Gets or sets whether each mouse press chooses the action from its button"), Category("Action")]
        public bool UseActionAccelerator
        {
            get { return useActionAccelerator; }
            set { useActionAccelerator = value; }
        }

        [Category("Action Keys")]
        public keyAndButton FineZoomActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton PanActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton QueryCoordActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton QueryDirectionActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton QueryDistanceActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton QueryGeneralActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton ReSelectByPickActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton ReSelectByWindowActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton ReSelectVisibleByPickActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton ReSelectVisibleByWindowActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton ResetRotationCenterActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton RotateActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton SelectByPickActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton SelectByWindowActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton SelectVisibleByPickActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton SelectVisibleByWindowActionKey { get; set; }

        [Category("Action Keys")]
        public keyAndButton WindowZoomActionKey { get; set; }

        /// <summary>
        /// Raised with the result of an action carried out with the mouse.
        /// </summary>
        public event EventHandler<ActionEventArgs> ActionPerformed;

        #endregion

        #region OPENGL HOST

        /// <summary>
        /// The OpenGL context on the control's window; null until the window exists.
        /// </summary>
        internal RenderContext2 RenderContext
        {
            get { return renderContext; }
        }

        /// <summary>
        /// Device context of the control's window.
        /// </summary>
        internal IntPtr h_dc
        {
            get { return renderContext != null ? renderContext.DeviceContext : IntPtr.Zero; }
        }

        /// <summary>
        /// Device context of the control's window.
        /// </summary>
        internal IntPtr GetDeviceContext()
        {
            return h_dc;
        }

        /// <summary>
        /// Makes the control's OpenGL context current on this thread.
        /// </summary>
        internal void MakeCurrent()
        {
            if (renderContext != null)
                wgl.MakeCurrent(renderContext.DeviceContext, renderContext.GlContext);
        }

        /// <summary>
        /// Vertex data is drawn from vertex arrays.
        /// </summary>
        internal bool UseHardware()
        {
            return true;
        }

        /// <summary>
        /// Vertex data stays in client memory; it is not moved into buffer objects.
        /// </summary>
        internal bool IsFastMode()
        {
            return false;
        }

        /// <summary>
        /// The control draws a 3D scene.
        /// </summary>
        internal bool IsContainer3D()
        {
            return true;
        }

        /// <summary>
        /// Polygons are drawn from vertex arrays.
        /// </summary>
        internal bool UseVertexArrays()
        {
            return true;
        }

        /// <summary>
        /// Converts a transparency to an alpha value; see Viewport.TransparencyToAlph.
        /// </summary>
        public static byte TransparencyToAlph(int transparency)
        {
            return Viewport.TransparencyToAlph(transparency);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (DesignMode || renderContext != null)
                return;
            renderContext = new RenderContext2(this);
            MakeCurrent();
            foreach (Viewport viewport in viewports)
                viewport.OnHostResize(this, EventArgs.Empty);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (renderContext != null)
            {
                renderContext.Dispose();
                renderContext = null;
            }
            base.OnHandleDestroyed(e);
        }

        #endregion

        #region PAINTING

        /// <summary>
        /// Paints every viewport with OpenGL and shows the frame. Without a context or a licence
        /// the viewports paint only their background, with GDI.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (renderContext != null && LoopDev)
            {
                RenderFrame();
                windows.GDI32_SwapBuffers(renderContext.DeviceContext);
            }
            else
            {
                foreach (Viewport viewport in viewports)
                {
                    if (viewport.Width <= 0 || viewport.Height <= 0)
                        continue;
                    // PaintBackground disposes the graphics it is given.
                    viewport.PaintBackground(new PaintEventArgs(CreateGraphics(), ClientRectangle));
                }
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Draws every viewport into the back buffer.
        /// </summary>
        private void RenderFrame()
        {
            MakeCurrent();
            foreach (Viewport viewport in viewports)
                viewport.InitializePendingEntities();
            GLRender.SetViewport(new RectangleF(0f, 0f, Width, Height));
            GLRender.SetClearColor(BackColor);
            GLRender.ClearRender(true, true, false, false);
            foreach (Viewport viewport in viewports)
                viewport.RenderEntitiesForPass(RenderPass.Normal);
            System.Threading.Interlocked.Increment(ref usageCount);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        /// <summary>
        /// Repaints the control at once.
        /// </summary>
        public void Redraw()
        {
            Refresh();
        }

        /// <summary>
        /// The picture of all viewports as a bitmap, read back from OpenGL. Without a context or a
        /// licence the bitmap stays empty.
        /// </summary>
        public Bitmap CopyViewImage()
        {
            Bitmap image = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
            if (renderContext == null || !LoopDev)
                return image;
            RenderFrame();
            using (Graphics graphics = Graphics.FromImage(image))
            {
                foreach (Viewport viewport in viewports)
                {
                    using (Bitmap part = viewport.GetImage())
                    {
                        graphics.DrawImage(part, viewport.X, viewport.ViewTop, part.Width, part.Height);
                    }
                }
            }
            return image;
        }

        /// <summary>
        /// Draws a highlight frame through four corners in window coordinates.
        /// </summary>
        internal void DrawHighlightBox(Vector2 a, Vector2 b, Vector2 c, Vector2 d, double depth, bool filled)
        {
            GLRender.PushAll();
            GlApi.Disable(GL_LIGHTING);
            GlApi.Disable(GL_TEXTURE_2D);
            GlApi.Disable(GL_DEPTH_TEST);
            GLRender.SetColorWithAlpha(pickedIndicator, pickedIndicator.A);
            GlApi.Begin(filled ? GL_QUADS : GL_LINE_LOOP);
            GlApi.Vertex3f((float)a.X, (float)a.Y, (float)depth);
            GlApi.Vertex3f((float)b.X, (float)b.Y, (float)depth);
            GlApi.Vertex3f((float)c.X, (float)c.Y, (float)depth);
            GlApi.Vertex3f((float)d.X, (float)d.Y, (float)depth);
            GlApi.End();
            GLRender.PopAll();
        }

        /// <summary>
        /// Draws a 6 by 6 pixel handle centred on a point in window coordinates.
        /// </summary>
        internal void DrawHighlight(Vector2 p, double depth)
        {
            const double half = 3.0;
            DrawHighlightBox(new Vector2(p.X - half, p.Y - half), new Vector2(p.X + half, p.Y - half),
                new Vector2(p.X + half, p.Y + half), new Vector2(p.X - half, p.Y + half), depth, true);
        }

        #endregion

        #region SCENE

        /// <summary>
        /// Removes all entities.
        /// </summary>
        public void Clear()
        {
            entities.Clear();
            Invalidate();
        }

        /// <summary>
        /// Writes the entities, also those of each viewport.
        /// </summary>
        public void Save(BinaryWriter bw)
        {
            entities.Save(bw);
        }

        /// <summary>
        /// Reads the entities written by Save and shows them.
        /// </summary>
        public void Restore(BinaryReader br)
        {
            entities.Restore(br);
            Invalidate();
        }

        #endregion

        #region MOUSE

        /// <summary>
        /// The viewport under a mouse point; null when the point is in none.
        /// </summary>
        internal Viewport PointToViewer(MouseEventArgs e)
        {
            return ViewportAt(e.Location);
        }

        /// <summary>
        /// A point of the control in the pixels of the viewport, Y downward.
        /// </summary>
        internal Point PointToViewer(Point location, Viewport viewport)
        {
            return viewport.ClientToViewport(location);
        }

        /// <summary>
        /// The viewport under a point of the control; when makeCurrent is set it becomes the
        /// viewport the mouse acts on.
        /// </summary>
        internal Viewport PointToViewer(Point location, bool makeCurrent)
        {
            Viewport viewport = ViewportAt(location);
            if (makeCurrent && viewport != null)
                currentViewer = viewport;
            return viewport;
        }

        private Viewport ViewportAt(Point location)
        {
            foreach (Viewport viewport in viewports)
            {
                if (location.X >= viewport.X && location.X < viewport.X + viewport.Width
                    && location.Y >= viewport.ViewTop && location.Y < viewport.ViewTop + viewport.Height)
                    return viewport;
            }
            return null;
        }

        private Viewport Current
        {
            get { return currentViewer ?? mainViewport; }
        }

        internal bool DrawViewAxis
        {
            get { return Current.ShowAxes; }
        }

        /// <summary>
        /// Whether the selection or zoom window is drawn.
        /// </summary>
        internal bool DrawBox
        {
            get { return Current.IsHighlighted; }
            set { Current.IsHighlighted = value; }
        }

        /// <summary>
        /// First corner of the selection or zoom window, in points of the control.
        /// </summary>
        internal Point zoomBoxFirst
        {
            get { return Current.ScreenOrigin; }
            set { Current.ScreenOrigin = value; }
        }

        /// <summary>
        /// Moving corner of the selection or zoom window, in points of the control.
        /// </summary>
        internal Point zoomBoxLast
        {
            get { return Current.LastMousePoint; }
            set { Current.LastMousePoint = value; }
        }

        /// <summary>
        /// The viewports that carry out the steps of a selection. Every step runs on the viewport
        /// the mouse acts on, so each entry is that viewport.
        /// </summary>
        internal Viewport[] HighPerformanceOpenGL
        {
            get
            {
                Viewport viewport = Current;
                return new Viewport[] { viewport, viewport, viewport, viewport, viewport };
            }
        }

        /// <summary>
        /// Orders two corners so that the first is the lower left one.
        /// </summary>
        internal void SortCorners(ref int x1, ref int y1, ref int x2, ref int y2)
        {
            mainViewport.OrderCorners(ref x1, ref y1, ref x2, ref y2);
        }

        /// <summary>
        /// Reports the result of an action.
        /// </summary>
        internal void OnActionPerformed(ActionEventArgs e)
        {
            EventHandler<ActionEventArgs> handler = ActionPerformed;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Chooses the action from the pressed button: the first action whose key is that button,
        /// or no action.
        /// </summary>
        internal void ChooseActionFromButton(MouseEventArgs e)
        {
            keyAndButton pressed = keyAndButton.None;
            if (e.Button == MouseButtons.Left)
                pressed = keyAndButton.DefaultButton;
            else if (e.Button == MouseButtons.Middle)
                pressed = keyAndButton.MiddleButton;

            GraphicsControlAction chosen = GraphicsControlAction.None;
            if (pressed != keyAndButton.None)
            {
                if (pressed == PanActionKey)
                    chosen = GraphicsControlAction.Pan;
                else if (pressed == RotateActionKey && !rotateSuppressed)
                    chosen = GraphicsControlAction.Rotate;
                else if (pressed == FineZoomActionKey)
                    chosen = GraphicsControlAction.Zoom;
                else if (pressed == WindowZoomActionKey)
                    chosen = GraphicsControlAction.ZoomWindow;
                else if (pressed == SelectByPickActionKey)
                    chosen = GraphicsControlAction.SelectByPick;
                else if (pressed == SelectByWindowActionKey)
                    chosen = GraphicsControlAction.SelectByWindow;
                else if (pressed == SelectVisibleByPickActionKey)
                    chosen = GraphicsControlAction.SelectVisibleByPick;
                else if (pressed == SelectVisibleByWindowActionKey)
                    chosen = GraphicsControlAction.SelectVisibleByWindow;
                else if (pressed == ReSelectByPickActionKey)
                    chosen = GraphicsControlAction.ReSelectByPick;
                else if (pressed == ReSelectByWindowActionKey)
                    chosen = GraphicsControlAction.ReSelectByWindow;
                else if (pressed == ReSelectVisibleByPickActionKey)
                    chosen = GraphicsControlAction.ReSelectVisibleByPick;
                else if (pressed == ReSelectVisibleByWindowActionKey)
                    chosen = GraphicsControlAction.ReSelectVisibleByWindow;
                else if (pressed == ResetRotationCenterActionKey)
                    chosen = GraphicsControlAction.ResetRotationCenter;
                else if (pressed == QueryCoordActionKey)
                    chosen = GraphicsControlAction.QueryCoord;
                else if (pressed == QueryDistanceActionKey)
                    chosen = GraphicsControlAction.QueryDistance;
                else if (pressed == QueryDirectionActionKey)
                    chosen = GraphicsControlAction.QueryDirection;
                else if (pressed == QueryGeneralActionKey)
                    chosen = GraphicsControlAction.QueryGeneral;
            }
            action = chosen;
        }

        /// <summary>
        /// A press goes to the viewport under the mouse, which starts the action (choosing it
        /// first when the accelerator is on); then the MouseDown event is raised.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            isMouseUp = false;
            defLastMouseDownLocation = e.Location;
            HideToolTip();
            // Focus brings the wheel events to this control.
            Focus();
            currentViewer = PointToViewer(e) ?? mainViewport;
            currentViewer.HandleMouseDown(e);
            switch (action)
            {
                case GraphicsControlAction.Pan:
                case GraphicsControlAction.Zoom:
                case GraphicsControlAction.Rotate:
                    currentViewer.ModelViewChanging = true;
                    break;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// While a button is held the move drags the current action (an interactive entity being
        /// dragged comes first); otherwise it shows the tool tip of, or queries, the entity under
        /// the mouse. The MouseMove event is raised first.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Viewport viewport = Current;
            if (isMouseUp)
            {
                if (showToolTips)
                    ShowToolTipAt(viewport, e.Location);
                if (canQueryWithMouseOver)
                    QueryAt(viewport, e.Location);
                return;
            }

            if (canInteract)
            {
                foreach (IEntity entity in viewport.InteractiveEntities)
                {
                    IInteractive interactive = entity as IInteractive;
                    if (interactive != null && interactive.EnableInteraction && interactive.MouseMove(viewport, e))
                    {
                        Invalidate();
                        return;
                    }
                }
            }

            switch (action)
            {
                case GraphicsControlAction.Pan:
                    interaction.Pan.MouseMove(e);
                    break;
                case GraphicsControlAction.Rotate:
                    if (!rotateSuppressed)
                        interaction.Rotate.MouseMove(e);
                    break;
                case GraphicsControlAction.Zoom:
                    interaction.ZoomFine.MouseMove(e);
                    break;
                case GraphicsControlAction.ZoomWindow:
                    interaction.ZoomWindow.MouseMove(e);
                    break;
                case GraphicsControlAction.SelectByWindow:
                case GraphicsControlAction.SelectVisibleByWindow:
                case GraphicsControlAction.ReSelectByWindow:
                case GraphicsControlAction.ReSelectVisibleByWindow:
                    zoomBoxLast = e.Location;
                    Invalidate();
                    break;
            }
        }

        /// <summary>
        /// A release ends the current action: drags end, a zoom window zooms and a selection by
        /// window or pick selects. Then the MouseUp event is raised.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            isMouseUp = true;
            Viewport viewport = Current;
            if (canInteract)
            {
                foreach (IEntity entity in viewport.InteractiveEntities)
                {
                    IInteractive interactive = entity as IInteractive;
                    if (interactive != null && interactive.EnableInteraction)
                        interactive.MouseUp(viewport, e);
                }
            }

            switch (action)
            {
                case GraphicsControlAction.Pan:
                    interaction.Pan.MouseUp(e);
                    break;
                case GraphicsControlAction.Rotate:
                    interaction.Rotate.MouseUp(e);
                    break;
                case GraphicsControlAction.ZoomWindow:
                    interaction.ZoomWindow.MouseUp(e);
                    break;
                case GraphicsControlAction.SelectByPick:
                case GraphicsControlAction.SelectByWindow:
                case GraphicsControlAction.SelectVisibleByWindow:
                case GraphicsControlAction.ReSelectByPick:
                case GraphicsControlAction.ReSelectByWindow:
                case GraphicsControlAction.ReSelectVisibleByWindow:
                    FinishSelection(viewport, e.Location);
                    break;
            }
            viewport.ModelViewChanging = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// The wheel zooms the viewport under the mouse, then the MouseWheel event is raised.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            currentViewer = PointToViewer(e) ?? mainViewport;
            interaction.ZoomMouseWheel.MouseWheel(e, false);
            Invalidate();
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Selects the entities in the window from the press point to location, or in the pick box
        /// around location for a selection by pick, and reports the picked entities. A selection
        /// replaces the picked set, a reselection adds to it.
        /// </summary>
        private void FinishSelection(Viewport viewport, Point location)
        {
            viewport.IsHighlighted = false;
            if (renderContext == null || !LoopDev)
                return;

            bool byPick = action == GraphicsControlAction.SelectByPick || action == GraphicsControlAction.ReSelectByPick;
            bool visibleOnly = action == GraphicsControlAction.SelectVisibleByWindow || action == GraphicsControlAction.ReSelectVisibleByWindow;
            bool reselect = action == GraphicsControlAction.ReSelectByPick || action == GraphicsControlAction.ReSelectByWindow
                || action == GraphicsControlAction.ReSelectVisibleByWindow;

            List<IEntity> candidates = new List<IEntity>();
            foreach (IEntity entity in viewport.HudEntities)
            {
                if (entity != null && entity.Visible && entity.CanPick)
                    candidates.Add(entity);
            }

            MakeCurrent();
            IEntity[] hits = byPick
                ? selection.SelectEntityFrom(candidates, location, viewport.Selector.PickBox, false)
                : selection.SelectEntityFrom(candidates, viewport.ScreenOrigin, location, visibleOnly);

            if (!reselect)
                viewport.ClearPickedEntities(candidates);
            foreach (IEntity hit in hits)
                hit.Picked = true;

            List<IEntity> picked = candidates.FindAll(entity => entity.Picked);
            OnActionPerformed(new ActionSelectEventArgs(picked, action));
        }

        /// <summary>
        /// Shows the tool tip of the entity under the mouse, or hides it over empty space.
        /// </summary>
        private void ShowToolTipAt(Viewport viewport, Point location)
        {
            IEntity entity = viewport.SelectEntityFromVisible3D(location);
            string text = entity != null ? entity.ToolTip : null;
            if (String.IsNullOrEmpty(text))
            {
                HideToolTip();
                return;
            }
            if (text == toolTipText)
                return;
            if (toolTip == null)
                toolTip = new ToolTip();
            toolTipText = text;
            toolTip.Show(text, this, location.X + 16, location.Y + 16);
        }

        private void HideToolTip()
        {
            if (toolTip != null && toolTipText != null)
                toolTip.Hide(this);
            toolTipText = null;
        }

        /// <summary>
        /// Queries the entity under the mouse and reports what it says.
        /// </summary>
        private void QueryAt(Viewport viewport, Point location)
        {
            if (renderContext == null)
                return;
            MakeCurrent();
            List<IEntity> candidates = viewport.RenderEntitiesForPass(RenderPass.QueryGeneral);
            if (candidates == null)
                return;
            Vector3[] world;
            IEntity entity;
            uint index;
            if (viewport.TryPickWorld(candidates, location, out world, out entity, out index))
            {
                ActionQueryGeneralEventArgs args = new ActionQueryGeneralEventArgs(entity, GraphicsControlAction.QueryGeneral);
                args.MessageList = entity.Query(viewport, location, (int)index);
                OnActionPerformed(args);
            }
        }

        #endregion
    }
}
