/*
 * Places a rectangle on a viewport, sized and positioned in percent of the viewport. It draws the
 * rectangle for picking and as a highlighted frame with handles, and lets the user drag or resize
 * it with the left mouse button. Most entity state and behavior is forwarded to an inner Entity,
 * which also holds the interaction Mode and the start, current and last mouse locations. A press
 * picks a Mode from the mouse position and copies placement into savedPlacement. Each move then
 * rebuilds placement from that copy plus the total mouse offset since the press, so offsets never
 * pile up from move to move, and release resets Mode to None.
 */
using System;
using System.ComponentModel;
using System.IO;

using System.Windows.Forms;

using Graphics3D.OpenGL;

using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Base;

using Vector2 = Fenrivia.Graphics3D.Base.Vector2;
using Vector3 = Fenrivia.Graphics3D.Base.Vector3;
using Matrix4 = Fenrivia.Graphics3D.Base.Matrix4;

namespace Fenrivia.Graphics3D.Entities {
	public partial class Entity2D : IEntity2D {

		#region Private Member Variables

		internal const uint DefaultPickValue = 0;

		/// <summary>
		/// Left, bottom, width and height in percent of the viewport (0 to 100), plus a layer used
		/// as Depth; GetScreenRect turns these into pixels.
		/// </summary>
		internal SizePosition placement = new SizePosition();
		/// <summary>
		/// Copy of placement taken in InteractiveStart; drag and resize results are always computed
		/// from this copy, not from the live placement.
		/// </summary>
		internal SizePosition savedPlacement = new SizePosition();
		/// <summary>
		/// Inner entity that receives the forwarded members and keeps the mouse locations and Mode
		/// used by the interaction methods here.
		/// </summary>
		internal Entity baseEntity = new Entity();

		#endregion

		#region Public Events

		/// <summary>
		/// Raised through RaiseInvalidate after a drag or resize changes placement, and when
		/// Placement is replaced.
		/// </summary>
		public event EventHandler TriggersInvalidate;
		public event EventHandler TriggersUpdateView;

		#endregion

		#region Constructor

		public Entity2D() {
		}

		#endregion

		#region Protected Methods

		internal void RaiseInvalidate(object o, EventArgs e) {
			if (TriggersInvalidate != null)
				TriggersInvalidate(o, e);
		}

		internal void RaiseUpdateView(object o, EventArgs e) {
			if (TriggersUpdateView != null)
				TriggersUpdateView(o, e);
		}

		#endregion 

		#region IEntity interface Member

		/// <summary>
		/// Draws the whole screen rect as one quad in a flat color packed from pickingStart, so a
		/// pick read-back can map that color to this entity, and returns the next free pick id.
		/// When DrawForPick is skipped, nothing is drawn and pickingStart comes back unchanged.
		/// </summary>
		public virtual uint DrawForPicking(Viewport viewer, uint pickingStart) {
			if (SkipOperation(Operations.DrawForPick))
				return pickingStart;

			Rect r = GetScreenRect(viewer);

			// Depth is stored in placement.Layer, so InteractiveDraw later draws at the same
			// value.
			Depth = -viewer.GetNearPlane();

			// The GL viewport is set to the rect itself, so the quad below uses local coordinates
			// from (0,0) to (Width,Height).
			GLRender.SetupViewport(r);

			GLRender.SetOrthoDepthRange(viewer.GetNearPlane(), viewer.GetFarPlane());
			GLRender.SetColorPacked(pickingStart);
			GLRender.BeginPrimitive(GLRender.PrimitiveMode.Quads);

			GLRender.SubmitVertexXYZ(0f, 0f, Depth);
			GLRender.SubmitVertexXYZ(0f, r.Height, Depth);
			GLRender.SubmitVertexXYZ(r.Width, r.Height, Depth);
			GLRender.SubmitVertexXYZ(r.Width, 0f, Depth);

			GLRender.EndPrimitive();

			pickingStart += 1;
			return pickingStart;
		}

		/// <summary>
		/// Converts percent placement to pixels and adds the viewport origin. Example: a viewer at
		/// X 100 and width 800 with left 25 and width 50 gives Left 300 and Width 400.
		/// </summary>
		internal virtual Rect GetScreenRect(Viewport viewer) {
			Rect r = new Rect();
			r.Left = viewer.X + ((placement.Position.X / 100f) * viewer.Width);
			r.Bottom = viewer.Y + ((placement.Position.Y / 100f) * viewer.Height);
			r.Width = (placement.Size.Width / 100f) * viewer.Width;
			r.Height = (placement.Size.Height / 100f) * viewer.Height;

			return r;
		}

