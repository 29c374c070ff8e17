/*
 * Void delegate of six int arguments, from stage through componentUsage.
 */
namespace Support
{
	internal delegate void CombinerInput(int stage, int portion, int variable, int input, int mapping, int componentUsage);
}
