/*
 * Same signature as TargetIntParameter, declared as a distinct type.
 */
namespace Support
{
	internal delegate void TargetIntParameterAlt(int target, int pname, int iparams);
}
