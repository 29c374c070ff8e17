/*
 * An int pname and a single float fparam; returns nothing.
 */
namespace Support
{
	internal delegate void SetFloatParameter(int pname, float fparam);
}
