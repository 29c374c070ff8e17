/*
 * The same int-to-int signature as GenLists2, but a distinct delegate type.
 */
namespace Support
{
	internal delegate int GenListsAlt(int range);
}
