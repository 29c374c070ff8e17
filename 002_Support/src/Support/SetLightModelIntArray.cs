/*
 * The form of SetLightModelInt, with an Int32 array riparams.
 */
namespace Support
{
	internal delegate void SetLightModelIntArray(int pname, System.Int32[] riparams);
}
