namespace Support
{
	internal partial class Handle
	{
		/// <summary>
		/// Handles are equal when their texts are.
		/// </summary>
		private bool vbj(Handle other)
		{
			return other != null && text == other.text;
		}
	}
}
