/*
 * A third int-to-int delegate type, matching GenLists2 and GenListsAlt.
 */
namespace Support
{
	internal delegate int GenerateListsAlt(int range);
}
