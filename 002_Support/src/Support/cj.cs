using System;
using System.Runtime.InteropServices;

namespace Support
{
	/// <summary>
	/// Reads state blocks from native memory.
	/// </summary>
	internal static class cj
	{
		/// <summary>
		/// A state block of three values.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct cm
		{
			public int itj;
			public int itg;
			public int itf;
		}

		/// <summary>
		/// Copies the block that starts offset bytes into the native memory at handle. The size
		/// says how many bytes may be read and gets the number read; a zero handle or a size
		/// smaller than the block reads nothing and sets the size to 0.
		/// </summary>
		internal static void isj(IntPtr handle, int offset, ref cm state, ref int size)
		{
			int blockSize = Marshal.SizeOf(typeof(cm));
			if (handle == IntPtr.Zero || size < blockSize)
			{
				size = 0;
				return;
			}
			state = (cm)Marshal.PtrToStructure(new IntPtr(handle.ToInt64() + offset), typeof(cm));
			size = blockSize;
		}
	}
}
