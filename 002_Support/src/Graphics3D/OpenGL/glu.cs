using System;
using System.Runtime.InteropServices;

namespace Graphics3D.OpenGL
{
	/// <summary>
	/// The GLU calls of glu32: projection helpers, quadrics and mipmap building. They act on
	/// the current GL context. On other systems the library's .dll.config maps glu32 to the
	/// system's GLU library.
	/// </summary>
	public class glu
	{
		/// <summary>
		/// Quadric draw style: filled polygons.
		/// </summary>
		public const int GLU_FILL = 100012;
		/// <summary>
		/// Quadric normals: one normal per vertex.
		/// </summary>
		public const int GLU_SMOOTH = 100000;
		public const int GL_FALSE = 0;

		/// <summary>
		/// Maps object coordinates to window coordinates with the given modelview (16), projection
		/// (16) and viewport (4) values. Returns GL_TRUE (1) on success.
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluProject")]
		public static extern int Project(double objx, double objy, double objz, double[] modelMatrix, double[] projMatrix, int[] viewport, out double winx, out double winy, out double winz);

		/// <summary>
		/// Maps window coordinates back to object coordinates; the inverse of Project. Returns
		/// GL_TRUE (1) on success, GL_FALSE when the matrices cannot be inverted.
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluUnProject")]
		public static extern int UnProject(double winx, double winy, double winz, double[] modelMatrix, double[] projMatrix, int[] viewport, out double objx, out double objy, out double objz);

		/// <summary>
		/// Multiplies the current matrix by a perspective projection: fovy in degrees, aspect is
		/// width over height, zNear and zFar positive distances.
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluPerspective")]
		public static extern void Perspective(double fovy, double aspect, double zNear, double zFar);

		/// <summary>
		/// Multiplies the current matrix by a viewing transform that looks from eye at center,
		/// with up as the upward direction.
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluLookAt")]
		public static extern void LookAt(double eyex, double eyey, double eyez, double centerx, double centery, double centerz, double upx, double upy, double upz);

		/// <summary>
		/// Restricts drawing to a width by height pick region centred on x, y (window
		/// coordinates); multiply it in before the projection.
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluPickMatrix")]
		public static extern void PickMatrix(double x, double y, double width, double height, int[] viewport);

		/// <summary>
		/// Scales the image to power-of-two sizes and loads it with all its mipmap levels into the
		/// bound texture. Returns 0 on success, else a GLU error code.
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluBuild2DMipmaps")]
		public static extern int Build2DMipmaps(int target, int internalFormat, int width, int height, int format, int type, byte[] data);

		/// <summary>
		/// Creates a quadric object; zero when out of memory. Free it with DeleteQuadric.
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluNewQuadric")]
		public static extern IntPtr NewQuadric();

		[DllImport("glu32", EntryPoint = "gluDeleteQuadric")]
		public static extern void DeleteQuadric(IntPtr quad);

		[DllImport("glu32", EntryPoint = "gluQuadricDrawStyle")]
		public static extern void QuadricDrawStyle(IntPtr quad, int draw);

		[DllImport("glu32", EntryPoint = "gluQuadricNormals")]
		public static extern void QuadricNormals(IntPtr quad, int normal);

		/// <summary>
		/// Whether the quadric's shapes get texture coordinates (a GL boolean, 0 or 1).
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluQuadricTexture")]
		public static extern void QuadricTexture(IntPtr quad, byte texture);

		/// <summary>
		/// Draws a cylinder (or cone) along +z from z = 0 to height.
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluCylinder")]
		public static extern void Cylinder(IntPtr quad, double baseRadius, double topRadius, double height, int slices, int stacks);

		/// <summary>
		/// Draws a disk (or ring, when inner is above zero) in the z = 0 plane.
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluDisk")]
		public static extern void Disk(IntPtr quad, double inner, double outer, int slices, int loops);

		/// <summary>
		/// Draws a sphere centred on the origin.
		/// </summary>
		[DllImport("glu32", EntryPoint = "gluSphere")]
		public static extern void Sphere(IntPtr quad, double radius, int slices, int stacks);
	}
}
