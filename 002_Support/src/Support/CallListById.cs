/*
 * Void delegate taking one signed int id, unlike CallListRange's uint list.
 */
namespace Support
{
	internal delegate void CallListById(int id);
}
