/*
 * Int face and pname, then a single int iparam.
 */
namespace Support
{
	internal delegate void SetMaterialInt(int face, int pname, int iparam);
}
