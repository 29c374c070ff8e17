/*
 * Int target and pname, then one int named iparams.
 */
namespace Support
{
	internal delegate void TargetIntParameter(int target, int pname, int iparams);
}
