/*
 * Empty class; it declares the type with no members.
 */
namespace Support {
	internal class RandomSource {
	}
}
