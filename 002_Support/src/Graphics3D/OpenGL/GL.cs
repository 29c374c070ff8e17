namespace Graphics3D.OpenGL
{
	/// <summary>
	/// OpenGL values used by the texture code: pixel formats, the pixel data type and texture
	/// filter modes. Values are the OpenGL tokens, so a member is passed to GL as (int)member.
	/// </summary>
	public enum GL
	{
		/// <summary>
		/// Bytes per pixel of the BGRA, unsigned-byte layout the textures are kept in. This is a
		/// size, not a GL token.
		/// </summary>
		Bytes = 4,
		UnsignedByte = 0x1401,
		Rgba = 0x1908,
		Rgba8 = 0x8058,
		/// <summary>
		/// Blue, green, red, alpha: the byte order of a 32 bpp GDI+ bitmap.
		/// </summary>
		Bgra = 0x80E1,
		Nicest = 0x1102,
		/// <summary>
		/// Nearest (point) filtering.
		/// </summary>
		PNearest = 0x2600,
		Linear = 0x2601,
		/// <summary>
		/// Linear filtering within the nearest mipmap level.
		/// </summary>
		MipmapNearest = 0x2701,
		LinearMipmapLinear = 0x2703,
	}
}
