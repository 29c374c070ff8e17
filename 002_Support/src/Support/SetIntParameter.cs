/*
 * An int pname and a single int iparam; returns nothing.
 */
namespace Support
{
	internal delegate void SetIntParameter(int pname, int iparam);
}
