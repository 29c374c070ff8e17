/*
 * The same IntPtr signature as TexCoord1DoublePointer, but a distinct delegate type.
 */
namespace Support
{
	internal delegate void TexCoord1FloatPointer(System.IntPtr coord);
}
