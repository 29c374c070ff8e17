using System;
using System.IO;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Frames one record of the binary save format. The constructor writes the block header, the
	/// caller writes its fields, and <see cref="SaveFooter"/> closes the block.
	/// <para>
	/// Layout: UInt32 version, String name (BinaryWriter length-prefixed UTF-8), Int64 size of the
	/// fields in bytes (-1 when the stream cannot seek), the fields, then the name again as the
	/// footer. <see cref="RestoreBlock"/> reads exactly this.
	/// </para>
	/// </summary>
	public class SaveBlock
	{
		/// <summary>
		/// Version written by settings blocks (for example Marker3dAttribute).
		/// </summary>
		public const uint ID_SETTINGS = 0;

		/// <summary>
		/// Written in place of the size when the stream cannot seek back to fill it in.
		/// </summary>
		internal const long UnknownSize = -1;

		internal string blockName;
		internal long sizePosition;
		internal long bodyStart;

		/// <summary>
		/// Writes the block header.
		/// </summary>
		/// <param name="bw">The writer of the stream</param>
		/// <param name="version">Format version of the fields that follow</param>
		/// <param name="name">Name of the block, checked again when it is read back</param>
		public SaveBlock(BinaryWriter bw, uint version, string name)
		{
			blockName = name == null ? "" : name;

			bw.Write(version);
			bw.Write(blockName);

			bw.Flush();
			Stream stream = bw.BaseStream;
			if (stream.CanSeek)
			{
				sizePosition = stream.Position;
				bw.Write((Int64) 0);
				bodyStart = stream.Position;
			}
			else
			{
				sizePosition = UnknownSize;
				bw.Write(UnknownSize);
			}
		}

		/// <summary>
		/// Closes the block: fills in the size of the fields written since the header and writes
		/// the footer.
		/// </summary>
		/// <param name="bw">The writer of the stream</param>
		public void SaveFooter(BinaryWriter bw)
		{
			if (sizePosition != UnknownSize)
			{
				bw.Flush();
				Stream stream = bw.BaseStream;
				long end = stream.Position;
				stream.Position = sizePosition;
				bw.Write(end - bodyStart);
				bw.Flush();
				stream.Position = end;
			}

			bw.Write(blockName);
		}
	}
}
