/*
 * Options for a label: text, count, style and border fields. The constructor clears the text, the
 * count and the inherited Selected flag, and nothing in this class changes IsHidden from false.
 */
using System;
using System.Drawing.Drawing2D;

namespace Support
{
	internal class LabelOptions : ItemContainer
	{
		public byte Style3;

		public int Count;
		private int lastIndex;

		public bool Enabled;

		public String Text;

		public Fenrivia.Graphics3D.Base.Vector3f Border;

		private String sourceText;

		private bool hidden;

		public LabelOptions()
		{
			this.Text = "";
			Selected = false;
			this.Count = 0;
			this.hidden = false;
		}

		public bool IsHidden
		{
			get { return this.hidden; }
		}

	}
}
