/*
 * Matches the signature of SetTargetIntParameterArray exactly, under a different name.
 */
namespace Support
{
	internal delegate void TargetIntParameterArray(int target, int pname, System.Int32[] riparams);
}
