namespace Graphics3D.OpenGL
{
	/// <summary>
	/// The codes glGetError returns.
	/// </summary>
	public enum ErrorCode
	{
		NoError = 0,
		InvalidEnum = 0x0500,
		InvalidValue = 0x0501,
		InvalidOperation = 0x0502,
		StackOverflow = 0x0503,
		StackUnderflow = 0x0504,
		OutOfMemory = 0x0505,
	}
}
