/*
 * An int pname and a single int iparam, with no light argument.
 */
namespace Support
{
	internal delegate void SetLightModelInt(int pname, int iparam);
}