		/// <summary>
		/// Clamps one edge's percent offset so that the edge stays inside 0..100 and the width or
		/// height never drops below 2, then rebuilds placement from savedPlacement. winDelta is a
		/// struct passed by value, so clamping here leaves the caller's copy unchanged, and each
		/// corner call starts from the same offset.
		/// </summary>
		internal virtual void ApplyInteractionResize(InteractionMode mode, System.Drawing.PointF winDelta) {
			switch (mode) {
				case InteractionMode.MoveLeft:
					// Example: saved left 10, width 30 and an offset of -15 clamps to -10, giving
					// left 0 and width 40; an offset of 35 clamps to 28, giving left 38 and width
					// 2.
					winDelta.X = (float)Math.Max(winDelta.X, -savedPlacement.Position.X);
					winDelta.X = (float)Math.Min(winDelta.X, savedPlacement.Size.Width - 2);
					// The left moves and the width shrinks by the same amount, so the right edge
					// stays where it was.
					placement.SetLeft(savedPlacement.Position.X + winDelta.X);
					placement.SetWidth(savedPlacement.Size.Width - winDelta.X);
					break;
				case InteractionMode.MoveRight:
					// Only the width changes; this clamp keeps left plus width at most 100.
					winDelta.X = (float)Math.Min(winDelta.X, 100 - savedPlacement.Position.X - savedPlacement.Size.Width);
					winDelta.X = (float)Math.Max(winDelta.X, 2 - savedPlacement.Size.Width);
					placement.SetWidth(savedPlacement.Size.Width + winDelta.X);
					break;
				// Same pattern as MoveLeft and MoveRight, applied to the bottom position and the
				// height on the Y axis.
				case InteractionMode.MoveTop:
					winDelta.Y = (float)Math.Max(winDelta.Y, -savedPlacement.Position.Y);
					winDelta.Y = (float)Math.Min(winDelta.Y, savedPlacement.Size.Height - 2);
					placement.SetBottom(savedPlacement.Position.Y + winDelta.Y);
					placement.SetHeight(savedPlacement.Size.Height - winDelta.Y);
					break;
				case InteractionMode.MoveBottom:
					winDelta.Y = (float)Math.Min(winDelta.Y, 100 - savedPlacement.Position.Y - savedPlacement.Size.Height);
					winDelta.Y = (float)Math.Max(winDelta.Y, 2 - savedPlacement.Size.Height);
					placement.SetHeight(savedPlacement.Size.Height + winDelta.Y);
					break;
			}
		}

		public virtual void InteractiveAbort(Viewport viewer, MouseEventArgs e) {
			baseEntity.InteractiveAbort(viewer, e);
		}

		public virtual void InteractiveFinish(Viewport viewer, MouseEventArgs e) {
			baseEntity.InteractiveFinish(viewer, e);
		}

		public virtual void InteractiveMove(Viewport viewer, MouseEventArgs e) {
			if (!EnableInteraction)
				return;

			if (Mode == InteractionMode.None)
				return;

			if (e.Button != MouseButtons.Left)
				return;

			baseEntity.InteractiveMove(viewer, e);

			// The offset is measured from the press point, not from the previous move, so it is
			// the total drag and is applied to savedPlacement.
			Vector2 delta = GetMouseDelta(viewer);

			// Converts the pixel offset to percent of the imager size to match the placement
			// units. Example: a 50 px drag on a 500 px wide imager gives 10.
			Vector2 unit = delta / new Vector2(viewer.GetImager().Size.Width, viewer.GetImager().Size.Height); 

			unit *= 100; // we want only the percentage

			System.Drawing.PointF winDelta = new System.Drawing.PointF((float) unit.X, (float)unit.Y);

			switch (Mode) {
				// A plain move keeps the size and caps only positive offsets, so left plus width
				// and bottom plus height stay at or below 100.
				case InteractionMode.Move:
					winDelta.X = (float)Math.Min(winDelta.X, 100 - savedPlacement.Size.Width - savedPlacement.Position.X);
					winDelta.Y = (float)Math.Min(winDelta.Y, 100 - savedPlacement.Size.Height - savedPlacement.Position.Y);
					placement.SetLeft(savedPlacement.Position.X + winDelta.X);
					placement.SetBottom(savedPlacement.Position.Y + winDelta.Y);
					break;
				case InteractionMode.MoveLeft:
				case InteractionMode.MoveRight:
				case InteractionMode.MoveTop:
				case InteractionMode.MoveBottom:
					ApplyInteractionResize(Mode, winDelta);
					break;
				// Corner modes combine one vertical and one horizontal edge resize; each call gets
				// the unclamped offset and changes a different axis.
				case InteractionMode.MoveTopLeft:
					ApplyInteractionResize(InteractionMode.MoveTop, winDelta);
					ApplyInteractionResize(InteractionMode.MoveLeft, winDelta);
					break;
				case InteractionMode.MoveTopRight:
					ApplyInteractionResize(InteractionMode.MoveTop, winDelta);
					ApplyInteractionResize(InteractionMode.MoveRight, winDelta);
					break;
				case InteractionMode.MoveBottomLeft:
					ApplyInteractionResize(InteractionMode.MoveBottom, winDelta);
					ApplyInteractionResize(InteractionMode.MoveLeft, winDelta);
					break;
				case InteractionMode.MoveBottomRight:
					ApplyInteractionResize(InteractionMode.MoveBottom, winDelta);
					ApplyInteractionResize(InteractionMode.MoveRight, winDelta);
					break;
			}

			// Flags the inner entity for update and raises TriggersInvalidate so the view redraws
			// the new placement.
			baseEntity.NeedsUpdate = true;
			RaiseInvalidate(this, null);
		}

