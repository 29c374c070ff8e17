/*
 * An int pname and an Int32 array riparams; returns nothing.
 */
namespace Support
{
	internal delegate void SetIntParameterArray(int pname, System.Int32[] riparams);
}
