/*
 * An int pname and a single float fparam, with no target argument.
 */
namespace Support
{
	internal delegate void SetTextureFloatParameter(int pname, float fparam);
}
