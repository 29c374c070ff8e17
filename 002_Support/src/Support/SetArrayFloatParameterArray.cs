/*
 * An int array and pname, then a managed float array of values.
 */
namespace Support
{
	internal delegate void SetArrayFloatParameterArray(int array, int pname, float[] rfparams);
}
