namespace Support
{
	internal partial class GridShape
	{
		/// <summary>
		/// Counts the visible and the hidden sub-items together.
		/// </summary>
		private int CountChildren()
		{
			return Items.Count + HiddenChildren.Count;
		}

		/// <summary>
		/// A closed, filled shape is solid.
		/// </summary>
		private bool EvaluateSolid()
		{
			return IsClosed && IsFilled;
		}

		/// <summary>
		/// A closed shape that is not filled is hollow.
		/// </summary>
		private bool EvaluateHollow()
		{
			return IsClosed && !IsFilled;
		}

		/// <summary>
		/// The shape is transparent when its colour is not fully opaque.
		/// </summary>
		private bool EvaluateTransparent()
		{
			return Color.A < 255;
		}
	}
}
