/*
 * Takes an int by ref, which the callee may change, and returns an int.
 */
namespace Support
{
	internal delegate int GetMarkerOffset(ref int markerp);
}
