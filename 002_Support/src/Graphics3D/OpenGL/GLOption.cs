namespace Graphics3D.OpenGL
{
	/// <summary>
	/// Texture parameter and hint names, as OpenGL tokens.
	/// </summary>
	public enum GLOption
	{
		PerspectiveCorrectionHint = 0x0C50,
		TextureMagFilter = 0x2800,
		TextureMinFilter = 0x2801,
	}
}
