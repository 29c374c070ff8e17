/*
 * Groups integer status constants whose names repeat their decimal values while the literals are
 * written in hex: Code1000 is 0x3e8, which is 1000, and Code1033 is 0x409, which is 1033. Code1001
 * and Code1002 are internal and the rest are public. The class is sealed and holds no instance
 * state.
 */
namespace Support
{
    internal sealed class StatusCodes
    {
        public const int Code1000 = 0x3e8;
        internal const int Code1001 = 0x3e9;
        internal const int Code1002 = 0x3ea;
        public const int Code1003 = 0x3eb;
        public const int Code1004 = 0x3ec;
        public const int Code1005 = 0x3ed;
        public const int Code1010 = 0x3f2;
        public const int Code1020 = 0x3fc;
        public const int Code1030 = 0x406;
        public const int Code1011 = 0x3f3;
        public const int Code1021 = 0x3fd;
        public const int Code1031 = 0x407;
        public const int Code1012 = 0x3f4;
        public const int Code1022 = 0x3fe;
        public const int Code1032 = 0x408;
        public const int Code1013 = 0x3f5;
        public const int Code1023 = 0x3ff;
        public const int Code1033 = 0x409;
        public const int Code1040 = 0x410;
        public const int Code1041 = 0x411;
        public const int Code1042 = 0x412;
        public const int Code1070 = 0x42e;
        public const int Code1071 = 0x42f;
    }
}
