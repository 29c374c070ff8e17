/*
 * Four ints: variable, input, mapping and componentUsage.
 */
namespace Support
{
	internal delegate void FinalCombinerInput(int variable, int input, int mapping, int componentUsage);
}
