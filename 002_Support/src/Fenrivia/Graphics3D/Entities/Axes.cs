/*
 * Draws a small orientation icon in its own screen rectangle over a viewport. The icon is either
 * three colored arrows with letter labels (Orthogonal) or a compass-star mesh with four direction
 * letters (Directional). Draw runs UpdateScale and BuildGeometry only while their flags are false,
 * then sets both flags true. Resize, Clear, the Width/Height setters and mouse dragging set the
 * flags back to false, so the next Draw redoes that work. In picking passes the whole rectangle is
 * filled with one pick color instead. Save and Restore move the colors, label attribute, polygon
 * attribute and style in one fixed order.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using global::Graphics3D.OpenGL;
using Support;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Utilities;

namespace Fenrivia.Graphics3D.Entities
{
	public class Axes : Entity2D
	{
		/// <summary>
		/// The view modes that look down on the XY plane like a map, from above (Top) or from
		/// below (Bottom): the planar modes of the viewport.
		/// </summary>
		internal static class ViewMode
		{
			/// <summary>
			/// DrawDirectionalIcon compares the viewport mode against these two values: for either
			/// one it skips the yaw rotation and swaps the E and W labels.
			/// </summary>
			internal const GraphicsControlViewMode Top = GraphicsControlViewMode.ParallelView;
			internal const GraphicsControlViewMode Bottom = GraphicsControlViewMode.PerspectiveView;
		}

		public enum axesType:int
		{
			Orthogonal = 0,
			Directional = 1,
		}
		/// <summary>
		/// Passed as the id to both SaveBlock and RestoreBlock, so the written block and the block
		/// read back carry the same id.
		/// </summary>
		internal const uint EmptyPickId = 0;

		/// <summary>
		/// Chooses the branch in Draw: Orthogonal draws arrows, Directional draws the star mesh. It
		/// is persisted as an int at the end of the saved block.
		/// </summary>
		internal axesType AxesStyle;

		/// <summary>
		/// GLU quadric handle created once in the constructor and reused for every sphere and
		/// cylinder this icon draws.
		/// </summary>
		internal IntPtr Quadric;
		/// <summary>
		/// Only its font is used at draw time, and every label passes through ScaleFontToSize with
		/// the rectangle size, so text grows with the overlay.
		/// </summary>
		internal TextAttribute LabelAttribute;

		internal double ShaftRadius;
		/// <summary>
		/// DrawOrthogonalIcon overwrites this on every draw from the rectangle width, so the
		/// constructor value only matters before the first orthogonal draw.
		/// </summary>
		internal double AxisLength;

		internal Color OriginTint;
		internal Color XAxisColor;
		internal Color YAxisColor;
		internal Color ZAxisColor;

		/// <summary>
		/// Star mesh for the directional icon. It is rebuilt by BuildGeometry, which reads the axis
		/// colors at build time.
		/// </summary>
		internal DisplayPolygons PolygonMesh;

		/// <summary>
		/// False means Draw must call BuildGeometry before drawing; Draw then sets it true.
		/// </summary>
		internal bool GeometryStale;
		/// <summary>
		/// False means Draw must call UpdateScale before drawing; Draw then sets it true.
		/// </summary>
		internal bool ScaleDirty;

		#region Public Methods
		

		public Axes()
		{
			AxesStyle = axesType.Orthogonal;
			// The quadric is set to filled faces, smooth normals and no texture coordinates, which
			// suits the lit, solid-colored shapes drawn through it.
			Quadric = glu.NewQuadric();
			glu.QuadricDrawStyle(Quadric, glu.GLU_FILL);
			glu.QuadricNormals(Quadric, glu.GLU_SMOOTH);
			glu.QuadricTexture(Quadric, glu.GL_FALSE);
			LabelAttribute = new Fenrivia.Graphics3D.TextAttribute();
			LabelAttribute.Font = new System.Drawing.Font (System.Drawing.FontFamily.GenericSerif, 11f, System.Drawing.FontStyle.Bold);
			XAxisColor = System.Drawing.Color.FromArgb(255, 0, 0);
			YAxisColor = System.Drawing.Color.FromArgb(0,255,0);
			ZAxisColor = System.Drawing.Color.FromArgb(0,0,255);
			OriginTint = System.Drawing.Color.Black;
			// Also used as the cone base radius and the origin sphere radius; the arrow shaft uses
			// one fiftieth of it.
			ShaftRadius = (float)1.0;
            AxisLength = (float)7.0;
			PolygonMesh = new DisplayPolygons();
			// Wireframe is off so the star mesh draws as solid faces only.
			PolygonMesh.PolygonAttribute.ShowWireframe = false;
		}

		internal void BuildGeometry (Viewport a)
		{
			// Every size below scales with the overlay width. For example, a width of 400 gives sa
			// = 1.5, then sa0 ≈ 0.566, sa1 ≈ 0.200, sa2 ≈ 0.346, and an apex height of sa1*1.4 ≈
			// 0.280.
			Rect rect = GetScreenRect(a);
			double sa = rect.Width * 0.30 / 80.0;
			double sa0 = sa*0.4*System.Math.Sin(70.5*System.Math.PI/180);
			double sa1 = sa*0.4*System.Math.Cos(70.5*System.Math.PI/180);
			double sa2 = sa*0.4*System.Math.Sin(35.25*System.Math.PI/180);
			// v0 is the raised apex. v1 to v4 are the four long points along +X, -Y, -X and +Y. v5
			// to v8 are shorter diagonal points, and v9 to v16 form a small octagon, all in the z
			// = 0 plane.
			Vector3 v0 = new Vector3(0, 0, sa1*1.4);
			Vector3 v1 = new Vector3(sa, 0, 0);
			Vector3 v2 = new Vector3(0, -sa, 0);
			Vector3 v3 = new Vector3(-sa, 0, 0);
			Vector3 v4 = new Vector3(0, sa, 0);
			Vector3 v5 = new Vector3(sa0, -sa0, 0);
			Vector3 v6 = new Vector3(-sa0, -sa0, 0);
			Vector3 v7 = new Vector3(-sa0, sa0, 0);
			Vector3 v8 = new Vector3(sa0, sa0, 0);
			Vector3 v9 = new Vector3(sa1, -sa2, 0);
			Vector3 v10 = new Vector3(sa2, -sa1, 0);
			Vector3 v11 = new Vector3(-sa2, -sa1, 0);
			Vector3 v12 = new Vector3(-sa1, -sa2, 0);
			Vector3 v13 = new Vector3(-sa1, sa2, 0);
			Vector3 v14 = new Vector3(-sa2, sa1, 0);
			Vector3 v15 = new Vector3(sa2, sa1, 0);
			Vector3 v16 = new Vector3(sa1, sa2, 0);
			Color cZ = ZAxisColor;
			Color cX = XAxisColor;
			Color cY = YAxisColor;
			// Clear first so repeated rebuilds replace the mesh instead of appending to it. Each
			// run of AddVertex calls ends with MarkObject carrying that face's color.
			PolygonMesh.Clear();
			// The base is built from the central octagon plus eight triangles, each joining two
			// adjacent octagon corners to a long or diagonal point. All nine base faces use the Z
			// color.
			PolygonMesh.AddVertex (v9);
			PolygonMesh.AddVertex (v10);
			PolygonMesh.AddVertex (v11);
			PolygonMesh.AddVertex (v12);
			PolygonMesh.AddVertex (v13);
			PolygonMesh.AddVertex (v14);
			PolygonMesh.AddVertex (v15);
			PolygonMesh.AddVertex (v16);
			PolygonMesh.MarkObject(cZ);

			PolygonMesh.AddVertex(v1);
			PolygonMesh.AddVertex(v9);
			PolygonMesh.AddVertex(v16);
			PolygonMesh.MarkObject(cZ);

			PolygonMesh.AddVertex(v5);
			PolygonMesh.AddVertex(v10);
			PolygonMesh.AddVertex(v9);
			PolygonMesh.MarkObject(cZ);

			PolygonMesh.AddVertex(v10);
			PolygonMesh.AddVertex(v2);
			PolygonMesh.AddVertex(v11);
			PolygonMesh.MarkObject(cZ);

			PolygonMesh.AddVertex(v11);
			PolygonMesh.AddVertex(v6);
			PolygonMesh.AddVertex(v12);
			PolygonMesh.MarkObject(cZ);

			PolygonMesh.AddVertex(v12);
			PolygonMesh.AddVertex(v3);
			PolygonMesh.AddVertex(v13);
			PolygonMesh.MarkObject(cZ);

			PolygonMesh.AddVertex(v13);
			PolygonMesh.AddVertex(v7);
			PolygonMesh.AddVertex(v14);
			PolygonMesh.MarkObject(cZ);

			PolygonMesh.AddVertex(v14);
			PolygonMesh.AddVertex(v4);
			PolygonMesh.AddVertex(v15);
			PolygonMesh.MarkObject(cZ);

			PolygonMesh.AddVertex(v15);
			PolygonMesh.AddVertex(v8);
			PolygonMesh.AddVertex(v16);
			PolygonMesh.MarkObject(cZ);

			// The top is a fan of sixteen triangles from apex v0 around the outline v1, v9, v5,
			// v10, v2 … v8, v16. Only the two triangles touching the +Y point v4 use the Y color;
			// the other fourteen use the X color.
			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v16);
			PolygonMesh.AddVertex(v1);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v1);
			PolygonMesh.AddVertex(v9);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v9);
			PolygonMesh.AddVertex(v5);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v5);
			PolygonMesh.AddVertex(v10);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v10);
			PolygonMesh.AddVertex(v2);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v2);
			PolygonMesh.AddVertex(v11);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v11);
			PolygonMesh.AddVertex(v6);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v6);
			PolygonMesh.AddVertex(v12);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v12);
			PolygonMesh.AddVertex(v3);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v3);
			PolygonMesh.AddVertex(v13);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v13);
			PolygonMesh.AddVertex(v7);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v7);
			PolygonMesh.AddVertex(v14);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v14);
			PolygonMesh.AddVertex(v4);
			PolygonMesh.MarkObject(cY);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v4);
			PolygonMesh.AddVertex(v15);
			PolygonMesh.MarkObject(cY);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v15);
			PolygonMesh.AddVertex(v8);
			PolygonMesh.MarkObject(cX);

			PolygonMesh.AddVertex(v0);
			PolygonMesh.AddVertex(v8);
			PolygonMesh.AddVertex(v16);
			PolygonMesh.MarkObject(cX);
		}

		public override Vector3 WindowToWorld(Viewport viewer, Point win, int localPick)
		{
			// The window point becomes viewport coordinates and is then shifted so that the
			// overlay's left-bottom corner is the origin. For example, viewport point (130, 40)
			// with the rectangle's left at 100 and bottom at 20 gives (30, 20, Depth).
			Vector2 v = GLRender.ScreenToViewportPoint(viewer, win);
			Rect counter = GetScreenRect(viewer);
			return new Vector3(v.X - counter.Left, v.Y - counter.Bottom, Depth);
		}

		public override void UpdateView(Viewport viewer)
		{
			// UpdateView rebuilds the mesh on the spot, regardless of the GeometryStale flag.
			base.UpdateView (viewer);
			BuildGeometry (viewer);
		}

		protected void DrawAxisArrow (Viewport viewer, string label)
		{
			Rect counter = GetScreenRect(viewer);
			// Worked sizes: with AxisLength 10 and ShaftRadius 1, the shaft radius is 0.02, the
			// cone length is 10*7/30 ≈ 2.33, and the label sits at d ≈ 12.33 along the local X
			// axis.
			double r = ShaftRadius / 50;
			double dist = AxisLength * 7 / 30;
			float d = (float)(dist + AxisLength);

			GlApi.PushMatrix();
			// gluCylinder builds along its local +Z, so each piece is rotated before it is drawn.
			// Push/Pop keeps each rotation from leaking into the next piece.
			GlApi.Rotatef(90, -1, 1, 0);
			glu.Cylinder(Quadric, r, r, AxisLength, 6, 10);
			GlApi.PopMatrix();

			GlApi.PushMatrix();
			GlApi.Translatef((float)AxisLength, 0, 0);
			GlApi.Rotatef(-90, -3, -1, 0);
			// The cone narrows from ShaftRadius to 0 over dist, starting at the end of the shaft.
			glu.Cylinder(Quadric, ShaftRadius, 0, dist, 6, 10);
			GlApi.PopMatrix();

			GlApi.PushMatrix();
			// Texturing is turned off only while the label is drawn and is switched back on before
			// the matrix is popped.
			GlApi.Disable(GlApi.GL_TEXTURE_2D);
			GlApi.Translatef(d, 0, 0);
			GlApi.Rotatef(-90, -3, -1, 0);
			GLRender.DrawGlText(viewer, new Vector3f(0, 0, 0), label, GLRender.ScaleFontToSize(counter.Size(), LabelAttribute.Font), false);
			GlApi.Enable(GlApi.GL_TEXTURE_2D);
			GlApi.PopMatrix();
		}

		public override uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque)
		{
			// The flag is inverted on purpose: false means "needs work". After the first pass both
			// blocks are skipped until Resize, Clear, a size setter or a drag resets the flags.
			if (!ScaleDirty)
			{
				UpdateScale (viewer);
				ScaleDirty = true;
			}

			Rect counter = GetScreenRect(viewer);

			if (!GeometryStale)
			{
				BuildGeometry (viewer);
				GeometryStale = true;
			}

			// Depth sits beyond the near plane by the overlay width. For example, near 1 and width
			// 120 give Depth = -121. WindowToWorld and the pick quad use the same value.
			Depth = -viewer.GetNearPlane() - counter.Width;

			if (SkipOperation(Operations.Display)) return pickingStart;

			GlApi.Disable (GlApi.GL_FOG);

			// A pickingStart of 0 selects the display pass; any other value is the next pick id to
			// draw with.
			if (pickingStart == 0)
			{
				// When EntityBase.MatchesAlphaState returns true, the call is handed to base.Draw
				// and the icon code below does not run.
				if (EntityBase.MatchesAlphaState (drawOpaque, alpha))
					return base.Draw (viewer, alpha, pickingStart, markPicked, drawOpaque);

				GLRender.SetupViewport(counter);
				GLRender.SetOrthoDepthRange (viewer.GetNearPlane(), viewer.GetFarPlane());

				GlApi.Enable (GlApi.GL_COLOR_MATERIAL);
				GlApi.ColorMaterial (GlApi.GL_FRONT_AND_BACK, GlApi.GL_AMBIENT_AND_DIFFUSE);
				Material.SetupDefault ();

				GlApi.Enable(GlApi.GL_LIGHTING);
				GlApi.DepthMask (true);
				GlApi.PushMatrix ();
                // The icon is centered in the overlay, and the viewer's rotation matrix is then
                // applied, so the icon turns with the scene.
                GlApi.Translated(counter.Width / 2, counter.Height / 2, (float)Depth);
				GlApi.MultMatrixd(viewer.GetRotationValues());
				switch (AxesStyle)
				{
					case axesType.Orthogonal:
						DrawOrthogonalIcon(viewer);
						break;
					case axesType.Directional:
						DrawDirectionalIcon(viewer);
						break;
				}
				GlApi.PopMatrix();
				GlApi.Disable(GlApi.GL_COLOR_MATERIAL);
			}
			else
			{
				if (SkipOperation(Operations.Picking)) return pickingStart;

				GLRender.SetupViewport(counter);
				GLRender.SetOrthoDepthRange (viewer.GetNearPlane(), viewer.GetFarPlane());

				// The pick pass fills the whole overlay rectangle with one packed color, then
				// advances the id by one, so this entity consumes exactly one pick id.
				GLRender.SetColorPacked(pickingStart);
				GLRender.BeginPrimitive (GLRender.PrimitiveMode.Quads);

				GLRender.SubmitVertexXYZ(0.0, 0.0, Depth);
				GLRender.SubmitVertexXYZ(0.0, counter.Height, Depth);
				GLRender.SubmitVertexXYZ(counter.Width, counter.Height, Depth);
				GLRender.SubmitVertexXYZ(counter.Width, 0.0, Depth);
				GLRender.EndPrimitive();

				pickingStart += 1;
			}

			GlApi.Enable (GlApi.GL_FOG);
			return pickingStart;
		}

		private void DrawOrthogonalIcon(Viewport viewport)
		{
			Rect counter = GetScreenRect(viewport);
			// The arrow length is recomputed from the overlay width on every draw. For example, a
			// width of 200 gives 200*0.3/6 = 10.
			AxisLength = (counter.Width * 0.3)/6;
			GlApi.PushMatrix();
			// The origin sphere uses OriginTint. Each arrow then sets its own color and rotation
			// inside its own Push/Pop, so the rotations do not accumulate.
			GlApi.Color4ub(OriginTint.R, OriginTint.G, OriginTint.B, OriginTint.A);			
			glu.Sphere(Quadric, ShaftRadius, 5, 5);
			GlApi.PopMatrix();


			GlApi.PushMatrix();
			GlApi.Color4ub(YAxisColor.R, YAxisColor.G, YAxisColor.B, YAxisColor.A);
			GlApi.Rotatef (90, 0, 1, 0);
			DrawAxisArrow(viewport, "N");
			GlApi.PopMatrix();

			GlApi.PushMatrix();
			GlApi.Color4ub(ZAxisColor.R, ZAxisColor.G, ZAxisColor.B, ZAxisColor.A);
			GlApi.Rotatef (-90, -1, 0, 0);
			DrawAxisArrow(viewport, "Z");
			GlApi.PopMatrix();

			GlApi.PushMatrix();
			GlApi.Color4ub(XAxisColor.R, XAxisColor.G, XAxisColor.B, XAxisColor.A);
			DrawAxisArrow(viewport, "E");
			GlApi.PopMatrix();
		}

		private void DrawDirectionalIcon(Viewport viewport)
		{
			Rect counter = GetScreenRect(viewport);
			// Uses the same width*0.30/80 scale as BuildGeometry, so the labels sit at the star's
			// points. The north label sits at 0.7 of that distance.
			float scale = (float)counter.Width * 0.30f / 80.0f;

			Vector3f vX = new Vector3f (scale, 0.0f, 0.0f);
			Vector3f vY = new Vector3f (0,-scale, 0.0f);
			Vector3f vEast = new Vector3f (-scale, 0.0f, 0.0f);
			Vector3f vNorth = new Vector3f (0, scale * 0.7f, 0.0f);
			GlApi.PushMatrix();
			switch (viewport.ViewMode)
			{
			case ViewMode.Top:
			case ViewMode.Bottom:
				break;
			default:
				// In the other view modes the star turns about Y by yrot scaled by 360/255, plus
				// 360. For example, yrot 64 gives about 90.4 + 360 = 450.4 degrees, which is the
				// same turn as 90.4.
				GlApi.Rotatef((float)viewport.yrot * 360 / 255 + (float)360.0, 0, 1, 0);
				break;
			}
			// The mesh is drawn inside the pushed matrix, so any yaw rotation applies to both the
			// mesh and the labels.
			PolygonMesh.DrawSelf(viewport, 1, 100, true);

			// With background type 0, the label color is the inverse of the solid background
			// color, so 30,30,30 gives 225,225,225. Otherwise the OriginColor property is used.
			if (viewport.BackgroundType == 0)
			{
				Color reverseColor = Color.FromArgb (255 - viewport.BackgroundSolidColor.R, 255 - viewport.BackgroundSolidColor.G, 255 - viewport.BackgroundSolidColor.B);
				GLRender.SetColorWithAlpha (reverseColor, 255);
			}
			else
			{
				Color orgColor = OriginColor;
				GlApi.Color3ub (orgColor.R, OriginColor.G, OriginColor.B);
			}
			GlApi.Disable (GlApi.GL_FOG);
			// The two sets differ only in the letters at ±X: the default modes put E at -X and W
			// at +X, while the two listed modes put W at -X and E at +X.
			if (viewport.ViewMode != ViewMode.Top && viewport.ViewMode != ViewMode.Bottom)
			{
				GLRender.DrawGlText(viewport, vEast, "E", GLRender.ScaleFontToSize(counter.Size(), LabelAttribute.Font), false);
				GLRender.DrawGlText(viewport, vY, "S", GLRender.ScaleFontToSize(counter.Size(), LabelAttribute.Font), false);
				GLRender.DrawGlText(viewport, vX, "W", GLRender.ScaleFontToSize(counter.Size(), LabelAttribute.Font), false);
				GLRender.DrawGlText(viewport, vNorth, "N", GLRender.ScaleFontToSize(counter.Size(), LabelAttribute.Font), false);
			}
			else
			{
				GLRender.DrawGlText(viewport, vEast, "W", GLRender.ScaleFontToSize(counter.Size(), LabelAttribute.Font), false);
				GLRender.DrawGlText(viewport, vY, "S", GLRender.ScaleFontToSize(counter.Size(), LabelAttribute.Font), false);
				GLRender.DrawGlText(viewport, vX, "E", GLRender.ScaleFontToSize(counter.Size(), LabelAttribute.Font), false);
				GLRender.DrawGlText(viewport, vNorth, "N", GLRender.ScaleFontToSize(counter.Size(), LabelAttribute.Font), false);
			}
			GlApi.Enable (GlApi.GL_FOG);

			GlApi.PopMatrix();
		}

		public override void Resize(Viewport viewer)
		{
			// Both flags go to false, so the next Draw redoes both the square sizing and the mesh.
			GeometryStale = false;
			ScaleDirty = false;
		}

		internal void UpdateScale (Viewport r)
		{
			Rect rect = base.GetScreenRect(r);
			// The overlay is made square in pixels by setting the longer side, as a percent of the
			// viewer, from the shorter side's pixels. For example, in an 800x600 viewer a 200x150
			// rectangle gets width 150*100/800 = 18.75%, which is 150 pixels.
			if (rect.Width > rect.Height)
			{
				Placement.SetWidth((float)(rect.Height * 100 / r.Width));
			}
			else
			{
				Placement.SetHeight((float)(rect.Width * 100 / r.Height));
			}
		}

		public override void InteractiveMove(Viewport viewer, System.Windows.Forms.MouseEventArgs e)
		{
			if (!EnableInteraction) return;
			if (Mode == InteractionMode.None) return;
			if (e.Button != System.Windows.Forms.MouseButtons.Left) return;

			// The mouse delta is turned into a percent of the viewer size, the same units as
			// placement. For example, 40 pixels in an 800-pixel-wide viewer is 5.
			Vector2 sa0 = GetMouseDelta(viewer);
			Vector2 sa1 = sa0 / new Vector2(viewer.Width, viewer.Height);
			sa1 *= 100;
			PointF sa = new PointF ((float)sa1.X, (float)sa1.Y);

			switch (Mode)
			{
				case InteractionMode.Move:
					// The move is clamped so the right and bottom edges stay at or below 100%.
					// Negative moves are not clamped here.
					sa.X = (float)Math.Min (sa.X, 100 - savedPlacement.Size.Width - savedPlacement.Position.X);
					sa.Y = (float)Math.Min (sa.Y, 100 - savedPlacement.Size.Height - savedPlacement.Position.Y);
					placement.SetX (savedPlacement.Position.X+sa.X);
					placement.SetY (savedPlacement.Position.Y+sa.Y);
					break;
				case InteractionMode.CenterBottom:
					// Each resize mode derives one delta from the other through the viewer's
					// aspect ratio, keeping the overlay square in pixels. For example, in an
					// 800x400 viewer sa.X = 5 gives sa.Y = 10, and both are 40 pixels.
					sa.Y = sa.X * viewer.Width / viewer.Height;
					// If a resize would push an edge outside 0 to 100%, the method returns early,
					// leaving placement unchanged and raising no invalidate.
					if (100.0f < savedPlacement.Position.X + savedPlacement.Size.Width + sa.X) return;
					if (100.0f < savedPlacement.Position.Y + savedPlacement.Size.Height + sa.Y) return;
					// Each resize applies the delta through two corner modes, and both use the
					// same sa.
					ApplyInteractionResize(InteractionMode.TopLeft, sa);
					ApplyInteractionResize(InteractionMode.TopRight, sa);
					break;
				case InteractionMode.LeftCenter:
					sa.X = sa.Y * viewer.Height / viewer.Width;
					if (0.0f > savedPlacement.Position.X + sa.X) return;
					if (0.0f > savedPlacement.Position.Y + sa.Y) return;
					ApplyInteractionResize(InteractionMode.TopRight, sa);
					ApplyInteractionResize(InteractionMode.BottomRight, sa);
					break;
				case InteractionMode.RightCenter:
					sa.Y = sa.X * viewer.Width / viewer.Height;
					if (0.0f > savedPlacement.Position.X + sa.X) return;
					if (0.0f > savedPlacement.Position.Y + sa.Y) return;
					ApplyInteractionResize(InteractionMode.TopLeft, sa);
					ApplyInteractionResize(InteractionMode.BottomLeft, sa);
					break;
				case InteractionMode.TopCenter:
					sa.X = sa.Y * viewer.Height / viewer.Width;
					if (100.0f < savedPlacement.Position.X + savedPlacement.Size.Width + sa.X) return;
					if (100.0f < savedPlacement.Position.Y + savedPlacement.Size.Height + sa.Y) return;
					ApplyInteractionResize(InteractionMode.BottomLeft, sa);
					ApplyInteractionResize(InteractionMode.BottomRight, sa);
					break;
				case InteractionMode.TopLeft:
					sa.Y = - sa.X * viewer.Width / viewer.Height;
					if (0.0f > savedPlacement.Position.X + sa.X) return;
					if (0.0f > savedPlacement.Position.Y + sa.Y) return;
					if (100.0f < savedPlacement.Position.X + savedPlacement.Size.Width + sa.X) return;
					if (100.0f < savedPlacement.Position.Y + savedPlacement.Size.Height + sa.Y) return;
					ApplyInteractionResize(Mode, sa);
					ApplyInteractionResize(InteractionMode.TopRight, sa);
					break;
				case InteractionMode.TopRight:
					sa.X = sa.Y * viewer.Height / viewer.Width;
					if (100.0f < savedPlacement.Position.X + savedPlacement.Size.Width + sa.X) return;
					if (100.0f < savedPlacement.Position.Y + savedPlacement.Size.Height + sa.Y) return;
					ApplyInteractionResize(InteractionMode.BottomRight, sa);
					ApplyInteractionResize(Mode, sa);
					break;
				case InteractionMode.BottomRight:
					sa.Y = sa.X * viewer.Width / viewer.Height;
					if (0.0f > savedPlacement.Position.X + sa.X) return;
					if (0.0f > savedPlacement.Position.Y + sa.Y) return;
					ApplyInteractionResize(Mode, sa);
					ApplyInteractionResize(InteractionMode.BottomLeft, sa);
					break;
				case InteractionMode.BottomLeft:
					sa.Y = - sa.X * viewer.Width / viewer.Height;
					if (0.0f > savedPlacement.Position.X + sa.X) return;
					if (0.0f > savedPlacement.Position.Y + sa.Y) return;
					if (100.0f < savedPlacement.Position.X + savedPlacement.Size.Width + sa.X) return;
					if (100.0f < savedPlacement.Position.Y + savedPlacement.Size.Height + sa.Y) return;
					ApplyInteractionResize(Mode, sa);
					ApplyInteractionResize(InteractionMode.TopLeft, sa);
					break;
			}
		
			// Any accepted drag marks the mesh for rebuilding at the new size and asks for a
			// redraw.
			GeometryStale = false;

			RaiseInvalidate (this, null);
		}

		public override void Clear()
		{
			base.Clear ();
			// The mesh is emptied and both flags are reset, so the next Draw rebuilds the mesh and
			// re-runs UpdateScale.
			PolygonMesh.Clear();
			GeometryStale = false;
			ScaleDirty = false;
		}

 
		public override void Copy(IObject source)
		{
			base.Copy(source);
			Axes a = (Axes)source;
			// The four colors and the polygon attribute are copied from the source. The style and
			// label attribute are not assigned here, so they keep whatever base.Copy leaves.
			XAxisColor = a.X;
			YAxisColor = a.Y;
			ZAxisColor = a.Z;
			OriginTint = a.OriginColor;
			PolygonMesh.PolygonAttribute.Copy(a.PolygonMesh.PolygonAttribute);
		}

		public override void Save(System.IO.BinaryWriter bw)
		{
			base.Save (bw);
			// The block opened here is closed by SaveFooter, and Restore reads the fields in
			// exactly this order; any field added must be added in the same position in both
			// methods.
			SaveBlock sb = new SaveBlock (bw, EmptyPickId, Graphics3DManifestLoaderAlt.GetString(19217));
			LabelAttribute.Save(bw);
			GBinaryWriter.Write(XAxisColor, bw);
			GBinaryWriter.Write(YAxisColor, bw);
			GBinaryWriter.Write(ZAxisColor, bw);
			GBinaryWriter.Write(OriginTint, bw);
			PolygonMesh.PolygonAttribute.Save (bw);
			bw.Write((int)AxesStyle);
			sb.SaveFooter(bw);
		}

		public override void Restore(System.IO.BinaryReader br)
		{
			base.Restore (br);
			RestoreBlock rb = new RestoreBlock (br, EmptyPickId, Graphics3DManifestLoaderAlt.GetString(19217));
			LabelAttribute.Restore (br);
			XAxisColor = GBinaryReader.ReadColor(br);
			YAxisColor = GBinaryReader.ReadColor(br);
			ZAxisColor = GBinaryReader.ReadColor(br);
			OriginTint = GBinaryReader.ReadColor(br);
			PolygonMesh.PolygonAttribute.Restore (br);
			// The style is read last and cast directly, so an int that matches no member is still
			// stored unchanged.
			AxesStyle = (axesType)br.ReadInt32();
			rb.RestoreFooter(br);
		}

		#endregion
		#region Public Properties

        /// <summary>
        /// The color of axis x.
        /// </summary>
        [Category("Color"), Description("The color of axis x if axis is orthogonal type. It is the color of East, South, and West if axis is directinal type ")]
		public System.Drawing.Color X
		{
			get 
			{
				return XAxisColor;
			}
			set 
			{
				// Setting an equal color returns at once. The new color reaches the directional
				// mesh only at its next BuildGeometry call, because the mesh stores colors when it
				// is built.
				if (XAxisColor == value)
					return;
				XAxisColor = value;
			}
		}

		/// <summary>
		/// The color of axis y.
		/// </summary>
		[Category("Color"), Description("The color of axis y if axis is orthogonal type. It is the color of North if axis is directinal type ")]
		public System.Drawing.Color Y
		{
			get 
			{
				return YAxisColor;
			}
			set 
			{
				if (YAxisColor == value)
					return;
				YAxisColor = value;
			}
		}

        /// <summary>
        /// The color of axis z
        /// </summary>
        [Category("Color"), Description("The color of axis z if axis is orthogonal type. It is the bottom color of icon if axis is directinal type ")]
		public System.Drawing.Color Z
		{
			get 
			{
				return ZAxisColor;
			}
			set 
			{
				if (ZAxisColor == value)
					return;
				ZAxisColor = value;
			}
		}

        /// <summary>
        /// The color of origin. 
        /// </summary>
        [Category("Color"), Description("The color of origin if axis is orthogonal type. It is the color of label if axis is directinal type ")]
		public System.Drawing.Color OriginColor
		{
			get 
			{
				return OriginTint;
			}
			set 
			{
				if (OriginTint == value)
					return;
				OriginTint = value;
			}
		}

		/// <summary>
		/// Type of axes. Orthogonal type, displaying x, y and z axes orthogonally, or Directional type, displaying the compass and graphical representation of the direction. 
		/// </summary>
		[Description("The type of axis")]
		public axesType Type
		{
			get 
			{
				return AxesStyle;
			}
			set 
			{
				// No redraw is requested here; the new style shows on the next Draw.
				AxesStyle = value;
			}
		}

        [Browsable(true), Description ("Gets or sets the width of current instance to window")]
		public override float Width
		{
			set
			{
				// Both the live and the saved placement are updated, so a later drag starts from
				// this size. ScaleDirty = false makes the next Draw re-run UpdateScale, which may
				// then set the other dimension to keep the overlay square.
				placement.SetWidth(value);
				savedPlacement.SetWidth(value);
				ScaleDirty = false;
				RaiseInvalidate (this,null);
			}
            get
            {
                return placement.Size.Width;
            }
        }

        [Description ("Gets or sets the height of current instance to window") , Browsable(true)]
        public override float Height
        {
            set
            {
                // Mirrors the Width setter: both placements change, the next Draw re-squares the
                // overlay, and a redraw is requested.
                placement.SetHeight(value);
                savedPlacement.SetHeight(value);
                ScaleDirty = false;
                RaiseInvalidate (this, null);
            }
            get
            {
                return placement.Size.Height;
            }
        }
		#endregion
	}
}
