/*
 * Passes u as an IntPtr rather than as a managed value.
 */
namespace Support
{
	internal delegate void EvalCoord1DoublePointer(System.IntPtr u);
}
