using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Support
{
	/// <summary>
	/// The video stream of an AVI file that a VideoWriter writes.
	/// </summary>
	internal class VideoStream
	{
		private readonly VideoWriter writer;
		private readonly int width;
		private readonly int height;

		internal VideoStream(VideoWriter writer, int width, int height)
		{
			this.writer = writer;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Writes the frame; a frame of another size is scaled to the size of the first one.
		/// </summary>
		public void AddFrame(Bitmap frame)
		{
			Bitmap image = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			try
			{
				using (Graphics g = Graphics.FromImage(image))
				{
					g.DrawImage(frame, 0, 0, width, height);
				}
				int stride = (width * 3 + 3) & ~3;
				byte[] data = new byte[stride * height];
				BitmapData bits = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
				try
				{
					// The bitmap's rows run top-down; AVI frames store them bottom-up.
					for (int row = 0; row < height; row++)
					{
						System.IntPtr source = new System.IntPtr(bits.Scan0.ToInt64() + (long)row * bits.Stride);
						Marshal.Copy(source, data, (height - 1 - row) * stride, width * 3);
					}
				}
				finally
				{
					image.UnlockBits(bits);
				}
				writer.WriteFrame(data);
			}
			finally
			{
				image.Dispose();
			}
		}
	}
}
