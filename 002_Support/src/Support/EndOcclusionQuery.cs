/*
 * Another parameterless void delegate, distinct in type from EndList.
 */
namespace Support
{
	internal delegate void EndOcclusionQuery();
}
