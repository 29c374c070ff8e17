/*
 * Int light and pname, then a single int iparam.
 */
namespace Support
{
	internal delegate void SetLightInt(int light, int pname, int iparam);
}
