/*
 * An int pname and a float array rfparams, with no target argument.
 */
namespace Support
{
	internal delegate void SetTextureFloatArray(int pname, float[] rfparams);
}
