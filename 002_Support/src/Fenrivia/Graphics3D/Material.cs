using System;

using Graphics3D.OpenGL;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Surface material of lit faces (ambient, diffuse, specular and emitted colours and the
	/// shininess), set on both faces. A new material has OpenGL's default values.
	/// </summary>
	public class Material
	{
		/// <summary>
		/// OpenGL enum values (OpenGL 1.1 specification).
		/// </summary>
		internal const int GL_FRONT_AND_BACK = 0x0408;
		internal const int GL_AMBIENT = 0x1200;
		internal const int GL_DIFFUSE = 0x1201;
		internal const int GL_SPECULAR = 0x1202;
		internal const int GL_EMISSION = 0x1600;
		internal const int GL_SHININESS = 0x1601;

		/// <summary>
		/// Material with the default values, set by SetupDefault.
		/// </summary>
		internal static readonly Material Default = new Material();

		internal float[] ambient;
		internal float[] diffuse;
		internal float[] specular;
		internal float[] emission;
		internal float shininess;

		public Material()
		{
			ambient = new float[] { 0.2f, 0.2f, 0.2f, 1.0f };
			diffuse = new float[] { 0.8f, 0.8f, 0.8f, 1.0f };
			specular = new float[] { 0.0f, 0.0f, 0.0f, 1.0f };
			emission = new float[] { 0.0f, 0.0f, 0.0f, 1.0f };
			shininess = 0.0f;
		}

		/// <summary>
		/// Makes this the current material of both faces.
		/// </summary>
		public void Setup()
		{
			GlApi.Materialfv(GL_FRONT_AND_BACK, GL_AMBIENT, ambient);
			GlApi.Materialfv(GL_FRONT_AND_BACK, GL_DIFFUSE, diffuse);
			GlApi.Materialfv(GL_FRONT_AND_BACK, GL_SPECULAR, specular);
			GlApi.Materialfv(GL_FRONT_AND_BACK, GL_EMISSION, emission);
			GlApi.Materialf(GL_FRONT_AND_BACK, GL_SHININESS, shininess);
		}

		/// <summary>
		/// Makes the default material current on both faces.
		/// </summary>
		public static void SetupDefault()
		{
			Default.Setup();
		}
	}
}
