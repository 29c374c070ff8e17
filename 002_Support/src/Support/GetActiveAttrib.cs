namespace Support
{
	/// <summary>
	/// length, size and ritype are written back; name is a String parameter.
	/// </summary>
	internal delegate void GetActiveAttrib(int program, int index, int bufSize, ref int length, ref int size, ref int ritype, System.String name);
}
