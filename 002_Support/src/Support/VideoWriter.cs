using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace Support
{
	/// <summary>
	/// Writes an AVI file (RIFF, AVI 1.0) with one video stream of uncompressed 24-bit frames
	/// and an idx1 index. Frames are written as they come; Close completes the headers and the
	/// index.
	/// </summary>
	internal class VideoWriter
	{
		private const int AVIF_HASINDEX = 0x10;
		private const int AVIIF_KEYFRAME = 0x10;

		private readonly FileStream file;
		private readonly BinaryWriter writer;
		private readonly List<int> frameOffsets = new List<int>();
		private VideoStream stream;
		private long riffSizePosition;
		private long totalFramesPosition;
		private long streamLengthPosition;
		private long moviSizePosition;
		private long moviStart;
		private int frameSize;

		/// <summary>
		/// Creates the file, replacing one that exists. Opening an existing AVI file to add to it
		/// (open is true) is not supported.
		/// </summary>
		public VideoWriter(string fileName, bool open)
		{
			if (open)
			{
				throw new NotSupportedException("Adding to an existing AVI file is not supported.");
			}
			file = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
			writer = new BinaryWriter(file);
		}

		/// <summary>
		/// Adds the video stream, sized after the first frame, and writes that frame. Frames are
		/// stored uncompressed whether or not compression is asked for, as no codec is used. Only
		/// one stream can be added.
		/// </summary>
		public VideoStream AddVideoStream(bool isCompressed, int frameRate, Bitmap firstFrame)
		{
			if (stream != null)
			{
				throw new InvalidOperationException("The AVI file already has its video stream.");
			}
			if (frameRate <= 0)
			{
				throw new ArgumentOutOfRangeException("frameRate");
			}
			int width = firstFrame.Width;
			int height = firstFrame.Height;
			int stride = (width * 3 + 3) & ~3;
			frameSize = stride * height;

			WriteFourCC("RIFF");
			riffSizePosition = file.Position;
			writer.Write(0);
			WriteFourCC("AVI ");

			WriteFourCC("LIST");
			writer.Write(4 + 8 + 56 + 8 + 4 + 8 + 56 + 8 + 40);
			WriteFourCC("hdrl");

			WriteFourCC("avih");
			writer.Write(56);
			writer.Write(1000000 / frameRate);
			writer.Write(frameSize * frameRate);
			writer.Write(0);
			writer.Write(AVIF_HASINDEX);
			totalFramesPosition = file.Position;
			writer.Write(0);
			writer.Write(0);
			writer.Write(1);
			writer.Write(frameSize);
			writer.Write(width);
			writer.Write(height);
			writer.Write(new byte[16]);

			WriteFourCC("LIST");
			writer.Write(4 + 8 + 56 + 8 + 40);
			WriteFourCC("strl");

			WriteFourCC("strh");
			writer.Write(56);
			WriteFourCC("vids");
			WriteFourCC("DIB ");
			writer.Write(0);
			writer.Write((short)0);
			writer.Write((short)0);
			writer.Write(0);
			writer.Write(1);
			writer.Write(frameRate);
			writer.Write(0);
			streamLengthPosition = file.Position;
			writer.Write(0);
			writer.Write(frameSize);
			writer.Write(-1);
			writer.Write(0);
			writer.Write((short)0);
			writer.Write((short)0);
			writer.Write((short)width);
			writer.Write((short)height);

			WriteFourCC("strf");
			writer.Write(40);
			writer.Write(40);
			writer.Write(width);
			writer.Write(height);
			writer.Write((short)1);
			writer.Write((short)24);
			writer.Write(0);
			writer.Write(frameSize);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);

			WriteFourCC("LIST");
			moviSizePosition = file.Position;
			writer.Write(0);
			moviStart = file.Position;
			WriteFourCC("movi");

			stream = new VideoStream(this, width, height);
			stream.AddFrame(firstFrame);
			return stream;
		}

		/// <summary>
		/// Appends one frame chunk: bottom-up rows of blue, green and red bytes, each row padded
		/// to four bytes.
		/// </summary>
		internal void WriteFrame(byte[] data)
		{
			frameOffsets.Add((int)(file.Position - moviStart));
			WriteFourCC("00db");
			writer.Write(data.Length);
			writer.Write(data);
		}

		/// <summary>
		/// Completes the sizes, the frame counts and the index, and closes the file.
		/// </summary>
		public void Close()
		{
			if (stream != null)
			{
				long moviEnd = file.Position;
				WriteFourCC("idx1");
				writer.Write(frameOffsets.Count * 16);
				foreach (int offset in frameOffsets)
				{
					WriteFourCC("00db");
					writer.Write(AVIIF_KEYFRAME);
					writer.Write(offset);
					writer.Write(frameSize);
				}
				long end = file.Position;
				Patch(riffSizePosition, (int)(end - riffSizePosition - 4));
				Patch(moviSizePosition, (int)(moviEnd - moviStart));
				Patch(totalFramesPosition, frameOffsets.Count);
				Patch(streamLengthPosition, frameOffsets.Count);
				file.Position = end;
			}
			writer.Close();
		}

		private void Patch(long position, int value)
		{
			file.Position = position;
			writer.Write(value);
		}

		private void WriteFourCC(string code)
		{
			writer.Write(Encoding.ASCII.GetBytes(code));
		}
	}
}
