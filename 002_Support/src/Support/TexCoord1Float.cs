/*
 * Void delegate taking a single float coord.
 */
namespace Support
{
	internal delegate void TexCoord1Float(float coord);
}
