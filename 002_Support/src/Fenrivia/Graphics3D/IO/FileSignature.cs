using System;

namespace Fenrivia.Graphics3D.IO
{
	/// <summary>
	/// Versions and names of the saved blocks of some entities.
	/// </summary>
	internal static class FileSignature
	{
		/// <summary>
		/// Block version of Labels.
		/// </summary>
		internal const uint Labels = 0;

		/// <summary>
		/// Block name of Labels.
		/// </summary>
		internal const string Labels_s = "Labels";

		/// <summary>
		/// Block version of TriMeshWithTexture.
		/// </summary>
		internal const uint TriMeshWithTexture = 0;

		/// <summary>
		/// Block name of TriMeshWithTexture.
		/// </summary>
		internal const string TriMeshWithTexture_s = "TriMeshWithTexture";
	}
}
