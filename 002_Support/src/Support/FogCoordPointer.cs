/*
 * Takes a single IntPtr named fog, with no length argument.
 */
namespace Support
{
	internal delegate void FogCoordPointer(System.IntPtr fog);
}
