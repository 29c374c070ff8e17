using System;
using System.Collections.Generic;
using System.Drawing;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;
using GBinaryWriter = Fenrivia.Graphics3D.IO.GBinaryWriter;
using GBinaryReader = Fenrivia.Graphics3D.IO.GBinaryReader;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// A set of coloured text labels placed in space. They are all drawn through a single
	/// DisplayLabels child.
	/// </summary>
	public class Labels:Entity
	{
		internal const uint Version = 0x0 + Fenrivia.Graphics3D.IO.FileSignature.Labels;// signature identify verify

		internal DisplayLabels LabelDisplay;

		public class Label
		{
			public Vector3 Location;
			public Color Color;
			public string Text;

			public Label(Vector3 pos, Color color, string text)
			{
				Location = pos;
				Color = color;
				Text = text;
			}
		}

		public List<Label> LabelList;

		public Labels()
		{
			// TextAttribute below returns LabelDisplay's attribute, so LabelDisplay must exist
			// before these defaults are set.
			LabelList = new List<Label>();
			LabelDisplay = new DisplayLabels();

			// set the default font
			this.TextAttribute.Font = new Font(FontFamily.GenericSerif, 10.0f, FontStyle.Regular);
			this.TextAttribute.FontMode = TextAttributeFontMode.Bitmap;
			this.TextAttribute.Thickness = 2.0f;
			// disable turely lightin, it will make a strange effect when display text and image
			this.TextAttribute.FrontMost = false;
			this.TextAttribute.HorizontalAlignment = TextHorizontalAlignment.Left;
			this.TextAttribute.DepthAlignment = TextDepthAlignment.Far;
			LabelDisplay.PolygonStyle.Lighting = false;
			
			AddChild(LabelDisplay);
		}

		/// <summary>
		/// add label to label list
		/// </summary>
		public void AddLabel(Vector3 pos, Color col, string text)
		{
			LabelList.Add(new Label(pos, col, text));
		}

		public override void Clear()
		{
			base.Clear();
			LabelList.Clear();
		}

		/// <summary>
		/// copy the source to current instance
		/// </summary>
		public override void Copy(IObject source)
		{
			base.Copy(source);

			// Labels are appended, not replaced. Copying into a non-empty instance keeps its
			// existing labels.
			if (source is Labels)
			{
				Labels src = source as Labels;

				// copy the label
				foreach (Label l in src.LabelList) AddLabel(l.Location, l.Color, l.Text);

				// copy the text setting
				this.LabelDisplay.TextAttribute.Copy(src.TextAttribute);
			}
		}

		/// <summary>
		/// update the display information
		/// </summary>
		public override void UpdateView(Viewport viewer)
		{
			base.UpdateView(viewer);

			// The display is cleared first, so each update shows only the current LabelList.
			LabelDisplay.Clear();

			// add text
			foreach (Label s in LabelList)
			{
				LabelDisplay.AddText(s.Text, s.Color, s.Location);
			}
		}

		/// <summary>
		/// translate the label location
		/// </summary>
		public override void ValidateTransformation()
		{
			// Bakes the current transformation into each label location before the base resets it.
			// The locations then stay in the transformed place.
			Matrix4 m = GetTransformationMatrix();
			for(int i=0; i<this.LabelList.Count; ++i)
			{
				this.LabelList[i].Location = m.TransformCoordinate(LabelList[i].Location);
			}

			base.ValidateTransformation();
		}

		#region Save and restore information

		/// <summary>
		/// save the labels and color information in stream
		/// </summary>
		public override void Save(System.IO.BinaryWriter bw)
		{
			base.Save(bw);

			SaveBlock sb = new SaveBlock(bw, FileSignature.Labels, FileSignature.Labels_s);

			// The count comes from nObject, which is LabelList.Count, so every label is written.
			bw.Write(nObject);
			for (int i = 0; i < nObject; ++i)
			{
				// Per label the order is location, text, colour. Restore reads in the same order.
				this.LabelList[i].Location.Save(bw);
				bw.Write(LabelList[i].Text);
				GBinaryWriter.Write(LabelList[i].Color, bw);
			}

			// save the text setting
			LabelDisplay.TextAttribute.Save(bw);

			sb.SaveFooter(bw);
		}

		/// <summary>
		/// restore the labels and color information in stream
		/// </summary>
		public override void Restore(System.IO.BinaryReader br)
		{
			base.Restore(br);

			RestoreBlock rb = new RestoreBlock(br, FileSignature.Labels, FileSignature.Labels_s);

			// Restored labels are appended through AddLabel to whatever the list already holds.
			int n = br.ReadInt32();
			for (int i = 0; i < n; ++i)
			{
				Vector3 v = new Vector3();
				v.Restore(br);
				string s = br.ReadString();
				Color c = GBinaryReader.ReadColor(br);
				this.AddLabel(v, c, s);
			}

			// read the text setting
			LabelDisplay.TextAttribute.Restore(br);

			rb.RestoreFooter(br);
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Indicates whether the background is shown or not ?
		/// </summary>
		public bool ShowBackground
		{
			get
			{
				return LabelDisplay.TextAttribute.FillBackground;
			}
			set
			{
				this.LabelDisplay.TextAttribute.FillBackground = value;
			}
		}

		/// <summary>
		/// Background color when font is rendered as image
		/// </summary>
		public System.Drawing.Color BackColor
		{
			get
			{
				return this.LabelDisplay.TextAttribute.FillColor;
			}
			set
			{
				this.LabelDisplay.TextAttribute.FillColor = value;
			}
		}

		/// <summary>
		/// There is no setter. Callers change the returned attribute in place.
		/// </summary>
		public virtual TextAttribute TextAttribute
		{
			get { return LabelDisplay.TextAttribute; }
		}

		/// <summary>
		/// Gets the number of labels in current instance
		/// </summary>
		public override int nObject
		{
			get
			{
				return LabelList.Count;
			}
		}
		#endregion
	}
}
