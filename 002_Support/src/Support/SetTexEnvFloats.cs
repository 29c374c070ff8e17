/*
 * Int target and id, then a Single array rfparams.
 */
namespace Support
{
	internal delegate void SetTexEnvFloats(int target, int id, System.Single[] rfparams);
}
