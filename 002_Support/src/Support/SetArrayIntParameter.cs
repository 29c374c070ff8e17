/*
 * An int array and pname, then an Int32 array named riparams.
 */
namespace Support
{
	internal delegate void SetArrayIntParameter(int array, int pname, System.Int32[] riparams);
}
