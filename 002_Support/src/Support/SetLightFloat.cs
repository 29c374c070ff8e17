/*
 * Int light and pname, then a single float fparam.
 */
namespace Support
{
	internal delegate void SetLightFloat(int light, int pname, float fparam);
}
