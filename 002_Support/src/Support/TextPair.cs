namespace Support
{
	/// <summary>
	/// Two texts with an optional third one.
	/// </summary>
	internal class TextPair
	{
		private readonly string first;
		private readonly string second;
		private readonly string third;

		public TextPair(string first, string second)
			: this(first, second, null)
		{
		}

		public TextPair(string first, string second, string third)
		{
			this.first = first;
			this.second = second;
			this.third = third;
		}
	}
}
