/*
 * The same IntPtr signature as EvalCoord1DoublePointer, but a distinct delegate type.
 */
namespace Support
{
	internal delegate void EvalCoord1FloatPointer(System.IntPtr u);
}
