/*
 * The form of TargetFloatParameter, with a Single array rfparams.
 */
namespace Support
{
	internal delegate void TargetFloatParameterArray(int target, int pname, System.Single[] rfparams);
}
