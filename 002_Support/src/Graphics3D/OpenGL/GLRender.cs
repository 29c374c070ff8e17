/*
 * Wraps a fixed-function OpenGL context in static helpers. Typed enums carry GL values into thin
 * calls on GlApi and glu, so callers can set state, matrices, lights, clip planes, client arrays,
 * buffers and display lists without raw integers. The projection helpers read the current
 * modelview, projection and viewport from the context on every call, so their results depend on
 * the matrices the caller set up beforehand. Higher-level helpers build sphere, circle and box
 * display lists, and draw text either through GDI font display lists or as a bitmap mapped onto a
 * textured quad. The remaining helpers move pixels between Bitmap objects and bottom-up RGBA byte
 * arrays, and load or save image files.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Base;
using Support;

using WinColor = System.Drawing.Color;
using WinPoint = System.Drawing.Point;

namespace Graphics3D.OpenGL
{
	/// <summary>
	/// GLRender is a opengl Wrapper
	/// </summary>
	public class GLRender
	{
		internal const int TextureUnit0	= 0x84C0;		// Constant for use in glActiveTexture (ARB)
		internal const int TextureUnit1	= 0x84C1;
		internal const int TextureUnit2	= 0x84C2;

		/// <summary>
		/// Picking gives each object one colour code, one above the previous object's.
		/// </summary>
		internal const uint PICK_INCREASE	= 1;
		/// <summary>
		/// Start code of passes that draw for shading, not for picking: white, above every code
		/// handed out for picking.
		/// </summary>
		internal const uint NONPICK_INCREASE	= 0x00FFFFFF;
		/// <summary>
		/// Slices of the sphere and circle display lists of the quadric displays.
		/// </summary>
		internal const int QUADRIC_LIST	= 16;
		/// <summary>
		/// Full intensity (alpha) of a wireframe or vertex pass, and the scale that an intensity
		/// adjustment is taken from.
		/// </summary>
		internal const int PP_NORMAL_RENDER_INTENSITY_LEVEL	= 255;
		/// <summary>
		/// Sits at the top of the byte colour range, like the normal level; the float companion
		/// below holds the same 255 for arithmetic done in floating point.
		/// </summary>
		internal const int PP_TOTAL_INTENSITY_RENDER_INTENSITY_LEVEL	= 255;
		internal const float PP_TOTAL_INTENSITY_RENDER_MAX_ADJUSTMENT	= 255f;

		/// <summary>
		/// The only mutable shared state in the class. When true, SetCapabilityEnabled keeps
		/// Texture2D, Blend and DepthTest enabled whatever state is requested.
		/// </summary>
		static internal bool FixedLightingActive = false;

		/// <summary>
		/// Values go straight to GlApi.Enable and GlApi.Disable. Names such as PolygonOffsetFill
		/// and GL_POLYGON_OFFSET_FILL share one value, so a switch over this enum cannot list both
		/// as separate cases.
		/// </summary>
		internal enum Capability
		{
			Lighting = 2896,
			LineStipple = 2852,
			PolygonOffsetFill = 32823,
			TextureGen = 10754,
			CullFace = 2884,
			Blend = 3042,
			Texture1D = 3552,
			Texture2D = 3553,
			DepthTest = 2929,
			ColorMaterial = 2903,
			LineSmooth = 2848,
			PointSmooth = 2832,
			PolygonSmooth = 2881,
			Normalize = 2977,
			GL_POLYGON_OFFSET_FILL = 32823,
			PolygonOffsetPoint = 10753,
			PolygonOffsetLine = 10754,
			GL_DEPTH_TEST = 2929,
			GL_TEXTURE_2D = 3553,
			GL_BLEND = 3042,
		}

		/// <summary>
		/// Used with SetClientStateEnabled. Each kind must be enabled before DrawArrays reads the
		/// pointer set for it by the matching Set...Pointer helper.
		/// </summary>
		internal enum ClientArrayKind
		{
			VertexArray = 32884,
			NormalArray = 32885,
			ColorArray = 32886,
			TextureCoordArray = 32888,
			EdgeFlagArray = 32889,
		}

		/// <summary>
		/// Component types for the pointer, texture-upload and pixel-read calls.
		/// </summary>
		internal enum ScalarType
		{
			Float = 5126,
			Double = 5130,
			UnsignedByte = 5121,
		}

		/// <summary>
		/// Modes for BeginPrimitive and DrawArrays. The ...Mode aliases reuse the values of Lines,
		/// Points and Quads, so they select the same primitives.
		/// </summary>
		internal enum PrimitiveMode
		{
			Points = 0,
			Lines = 1,
			LineStrip = 3,
			LineLoop = 2,
			Triangles = 4,
			TriangleStrip = 5,
			TriangleFan = 6,
			Quads = 7,
			QuadStrip = 8,
			Polygon = 9,
			/// <summary>
			/// Lines display: each vertex pair is one segment.
			/// </summary>
			LineArrayMode = 1,
			PointArrayMode = 0,
			QuadsMode = 7,
		}

		internal enum PolygonFace
		{
			Front = 1028,
			Back = 1029,
			FrontAndBack = 1032,
			GL_FRONT_AND_BACK = 1032,
		}

		internal enum PolygonFillMode
		{
			Point = 6912,
			Line = 6913,
			Fill = 6914,
			GL_FILL = 6914,
		}

		/// <summary>
		/// Source factors that SetBlendFunction pairs with a BlendDestination.
		/// </summary>
		internal enum BlendSource
		{
			Zero = 0,
			One = 1,
			Two = 2,
			OneMinusDstColor = 775,
			SrcAlpha = 770,
			OneMinusSrcAlpha = 771,
			DstAlpha = 772,
			OneMinusDstAlpha = 773,
			SrcAlphaSaturate = 776,
		}

		internal enum BlendDestination
		{
			Zero = 0,
			One = 1,
			SrcColor = 768,
			OneMinusSrcColor = 769,
			SrcAlpha = 770,
			OneMinusSrcAlpha = 771,
			DstAlpha = 772,
			OneMinusDstAlpha = 773,
		}

		/// <summary>
		/// Masks for PushAttributes. AllAttribBits, AllAttributes and All name the same full mask,
		/// and ColorBuffer repeats ColorBufferBit.
		/// </summary>
		internal enum AttributeMask
		{
			ColorBufferBit = 16384,
			AllAttribBits = 1048575,
			AllAttributes = 1048575,
			All = 1048575,
			ColorBuffer = 16384,
			Point = 2,
		}

		internal enum PixelStoreParameter
		{
			UnpackAlignment = 3317,
		}

		internal enum TextureParameterName
		{
			TextureMagFilter = 10240,
			TextureMinFilter = 10241,
			TextureWrapS = 10242,
			TextureWrapT = 10243,
		}

		internal enum TextureParameterValue
		{
			Nearest = 9728,
			Linear = 9729,
			Clamp = 10496,
			Repeat = 10497,
			ClampToEdge = 33071,
		}

		internal enum TextureEnvironmentValue
		{
			Modulate = 8448,
			Decal = 8449,
			Blend = 3042,
			Replace = 7681,
		}

		internal enum TextureInternalFormat
		{
			Rgba = 6408,
			Rgba8 = 32856,
		}

		/// <summary>
		/// Shares its name with System.Drawing.Imaging.PixelFormat, which this file also imports.
		/// Inside GLRender the nested enum wins, so the bitmap code below spells the System.Drawing
		/// type out in full.
		/// </summary>
		internal enum PixelFormat
		{
			Red = 6403,
			Rgb = 6407,
			Rgba = 6408,
			Bgra = 32993,
		}

		/// <summary>
		/// Given to glu through SetQuadricNormals; the draw modes below go through
		/// SetQuadricDrawStyle.
		/// </summary>
		internal enum QuadricNormalsMode
		{
			NoneNormals = 100002,
			Flat = 100001,
			Smooth = 100000,
		}

		internal enum QuadricDrawMode
		{
			Fill = 100012,
			Line = 100011,
			Silhouette = 100013,
			Point = 100010,
		}

		/// <summary>
		/// Modelview, ModelView and ModelMatrix all carry one value and select the same matrix
		/// stack.
		/// </summary>
		internal enum MatrixModeKind
		{
			Modelview = 5888,
			Projection = 5889,
			Texture = 5890,
			ModelView = 5888,
			ModelMatrix = 5888,
		}

		/// <summary>
		/// Reads the current vertex colour as doubles in 0..1 and multiplies each channel by 255
		/// with truncation, so 0.999 becomes 254 rather than 255.
		/// </summary>
		static internal Color GetCurrentColor()
		{
			double[] rgba = new double[4];
			GlApi.GetDoublev(GlApi.GL_CURRENT_COLOR, rgba);
			return Color.FromArgb((int)(rgba[0] * 255), (int)(rgba[1] * 255), (int)(rgba[2] * 255), (int)(rgba[3] * 255));
		}
		/// <summary>
		/// With the Conditional attribute, calls to this method and the evaluation of their
		/// arguments are compiled away in builds without DEBUG.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		static internal void CheckErrorMessage(string text)
		{
			GlApi.CheckError(text);
		}

		[System.Diagnostics.Conditional("DEBUG")]
		static internal void CheckError()
		{
			GlApi.CheckError("");
		}

		/// <summary>
		/// Queries the texture-size and light-count limits and shows a message box when either is
		/// above 512 or 8. Nothing is returned or stored, and the same one-element buffer is reused
		/// for both queries.
		/// </summary>
		static internal void CheckStackDepths()
		{
			int[] limit = new int[1];

			GlApi.GetIntegerv(GlApi.GL_MAX_TEXTURE_SIZE, limit);
			if (limit[0] > 512) {
				DialogResult r = MessageBox.Show("Hardware supports texture bigger then 512x512 (" + limit[0].ToString());
			}

			GlApi.GetIntegerv(GlApi.GL_MAX_LIGHTS, limit);
			if (limit[0] > 8) {
				DialogResult r = MessageBox.Show("Hardware supports more than 8 light sources (" + limit[0].ToString());
			}
		}

		/// <summary>
		/// While FixedLightingActive is set, a request to disable Texture2D, Blend or DepthTest
		/// becomes an enable. Every other capability, and every call made while the flag is false,
		/// maps directly to Enable or Disable.
		/// </summary>
		static internal void SetCapabilityEnabled(Capability item, bool state)
		{
			if (FixedLightingActive)
			{
				if (item == Capability.Texture2D || item == Capability.Blend || item == Capability.DepthTest)
				{
					state = true; // We are force enable TEXTURE_2D and BLEND even user wants to disable it. Because WhiteTextrue bug
				}
			}

			if (state)
				GlApi.Enable((int)item);
			else
				GlApi.Disable((int)item);
		}

		/// <summary>
		/// Passes the four-byte RGBA by reference to Color4ubv, which sets the current colour for
		/// the vertices that follow.
		/// </summary>
		internal static void SetColor(RGBA rgba)
		{
			GlApi.Color4ubv(ref rgba);
		}
		internal static void SetColorWithAlpha(WinColor clr, byte alpha)
		{
			GLRender.SetColor(new RGBA(clr, alpha));
		}

		/// <summary>
		/// Builds an RGBA from a packed 32-bit value. CreateLitGridList passes its running pick
		/// code through here, so each picked object is drawn in its code colour.
		/// </summary>
		internal static void SetColorPacked(uint argb)
		{
			GLRender.SetColor(new RGBA(argb));
		}

		/// <summary>
		/// Returns the lowest index among clip planes 0 to 5 whose enable state reads zero. For
		/// example, if planes 0 and 1 are enabled and plane 2 is not, it returns 2. When all six
		/// are enabled it shows a message box and returns -1, so callers must check for -1 before
		/// passing the index to SetClipPlane.
		/// </summary>
		public static int GetAvailableClipPlane()
		{
			int[] enables = new int[1];

			// Check Plane 0
			GlApi.GetIntegerv(GlApi.GL_CLIP_PLANE0, enables);
			if (enables[0] == 0)
				return 0;

			// Check Plane 1
			GlApi.GetIntegerv(GlApi.GL_CLIP_PLANE1, enables);
			if (enables[0] == 0)
				return 1;

			// Check Plane 2
			GlApi.GetIntegerv(GlApi.GL_CLIP_PLANE2, enables);
			if (enables[0] == 0)
				return 2;

			// Check Plane 3
			GlApi.GetIntegerv(GlApi.GL_CLIP_PLANE3, enables);
			if (enables[0] == 0)
				return 3;

			// Check Plane 4
			GlApi.GetIntegerv(GlApi.GL_CLIP_PLANE4, enables);
			if (enables[0] == 0)
				return 4;

			// Check Plane 5
			GlApi.GetIntegerv(GlApi.GL_CLIP_PLANE5, enables);
			if (enables[0] == 0)
				return 5;

			DialogResult ret = MessageBox.Show("GLRender->GetAvailableClipPlane: No space for clipping any more!");

			return -1;
		}

		static internal void SetPointSize(int size)
		{
			GlApi.PointSize(size);
		}
		static internal void SetLineStipple(int factor, ushort pattern)
		{
			GlApi.LineStipple(factor, pattern);
		}

		static internal void SetLineWidth(double width)
		{
			GlApi.LineWidth((float)width);
		}

		static internal void SetPolygonMode(PolygonFace face, PolygonFillMode mode)
		{
			GlApi.PolygonMode((int)face, (int)mode);
		}

		static internal void SetBlendFunction(BlendSource sfactor, BlendDestination dfactor)
		{
			GlApi.BlendFunc((int)sfactor, (int)dfactor);
		}

		static internal void SetDepthMask(bool flag)
		{
			GlApi.DepthMask(flag);
		}

		static internal void SetShadeModel(bool smooth)
		{
			if (smooth)
				GlApi.ShadeModel(GlApi.GL_SMOOTH);
			else
				GlApi.ShadeModel(GlApi.GL_FLAT);
		}

		/// <summary>
		/// light is an offset from GL_LIGHT0, so 0 addresses the first light and 3 the fourth.
		/// </summary>
		static internal void SetLightEnabled(int light, bool state)
		{
			int enable = GlApi.GL_LIGHT0 + light;
			if (state)
				GlApi.Enable(enable);
			else
				GlApi.Disable(enable);
		}

		/// <summary>
		/// Keeps the points where A*x + B*y + C*z + D &gt;= 0. clip is an offset from
		/// GL_CLIP_PLANE0, the same kind of index that GetAvailableClipPlane returns. The plane is
		/// transformed by the modelview matrix current at the time of the call.
		/// </summary>
		static internal void SetClipPlane(int clip, double A, double B, double C, double D)
		{
			double[] equ = { A, B, C, D };
			GlApi.ClipPlane(GlApi.GL_CLIP_PLANE0 + clip, equ);
		}

		static internal void SetFrontFaceWinding(bool ccw)
		{
			int msg = ccw ? GlApi.GL_CCW : GlApi.GL_CW;
			GlApi.FrontFace(msg);
		}

		static internal void SetPolygonOffset(float factor, float adisplay)
		{
			GlApi.PolygonOffset(factor, adisplay);
		}

		/// <summary>
		/// When enabled, chooses back or front faces. Culling itself is switched on and off through
		/// Capability.CullFace.
		/// </summary>
		static internal void SetCullFace(bool enabled, bool back)
		{
			int msg = GlApi.GL_NONE;
			if (enabled)
			{
				if (back)
				{
					msg = GlApi.GL_BACK;
				}
				else msg = GlApi.GL_FRONT;
			}
			GlApi.CullFace(msg);
		}
		static internal void SetTwoSidedLighting(bool dual)
		{
			int pname = GlApi.GL_LIGHT_MODEL_TWO_SIDE;
			int param = dual ? GlApi.GL_TRUE : GlApi.GL_FALSE;
			GlApi.LightModeli(pname, param);
		}
		/// <summary>
		/// Converts each channel from 0..255 to 0..1. Alpha is fixed at 1 whatever clr.A holds, so
		/// the cleared background is always opaque.
		/// </summary>
		static internal void SetClearColor(WinColor clr)
		{
			GlApi.ClearColor(clr.R / (float)255, clr.G / (float)255, clr.B / (float)255, 1);
		}

		static internal void SetGlCapabilityEnabled(int item, bool state)
		{
			int code = item;
			if (state)
				GlApi.Enable(code);
			else
				GlApi.Disable(code);
		}
		/// <summary>
		/// item is an offset from GL_LIGHT0, and all four channels, alpha included, are scaled from
		/// 0..255 to 0..1. The diffuse setter below follows the same rules.
		/// </summary>
		static internal void SetLightAmbientColor(int item, WinColor clr)
		{
			int pname = GlApi.GL_LIGHT0 + item;
			float[] rgba = { clr.R / (float)255, clr.G / (float)255, clr.B / (float)255, clr.A / (float)255 };
			GlApi.Lightfv(pname, GlApi.GL_AMBIENT, rgba);
		}
		static internal void SetLightDiffuseColor(int item, WinColor clr)
		{
			int pname = GlApi.GL_LIGHT0 + item;

			float[] rgba = { clr.R / (float)255, clr.G / (float)255, clr.B / (float)255, clr.A / (float)255 };
			GlApi.Lightfv(pname, GlApi.GL_DIFFUSE, rgba);
		}
		/// <summary>
		/// quad becomes w: 0 makes a directional light shining from the pos direction, 1 a
		/// positional light at pos. The modelview at call time transforms it. Unlike the colour
		/// setters, item reaches Lightfv unchanged, so the caller supplies the full light enum.
		/// </summary>
		static internal void SetLightPosition(int item, Vector3f pos, float quad)
		{
			float[] xyzw = { pos.X, pos.Y, pos.Z, quad };
			GlApi.Lightfv(item, GlApi.GL_POSITION, xyzw);
		}
		/// <summary>
		/// A zero-height rectangle is skipped and the previous viewport stays in place. Other sizes
		/// are truncated to whole pixels.
		/// </summary>
		static public void SetViewport(RectangleF rect)
		{
			if (rect.Height != 0)
				GlApi.Viewport((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);

		}

		static internal void SetMatrixMode(MatrixModeKind m)
		{
			GlApi.MatrixMode((int)m);
		}

		static internal void LoadIdentityMatrix()
		{
			GlApi.LoadIdentity();
		}
		/// <summary>
		/// Ortho multiplies the current matrix, so callers normally select the projection matrix
		/// and load identity first. The perspective and look-at helpers below also multiply rather
		/// than replace.
		/// </summary>
		static internal void SetOrthoProjection(CubeF box)
		{
			GlApi.Ortho(box.MinimumX, box.MaximumX, box.MinimumY, box.MaximumY, box.MinimumZ, box.MaximumZ);
		}

		static internal void SetPerspectiveProjection(double fovy, double aspect, double zNear, double zFar)
		{
			glu.Perspective(fovy, aspect, zNear, zFar);
		}

		static internal void SetLookAt(Vector3 eye, Vector3 center, Vector3 up)
		{
			glu.LookAt(eye.X, eye.Y, eye.Z, center.X, center.Y, center.Z, up.X, up.Y, up.Z);
		}

		static internal void TranslateBy(Vector3 Shift)
		{
			GlApi.Translated(Shift.X, Shift.Y, Shift.Z);
		}
		static internal void ScaleBy(Vector3 S)
		{
			GlApi.Scaled(S.X, S.Y, S.Z);
		}

		static internal void RotateAround(double angle, Vector3 direction)
		{
			GlApi.Rotated(angle, direction.X, direction.Y, direction.Z);
		}

		/// <summary>
		/// m holds 16 values in column-major order, which is the order MultMatrixd reads them in.
		/// </summary>
		static internal void MultiplyMatrix(double[] m)
		{
			GlApi.MultMatrixd(m);
		}

		/// <summary>
		/// Each push must be matched by a pop on the same matrix mode, or later transforms inherit
		/// a stale matrix.
		/// </summary>
		static internal void PushMatrixState()
		{
			GlApi.PushMatrix();
		}

		static internal void PopMatrixState()
		{
			GlApi.PopMatrix();
		}
		/// <summary>
		/// 将三维空间的坐标array投影到二维平面上
		/// </summary>
		static internal void ProjectPointsToScreen(Viewport viewport, DArray<Vector3f> array3, ref Vector2f[] array2)
		{
			// Reads the modelview, projection and viewport once and reuses them for every point.
			// array2 must already hold at least array3.Count entries.
			double[] ReferMatrixThree = new double[16];
			double[] InitialMatrix = new double[16];
			int[] lpView = new int[4];

			GlApi.GetDoublev(GlApi.GL_MODELVIEW_MATRIX, ReferMatrixThree);
			GlApi.GetDoublev(GlApi.GL_PROJECTION_MATRIX, InitialMatrix);
			GlApi.GetIntegerv(GlApi.GL_VIEWPORT, lpView);

			double xPos, yPos, zPos;
			for (int i = 0; i < array3.Count; i += 1)
			{
				int Result = glu.Project((array3.Array[i].X), (array3.Array[i].Y), (array3.Array[i].Z), ReferMatrixThree, InitialMatrix, lpView, out xPos, out yPos, out zPos);
				// Subtracting the viewport origin makes the result viewport-relative, with y
				// growing upward. With the origin at (100, 50), a point that projects to window
				// (340, 290) becomes (240, 240).
				array2[i].X = (float)xPos - lpView[0];
				array2[i].Y = (float)yPos - lpView[1];

			}
		}

		/// <summary>
		/// Does the same projection as ProjectPointsToScreen but in doubles, and allocates array2
		/// to match the length of array3.
		/// </summary>
		static internal void ProjectPointsTo2D(Viewport viewport, Vector3[] array3, out Vector2[] array2)
		{
			double[] ReferMatrixThree = new double[16];
			double[] InitialMatrix = new double[16];
			int[] lpView = new int[4];

			array2 = new Vector2[array3.Length];
			GlApi.GetDoublev(GlApi.GL_MODELVIEW_MATRIX, ReferMatrixThree);
			GlApi.GetDoublev(GlApi.GL_PROJECTION_MATRIX, InitialMatrix);
			GlApi.GetIntegerv(GlApi.GL_VIEWPORT, lpView);

			for (int i = 0; i < array3.Length; i += 1)
			{
				double xPos, yPos, zPos;
				int Result = glu.Project((array3[i].X), (array3[i].Y), (array3[i].Z), ReferMatrixThree, InitialMatrix, lpView, out xPos, out yPos, out zPos);
				array2[i].X = xPos - lpView[0];
				array2[i].Y = yPos - lpView[1];
			}
		}

		/// <summary>
		/// Also keeps the window depth in Z. That depth lies in 0..1 for points between the near
		/// and far planes.
		/// </summary>
		static internal void ProjectPointsTo3D(Viewport viewport, Vector3[] array3, out Vector3[] array3c)
		{
			double[] ReferMatrixThree = new double[16];
			double[] InitialMatrix = new double[16];
			int[] lpView = new int[4];

			array3c = new Vector3[array3.Length];
			GlApi.GetDoublev(GlApi.GL_MODELVIEW_MATRIX, ReferMatrixThree);
			GlApi.GetDoublev(GlApi.GL_PROJECTION_MATRIX, InitialMatrix);
			GlApi.GetIntegerv(GlApi.GL_VIEWPORT, lpView);

			for (int i = 0; i < array3.Length; i += 1)
			{
				double xPos, yPos, zPos;
				int Result = glu.Project((array3[i].X), (array3[i].Y), (array3[i].Z), ReferMatrixThree, InitialMatrix, lpView, out xPos, out yPos, out zPos);
				array3c[i].X = xPos - lpView[0];
				array3c[i].Y = yPos - lpView[1];
				array3c[i].Z = zPos;
			}
		}


		/// <summary>
		/// Projects one point with the context's current matrices and viewport. It returns x and y
		/// relative to the viewport origin, with y up, and the window depth in Z.
		/// </summary>
		static internal Vector3 ProjectPoint(Viewport viewer, Vector3 v)
		{
			double[] ReferMatrixThree = new double[16];
			double[] InitialMatrix = new double[16];
			int[] lpView = new int[]{
			   viewer.X,
			   viewer.Y,
			   viewer.Width,
			   viewer.Height,
			};

			GlApi.GetDoublev(GlApi.GL_MODELVIEW_MATRIX, ReferMatrixThree);
			GlApi.GetDoublev(GlApi.GL_PROJECTION_MATRIX, InitialMatrix);
			GlApi.GetIntegerv(GlApi.GL_VIEWPORT, lpView);
			double xPos, yPos, zPos;
			int succ = glu.Project((double)v.X, (double)v.Y, (double)v.Z, ReferMatrixThree, InitialMatrix, lpView, out xPos, out yPos, out zPos);

			double xp = xPos - lpView[0];
			double yp = yPos - lpView[1];

			Vector3 r = new Vector3(xp, yp, zPos);

			return r;
		}


		/// <summary>
		/// Treats pt as window pixels with y counted from the container's top, and z as a depth in
		/// 0..1. UnprojectPoint then maps that pixel back to object space.
		/// </summary>
		static internal Vector3 ProjectPointWithDepth(Viewport viewer, WinPoint pt, double z)
		{
			return UnprojectPoint(viewer, new Vector3(pt.X, pt.Y, z));
		}

		/// <summary>
		/// Flips y from top-down container pixels to GL's bottom-up window coordinates before
		/// unprojecting; in a container 600 high, v.Y = 100 becomes 500. The viewport actually used
		/// is the one read from the context.
		/// </summary>
		static internal Vector3 UnprojectPoint(Viewport viewer, Vector3 v)
		{
			int[] lpView = new int[4] { viewer.X, viewer.Y, viewer.Width, viewer.Height };
			double[] ReferMatrixThree = new double[16];
			double[] InitialMatrix = new double[16];

			GlApi.GetIntegerv(GlApi.GL_VIEWPORT, lpView);
			GlApi.GetDoublev(GlApi.GL_MODELVIEW_MATRIX, ReferMatrixThree);
			GlApi.GetDoublev(GlApi.GL_PROJECTION_MATRIX, InitialMatrix);

			double x = v.X;
			double y = viewer.Container.Height - v.Y;
			double z = v.Z;

			double xPos, yPos, zPos;

			int suc = glu.UnProject(x, y, z, ReferMatrixThree, InitialMatrix, lpView, out xPos, out yPos, out zPos);

			Vector3 res = new Vector3(xPos, yPos, zPos);

			return res;
		}

		/// <summary>
		/// Gets top-down window coordinates from ProjectToWindow, truncates them to whole pixels,
		/// then converts them through the viewer's ClientToViewport. Depth passes through
		/// unchanged.
		/// </summary>
		static internal Vector3 ProjectToPixel(Viewport r, Vector3 a)
		{
			Vector3 p = ProjectToWindow(r, a);
			WinPoint pt = r.ClientToViewport(new WinPoint((int)p.X, (int)p.Y));
			return new Vector3(pt.X, pt.Y, p.Z);
		}

		/// <summary>
		/// Returns window x, window y flipped to count down from the container's top, and window
		/// depth. UnprojectPoint undoes exactly this flip, so under the same matrices the two
		/// round-trip, which RenderText relies on.
		/// </summary>
		static internal Vector3 ProjectToWindow(Viewport r, Vector3 a)
		{
			int[] viewports = new int[4];
			double[] modelviews = new double[16];
			double[] projections = new double[16];

			GlApi.GetIntegerv(GlApi.GL_VIEWPORT, viewports);
			GlApi.GetDoublev(GlApi.GL_MODELVIEW_MATRIX, modelviews);
			GlApi.GetDoublev(GlApi.GL_PROJECTION_MATRIX, projections);

			double resX, resY, resZ;
			int dummy = glu.Project(a.X, a.Y, a.Z, modelviews, projections, viewports, out resX, out resY, out resZ);

			return new Vector3(resX, r.Container.Height - resY, resZ);
		}

		static internal double[] GetCurrentMatrix()
		{
			double[] modelviews = new double[16];
			GlApi.GetDoublev(GlApi.GL_MODELVIEW_MATRIX, modelviews);
			return modelviews;
		}

		/// <summary>
		/// Converts top-down client pixels to a bottom-up point relative to the viewport. With a
		/// container 600 high and the viewport at (10, 20), client (110, 100) becomes (100, 480).
		/// </summary>
		static internal Vector2 ScreenToViewportPoint(Viewport r, WinPoint a)
		{
			return new Vector2(a.X - r.X, (r.Container.Height - a.Y - r.Y));
		}

		static internal int[] GetViewportRect()
		{
			int[] viewports = new int[4];
			GlApi.GetIntegerv(GlApi.GL_VIEWPORT, viewports);
			return viewports;
		}

		/// <summary>
		/// Sets a projection where one unit is one pixel, with the origin at the viewport's
		/// lower-left corner. depth shifts the near/far slab by 32 units per level; depth 1 gives
		/// near -132 and far 68. A zero viewport width or height is replaced by 1280 or 1024 so
		/// Ortho never gets a flat box. On return, modelview is selected and reset.
		/// </summary>
		public static void SetupTwoDimensionalTransformation(double depth)
		{
			int[] viewport = new int[4];

			//获取当前视口坐标  
			GlApi.GetIntegerv(GlApi.GL_VIEWPORT, viewport);
			//设置Near等于负深度  
			double Near = -100 - depth * 32;
			//设置Far等于正深度  
			double Far = 100 - depth * 32;
			//设置矩阵模式为投影  
			GlApi.MatrixMode(GlApi.GL_PROJECTION);
			//重置投影  
			GlApi.LoadIdentity();
			if (viewport[2] == 0) viewport[2] = 1280;
			if (viewport[3] == 0) viewport[3] = 1024;

			GlApi.Ortho(0, viewport[2], 0, viewport[3], Near, Far);

			//反回调用模型矩阵  
			GlApi.MatrixMode(GlApi.GL_MODELVIEW);
			//设置单位矩阵  
			GlApi.LoadIdentity();
		}

		/// <summary>
		/// Sets the same pixel-unit projection as SetupTwoDimensionalTransformation, but takes near
		/// and far directly and applies the same size fallbacks.
		/// </summary>
		static internal void SetOrthoDepthRange(double Near, double Far)
		{
			//获取当前视口坐标  
			int[] viewport = new int[4];
			GlApi.GetIntegerv(GlApi.GL_VIEWPORT, viewport);

			GlApi.MatrixMode(GlApi.GL_PROJECTION);
			GlApi.LoadIdentity();
			if (viewport[2] == 0) viewport[2] = 1280;
			if (viewport[3] == 0) viewport[3] = 1024;
			GlApi.Ortho(0, viewport[2], 0, viewport[3], Near, Far);

			GlApi.MatrixMode(GlApi.GL_MODELVIEW);
			GlApi.LoadIdentity();
		}

		/// <summary>
		/// Takes near and far from the viewer's planes and otherwise matches SetOrthoDepthRange.
		/// </summary>
		static internal void SetOrthoForViewport(Viewport viewer)
		{
			int[] viewport = new int[4];
			GlApi.GetIntegerv(GlApi.GL_VIEWPORT, viewport);	//获取当前视口坐标 

			GlApi.MatrixMode(GlApi.GL_PROJECTION);
			GlApi.LoadIdentity();
			if (viewport[2] == 0) viewport[2] = 1280;
			if (viewport[3] == 0) viewport[3] = 1024;
			GlApi.Ortho(0, viewport[2], 0, viewport[3], viewer.GetNearPlane(), viewer.GetFarPlane());

			GlApi.MatrixMode(GlApi.GL_MODELVIEW);
			GlApi.LoadIdentity();
		}

		/// <summary>
		/// Width and height are replaced by 1024 only when both are zero; a zero width with a
		/// non-zero height is passed through. Left and Bottom give the lower-left corner.
		/// </summary>
		public static void SetupViewport(Rect rect)
		{
			if (rect.Width == 0)
				if (rect.Height == 0) rect.Width = rect.Height = 1024;
			GlApi.Viewport((int)rect.Left, (int)rect.Bottom, (int)rect.Width, (int)rect.Height);
		}

		/// <summary>
		/// Saves all server and client attributes plus both the projection and modelview matrices.
		/// PopAll restores them in reverse order and leaves modelview selected. Each PushAll needs
		/// exactly one PopAll, or the stacks drift out of step.
		/// </summary>
		public static void PushAll()
		{
			GlApi.PushAttrib(GlApi.GL_ALL_ATTRIB_BITS);
			GlApi.PushClientAttrib(GlApi.GL_CLIENT_ALL_ATTRIB_BITS);

			GlApi.MatrixMode(GlApi.GL_PROJECTION);
			GlApi.PushMatrix();
			GlApi.MatrixMode(GlApi.GL_MODELVIEW);
			GlApi.PushMatrix();
		}
		public static void PopAll()
		{
			GlApi.MatrixMode(GlApi.GL_PROJECTION);
			GlApi.PopMatrix();
			GlApi.MatrixMode(GlApi.GL_MODELVIEW);
			GlApi.PopMatrix();
			GlApi.PopClientAttrib();
			GlApi.PopAttrib();
		}

		/// <summary>
		/// Like PushAll, but saves only the modelview matrix. A projection change made before
		/// PopAttributesAndMatrix therefore survives the pop.
		/// </summary>
		static internal void PushAttributesAndMatrix()
		{
			GlApi.PushAttrib(GlApi.GL_ALL_ATTRIB_BITS);
			GlApi.PushClientAttrib(GlApi.GL_CLIENT_ALL_ATTRIB_BITS);
			GlApi.MatrixMode(GlApi.GL_MODELVIEW);
			GlApi.PushMatrix();
		}

		static internal void PopAttributesAndMatrix()
		{
			GlApi.MatrixMode(GlApi.GL_MODELVIEW);
			GlApi.PopMatrix();
			GlApi.PopClientAttrib();
			GlApi.PopAttrib();
		}

		static internal void PushMatrixOnly()
		{
			GlApi.MatrixMode(GlApi.GL_MODELVIEW);
			GlApi.PushMatrix();
		}

		static internal void PopMatrixOnly()
		{
			GlApi.MatrixMode(GlApi.GL_MODELVIEW);
			GlApi.PopMatrix();
		}

		static internal void PushAttributes(GLRender.AttributeMask mask)
		{
			GlApi.PushAttrib((int)mask);
		}

		static internal void PopAttributes()
		{
			GlApi.PopAttrib();
		}

		/// <summary>
		/// Builds a bit mask from the four flags. With all four false, Clear is called with 0 and
		/// clears nothing.
		/// </summary>
		public static void ClearRender(bool color, bool depth, bool accum, bool stencil)
		{
			int flags = 0;
			if (color) flags |= GlApi.GL_COLOR_BUFFER_BIT;
			if (depth) flags |= GlApi.GL_DEPTH_BUFFER_BIT;
			if (accum) flags |= GlApi.GL_ACCUM_BUFFER_BIT;
			if (stencil) flags |= GlApi.GL_STENCIL_BUFFER_BIT;
			GlApi.Clear(flags);
		}


		/// <summary>
		/// Between BeginPrimitive and EndPrimitive only vertex-level calls such as normals,
		/// coordinates, colours and edge flags are allowed. State changes in that span raise GL
		/// errors.
		/// </summary>
		static internal void BeginPrimitive(PrimitiveMode mode)
		{
			GlApi.Begin((int)mode);
		}

		static internal void EndPrimitive()
		{
			GlApi.End();
		}

		static internal void SubmitNormal(ref Vector3 normal)
		{
			GlApi.Normal3dv(ref normal);
		}
		static internal void SubmitTexCoord1(double s)
		{
			GlApi.TexCoord1d(s);
		}
		static internal void SubmitTexCoord2(double s, double t)
		{
			GlApi.TexCoord2d(s, t);
		}
		static internal void SubmitVertex2(double x, double y)
		{
			GlApi.Vertex2d(x, y);
		}
		static internal void SubmitVertex2Ref(ref Vector2 vertex)
		{
			GlApi.Vertex2dv(ref vertex);
		}
		static internal void SubmitVertex3Ref(ref Vector3 vertex)
		{
			GlApi.Vertex3dv(ref vertex);
		}
		static internal void SubmitVertex3(Vector3 v)
		{
			GlApi.Vertex3d(v.X, v.Y, v.Z);
		}

		static internal void SubmitVertex3fRef(ref Vector3f vertex)
		{
			GlApi.Vertex3fv(ref vertex);
		}

		static internal void SubmitVertexXYZ(double x, double y, double z)
		{
			GlApi.Vertex3d(x, y, z);
		}

		static internal void SubmitVertex3f(float x, float y, float z)
		{
			GlApi.Vertex3f(x, y, z);
		}

		static internal void SubmitVertex2i(int x, int y)
		{
			GlApi.Vertex2i(x, y);
		}
		/// <summary>
		/// Edge flags mark which polygon edges are drawn when polygons are shown in line mode.
		/// </summary>
		static internal void SetEdgeFlag(bool flag)
		{
			GlApi.EdgeFlag((byte)(flag ? GlApi.GL_TRUE : GlApi.GL_FALSE));
		}

		static internal void SetEdgeFlagValue(byte flag)
		{
			GlApi.EdgeFlag(flag);
		}
		static internal void FinishRendering()
		{
			GlApi.Finish();
		}
		/// <summary>
		/// Reserves one list name; the name 0 means no list could be allocated.
		/// </summary>
		static internal uint CreateDisplayList()
		{
			// create a display list
			uint mesh_list = GlApi.GenLists(1);
			return mesh_list;
		}
		static internal void DeleteDisplayList(uint list)
		{
			GlApi.DeleteLists(list, 1);
		}
		/// <summary>
		/// compile true records the list without drawing (GL_COMPILE). compile false records and
		/// draws at the same time.
		/// </summary>
		static internal void BeginDisplayList(uint list, bool compile)
		{
			GlApi.NewList(list, compile ? GlApi.GL_COMPILE : GlApi.GL_COMPILE_AND_EXECUTE);
		}
		static internal void EndDisplayList()
		{
			GlApi.EndList();
		}
		static internal void CallDisplayList(uint list)
		{
			GlApi.CallList(list);
		}
		/// <summary>
		/// Returns the first texture name that GenTextures wrote.
		/// </summary>
		static internal uint GenerateTextureIds(int count)
		{
			uint v = 0;

			GlApi.GenTextures(count, ref v);

			return v;
		}

		static internal void DeleteTexture(uint texture)
		{
			int s = 1;
			int[] textures = { (int)texture };
			GlApi.DeleteTextures(s, textures);
		}

		/// <summary>
		/// d picks the texture target: 2 selects the 2D target, and any other value selects the 1D
		/// target. SetTextureParameter applies the same rule.
		/// </summary>
		static internal void BindTexture(byte d, uint tex)
		{
			GlApi.BindTexture(d == 2 ? GlApi.GL_TEXTURE_2D : GlApi.GL_TEXTURE_1D, tex);

		}

		static internal void SetPixelStore(PixelStoreParameter param, int alinement)
		{
			GlApi.PixelStorei((int)param,alinement);
		}

		static internal void SetTextureParameter(byte d, TextureParameterName param, TextureParameterValue val)
		{
			GlApi.TexParameteri(d == 2 ? GlApi.GL_TEXTURE_2D : GlApi.GL_TEXTURE_1D, (int)param, (int)val);
		}

		static internal void SetTextureEnvMode(TextureEnvironmentValue mode)
		{
			GlApi.TexEnvi(GlApi.GL_TEXTURE_ENV, GlApi.GL_TEXTURE_ENV_MODE, (int)mode);
		}

		/// <summary>
		/// A true border becomes a border width of 1 (GL_TRUE), and false becomes 0.
		/// </summary>
		static internal void UploadTexture1D(int level, TextureInternalFormat components, int width, bool border, PixelFormat format, ScalarType type, Array data)
		{
			GlApi.TexImage1D(GlApi.GL_TEXTURE_1D, level, (int)components, width, border ? GlApi.GL_TRUE : GlApi.GL_FALSE, (int)format, (int)type, data);
		} 

		static internal void SetClientStateEnabled(ClientArrayKind c, bool enabled)
		{
			if (enabled)
				GlApi.EnableClientState((int)c);
			else
				GlApi.DisableClientState((int)c);
		}


		/// <summary>
		/// A null array passes IntPtr.Zero. While a buffer is bound through BindBuffer, that zero
		/// is read as offset 0 into the buffer, which is how buffer-backed arrays are set. The
		/// other pointer setters below do the same.
		/// </summary>
		static internal void SetVertexPointer(byte size, ScalarType type, Array array, int index)
		{
			if (array != null)
				GlApi.VertexPointer(size, (int)type, 0, array);
			else
				GlApi.VertexPointer(size, (int)type, 0, IntPtr.Zero);
		}

		static internal void SetNormalPointer(ScalarType type, Array array, int index)
		{
			if (array != null)
				GlApi.NormalPointer((int)type, 0, array);
			else
				GlApi.NormalPointer((int)type, 0, IntPtr.Zero);
		}

		static internal void SetEdgeFlagPointer(byte[] array, int index)
		{
			if (array != null)
				GlApi.EdgeFlagPointer(0, array);
			else
				GlApi.EdgeFlagPointer(0, IntPtr.Zero);
		}

		static internal void SetColorPointer(int count, ScalarType type, Array array, int index)
		{
			if (array != null)
				GlApi.ColorPointer(count, (int)type, 0, array);
			else
				GlApi.ColorPointer(count, (int)type, 0, IntPtr.Zero);
		}
		static internal void SetTexCoordPointer(int count, ScalarType type, float[] array, int index)
		{
			if (array != null)
				GlApi.TexCoordPointer(count, (int)type, 0, array);
			else
				GlApi.TexCoordPointer(count, (int)type, 0, IntPtr.Zero);
		}

		static internal void SetTexCoordPointerArray(int count, ScalarType type, Array array, int index)
		{
			if (array != null)
				GlApi.TexCoordPointer(count, (int)type, 0, array);
			else
				GlApi.TexCoordPointer(count, (int)type, 0, IntPtr.Zero);
		}

		/// <summary>
		/// Reads count consecutive elements, starting at first, from every enabled client array.
		/// </summary>
		static internal void DrawArrays(PrimitiveMode mode, int first, int count)
		{
			GlApi.DrawArrays((int)mode, first, count);
		}

		//////////////////////////////////////////////////////////////////////////
		static internal uint CreateBuffer()
		{
			// Uses the ARB buffer entry points and returns the single generated name, cast from
			// the int that GlApi fills.
			int[] result = new int[1];
			GlApi.GenBuffersARB(1, result);
			return (uint)result[0];
		}

		static internal void DeleteBuffer(uint vbo)
		{
			int[] array = new int[] { (int)vbo };
			GlApi.DeleteBuffersARB(1, array);
		}

		static internal void BindBuffer(uint vbo)
		{
			// Always targets the array buffer, so only vertex attribute data goes through these
			// helpers.
			GlApi.BindBufferARB(GlApi.GL_ARRAY_BUFFER_ARB, (int)vbo);
		}

		static internal void UploadBufferData(int s, Array array)
		{
			// s is a size in bytes, not in elements. The data goes to whichever array buffer is
			// bound at the time, so BindBuffer must come first.
			GlApi.BufferDataARB(GlApi.GL_ARRAY_BUFFER_ARB, s, array, GlApi.GL_STATIC_DRAW_ARB);
		}
		//////////////////////////////////////////////////////////////////////////

		static internal IntPtr CreateQuadric()
		{
			// Each quadric created here must later be freed with DeleteQuadric.
			IntPtr q = glu.NewQuadric();
			return q;
		}
		static internal void DeleteQuadric(IntPtr q)
		{
			glu.DeleteQuadric(q);
		}
		static internal void SetQuadricNormals(IntPtr q, QuadricNormalsMode en)
		{
			glu.QuadricNormals(q, (int)en);
		}
		static internal void SetQuadricDrawStyle(IntPtr q, QuadricDrawMode en)
		{
			glu.QuadricDrawStyle(q, (int)en);
		}
		static internal void DrawCylinder(IntPtr q, double base_radius, double top_radius, double height, int slices, int stacks)
		{
			glu.Cylinder(q, base_radius, top_radius, height, slices, stacks);
		}
		static internal void DrawDisk(IntPtr q, double inner, double outer, int slices, int loops)
		{
			glu.Disk(q, inner, outer, slices, loops);
		}
		static internal void DrawSphere(IntPtr q, double radius, int slices, int stacks)
		{
			glu.Sphere(q, radius, slices, stacks);
		}

		static internal void ReadPixelsInto(WinPoint p, Size s, PixelFormat format, ScalarType type, byte[] dst_data)
		{
			// Reads from the current read buffer with the origin at the lower-left. dst_data must
			// hold width × height × the bytes per pixel for the given format and type.
			GlApi.ReadPixels(p.X, p.Y, s.Width, s.Height, (int)format, (int)type, dst_data);
		}

		//////////////////////////////////////////////////////////////////////////
		static internal uint CreateLitGridList(Vector3 position, double radius, WinColor color1, WinColor color2, byte alpha, int wire_size, uint display_list)
		{
			// Each row gives four corner indices of a quad plus a trailing -1. Columns 0..3, or
			// 3..0 when reversed, are read, so the -1 is never used.
			int[,] sphere_indices = {
			                         { 0, 2, 3, 7, -1 },
			                         { 0, 1, 5, 4, -1 },
			                         { 0, 4, 6, 2, -1 },
			                         { 3, 1, 0, 2, -1 },
			                         { 3, 2, 6, 7, -1 },
			                         { 3, 7, 5, 1, -1 },
			                         { 6, 4, 5, 7, -1 },
			                         { 2, 6, 4, 0, -1 },
			};

			// Calculate vertices
			Vector3[] sphere = new Vector3[8];

			// Corner k = x + 2y + 4z, and each bit picks -radius or +radius on that axis. For
			// radius 1 at the origin, corner 0 is (-1,-1,-1), corner 5 = 1 + 4 is (1,-1,1) and
			// corner 7 is (1,1,1).
			for (int z = 0; z < 2; ++z)
			{
				for (int y = 0; y < 2; ++y)
				{
					for (int x = 0; x < 2; ++x)
					{
						sphere[x + y * 2 + z * 4] = position + new Vector3((2 * x - 1) * radius,
																		   (2 * y - 1) * radius,
																		   (2 * z - 1) * radius);
					}
				}
			}

			// Two-sided lighting and no face culling keep both sides of every quad visible and
			// lit, whichever way the winding runs.
			GLRender.SetTwoSidedLighting(true);
			GLRender.SetCapabilityEnabled(GLRender.Capability.Blend, true);
			GLRender.SetCullFace(false, false);

			int first = 0;
			int step = 1;
			// In a left-handed system each quad's corners are read in reverse. That flips the
			// winding and the normal that DrawLitQuad computes.
			if (Orientation3.IsLeftHandSystem)
			{
				first = 3;
				step = -1;
			}

			// A non-zero display_list is treated as a pick code: it is set as the packed colour
			// and then incremented. The incremented value is returned so the next object gets the
			// next code. With 0, the box is shaded with color1 and color2 and 0 is returned.
			if (display_list > 0)
			{
				GLRender.SetColorPacked(display_list++);
			}
			else
			{
				GLRender.SetColorWithAlpha(color1, alpha);
			}

			GLRender.SetGlCapabilityEnabled(GlApi.GL_DEPTH_TEST, true);

			for (int i = 0; i < 8; ++i)
			{
				DrawLitQuad(
					sphere[sphere_indices[i, first]],
					sphere[sphere_indices[i, first + step]],
					sphere[sphere_indices[i, first + 2 * step]],
					sphere[sphere_indices[i, first + 3 * step]]
					);
			}

			// Redraws the same quads as line strips of width wire_size. In picking mode the colour
			// stays the pick code, so the outlines pick as the same object.
			if (wire_size > 0)
			{
				GLRender.SetLineWidth(wire_size);
				GLRender.SetGlCapabilityEnabled(GlApi.GL_DEPTH_TEST, true);

				if (display_list == 0)
				{
					GLRender.SetColorWithAlpha(color2, alpha);
				}

				for (int i = 0; i < 8; ++i)
				{
					DrawUnlitQuad(
						sphere[sphere_indices[i, first]],
						sphere[sphere_indices[i, first + step]],
						sphere[sphere_indices[i, first + 2 * step]],
						sphere[sphere_indices[i, first + 3 * step]]
						);
				}
			}

			return display_list;
		}

		/// <summary>
		/// Maps grid cell (i, j) onto the unit sphere. i runs 0..2*slices around the axis and j
		/// runs 0..slices from pole to pole, with slices clamped to 4..360. The returned z is
		/// -cos(π·j/slices), so j = 0 is (0,0,-1) and j = slices is (0,0,1). For example, slices 4,
		/// i 2, j 2 gives (0,1,0) up to rounding.
		/// </summary>
		internal static Vector3 ComputeSpherePoint(int slices, int i, int j)
		{
			slices = Math.Max(4, Math.Min(slices, 360));

			i = Math.Max(0, Math.Min(i, slices * 2));
			j = Math.Max(0, Math.Min(j, slices));

			double d = slices;
			double u = i / d * 0.5;
			double v = j / d;
			double tx = 2 * Math.PI * u;
			double ty = Math.PI * v;
			double cy = -Math.Cos(ty);
			double s = Math.Sin(ty);

			double cx = Math.Cos(tx) * s;
			double cz = Math.Sin(tx) * s;

			return new Vector3(cx, cz, cy);
		}

		/// <summary>
		/// Compiles a unit sphere centred on the origin. Each vertex uses its own position as its
		/// normal, which is the correct normal for such a sphere.
		/// </summary>
		static internal uint CreateSphereList(int size)
		{
			uint list = GLRender.CreateDisplayList();
			GLRender.BeginDisplayList(list, true);

			GLRender.BeginPrimitive(GLRender.PrimitiveMode.TriangleFan);

			// The first fan starts at the -Z pole. Following the -Z pole, the ring at j = 1 is
			// emitted in reverse i order so the winding matches the middle bands.
			Vector3 r = new Vector3(0, 0, -1);
			SubmitNormal(ref r);
			SubmitVertex3Ref(ref r);

			for (int i = size * 2; i >= 0; i -= 1)
			{
				r = ComputeSpherePoint(size, i, 1);
				SubmitNormal(ref r);
				SubmitVertex3Ref(ref r);
			
			}
			GLRender.EndPrimitive();

			// Each strip pairs ring i+1 with ring i at every step j from 0 to 2*size, so the last
			// pair closes the band where it began. For size 16 (QUADRIC_LIST) that gives 15 strips
			// of 66 vertices each.
			for (int i = 0; i < (size - 1); ++i)
			{
				BeginPrimitive(PrimitiveMode.TriangleStrip);
				for (int j = 0; j <= (size * 2); j += 1)
				{
					r = ComputeSpherePoint(size, j, i + 1);
					SubmitNormal(ref r);
					SubmitVertex3Ref(ref r);

					r = ComputeSpherePoint(size, j, i);
					SubmitNormal(ref r);
					SubmitVertex3Ref(ref r);
				}
				GLRender.EndPrimitive();
			}
			BeginPrimitive(PrimitiveMode.TriangleFan);

			// The closing fan starts at the +Z pole and uses ring size-1. ComputeSpherePoint's
			// cy is -cos, so at j = 0 the ring lies at z = -1.
			r = new Vector3(0, 0, 1);
			SubmitNormal(ref r);
			SubmitVertex3Ref(ref r);

			for (int i = 0; i <= size * 2; i += 1)
			{
				r = ComputeSpherePoint(size, i, size - 1);
				SubmitNormal(ref r);
				SubmitVertex3Ref(ref r);
			}

			GLRender.EndPrimitive();


			GLRender.EndDisplayList();
			return list;
		}

		/// <summary>
		/// Compiles a unit disc in the z = 0 plane as one triangle fan with normal +Z. step is a
		/// full turn, so angles above 2π are reduced once. With slices 4 the angles are 2π, π/2, π,
		/// 3π/2 and 2π, so the rim closes on itself. The fan's hub is the first rim point rather
		/// than the centre, which still covers the convex polygon.
		/// </summary>
		static internal uint CreateCircleList(int slices)
		{
			double full = 2 * Math.PI;
			double step = 2 * Math.PI;
			Vector2[] PointCoord = new Vector2[slices+1];
			for (int i = 0; i < slices + 1; i++)
			{
				double tmp = step + i * full / slices;

				if (tmp > 2 * Math.PI) tmp -= 2 * Math.PI;

				PointCoord[i].X = Math.Cos(tmp);
				PointCoord[i].Y = Math.Sin(tmp);
			}

			uint list = GLRender.CreateDisplayList();
			GLRender.BeginDisplayList(list, true);

			GLRender.BeginPrimitive(GLRender.PrimitiveMode.TriangleFan);
			Vector3 r =  new Vector3(0, 0, 1);
			SubmitNormal(ref r);

			for (int i = 0; i < PointCoord.Length; i++)
			{
				SubmitVertex2Ref(ref PointCoord[i]);
			}
			GLRender.EndPrimitive();

			GLRender.EndDisplayList();
			return list;
		
		}

		/// <summary>
		/// Because GL post-multiplies, the list's vertices are scaled by bottom in x and y first.
		/// They are then rotated by -slice degrees about Z, then by -radius degrees about Y, and
		/// finally translated to position. Modelview is selected before the push so the final pop
		/// hits the same stack.
		/// </summary>
		static internal void DrawAxisMarker(Vector3 position, double bottom, double slice, double radius, uint list)
		{
			GLRender.SetMatrixMode(GLRender.MatrixModeKind.Modelview);
			GLRender.PushMatrixState();

			GLRender.TranslateBy(position);

			GLRender.RotateAround(-radius, new Vector3(0, 1, 0));
			GLRender.RotateAround(-slice, new Vector3(0, 0, 1));

			GLRender.ScaleBy(new Vector3(bottom, bottom, 1));


			GLRender.CallDisplayList(list);

			GlApi.PopMatrix();
		
		}

		/// <summary>
		/// Scales the unit sphere list uniformly by radius. The normals are scaled too, so shading
		/// is correct for a radius other than 1 only when Capability.Normalize is on.
		/// </summary>
		static internal void DrawSphereMarker(Vector3 position, double radius, uint list)
		{
			GLRender.SetMatrixMode(GLRender.MatrixModeKind.Modelview);
			GLRender.PushMatrixState();

			GLRender.TranslateBy(position);

			GLRender.ScaleBy(new Vector3(radius, radius, radius));

			GLRender.CallDisplayList(list);

			GLRender.PopMatrixState();
		}


		static internal void DrawLitQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
		{
			// n is the & product of two edges from v0, divided by its length. All four corners
			// share this one normal, giving flat shading.
			Vector3 n = (v2 - v0) & (v1 - v0);
			n = n / n.Mag();

			// Sent as a fan, so the corners must run in order around the quad's edge.
			GLRender.BeginPrimitive(GLRender.PrimitiveMode.TriangleFan);

			SubmitNormal(ref n);

			SubmitVertex3Ref(ref v0);
			SubmitVertex3Ref(ref v1);
			SubmitVertex3Ref(ref v2);
			SubmitVertex3Ref(ref v3);

			EndPrimitive();
 

		}

		static internal void DrawUnlitQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
		{
			// Draws the corners as an open strip v0→v1→v2→v3 without normals, for outlines.
			BeginPrimitive(GLRender.PrimitiveMode.LineStrip);

			SubmitVertex3Ref(ref v0);
			SubmitVertex3Ref(ref v1);
			SubmitVertex3Ref(ref v2);
			SubmitVertex3Ref(ref v3);

			EndPrimitive();
		}

		//////////////////////////////////////////////////////////////////////////

		static internal Font ScaleFontToSize(SizeF sizeInPoint, Font font)
		{

			// Scales the point size by width/1280, with a floor of 20. A 12 pt font at width 3200
			// becomes 30; at width 1280 it stays 12 and is then raised to 20.
			int area = (int)sizeInPoint.Width;

			int newSize = (int)(area * font.SizeInPoints / 1280);
			newSize = Math.Max(20, newSize);

			Font scaledFont = new Font(font.FontFamily, newSize, font.Style);
			return scaledFont;
		}

		static internal void DrawGlText(Viewport viewer, Vector3f pos, string text, Font font, bool imageMode)
		{
			// Selects a GDI font into the container's device context and reserves 128 list names,
			// of which only the first is used. Each character is rebuilt into that list and called
			// at once. Outline mode (imageMode false) makes glyph geometry at pos with depth test
			// off and blending on; image mode draws bitmap glyphs at the raster position.
			if (text == null) return;

			IntPtr hFont = font.ToHfont();
			IntPtr oldFont = windows.GDI32_SelectObject(viewer.Container.h_dc, hFont);

			uint base_list = GlApi.GenLists(128);

			try
			{
				if (imageMode == false)
				{
					GlApi.Disable(GlApi.GL_DEPTH_TEST);
					GlApi.Enable(GlApi.GL_BLEND);
					GlApi.Enable(GlApi.GL_TEXTURE_2D);

					float size = font.Size;

					GlApi.PushMatrix();
					GlApi.Translatef(pos.X, pos.Y, pos.Z);
					GlApi.Scalef(1.0f, 1.0f, 1.0f);

					GlApi.RasterPos3f(0.0f, 0.0f, 0.0f);
					// Front faces are counter-clockwise while glyphs are drawn, and clockwise
					// afterward.
					GlApi.FrontFace(GlApi.GL_CCW);
					GLYPHMETRICSFLOAT[] gmfs = new GLYPHMETRICSFLOAT[128];
					for (int i = 0; i < text.Length; ++i)
					{
						// Only glyphs whose list build returns 1 are called. A failed character is
						// skipped, and the loop goes on.
						if (wgl.UseFontOutlinesW(viewer.Container.h_dc, text[i], 1, ((int)base_list), 10.0f, 0.5f, 0, gmfs) == 1)
						{
							GlApi.CallList(base_list);
						}
					}
					GlApi.FrontFace(GlApi.GL_CW);

					GlApi.PopMatrix();
					GlApi.Disable(GlApi.GL_TEXTURE_2D);
				}
				else
				{
					GlApi.RasterPos3f(pos.X, pos.Y, pos.Z);
					for (int i = 0; i < text.Length; ++i)
					{
						if (wgl.UseFontBitmapsW(viewer.Container.h_dc, text[i], 1, ((int)base_list)) == 1)
						{
							GlApi.CallList(base_list);
						}
					}
				}
			}
			catch { }
			// Runs after the try even when drawing threw. The device context gets its old font
			// back, the GDI font is deleted and the 128 list names are freed.
			windows.GDI32_SelectObject(viewer.Container.h_dc, oldFont);
			windows.GDI32_DeleteObject(hFont);
			GlApi.DeleteLists(base_list, 128);
		}

		static public void RenderText(Viewport viewer, Vector3 pos, string text, Font font, TextHorizontalAlignment alignmenth, TextVerticalAlignment alignmentv)
		{
			// Draws bitmap glyphs placed by the extent TextMeasure reports. pos is projected to
			// top-down window coordinates. Right or Center moves it left by the full or half
			// width; Top or Middle moves it down by the ascent or half of it. For example, width
			// 80 with Center turns window x 300 into 220.
			if (text == null) return;

			IntPtr hFont = font.ToHfont();
			IntPtr oldFont = windows.GDI32_SelectObject(viewer.Container.h_dc, hFont);

			uint base_list = GlApi.GenLists(128);
			/////////////////////
			TextMeasure dr = new TextMeasure(viewer, font);
			float h = dr.ascent_;
			float w = dr.GetStringWidth(text);

			///////////////////////
			{
				Vector3f posf = ProjectToWindow(viewer, pos).ToFloat();
				switch (alignmenth)
				{
					case TextHorizontalAlignment.Right:
						posf.X -= w;
						break;
					case TextHorizontalAlignment.Center:
						posf.X -= w / 2;
						break;
					case TextHorizontalAlignment.Left: break;
				}
				switch (alignmentv)
				{
					case TextVerticalAlignment.Top:
						posf.Y += h;
						break;
					case TextVerticalAlignment.Middle:
						posf.Y += h / 2;
						break;
					case TextVerticalAlignment.Bottom: break;
				}

				WinPoint winpos = new WinPoint((int)posf.X, (int)posf.Y);
				// Unprojecting at the original window depth turns the shifted pixel back into an
				// object-space raster position.
				Vector3f v3 = ProjectPointWithDepth(viewer, winpos, posf.Z).ToFloat();

				GlApi.RasterPos3f(v3.X, v3.Y, v3.Z);
				try
				{
					for (int i = 0; i < text.Length; ++i)
					{
						if (wgl.UseFontBitmapsW(viewer.Container.h_dc, text[i], 1, (int)base_list) == 1)
						{
							GlApi.CallList(base_list);
						}
					}
				}
				catch { }
			}
			windows.GDI32_SelectObject(viewer.Container.h_dc, oldFont);
			windows.GDI32_DeleteObject(hFont);
			GlApi.DeleteLists(base_list, 128);
		}

		static public void RenderText(Viewport viewer, Vector3 pos, string str, TextAttribute att)
		{
			if (str == null) return;

			// Draws the string as a textured quad in world space, so its size follows zoom. It
			// finds how many pixels size world units span on screen at pos and picks a font of
			// that pixel size. It then draws the string into an ARGB bitmap in the current GL
			// colour, uploads it as a texture, and draws a quad size units tall at pos.
			float size = att.Height;
			Font font = att.Font;
			{
				PushAttributesAndMatrix();

				{
					// t and v are unit world directions that move 20 pixels right and 20 pixels
					// down on screen from pos.
					Vector3 org = ProjectToWindow(viewer, pos);
					Vector3 a = UnprojectPoint(viewer, org + new Vector3(20, 0, 0)) - pos;
					Vector3 t = a.Unit();
					Vector3 b = UnprojectPoint(viewer, org + new Vector3(0, 20, 0)) - pos;
					Vector3 v = b.Unit();

					Vector3 cross = t & v;

					Vector3 right = cross.Unit();	// 文字位置更换, 这两句要放在 GL MODELVIEW 匹配之前

					{
						// ss is the on-screen pixel length of size world units along t. For
						// example, size 2 spanning 37.6 pixels gives a 38-unit font.
						Vector3 o = ProjectToWindow(viewer, pos + t * (double)size);
						int ss = (int)Math.Round((o - org).Mag(), 0);

						// Outside 1..1000 pixels nothing is drawn, but the state pushed above must
						// still be popped before returning.
						if (ss <= 0 || ss > 1000)
						{
							PopAttributesAndMatrix();
							return;
						}

						font = new Font(font.FontFamily, ss, font.Style);
					}

					{
						TextMeasure dr = new TextMeasure(viewer, font);
						RectangleF rf = dr.GetTextSize(str);
						rf.Size += new Size(4, 4);
						// 进行行距的转换
						double hsf = (double)size / (double)rf.Height;
						double widthsf = hsf * rf.Width;
 
						Vector3 v1 = Vector3.Zero;
						Vector3 v2 = new Vector3(widthsf, 0, 0);
						Vector3 v3 = new Vector3(widthsf, size, 0);
						Vector3 v4 = new Vector3(0, size, 0);

						v1.Z = v2.Z = v3.Z = v4.Z = 0;

						// The bitmap is sized from the string width and the ascent. DrawString is
						// shifted up by textYOffset_ so the glyphs sit inside it.
						Bitmap globalBmp = new Bitmap((int)dr.GetStringWidth(str), dr.ascent_, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

						// The text takes the current GL colour. The quad vertices below are sent
						// in white, so the texture supplies the colour.
						float[] rgba = new float[4];
						GlApi.GetFloatv(GlApi.GL_CURRENT_COLOR, rgba);

						Color color = Color.FromArgb((int)(rgba[0] * 255), (int)(rgba[1] * 255), (int)(rgba[2] * 255), (int)(rgba[3] * 255));

						SolidBrush sb = new SolidBrush(color);

						using (Graphics globalGraphics = Graphics.FromImage(globalBmp))
						{
							// Cleared to fully transparent white, so only the glyph pixels carry
							// alpha.
							globalGraphics.Clear(Color.FromArgb(0, Color.White));
							globalGraphics.DrawString(str, font, sb, new PointF(0, -dr.textYOffset_));
						}
						sb.Dispose();

						Texture texture = new Texture();

						bool ret = texture.UpdatePixels(globalBmp);
						
						GlApi.Disable(GlApi.GL_DEPTH_TEST);
						GlApi.Enable(GlApi.GL_TEXTURE_2D);
						ret = texture.Validate();
						GLRender.BindTexture(2, texture.ID);

						GlApi.Enable(GlApi.GL_BLEND);
						GlApi.BlendFunc(GlApi.GL_ONE, GlApi.GL_ONE_MINUS_SRC_ALPHA);
						GLRender.SetCapabilityEnabled(Capability.DepthTest, false);
						Transformer3 trans;
						// With FacingFront, the basis comes from the modelview's x and y axes,
						// with translation removed by subtracting the transformed origin. It is
						// inverted below so the quad cancels the view rotation. Otherwise
						// RotatedAngle and RotatedDirection from the attribute go to Transformer3.
						if (att.FacingFront)
						{
							float[] f = new float[16];
							GlApi.PushMatrix();
							GlApi.GetFloatv(GlApi.GL_MODELVIEW_MATRIX, f);
							GlApi.PopMatrix();

							Matrix4f m4 = new Matrix4f(f);
							Vector3f v0 = new Vector3f(0, 0, 0);
							Vector3f vv0 = Matrix4f.Multiply(m4, v0);
							Vector3f v1f = new Vector3f(1, 0, 0);
							v1f = Matrix4f.Multiply(m4, v1f);
							Vector3f v2f = new Vector3f(0, 1, 0);
							v2f = Matrix4f.Multiply(m4, v2f);
							v1f -= vv0;
							v2f -= vv0;
							v1f = v1f.Unit();
							v2f = v2f.Unit();

							trans = new Transformer3(
							  new Vector3(0, 0, 0),
							  v1f.ToDouble(),
							  v2f.ToDouble());
						}
						else
							trans = new Transformer3(
							  new Vector3(0, 0, 0), att.RotatedAngle.ToDouble(), att.RotatedDirection.ToDouble());


						GlApi.Translated(pos.X, pos.Y, pos.Z);
						Matrix4 m = trans.ToMatrix4();

						if (att.FacingFront)
							m = m.Inverse();
						GlApi.MultMatrixd(m.ToArray());

						// WidthFactor stretches only x, applied after the rotation and before the
						// alignment shifts. The shifts are therefore stretched too and stay
						// matched to the stretched quad.
						GlApi.Scalef(att.WidthFactor, 1.0f, 1.0f);

						switch (att.HorizontalAlignment)
						{
							case TextHorizontalAlignment.Right:
								GlApi.Translatef(-(float)widthsf, 0.0f, 0.0f);
								break;
							case TextHorizontalAlignment.Center:
								GlApi.Translatef(-(float)widthsf / 2, 0.0f, 0.0f);
								break;
							case TextHorizontalAlignment.Left: break;
						}
						switch (att.VerticalAlignment)
						{
							case TextVerticalAlignment.Top:
								GlApi.Translatef(0.0f, -size, 0.0f);
								break;
							case TextVerticalAlignment.Middle:
								GlApi.Translatef(0.0f, -size / 2, 0.0f);
								break;
							case TextVerticalAlignment.Bottom: break;
						}
						// Corners run (0,0), (widthsf,0), (widthsf,size), (0,size), so the quad's
						// lower-left corner sits at the aligned origin.
						GlApi.Begin(GlApi.GL_QUADS);

						{
							GlApi.Color4f(1, 1, 1, 1);
							GlApi.TexCoord2d(0, 0);
							GlApi.Vertex3d(v1.X, v1.Y, v1.Z);

							GlApi.Color4f(1, 1, 1, 1);
							GlApi.TexCoord2d(1, 0);
							GlApi.Vertex3d(v2.X, v2.Y, v2.Z);
							GlApi.Color4f(1, 1, 1, 1);
							GlApi.TexCoord2d(1, 1);
							GlApi.Vertex3d(v3.X, v3.Y, v3.Z);
							GlApi.Color4f(1, 1, 1, 1);
							GlApi.TexCoord2d(0, 1);
							GlApi.Vertex3d(v4.X, v4.Y, v4.Z);
						}

						GlApi.End();
						GlApi.Disable(GlApi.GL_BLEND);
						GlApi.Disable(GlApi.GL_TEXTURE_2D);
						// Depth test is turned back on here, and PopAttributesAndMatrix then
						// restores everything saved on entry.
						GLRender.SetCapabilityEnabled(Capability.DepthTest, true);

						// The texture and bitmap are created on each call and disposed here, so
						// every call uploads the text again.
						texture.Dispose();
						texture = null;
						globalBmp.Dispose();
					}
				}
				PopAttributesAndMatrix();
			}
		}

		static public void RenderText(Viewport viewer, Vector3 pos, double angle, double size, string str, Font font)
		{
			if (str == null) return;

			{
				// Works like the TextAttribute overload, but first rotates the quad by angle
				// degrees about right, the unit & product of the screen-right and screen-down
				// directions at pos.
				PushAttributesAndMatrix();

				{
					Vector3 org = ProjectToWindow(viewer, pos);
					Vector3 a = UnprojectPoint(viewer, org + new Vector3(20, 0, 0)) - pos;
					Vector3 t = a.Unit();
					Vector3 b = UnprojectPoint(viewer, org + new Vector3(0, 20, 0)) - pos;
					Vector3 v = b.Unit();

					Vector3 cross = t & v;
					Vector3 right = cross.Unit();	// 文字位置更换, 这两句要放在 GL MODELVIEW 匹配之前

					{
						Vector3 o = ProjectToWindow(viewer, pos + t * size);
						int ss = (int)Math.Round((o - org).Mag(), 0);

						// Unlike the overload above, large sizes are not skipped; a size that
						// rounds to 0 or below pops the pushed state and returns.
						if (ss <= 0)
						{
							PopAttributesAndMatrix();
							return;
						}

						font = new Font(font.FontFamily, ss, font.Style);
					}

					{
						TextMeasure dr = new TextMeasure(viewer, font);
						RectangleF rf = dr.GetTextSize(str);
						rf.Size += new Size(4, 4);


						// 进行行距的转换
						double hsf = (double)size / rf.Height;
						double widthsf = hsf * rf.Width;
						// Width runs along v and height along t. The quad is offset by the
						// measured rectangle's left and bottom, converted to world units, and its
						// Z components are then zeroed.
						double bottom = rf.Bottom * size / rf.Height;
						double left = (double)(rf.Left * widthsf / rf.Width);

						Vector3 t1 = (v * left) - (t * bottom);
						Vector3 tv2 = t1 + v * widthsf;
						Vector3 top = t1 + (v * widthsf) + (t * size);
						Vector3 topright = t1 + (t * size);
						t1.Z = tv2.Z = top.Z = topright.Z = 0;

						// The bitmap height is the ascent plus a third of it, which leaves room
						// below the baseline.
						Bitmap globalBmp = new Bitmap((int)dr.GetStringWidth(str), dr.ascent_ + dr.ascent_ / 3, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

						float[] rgba = new float[4];
						GlApi.GetFloatv(GlApi.GL_CURRENT_COLOR, rgba);

						Color color = Color.FromArgb((int)(rgba[0] * 255), (int)(rgba[1] * 255), (int)(rgba[2] * 255), (int)(rgba[3] * 255));

						SolidBrush sb = new SolidBrush(color);

						using (Graphics globalGraphics = Graphics.FromImage(globalBmp))
						{
							globalGraphics.Clear(Color.FromArgb(0, Color.White));
							globalGraphics.DrawString(str, font, sb, new PointF(0, 0));
						}
						sb.Dispose();

						Texture texture = new Texture();

						bool ret = texture.UpdatePixels(globalBmp);

						texture.Validate();

						GlApi.Enable(GlApi.GL_TEXTURE_2D);
 
						GLRender.BindTexture(2, texture.ID);
						GlApi.Enable(GlApi.GL_BLEND);
						GlApi.BlendFunc(GlApi.GL_ONE, GlApi.GL_ONE_MINUS_SRC_ALPHA);
						// Blending is enabled here and disabled before the state is popped.
						GLRender.SetCapabilityEnabled(Capability.Blend, true);

						GlApi.Translated(pos.X, pos.Y, pos.Z);
						GlApi.Rotated(angle, right.X, right.Y, right.Z);

						GlApi.Begin(GlApi.GL_QUADS);

						{
							GlApi.Color4f(1, 1, 1, 1);
							GlApi.TexCoord2d(0, 0);
							GlApi.Vertex3d(t1.X, t1.Y, t1.Z);

							GlApi.Color4f(1, 1, 1, 1);
							GlApi.TexCoord2d(1, 0);
							GlApi.Vertex3d(tv2.X, tv2.Y, tv2.Z);

							GlApi.Color4f(1, 1, 1, 1);
							GlApi.TexCoord2d(1, 1);
							GlApi.Vertex3d(top.X, top.Y, top.Z);

							GlApi.Color4f(1, 1, 1, 1);
							GlApi.TexCoord2d(0, 1);
							GlApi.Vertex3d(topright.X, topright.Y, topright.Z);
						}

						GlApi.End();
						GlApi.Disable(GlApi.GL_BLEND);
						GlApi.Disable(GlApi.GL_TEXTURE_2D);
						GLRender.SetCapabilityEnabled(Capability.Blend, false);

						texture.Dispose();
						texture = null;
						globalBmp.Dispose();
					}
				}
				PopAttributesAndMatrix();
			}

		}

		static internal bool CopyBitmapToBytes(Bitmap image, byte[] data)
		{
			// Copies a bitmap into RGBA bytes with rows reversed, so the bottom image row comes
			// first, as GL pixel reads and texture uploads expect. data must be exactly
			// width*height*4 bytes; a null or a size mismatch returns false. For a 2x2 image, row
			// 0 goes to bytes 8..15 and row 1 to bytes 0..7.
			if (image == null) return false;
			else if (data == null) return false;
			else if (image.Width <= 0 || image.Height <= 0) return false;

			int d = image.Width * 4 * image.Height;
			if (data.Length != d) return false;

			int rowBytes = 4 * image.Width;
			int height = image.Height;

			int dstrow = rowBytes * (height - 1);
			int w = image.Width;
			int h = image.Height;
			int j = 0; int i = 0;
			bool failed = false;
			try
			{
				Color pp = Color.Black;
				for (j = 0; j < h; j += 1)
				{
					int k = dstrow;
					for (i = 0; i < w; i += 1)
					{
						pp = image.GetPixel(i, j);
						data[k] = pp.R;
						data[k + 1] = pp.G;
						data[k + 2] = pp.B;
						data[k + 3] = pp.A;
						k += 4;
					}
					dstrow -= rowBytes;
				}
			}
			catch
			{
				// An exception from GetPixel leaves data partly written and makes the method
				// return false.
				failed = true;
			}
			if (failed)
				return false;
			return true;
		}
		
		static internal byte[] GetBitmapBytes(Bitmap image)
		{
			// Returns null for a null or empty image, and also when the copy fails.
			if (image == null) return null;
			else if (image.Width <= 0 || image.Height <= 0) return null;
			int i = 0;

			i = image.Width * 4 * image.Height;
			byte[] data = new byte[i];
			bool result = CopyBitmapToBytes(image, data);
			if (!result) return null;

			return data;

		}

		static internal bool CopyBytesToBitmap(byte[] data, Bitmap image)
		{
			// The inverse of CopyBitmapToBytes: byte rows are read bottom-up and each R,G,B,A
			// quadruple becomes Color.FromArgb(A, R, G, B). A buffer read with Rgba and
			// UnsignedByte therefore lands upright.
			if (data == null) return false;
			else if (image == null) return false;
			else if (image.Width <= 0 || image.Height <= 0) return false;

			int d = 4 * image.Width * image.Height;
			if (data.Length != d) return false;

			// 得到原始数据的情况
			int rowBytes = image.Width * 4;
			int hi = image.Height;
			int dstrow = rowBytes * (hi - 1);

			int li = image.Width;
			int hj = image.Height;
			int i = 0; int j = 0;
			bool failed = false;
			try
			{
				for (j = 0; j < hj; j += 1)
				{
					int k = dstrow;
					for (i = 0; i < li; i += 1)
					{
						image.SetPixel(i, j, Color.FromArgb(data[k + 3], data[k], data[k + 1], data[k + 2]));
						k += 4;
					}
					dstrow -= rowBytes;
				}
			}
			catch
			{
				failed = true;
			}
			if (failed)
				return false;
			return true;
		}

		static internal Bitmap CreateBitmapFromBytes(byte[] data, int width, int height)
		{
			// A width or height of 2 or less returns null. The new bitmap uses premultiplied ARGB.
			if (width <= 2) return null;
			if (height <= 2) return null;
			if (data == null) return null;

			Bitmap newbitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
			if (newbitmap == null)
				return null;

			bool ret = CopyBytesToBitmap(data, newbitmap);

			return newbitmap;
		}

		static internal bool SaveBitmap(Bitmap image, string pFileName, ImageFormat pFormat)
		{
			if (image == null) return false;
			if (pFileName == null) return false;
			if (pFileName.Length <= 0) return false;
			bool failed = false;
			try
			{
				// JPEG is written at quality 100 through the encoder whose MIME type matches
				// image/jpeg. BMP, GIF and PNG go through Image.Save. For any other format, or
				// when no JPEG encoder exists, nothing is written and the method still returns
				// true.
				if (ImageFormat.Jpeg == pFormat)
				{
					int talitY = 100;
					ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
					ImageCodecInfo jpegEncoder = null;
					foreach (ImageCodecInfo encoder in encoders)
					{
						if (string.Compare(encoder.MimeType, "image/jpeg", true) == 0) jpegEncoder = encoder;
					}
					if (jpegEncoder != null)
					{
						EncoderParameters encoderParameters = new EncoderParameters(1);
						EncoderParameter qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, talitY);
						encoderParameters.Param[0] = qualityParam;

						image.Save(pFileName, jpegEncoder, encoderParameters);
					}
				}

				if (ImageFormat.Bmp == pFormat)
					image.Save(pFileName, pFormat);

				if (ImageFormat.Gif == pFormat)
					image.Save(pFileName, pFormat);

				if (ImageFormat.Png == pFormat)
					image.Save(pFileName, pFormat);
			}
			catch { failed = true; }
			if (failed)
				return false;
			return true;
		}

		static internal bool SaveBytesAsImage(byte[] data, int width, int height, string pFileName, ImageFormat pFormat)
		{
			// Builds a bitmap from bottom-up RGBA bytes, saves it, and disposes it whether or not
			// the save succeeded.
			if (data == null) return false;
			if (pFileName == null) return false;
			if (pFileName.Length <= 0) return false;

			Bitmap image = null;

			image = CreateBitmapFromBytes(data, width, height);

			if (image == null) return false;

			bool ret = SaveBitmap(image, pFileName, pFormat);
			image.Dispose();
			image = null;

			if (ret == false)
				return false;

			return true;
		}

		static internal Bitmap LoadBitmap(string pFileName)
		{
			// Returns null instead of throwing when the file is missing or is not an image. A
			// Bitmap loaded from a file keeps that file open until it is disposed.
			Bitmap newBmp = null;
			bool bRet = true;
			try
			{
				newBmp = new System.Drawing.Bitmap(pFileName);
			}
			catch
			{
				bRet = false;
			}
			if (bRet == false)
				return null;

			return newBmp;
		}

		static internal Bitmap CreateTextBitmap(string inputText, Font CreatFont ) 
		{
			 // Measures the string on a 1x1 scratch bitmap and resizes to the truncated measured
			 // size. It then clears to transparent and draws the text in opaque white so the
			 // caller can tint it. A string that measures under one pixel in either direction
			 // makes the resizing Bitmap constructor throw.
			 Bitmap TempBitmap = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					 

			 int BitmapWidth = 0;
			 int BitmapHeight = 0;

			System.Drawing.Graphics MesuragGraphics = System.Drawing.Graphics.FromImage(TempBitmap);
			SizeF StringSize = MesuragGraphics.MeasureString(inputText, CreatFont);

			BitmapWidth = (int)StringSize.Width;
			BitmapHeight = (int)MesuragGraphics.MeasureString(inputText, CreatFont).Height;

			TempBitmap = new Bitmap(TempBitmap, new System.Drawing.Size(BitmapWidth, BitmapHeight));
 

			MesuragGraphics = Graphics.FromImage(TempBitmap);
			MesuragGraphics.Clear(Color.Transparent);

			// 以下将文字作为纹理
			MesuragGraphics.DrawString(inputText,
						   CreatFont,
						   new SolidBrush(Color.FromArgb(255, 255, 255)),
						   0.0f, 0.0f);

			MesuragGraphics.Flush();
			 
			 return TempBitmap;
		 }
	}
}
