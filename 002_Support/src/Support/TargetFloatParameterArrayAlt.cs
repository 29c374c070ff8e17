/*
 * Same signature as TargetFloatParameterArray under another type name.
 */
namespace Support
{
	internal delegate void TargetFloatParameterArrayAlt(int target, int pname, System.Single[] rfparams);
}
