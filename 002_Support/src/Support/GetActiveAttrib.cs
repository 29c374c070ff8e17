namespace Support
{
	/// <summary>
	/// length, size and ritype are written back, and the name into the StringBuilder, which bufSize
	/// bounds.
	/// </summary>
	internal delegate void GetActiveAttrib(int program, int index, int bufSize, ref int length, ref int size, ref int ritype, System.Text.StringBuilder name);
}
