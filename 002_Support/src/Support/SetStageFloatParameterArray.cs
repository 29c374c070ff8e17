/*
 * Int stage and pname, then a Single array rfparams.
 */
namespace Support
{
	internal delegate void SetStageFloatParameterArray(int stage, int pname, System.Single[] rfparams);
}
