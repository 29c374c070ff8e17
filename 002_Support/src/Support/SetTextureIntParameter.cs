/*
 * An int pname and a single int iparam, with no target argument.
 */
namespace Support
{
	internal delegate void SetTextureIntParameter(int pname, int iparam);
}
