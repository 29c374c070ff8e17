using System;

#pragma warning disable 0162
#pragma warning disable 0219

namespace Support
{
	/// <summary>
	/// The static constructor runs once per AppDomain. It reads an embedded manifest resource by
	/// name and decompresses it into Data.
	/// </summary>
	class Graphics3DManifestLoader
	{
		internal static readonly Byte[] Data = null;
		internal readonly Int32 Marker;
		static Graphics3DManifestLoader()
		{
			// Data is always null when the type initialiser starts, so this branch always runs
			// once.
			if (Data == null) {
				String resourceName = "VG9vbHdhcmUuR3JhcGhpY3MzRCU="; Byte[] bytes = System.Convert.FromBase64String(resourceName); resourceName = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length); System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName); Data = StreamDecompressor.Decompress(0, stream);
			}
		}
	}
}
namespace Support
{
	class Graphics3DManifestLoaderAlt
	{
		internal static readonly Byte[] Data = null;
		static Graphics3DManifestLoaderAlt()
		{
			if (Data == null) {
				String resourceName = "VG9vbHdhcmUuR3JhcGhpY3MzRCQ="; Byte[] bytes = System.Convert.FromBase64String(resourceName); resourceName = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length); System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName); Data = StreamDecompressor.Decompress(0, stream);
			}
		}
	}
}
namespace Support
{
	class StreamDecompressor
	{
		static readonly System.Object syncRoot;
		static readonly Int32 maxValue;
		static readonly Int32 minValue;
		static readonly System.IO.MemoryStream inputStream = null;
		static readonly System.IO.MemoryStream outputStream = null;
		/// <summary>
		/// Shared empty buffers and a lock object, set up once for all decompression calls.
		/// </summary>
		static StreamDecompressor()
		{
			inputStream = null;
			outputStream = null;
			maxValue = Int32.MaxValue;
			minValue = Int32.MinValue;
			inputStream = new System.IO.MemoryStream(0);
			outputStream = new System.IO.MemoryStream(0);
			syncRoot = new System.Object();
		}
	}
}
