/*
 * Four int arguments in and one int result out.
 */
namespace Support
{
	internal delegate int QueryUsageValue(int datatype, int storagetype, int range, int components);
}
