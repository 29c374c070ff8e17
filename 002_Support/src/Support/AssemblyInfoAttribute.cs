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

		// The table behind these accessors is the manifest resource, which does not ship with the
		// source; with no table each accessor answers its type's default and an array is left as
		// it is.
		internal static Int32 hyd(Int32 offset) { return default(Int32); }
		internal static void hyd(System.Array array, Int32 offset) { }
		internal static Int32 GetInt32(Int32 offset) { return default(Int32); }
		internal static Int32 Fetch(Int32 offset) { return default(Int32); }
		internal static void Fetch(System.Array array, Int32 offset) { }
		internal static void FillArray(System.Array array, Int32 offset) { }
		internal static Double xgi(Int32 offset) { return default(Double); }
		internal static Double GetDouble(Int32 offset) { return default(Double); }
		internal static Single xgh(Int32 offset) { return default(Single); }
		internal static Single GetSingle(Int32 offset) { return default(Single); }
		internal static Single FetchSingle(Int32 offset) { return default(Single); }
		internal static String GetString(Int32 offset) { return String.Empty; }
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

		// The string table is the manifest resource too; without it every string is empty.
		internal static String hyh(Int32 offset) { return String.Empty; }
		internal static String GetString(Int32 offset) { return String.Empty; }
		internal static String FetchString(Int32 offset) { return String.Empty; }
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

		/// <summary>
		/// The resource that this reads is not part of the source, so there is nothing to
		/// decompress: the table stays empty.
		/// </summary>
		internal static Byte[] Decompress(Int32 mode, System.IO.Stream stream)
		{
			return null;
		}
	}
}
