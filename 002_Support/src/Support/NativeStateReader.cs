/*
 * Reads a native state block for a handle once, in the constructor, into a struct and then
 * releases the handle. The three properties only return fields of that stored struct.
 */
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
	internal class NativeStateReader : NativeHandleReader
	{
		private NativeStateBlockReader.StateBlock state = default(NativeStateBlockReader.StateBlock);

		public NativeStateReader(int id, IntPtr handle)
		{
			readerId = id;
			nativeHandle = handle;
			// Marshal.SizeOf gives the struct's unmanaged size, which is passed by reference to
			// ReadBlock as the buffer size.
			int size = Marshal.SizeOf(state);
			NativeStateBlockReader.ReadBlock(handle, Graphics3DManifestLoader.hyd(80050), ref state, ref size);
			// The handle is released right after the read, so the properties never use it.
			ReleaseHandle(handle);
		}

		public int FirstValue
		{
			get { return state.FirstValue; }
		}

		public int SecondValue
		{
			get { return state.SecondValue; }
		}

		public int ThirdValue
		{
			get { return state.ThirdValue; }
		}
	}
}
