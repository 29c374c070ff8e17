/*
 * An int pname and a Double array rdparams; returns nothing.
 */
namespace Support
{
	internal delegate void SetDoubleParameterArray(int pname, System.Double[] rdparams);
}
