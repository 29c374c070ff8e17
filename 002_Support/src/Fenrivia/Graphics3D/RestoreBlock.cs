using System;
using System.IO;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Reads back one record written by <see cref="SaveBlock"/>. The constructor reads and checks
	/// the header, the caller reads its fields, and <see cref="RestoreFooter"/> checks the end of
	/// the block. Fields that a newer version added and the caller did not read are skipped.
	/// </summary>
	public class RestoreBlock
	{
		/// <summary>
		/// Version read by settings blocks; the same as <see cref="SaveBlock.ID_SETTINGS"/>.
		/// </summary>
		public const uint ID_SETTINGS = SaveBlock.ID_SETTINGS;

		internal string blockName;
		internal uint restoredVersion;
		internal long blockSize;
		internal long bodyStart;

		/// <summary>
		/// Reads the block header. Throws <see cref="InvalidDataException"/> when the stream holds
		/// another block here.
		/// </summary>
		/// <param name="br">The reader of the stream</param>
		/// <param name="version">Format version the caller reads</param>
		/// <param name="name">Name the block was saved with</param>
		public RestoreBlock(BinaryReader br, uint version, string name)
		{
			blockName = name == null ? "" : name;

			restoredVersion = br.ReadUInt32();
			string storedName = br.ReadString();
			if (storedName != blockName)
				throw new InvalidDataException("Block '" + blockName + "' expected, but '" + storedName + "' found.");

			blockSize = br.ReadInt64();
			Stream stream = br.BaseStream;
			bodyStart = stream.CanSeek ? stream.Position : SaveBlock.UnknownSize;
		}

		/// <summary>
		/// Moves to the end of the fields, skipping any the caller did not read, and checks the
		/// footer.
		/// </summary>
		/// <param name="br">The reader of the stream</param>
		public void RestoreFooter(BinaryReader br)
		{
			if (blockSize != SaveBlock.UnknownSize && bodyStart != SaveBlock.UnknownSize)
			{
				Stream stream = br.BaseStream;
				long end = bodyStart + blockSize;
				if (stream.Position > end)
					throw new InvalidDataException("Block '" + blockName + "' was read past its end.");
				stream.Position = end;
			}

			string footer = br.ReadString();
			if (footer != blockName)
				throw new InvalidDataException("Block '" + blockName + "' has no matching end.");
		}

		/// <summary>
		/// Gets the version the block was saved with.
		/// </summary>
		public uint RestoredVersion
		{
			get { return restoredVersion; }
		}
	}
}
