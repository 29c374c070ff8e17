/*
 * Void delegate taking one short fog value.
 */
namespace Support
{
	internal delegate void FogCoordShort(short fog);
}
