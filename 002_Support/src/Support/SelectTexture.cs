/*
 * Void delegate taking a single int id.
 */
namespace Support
{
	internal delegate void SelectTexture(int id);
}
