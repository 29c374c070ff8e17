namespace Support
{
	internal partial class Drawable
	{
		/// <summary>
		/// An item is ready when it is enabled.
		/// </summary>
		private bool EvaluateReady()
		{
			return IsEnabled;
		}
	}
}
