/*
 * Holds two jagged ushort tables whose outer lengths come from Graphics3DManifestLoader.hyd at
 * construction; every inner row starts null.
 */
namespace Support
{
    internal class JaggedTableSet : TableBase
    {
        /// <summary>
        /// 8191 keeps the low 13 bits of a value; 65535 keeps the low 16 bits.
        /// </summary>
        private const uint IndexMask = 8191u;
        private const uint ValueMask = 65535u;
        private const uint BlockSize = 32u;
        private readonly ushort[][] primaryTable;
        private readonly ushort[][] secondaryTable;
        public JaggedTableSet()
        {
            primaryTable = new ushort[Graphics3DManifestLoader.hyd(100677)][];
            secondaryTable = new ushort[Graphics3DManifestLoader.hyd(100681)][];
        }

    }
}
