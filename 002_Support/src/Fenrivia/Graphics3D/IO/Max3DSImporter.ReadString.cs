using System.IO;
using System.Text;

namespace Fenrivia.Graphics3D.IO
{
    public partial class Max3DSImporter
    {
        /// <summary>
        /// Reads a zero-terminated string of single-byte characters. The whole string is consumed,
        /// but only its first ChunkHeaderSize characters are kept.
        /// </summary>
        internal static string readString(BinaryReader reader)
        {
            StringBuilder text = new StringBuilder();
            byte b;
            while ((b = reader.ReadByte()) != 0)
            {
                if (text.Length < ChunkHeaderSize)
                {
                    text.Append((char)b);
                }
            }
            return text.ToString();
        }
    }
}
