using System;
using System.Runtime.InteropServices;

namespace Support
{
	/// <summary>
	/// Reads state blocks from native memory.
	/// </summary>
	internal static class NativeStateBlockReader
	{
		/// <summary>
		/// A state block of three values.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct StateBlock
		{
			public int FirstValue;
			public int SecondValue;
			public int ThirdValue;
		}

		/// <summary>
		/// Copies the block that starts offset bytes into the native memory at handle. The size
		/// says how many bytes may be read and gets the number read; a zero handle or a size
		/// smaller than the block reads nothing and sets the size to 0.
		/// </summary>
		internal static void ReadBlock(IntPtr handle, int offset, ref StateBlock state, ref int size)
		{
			int blockSize = Marshal.SizeOf(typeof(StateBlock));
			if (handle == IntPtr.Zero || size < blockSize)
			{
				size = 0;
				return;
			}
			state = (StateBlock)Marshal.PtrToStructure(new IntPtr(handle.ToInt64() + offset), typeof(StateBlock));
			size = blockSize;
		}
	}
}
