/*
 * Same signature as SetTargetIntParameterArray, declared as a separate type.
 */
namespace Support
{
	internal delegate void SetTargetIntParameterArrayAlt(int target, int pname, System.Int32[] riparams);
}