		/// <summary>
		/// Only a left-button press with interaction enabled takes the placement copy that
		/// InteractiveMove builds on.
		/// </summary>
		public virtual void InteractiveStart(Viewport viewer, MouseEventArgs e, uint localPick) {
			if (!EnableInteraction) {
				return;
			}
			if (e.Button != MouseButtons.Left) {
				return;
			}

			baseEntity.InteractiveStart(viewer, e, localPick);

			savedPlacement.Copy(placement);
		}

		/// <summary>
		/// Chooses the Mode from where the press lands and shows the matching cursor. It resets the
		/// current and last locations to the press point before InteractiveStart, so the first move
		/// measures from there. Returns whether a Mode was chosen.
		/// </summary>
		public virtual bool MousePress(Viewport viewer, MouseEventArgs e, uint localPick) {
			baseEntity.MouseStartLocation = e.Location;
			Mode = GetModeFromPosition(viewer, e.Location);
			viewer.Container.Cursor = GetCursorFromMode(Mode);
			baseEntity.MouseCurrentLocation = baseEntity.MouseLastLocation = baseEntity.MouseStartLocation;
			InteractiveStart(viewer, e, localPick);
			return Mode != InteractionMode.None;
		}

		/// <summary>
		/// While the left button is held and a Mode is active, the move is applied and reported as
		/// handled. Otherwise the call acts as hover: the start location follows the mouse, Mode
		/// and cursor are recomputed, and the result tells whether that position yields a Mode.
		/// </summary>
		public virtual bool MouseMove(Viewport viewer, MouseEventArgs e) {
			baseEntity.MouseCurrentLocation = e.Location;
			if (e.Button == MouseButtons.Left) {
				if (Mode != InteractionMode.None) {
					InteractiveMove(viewer, e);
					baseEntity.MouseLastLocation = baseEntity.MouseCurrentLocation;
					return true;
				}
			} 

			baseEntity.MouseStartLocation = e.Location;
			Mode = GetModeFromPosition(viewer, baseEntity.MouseCurrentLocation);
			viewer.Container.Cursor = GetCursorFromMode(Mode);
            return Mode != InteractionMode.None;
		}

