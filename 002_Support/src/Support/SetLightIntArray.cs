/*
 * The form of SetLightInt, with an Int32 array riparams instead.
 */
namespace Support
{
	internal delegate void SetLightIntArray(int light, int pname, System.Int32[] riparams);
}
