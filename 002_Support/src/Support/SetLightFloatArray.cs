/*
 * The form of SetLightFloat, with a float array rfparams instead.
 */
namespace Support
{
	internal delegate void SetLightFloatArray(int light, int pname, float[] rfparams);
}
