namespace Graphics3D.OpenGL
{ 
    /// <summary>
    /// The color array is a managed array, so it does not lay out inline as in native memory.
    /// </summary>
    public struct BITMAPINFO
    {
        public BITMAPINFOHEADER bmiHeader;      // BITMAPINFOHEADER
        public RGBQUAD[] bmiRGBQUADArray;
    };

    /// <summary>
    /// Metrics of one outline-font glyph: its box size, origin and advance.
    /// </summary>
    public struct GLYPHMETRICSFLOAT
    {
        public float gmfBlackBoxX;
        public float gmfBlackBoxY;
        public POINTFLOAT gmfptGlyphOrigin;
        /// <summary>
        /// The cell increments give the advance to the next glyph's origin.
        /// </summary>
        public float gmfCellIncX;
        public float gmfCellIncY;
    }

    public struct POINTFLOAT
    {
        public float x;
        public float y;
    }

    /// <summary>
    /// Field order is blue, green, red, then a reserved byte.
    /// </summary>
    public struct RGBQUAD
    {
        public byte rgbBlue;
        public byte rgbGreen;
        public byte rgbRed;
        public byte rgbReserved;
    }

    /// <summary>
    /// Pairs a device-context value with swap flags.
    /// </summary>
    public struct WGLSWAP
    {
        public int hdc;
        public int uiFlags;
    }
}
