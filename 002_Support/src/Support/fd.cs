using System;

namespace Support
{
	/// <summary>
	/// Base of the readers that work on a native handle: an id and the handle.
	/// </summary>
	internal class fd
	{
		/// <summary>
		/// Id of the reader.
		/// </summary>
		protected int kbv;

		/// <summary>
		/// Handle the reader works on.
		/// </summary>
		protected IntPtr kbw;

		/// <summary>
		/// Lets go of the handle once reading is done.
		/// </summary>
		protected void mdz(IntPtr handle)
		{
			if (kbw == handle)
			{
				kbw = IntPtr.Zero;
			}
		}
	}
}
