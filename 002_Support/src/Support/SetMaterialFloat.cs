/*
 * Int face and pname, then a single float fparam.
 */
namespace Support
{
	internal delegate void SetMaterialFloat(int face, int pname, float fparam);
}
