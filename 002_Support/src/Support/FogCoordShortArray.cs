/*
 * The form of FogCoordShort, with fog as a managed short array.
 */
namespace Support
{
	internal delegate void FogCoordShortArray(short[] fog);
}
