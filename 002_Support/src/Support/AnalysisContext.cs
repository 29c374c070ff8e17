namespace Support
{
	/// <summary>
	/// Source and result context of a surface analysis.
	/// </summary>
	internal class AnalysisContext
	{
	}
}
