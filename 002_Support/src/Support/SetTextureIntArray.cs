/*
 * An int pname and an Int32 array riparams, with no target argument.
 */
namespace Support
{
	internal delegate void SetTextureIntArray(int pname, System.Int32[] riparams);
}
