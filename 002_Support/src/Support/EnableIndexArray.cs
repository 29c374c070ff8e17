/*
 * The same one-int index shape as DisableIndexArray; returns nothing.
 */
namespace Support
{
	internal delegate void EnableIndexArray(int index);
}
