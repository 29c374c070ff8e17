/*
 * Same signature as TargetIntParameterArray under another type name.
 */
namespace Support
{
	internal delegate void TargetIntParameterArrayAlt(int target, int pname, System.Int32[] riparams);
}
