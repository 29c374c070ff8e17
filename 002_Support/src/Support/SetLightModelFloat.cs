/*
 * An int pname and a single float fparam, with no light argument.
 */
namespace Support
{
	internal delegate void SetLightModelFloat(int pname, float fparam);
}
