using System;

namespace Support
{
	/// <summary>
	/// Base of the readers that work on a native handle: an id and the handle.
	/// </summary>
	internal class NativeHandleReader
	{
		/// <summary>
		/// Id of the reader.
		/// </summary>
		protected int readerId;

		/// <summary>
		/// Handle the reader works on.
		/// </summary>
		protected IntPtr nativeHandle;

		/// <summary>
		/// Lets go of the handle once reading is done.
		/// </summary>
		protected void ReleaseHandle(IntPtr handle)
		{
			if (nativeHandle == handle)
			{
				nativeHandle = IntPtr.Zero;
			}
		}
	}
}
