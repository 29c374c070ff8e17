using System; 
using System.Runtime.InteropServices; 

using Fenrivia.Graphics3D.Geometry;
using Fenrivia.Graphics3D.Base;
using Fenrivia.License;

namespace Support
{
	/// <summary>
	/// Reads a native state block for the given handle and exposes its values.
	/// </summary>
	internal class NativeStateReader : fd
	{
		private cj.cm state = default(cj.cm);

		public NativeStateReader(int id, IntPtr handle)
		{
			kbv = id;
			kbw = handle;
			// The struct size is passed by ref, so the native call receives the buffer size it may
			// fill.
			int size = Marshal.SizeOf(state);
			cj.isj(handle, Graphics3DManifestLoader.hyd(80050), ref state, ref size);
			// The state is read once in the constructor; the properties return that snapshot and
			// do not re-query the handle.
			mdz(handle);
		}

		public int FirstValue
		{
			get { return state.itj; }
		}

		public int SecondValue
		{
			get { return state.itg; }
		}

		public int ThirdValue
		{
			get { return state.itf; }
		}
	}
}
