namespace Support
{
	using System;

	using Fenrivia.Graphics3D.Base;

	internal partial class VectorTypeConverter
	{
		/// <summary>
		/// Reads "x, y" as ConvertTo writes it, with the current culture's numbers. The values are
		/// split at ", " first, so a decimal comma stays inside its number; text without ", " is
		/// split at the comma.
		/// </summary>
		private object ParseVector(object value)
		{
			string text = (string)value;
			string[] parts = text.Split(new string[] { ", " }, StringSplitOptions.None);
			if (parts.Length != 2)
				parts = text.Split(',');
			if (parts.Length != 2)
				throw new ArgumentException("Expected two values separated by a comma: " + value);
			return new Vector2(double.Parse(parts[0].Trim()), double.Parse(parts[1].Trim()));
		}
	}
}
