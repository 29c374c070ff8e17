/*
 * Void delegate taking a single double coord.
 */
namespace Support
{
	internal delegate void TexCoord1Double(double coord);
}