		/// <summary>
		/// Draws a highlight box around the rect, then eight handles at the same depth.
		/// </summary>
		public virtual void InteractiveDraw(Viewport viewer) {

			if (!EnableInteraction)
				return;

			baseEntity.InteractiveDraw(viewer);

			GLRender.SetOrthoDepthRange(viewer.GetNearPlane(), viewer.GetFarPlane());

			// GetScreenRect already includes the viewport offset, so the vertices are in window
			// space, not viewport space.
			Rect r = GetScreenRect(viewer);

			viewer.Container.DrawHighlightBox(
				new Vector2(r.Left, r.Top),
				new Vector2(r.Left, r.Bottom),
				new Vector2(r.Right, r.Bottom),
				new Vector2(r.Right, r.Top),
				Depth,
				false);

			// The loop reads only the even indices 0, 2, ... 14 and pairs u[i] with v[i]. These
			// give the four corners and four edge midpoints as fractions of the rect; for example,
			// i = 4 gives (0, 0.5), the middle of the left edge.
			double[] u = {
				0.0, 0.0,
				0.0, 0.5,
				0.0, 1.0,
				0.5, 0.0,
				0.5, 1.0,
				1.0, 0.0,
				1.0, 0.5,
				1.0, 1.0};

			double[] v = {
				0.0, 0.0,
				1.0, 0.0,
				0.5, 0.5,
				0.0, 1.0,
				1.0, 1.0,
				0.5, -0.5,
				0.0, 0.5,
				1.0, 0.5};

			Vector2 o = new Vector2(r.Left, r.Bottom);
			Vector2 f = new Vector2(r.Width, r.Height);

			for (int i = 0; i < 16; i += 2) {
				// Each handle is o plus the rect's width and height scaled by (u, v), in the same
				// window coordinates as the box.
				Vector2 p = o + (f * new Vector2(u[i], v[i]));
				viewer.Container.DrawHighlight(p, Depth);
			}
		}

		/// <summary>
		/// Sets all four placement values in percent and raises no event.
		/// </summary>
		internal virtual void SetPlacementBounds(int x0, int y0, int w, int h) {
			placement.SetLeft(x0);
			placement.SetBottom(y0);
			placement.SetWidth(w);
			placement.SetHeight(h);
		}

		public virtual void Resize(Viewport viewer) {
			baseEntity.NeedsUpdate = true;
		}

		/// <summary>
		/// Both points go through ScreenToViewportPoint, so the difference is in that space's
		/// pixels; InteractiveMove then divides it by the imager size.
		/// </summary>
		internal Vector2 GetMouseDelta(Viewport viewer) {
			Vector2 s = GLRender.ScreenToViewportPoint(viewer, baseEntity.MouseStartLocation);
			Vector2 c = GLRender.ScreenToViewportPoint(viewer, baseEntity.MouseCurrentLocation);

			return c - s;
		}

		internal Vector2 GetMouseStartPoint(Viewport viewer) {
			return GLRender.ScreenToViewportPoint(viewer, baseEntity.MouseStartLocation);
		}

		public virtual void UpdateView(Viewport viewer) {
			baseEntity.UpdateView(viewer);
		}

		public virtual void Clear() {

			baseEntity.Clear();
		}

		#endregion

		#region ICopyable Member

