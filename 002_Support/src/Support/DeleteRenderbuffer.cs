/*
 * Takes a single id, whereas DeleteRenderbuffers takes a count and an array.
 */
namespace Support
{
	internal delegate void DeleteRenderbuffer(int id);
}
