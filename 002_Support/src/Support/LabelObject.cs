/*
 * Takes two ints, iobject and name, where name is an int rather than a string.
 */
namespace Support
{
	internal delegate void LabelObject(int iobject, int name);
}
