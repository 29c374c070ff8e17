/*
 * Same signature as GenFences, kept as a separate delegate type.
 */
namespace Support
{
	internal delegate void GenFencesAlt(int n, System.Int32[] fences);
}
