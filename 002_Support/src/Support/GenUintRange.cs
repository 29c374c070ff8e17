/*
 * Takes an int range and returns a uint, unlike the int of GenLists2.
 */
namespace Support
{
	internal delegate uint GenUintRange(int range);
}
