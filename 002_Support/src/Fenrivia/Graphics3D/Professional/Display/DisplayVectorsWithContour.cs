using System;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// Vectors drawn at the scale of their scale attribute, optionally as plain lines and
	/// optionally coloured from a contour over their lengths.
	/// </summary>
	public class DisplayVectorsWithContour : DisplayVectors
	{
		internal const uint ContourFormatVersion = 0;

		internal ScaleAttribute scaleSettings;
		internal Contour contour;
		internal bool lineVectors;
		internal bool contourLine;

		public DisplayVectorsWithContour()
		{
			scaleSettings = new ScaleAttribute();
			contour = new Contour();
			scaleSettings.PropertyValueChanged += new EventHandler(HandleGeometryChanged);
			contour.PropertyValueChanged += new EventHandler(HandleAttributeChanged);
			lineVectors = false;
			contourLine = false;
		}

		internal override double VectorScale
		{
			get { return scaleSettings.Scale; }
		}

		internal override uint DrawSelf(Viewport viewer, byte alpha, uint pickName, bool picked)
		{
			// Plain lines leave the arrow heads out, and contour colouring stands in for the
			// vector colours, for this draw only.
			bool heads = this.ArrowHeadVisible;
			DArray<Color> colors = null;
			if (lineVectors)
			{
				this.ArrowHeadVisible = false;
			}
			if (contourLine)
			{
				colors = this.VectorColors;
				this.VectorColors = new DArray<Color>();
				for (int i = 0; i < colors.Count; i++)
				{
					contour.UpdateRange(GetVectorLength(i));
				}
				for (int i = 0; i < colors.Count; i++)
				{
					this.VectorColors.Add(contour.GetColor(GetVectorLength(i)));
				}
				this.ColorsUpToDate = false;
			}
			uint next = base.DrawSelf(viewer, alpha, pickName, picked);
			this.ArrowHeadVisible = heads;
			if (colors != null)
			{
				this.VectorColors = colors;
				this.ColorsUpToDate = false;
			}
			return next;
		}

		public override void Clear()
		{
			base.Clear();
			contour.Clear();
		}

		public override void Copy(IObject source)
		{
			base.Copy(source);
			DisplayVectorsWithContour src = source as DisplayVectorsWithContour;
			if (src == null)
				return;
			scaleSettings.Copy(src.scaleSettings);
			contour.Copy(src.contour);
			lineVectors = src.lineVectors;
			contourLine = src.contourLine;
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			SaveBlock sb = new SaveBlock(bw, ContourFormatVersion, "DisplayVectorsWithContour");
			scaleSettings.Save(bw);
			contour.Save(bw);
			bw.Write(lineVectors);
			bw.Write(contourLine);
			sb.SaveFooter(bw);
		}

		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			RestoreBlock rb = new RestoreBlock(br, ContourFormatVersion, "DisplayVectorsWithContour");
			scaleSettings.Restore(br);
			contour.Restore(br);
			lineVectors = br.ReadBoolean();
			contourLine = br.ReadBoolean();
			rb.RestoreFooter(br);
		}

		/// <summary>
		/// The scale the vectors are drawn with
		/// </summary>
		public ScaleAttribute ScaleAttribute
		{
			get { return scaleSettings; }
		}

		/// <summary>
		/// Gets or sets whether the vectors are drawn as plain lines, without arrow heads
		/// </summary>
		public bool LineVectors
		{
			get { return lineVectors; }
			set
			{
				if (lineVectors == value)
					return;
				lineVectors = value;
				this.OnPropertyValueChanged(this, null);
			}
		}

		/// <summary>
		/// Gets or sets whether the vectors take their colour from the contour over their lengths
		/// </summary>
		public bool ContourLine
		{
			get { return contourLine; }
			set
			{
				if (contourLine == value)
					return;
				contourLine = value;
				this.ColorsUpToDate = false;
				this.OnPropertyValueChanged(this, null);
			}
		}
	}
}
