/*
 * The form of SetLightModelFloat, with a float array rfparams.
 */
namespace Support
{
	internal delegate void SetLightModelFloatArray(int pname, float[] rfparams);
}
