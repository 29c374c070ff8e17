/*
 * Int target and pname, then an Int32 array riparams.
 */
namespace Support
{
	internal delegate void SetTargetIntParameterArray(int target, int pname, System.Int32[] riparams);
}
