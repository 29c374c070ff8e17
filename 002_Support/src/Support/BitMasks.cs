namespace Support
{
    internal class BitMasks
    {
        public const uint None = 0;
        public const uint Bit10 = 1024;
        public const uint LowMask = 0x43ff;
        public const uint Bit10Set = 1024;
        public const uint Bit4 = 0x10;
        public const uint Bit15 = 0x8000;
        public const uint Bit15Mask = 0x7fff;
        public const uint Bit14 = 0x4000;
        public const uint Bit14Mask = 0x3fff;

        public static readonly uint[] Lookup;

        /// <summary>
        /// The lookup table is filled once, when the class is first used. Its length and contents
        /// come from the loader.
        /// </summary>
        static BitMasks()
        {
            uint[] values = new uint[Graphics3DManifestLoader.hyd(139551)];
            Graphics3DManifestLoader.hyd(values, 139555);
            BitMasks.Lookup = values;
        }
    }
}
