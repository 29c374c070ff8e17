/*
 * Same signature as TargetFloatParameter, declared as a distinct type.
 */
namespace Support
{
	internal delegate void TargetFloatParameterAlt(int target, int pname, float fparams);
}
