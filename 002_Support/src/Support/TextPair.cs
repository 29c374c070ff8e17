namespace Support
{
	/// <summary>
	/// Two texts with an optional third one. Nothing reads the texts back, so they are not kept.
	/// </summary>
	internal class TextPair
	{
		public TextPair(string first, string second)
		{
		}

		public TextPair(string first, string second, string third)
		{
		}
	}
}
