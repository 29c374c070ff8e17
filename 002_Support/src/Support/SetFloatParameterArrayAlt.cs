/*
 * Same signature as SetFloatParameterArray, declared as a distinct type.
 */
namespace Support
{
	internal delegate void SetFloatParameterArrayAlt(int pname, System.Single[] rfparams);
}
