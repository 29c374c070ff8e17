namespace Support
{
	/// <summary>
	/// Parameters of a surface. A new set holds nothing out of range, so it is valid.
	/// </summary>
	internal class ParameterSet
	{
		public ParameterSet()
		{
		}

		public bool IsValid
		{
			get { return true; }
		}
	}
}
