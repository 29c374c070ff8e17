using Graphics3D.OpenGL;

namespace Support
{
	/// <summary>
	/// What the OpenGL context that is current on the calling thread supports, read from its
	/// extension string. Without a current context nothing is supported.
	/// </summary>
	internal static class FeatureFlags
	{
		private const int GL_EXTENSIONS = 0x1F03;

		/// <summary>
		/// Program and shader objects (GL_ARB_shader_objects).
		/// </summary>
		public static bool HasShaderObjects
		{
			get { return HasExtension("GL_ARB_shader_objects"); }
		}

		/// <summary>
		/// Shader objects together with vertex and fragment shaders to put into a program.
		/// </summary>
		public static bool HasShaderPrograms
		{
			get
			{
				return HasShaderObjects && HasExtension("GL_ARB_vertex_shader") && HasExtension("GL_ARB_fragment_shader");
			}
		}

		private static bool HasExtension(string name)
		{
			string extensions = GlApi.GetString(GL_EXTENSIONS);
			if (extensions == null)
				return false;
			return System.Array.IndexOf(extensions.Split(' '), name) >= 0;
		}
	}
}
