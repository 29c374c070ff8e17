namespace Support
{
	internal partial class Handle
	{
		/// <summary>
		/// Handles are equal when their texts are.
		/// </summary>
		private bool HasSameText(Handle other)
		{
			return other != null && text == other.text;
		}
	}
}
