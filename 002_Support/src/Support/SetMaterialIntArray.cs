/*
 * The form of SetMaterialInt, with an Int32 array riparams.
 */
namespace Support
{
	internal delegate void SetMaterialIntArray(int face, int pname, System.Int32[] riparams);
}
