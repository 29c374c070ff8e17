/*
 * An int pname and a Single array rfparams; returns nothing.
 */
namespace Support
{
	internal delegate void SetFloatParameterArray(int pname, System.Single[] rfparams);
}
