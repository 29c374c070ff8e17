/*
 * Nests the delegate type DoubleFunction, mapping one double to another.
 */
namespace Support {
	internal class FunctionHolder {
		public delegate double DoubleFunction(double value);
	}
}
