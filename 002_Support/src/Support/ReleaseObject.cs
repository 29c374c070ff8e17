/*
 * Void delegate taking a single int obj.
 */
namespace Support
{
	internal delegate void ReleaseObject(int obj);
}