		/// <summary>
		/// source must be an Entity2D or the cast throws InvalidCastException; savedPlacement is
		/// not copied.
		/// </summary>
		public virtual void Copy(IObject source) {
			Entity2D ao = (Entity2D)source;
			placement.Copy(ao.placement);
			baseEntity.Copy(source);
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Writes a versioned block header, then the inner entity, then the placement, then the
		/// footer; Restore must read in exactly this order.
		/// </summary>
		public virtual void Save(BinaryWriter bw) {
			SaveBlock b = new SaveBlock(bw, VERSION, TypeName);
			((IObject)baseEntity).Save(bw);
			placement.Save(bw);
			b.SaveFooter(bw);
		}

		public virtual void Restore(BinaryReader br) {
			RestoreBlock b = new RestoreBlock(br, VERSION, TypeName);
			((IObject)baseEntity).Restore(br);
			placement.Restore(br);
			b.RestoreFooter(br);
		}

		#endregion

		#region Public Properties

		[Browsable(true),
		 Description("Gets or sets the left distance of current instance to window")]
		public virtual float Left {
			get { return placement.Position.X; }
			set { placement.SetLeft(value); }
		}

		[Browsable(true),
		 Description("Gets or sets the bottom distance of current instance to window")]
		public virtual float Bottom {
			get { return placement.Position.Y; }
			set { placement.SetBottom(value); }
		}

		[Browsable(true),
		 Description("Gets or sets the width of current instance to window")]
		public virtual float Width {
			get { return placement.Size.Width; }
			set { placement.SetWidth(value); }
		}

		[Browsable(true), Description("Gets or sets the height of current instance to window")]
		public virtual float Height {
			get { return placement.Size.Height; }
			set { placement.SetHeight(value); }
		}

		/// <summary>
		/// Backed by placement.Layer, so it is saved and copied with the placement; the drawing
		/// methods overwrite it with the negative near-plane distance.
		/// </summary>
		[Browsable(false)]
		internal virtual double Depth {
			get { return placement.Layer; }
			set { placement.Layer = value; }
		}

		/// <summary>
		/// Unlike the Left, Bottom, Width and Height setters, replacing the whole placement raises
		/// TriggersInvalidate; savedPlacement is left as it was.
		/// </summary>
		internal SizePosition Placement {
			get { return placement; }
			set {
				placement = value;
				RaiseInvalidate(this, null);
			}
		}

		#endregion

		#region INameable implementation

		public string Name {
			get {
				return baseEntity.Name;
			}
			// The event is raised only when the name actually changes. The old name is read
			// before the assignment.
			set {
				if (baseEntity.Name == value)
					return;
				string oldName = baseEntity.Name;
				baseEntity.Name = value;
				if (NameChanged != null)
					NameChanged(this, new NameChangedEventArgs(oldName, value));
			}
		}

		public event EventHandler NameChanged;

		#endregion

		#region IPropertyNotifyer Implementation

			
		public event EventHandler PropertyValueChanged;

		internal void RaisePropertyValueChanged(object sender, EventArgs e) {
			if (PropertyValueChanged != null)
				PropertyValueChanged(sender, e);
		}

		#endregion

		#region IObject/IInteractive/IEntityBase/IEntity 2D passes to baseEntity

		/// <summary>
		/// Most members below forward to baseEntity without adding logic, so their state lives
		/// there.
		/// </summary>
		public bool Visible {
			get { return baseEntity.Visible; }
			set { baseEntity.Visible = value; }
		}

		public bool AutoSortChild {
			get { return baseEntity.AutoSortChild; }
			set { baseEntity.AutoSortChild = value; }
		}

		public bool Picked {
			get { return baseEntity.Picked; }
			set { baseEntity.Picked = value; }
		}

		[Browsable(false)]
		public bool PickValid {
			get { return baseEntity.PickValid; }
			set { baseEntity.PickValid = value; }
		}

		[Browsable(false)]
		public uint LastPick {
			get { return baseEntity.LastPick; }
			set { baseEntity.LastPick = value; }
		}

		[Browsable(false)]
		public uint FirstPick {
			get { return baseEntity.FirstPick; }
			set { baseEntity.FirstPick = value; }
		}

		[Browsable(false)]
		public bool CanPick {
			get { return baseEntity.CanPick; }
			set { baseEntity.CanPick = value; }
		}

		[Browsable(false)]
		public double DistanceToScreen {
			get { return baseEntity.DistanceToScreen; }
			set { baseEntity.DistanceToScreen = value; }
		}

		[Browsable(false)]
		public Vector3 QueriedCoordinate {
			get { return baseEntity.QueriedCoordinate; }
			set { baseEntity.QueriedCoordinate = value; }
		}

		[Browsable(false)]
		public int QueriedLocalObject {
			get { return baseEntity.QueriedLocalObject; }
			set { baseEntity.QueriedLocalObject = value; }
		}

		public IClip Clip {
			get { return baseEntity.Clip; }
			set { baseEntity.Clip = value; }
		}

		public int Transparency {
			get { return baseEntity.Transparency; }
			set { baseEntity.Transparency = value; }
		}

		public bool ShowSilhouette {
			get { return baseEntity.ShowSilhouette; }
			set { baseEntity.ShowSilhouette = value; }
		}

		public int ChildCount {
			get { return baseEntity.ChildCount; }
		}

		public Fenrivia.Graphics3D.Interfaces.IEntityBase GetChild(int i) {
			return baseEntity.GetChild(i);
		}

		public Matrix4 Transformation {
			get { return baseEntity.Transformation; }
			set {
				baseEntity.Transformation = value;
			}
		}

		public string ToolTip {
			get { return baseEntity.ToolTip; }
			set { baseEntity.ToolTip = value; }
		}

		public void Translate(double x, double y, double z) {
			baseEntity.Translate(x, y, z);
		}

		public void Translate(Vector3 dv) {
			baseEntity.Translate(dv);
		}

		public void Rotate(Vector3 dir, double angle) {
			baseEntity.Rotate(dir, angle);
		}

		public void Rotate(Vector3 ori, Vector3 dir, double angle) {
			baseEntity.Rotate(ori, dir, angle);
		}

		public void ValidateTransformation() {
		}

		public void RemoveChild(Fenrivia.Graphics3D.Interfaces.IEntityBase e) {
			baseEntity.RemoveChild(e);
		}

		public void AddChild(Fenrivia.Graphics3D.Interfaces.IEntityBase e) {
			baseEntity.AddChild(e);
		}

		public void WriteDXF(System.IO.TextWriter tw) {
			baseEntity.WriteDXF(tw);
		}
	
		public bool EnableInteraction {
			get { return baseEntity.EnableInteraction; }
			set { baseEntity.EnableInteraction = value; }
		}

		public virtual bool MouseWheel(Viewport viewer, MouseEventArgs e) {
			return baseEntity.MouseWheel(viewer, e);
		}

		public virtual System.Collections.Generic.List<string> Query(Viewport viewer, System.Drawing.Point win, int localPick) {
			return baseEntity.Query(viewer, win, localPick);
		}

		public Cursor GetCursorFromMode(InteractionMode mode) {
			return baseEntity.GetCursorFromMode(mode);
		}

		[Browsable(false)]
		public InteractionMode Mode {
			get { return baseEntity.Mode; }
			set { baseEntity.Mode = value; }
		}

		[Browsable(false)]
		public System.Drawing.Point MouseStartLocation {
			get { return baseEntity.MouseStartLocation; }
			set { baseEntity.MouseStartLocation = value; }
		}

		[Browsable(false)]
		public System.Drawing.Point MouseCurrentLocation {
			get { return baseEntity.MouseCurrentLocation; }
			set { baseEntity.MouseCurrentLocation = value; }
		}

		[Browsable(false)]
		public System.Drawing.Point MouseLastLocation {
			get { return baseEntity.MouseLastLocation; }
			set { baseEntity.MouseLastLocation = value; }
		}

		/// <summary>
		/// Ends an active interaction: it records the release point, lets the inner entity finish,
		/// then clears Mode and restores the cursor. A release with no Mode does nothing.
		/// </summary>
		public void MouseUp(Viewport viewer, MouseEventArgs e) {
			if (Mode != InteractionMode.None) {
				baseEntity.MouseCurrentLocation = e.Location;
				InteractiveFinish(viewer, e);
				Mode = InteractionMode.None;
				viewer.Container.Cursor = GetCursorFromMode(Mode);
			} 
		}

		[Browsable(false)]
		public double DepthZ {
			get { return baseEntity.DepthZ; }
			set { baseEntity.DepthZ = value; }
		}

		public void Initialize(Viewport viewer) {
			baseEntity.Initialize(viewer);
		}
	
		[Browsable(false)]
		public IEntity Parent {
			get { return baseEntity.Parent; }
			set { baseEntity.Parent = value; }
		}

		public Fenrivia.Graphics3D.Interfaces.IEntityBase GetPickedChildObject(int myLocalPick, out int childLocalPick, out int childObjectIndex)
		{
 			return baseEntity.GetPickedChildObject(myLocalPick,out childLocalPick, out childObjectIndex);
 		}
 
		public void DrawForRealTimeDisplay(Viewport viewer)
		{
 			baseEntity.DrawForRealTimeDisplay(viewer);
 		}
 
		public Cube GetBoundingBox() {
			return baseEntity.GetBoundingBox();
		}

		public virtual Vector3 WindowToWorld(Viewport viewer, System.Drawing.Point win, int localPick)
		{
 			return baseEntity.WindowToWorld(viewer, win, localPick);
		}

		public virtual Vector3[] WindowToWorldWithNormal(Viewport viewer, System.Drawing.Point win, int localPick) {
			return baseEntity.WindowToWorldWithNormal(viewer, win, localPick);
		}
 		
		public virtual uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque) {
			return baseEntity.Draw(viewer, alpha, pickingStart, markPicked, drawOpaque);
		}

		public void DrawForShadowSimple(Viewport viewer) {
			baseEntity.DrawForShadowSimple(viewer);
		}

		public void DrawForShadowMap(Viewport viewer) {
			baseEntity.DrawForShadowMap(viewer);
		}

		public void SetSkipOperation(Operations op, bool toSkip) {
			baseEntity.SetSkipOperation(op, toSkip);
		}

		public bool SkipOperation(Operations op) {
			return baseEntity.SkipOperation(op);
		}

		[Browsable(false)]
		public int nObject {
			get { return baseEntity.nObject; }
		}

		public void BeforeMousePress(Viewport viewer, MouseEventArgs e) {
			baseEntity.BeforeMousePress(viewer, e);
		}

		public void AfterMousePress(Viewport viewer, MouseEventArgs e) {
			baseEntity.AfterMousePress(viewer, e);
		}

		#endregion
	}
}
