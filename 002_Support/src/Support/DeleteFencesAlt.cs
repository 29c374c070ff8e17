/*
 * Same signature as DeleteFences, kept as a separate delegate type.
 */
namespace Support
{
	internal delegate void DeleteFencesAlt(int n, System.Int32[] fences);
}
