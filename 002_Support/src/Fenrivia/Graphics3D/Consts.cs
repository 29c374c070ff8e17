namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Named integer constants used by the viewport's texture upload and pick read-back code.
    /// </summary>
    internal static class Consts
    {
        /// <summary>
        /// The values match their names; changing one changes every place that uses it.
        /// </summary>
        internal const int NEGATIVE = -1;
        internal const int ZERO = 0;
        internal const int ONE = 1;
        internal const int TWO = 2;
        internal const int THREE = 3;
        internal const int FOUR = 4;
        internal const int EIGHT = 8;
        internal const int TEN = 10;
        internal const int ELEVEN = 11;
        internal const int FIFTEEN = 15;
        internal const int SIXTEEN = 16;
        internal const int FIFTY = 50;
        internal const int SIXTY_FOUR = 64;
        internal const int TWO_HUNDRED_FIFTY = 250;
        /// <summary>
        /// The largest byte value, used as alpha for a fully opaque pixel.
        /// </summary>
        internal const int FULL_OPAQUE = 255;
        internal const int EIGHT_HUNDRED_SIXTY_FOUR = 864;
        internal const int TEN_THOUSAND = 10000;
    }
}
