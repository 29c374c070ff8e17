/*
 * Int target and pname, then one float named fparams.
 */
namespace Support
{
	internal delegate void TargetFloatParameter(int target, int pname, float fparams);
}
