using Fenrivia.Graphics3D.Professional.Display;

namespace Support
{
	/// <summary>
	/// Display lines whose colours are integer indices into a colour table.
	/// </summary>
	internal class LinesWithColorTable : DisplayLinesWithColorTable
	{
		public LinesWithColorTable()
			: base(false)
		{
		}
	}
}
