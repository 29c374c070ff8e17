/*
 * The same IntPtr signature as EvalCoord2DoublePointer, yet a separate type.
 */
namespace Support
{
	internal delegate void EvalCoord2FloatPointer(System.IntPtr u);
}
