namespace Graphics3D.OpenGL
{
	/// <summary>
	/// Texture targets, as OpenGL tokens.
	/// </summary>
	public enum GLTarget
	{
		Texture2D = 0x0DE1,
	}
}
