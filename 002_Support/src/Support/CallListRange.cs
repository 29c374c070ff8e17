/*
 * Takes an unsigned list number and a signed int range; returns nothing.
 */
namespace Support
{
	internal delegate void CallListRange(uint list, int range);
}
