namespace Support
{
	/// <summary>
	/// A colour reference by AutoCAD colour index (ACI) that the DXF records carry. Each preset
	/// getter builds a new instance.
	/// </summary>
	internal class LayerRef
	{
		private readonly short index;

		public LayerRef(short index)
		{
			this.index = index;
		}

		/// <summary>
		/// Index 256: the colour is taken from the layer.
		/// </summary>
		public static LayerRef Default
		{
			get { return new LayerRef(256); }
		}

		/// <summary>
		/// Index 7, the standard colour (white on a dark background, black on a light one).
		/// </summary>
		public static LayerRef Standard
		{
			get { return new LayerRef(7); }
		}

		public override string ToString()
		{
			return index.ToString();
		}
	}
}
