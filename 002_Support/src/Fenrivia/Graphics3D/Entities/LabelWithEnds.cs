/*
 * Draws a dimension-style label between two points: a text label, three line segments and two
 * arrows, each held by its own display child that is rebuilt from scratch on every view update.
 * The label is set up in local coordinates, where the second component runs along the measured
 * span from 0 to its length and the first is the sideways offset set by scaleFactor. These points
 * are then mapped into place by a Transformer3 built from startPoint, endPoint and thirdPoint.
 * Setting StartPoint, EndPoint, ThirdPoint or Text raises an update-view event. The Save and
 * Restore methods must read and write the fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Fenrivia.Graphics3D.Professional;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.Geometry;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Entities
{
	public class LabelWithEnds : Entity
	{
		internal const uint NoFlags2 = 0;
		DisplayLabels labels;
		DisplayLines lines;
		/// <summary>
		/// Arrow head and body sizes are copied, saved and restored with the entity. Arrow vectors
		/// are re-added on every update.
		/// </summary>
		DisplayVectorsWithContour arrows;
		Vector3 startPoint, endPoint;
		/// <summary>
		/// An empty string means the label shows the measured length instead.
		/// </summary>
		string text;
		string unitSuffix;
		/// <summary>
		/// Sideways offset of the label from the measured line. When autoScale is set, UpdateView
		/// overwrites it, and the new value is what Copy and Save then carry.
		/// </summary>
		double scaleFactor;
		bool autoScale;
		/// <summary>
		/// Sets which side the offset goes to. The default (0,-1,0) is used until the property is
		/// set.
		/// </summary>
		Vector3 thirdPoint;
		string format;

		public LabelWithEnds()
			: base()
		{
			labels = new DisplayLabels();
			lines = new DisplayLines();
			arrows = new DisplayVectorsWithContour();
			startPoint = new Vector3();
			endPoint = new Vector3();
			text = "";
			unitSuffix = "m";
			scaleFactor = 1.0f;
			autoScale = false;
			thirdPoint = new Vector3(0, -1, 0);
			format = "F2";

			// The arrows get a fixed scale of 1 with auto-scaling off, so nothing but the vectors
			// given in UpdateView sets their size.
			arrows.LineVectors = false;
			arrows.ScaleAttribute.AutoScaling = false;
			arrows.ScaleAttribute.Scale = 1.0f;
            arrows.ShowArrowHead = true;
            arrows.ArrowBodySize = 30;
            arrows.ArrowSize = new Size(5, 15);
			arrows.ContourLine = false;
			arrows.LineAttribute.Color = Color.Black;
			lines.LineAttribute.Color = Color.Black;
			labels.TextAttribute.FrontMost = true;
            labels.TextAttribute.FontMode = TextAttributeFontMode.Q;

			// The children are added in the order arrows, lines, labels.
			base.AddChild(arrows);
			base.AddChild(lines);
			base.AddChild(labels);
		}

		public override void UpdateView(Viewport viewer)
		{
			base.UpdateView(viewer);
			// The three children are cleared first so that no geometry from an earlier update is
			// left. If the two points are equal, the update returns right after this with nothing
			// drawn.
			arrows.Clear();
			lines.Clear();
			labels.Clear();
			if (startPoint == endPoint)
				return;
			double length = (endPoint - startPoint).Mag();
			if (autoScale)
				scaleFactor = length / 6.0f;
			Vector3 left1 = new Vector3(4.3f * scaleFactor, 0.5f, 0);
			Vector3 left2 = new Vector3(4.3f, 0, 0);
			Vector3 right1 = new Vector3(4.3f * scaleFactor, length, 0);
			Vector3 right2 = new Vector3(4.3f, length, 0);
			Vector3 mid1 = new Vector3(scaleFactor, 0, 0);
			Vector3 mid2 = new Vector3(scaleFactor, length, 0);
			Vector3 vmid1 = new Vector3(scaleFactor, length / 8.0f, 0);
			Vector3 vmid2 = new Vector3(scaleFactor, length / 6.0f, 0);
			Vector3 voff = new Vector3(scaleFactor, length - length / 6.0f, 0);

			Transformer3 t = BuildTransformer();
			// Every local point goes through the same transformer, so the whole figure moves and
			// turns with the three defining points.
			left1 = t.Transform(left1);
			left2 = t.Transform(left2);
			right1 = t.Transform(right1);
			right2 = t.Transform(right2);
			mid1 = t.Transform(mid1);
			mid2 = t.Transform(mid2);
			vmid1 = t.Transform(vmid1);
			vmid2 = t.Transform(vmid2);
			voff = t.Transform(voff);

			if (text == "")
			{
				// Built on each update and not stored in text, so it follows changes in length.
				string autoText = length.ToString(format) + unitSuffix;
				labels.AddText(autoText, labels.TextAttribute.Color, vmid1);
			}
			else
				labels.AddText(text, labels.TextAttribute.Color, vmid1);

            Color col = lines.LineAttribute.Color;
			// Each pair of vertices is closed by MarkObject with the current line colour.
			lines.AddVertex(left1);
			lines.AddVertex(left2);
			int box = lines.MarkObject(col);
			lines.AddVertex(right1);
			lines.AddVertex(right2);
            int cap = lines.MarkObject(col);
			lines.AddVertex(mid1);
			lines.AddVertex(mid2);
            int col2 = lines.MarkObject(col);

			arrows.AddVector(vmid2, mid1 - vmid2);
			arrows.AddVector(voff, mid2 - voff);
		}

		Transformer3 BuildTransformer()
		{
			Transformer3 transform = null;
			Vector3 axis = endPoint - startPoint;
			// Because & binds more loosely than -, the two differences are worked out first and
			// then combined.
			Vector3 perp = thirdPoint - startPoint & endPoint - startPoint;
			Vector3 vest = axis & perp;
			transform = new Transformer3(startPoint, startPoint + vest, endPoint);
			return transform;
		}

		public override List<string> Query(Viewport viewer, Point win, int localPick)
		{
			List<string> info = base.Query(viewer, win, localPick);
			return info;
		}

		public override void ValidateTransformation()
		{
			// All three points are mapped by the same matrix, so the offset side stays consistent
			// with the moved span. This happens before the base call.
			Matrix4 matrix = GetTransformationMatrix();
			startPoint = matrix.TransformCoordinate(startPoint);
			endPoint = matrix.TransformCoordinate(endPoint);
            thirdPoint = matrix.TransformCoordinate(thirdPoint);
			base.ValidateTransformation();
		}

		void ResetState()
		{
		}

		#region *** IObject ***
		public override void Copy(IObject source)
		{
			base.Copy(source);
            // Base state is copied even when the source is another entity type. The fields below
            // are copied only for a LabelWithEnds.
            if (!(source is LabelWithEnds))
                return;
            LabelWithEnds src = source as LabelWithEnds;
            TextAttribute.Copy(src.TextAttribute);
            LineAttribute.Copy(src.LineAttribute);
            startPoint = src.StartPoint;
            endPoint = src.EndPoint;
            thirdPoint = src.ThirdPoint;
            text = src.text;
            unitSuffix = src.unitSuffix;
            autoScale = src.autoScale;
            scaleFactor = src.scaleFactor;
            arrows.ShowArrowHead = src.arrows.ShowArrowHead;
            arrows.ArrowBodySize = src.arrows.ArrowBodySize;
            arrows.ArrowSize = src.arrows.ArrowSize;
            format = src.Format;
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			SaveBlock block = new SaveBlock(bw, 128, "LabelWithEnds");
			TextAttribute.Save(bw);
			LineAttribute.Save(bw);
			startPoint.Save(bw);
			endPoint.Save(bw);
			thirdPoint.Save(bw);
			bw.Write(text);
			bw.Write(unitSuffix);
			bw.Write(autoScale);
			bw.Write(scaleFactor);
			bw.Write(arrows.ShowArrowHead);
			bw.Write(arrows.ArrowBodySize);
			bw.Write(arrows.ArrowSize.Width);
			bw.Write(arrows.ArrowSize.Height);
			bw.Write(format);
			block.SaveFooter(bw);
		}

		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			RestoreBlock block = new RestoreBlock(br, 129, "LabelWithEnds");
			TextAttribute.Restore(br);
			LineAttribute.Restore(br);
			startPoint.Restore(br);
			endPoint.Restore(br);
			thirdPoint.Restore(br);
			text = br.ReadString();
			unitSuffix = br.ReadString();
			autoScale = br.ReadBoolean();
			scaleFactor = br.ReadDouble();
            arrows.ShowArrowHead = br.ReadBoolean();
			arrows.ArrowBodySize = br.ReadInt32();
			// C# evaluates arguments left to right, so width is read before height, which matches
			// the order in Save.
			arrows.ArrowSize = new Size(br.ReadInt32(), br.ReadInt32());
			format = br.ReadString();
			block.RestoreFooter(br);
		}
		#endregion

		#region *** Attribute ***
		public string Format
		{
			get { return format; }
			set
			{
				// Changing the format does not trigger an update event. The new format shows up at
				// the next UpdateView.
				if (format == value)
					return;
				format = value;
			}
		}

		public TextAttribute TextAttribute { get { return labels.TextAttribute; } }
		public LineAttribute LineAttribute { get { return lines.LineAttribute; } }
		public Vector3 StartPoint
		{
			get { return startPoint; }
			set
			{
				// The equality check skips the update event when the value is unchanged. The
				// EndPoint, ThirdPoint and Text setters work the same way.
				if (startPoint == value)
					return;
				startPoint = value;
				TriggersUpdateViewEvent();
			}
		}
		public Vector3 EndPoint
		{
			get { return endPoint; }
			set
			{
				if (endPoint == value)
					return;
				endPoint = value;
				TriggersUpdateViewEvent();
			}
		}
		public Vector3 ThirdPoint
		{
			get { return thirdPoint; }
			set
			{
                if (thirdPoint == value)
					return;
				thirdPoint = value;
				TriggersUpdateViewEvent();
			}
		}
		public bool ShowBackground
		{
			get { return labels.TextAttribute.ShowBackground; }
			set { labels.TextAttribute.ShowBackground = value; }
		}
		public Color BackColor
		{
            get { return labels.TextAttribute.BackColor; }
            set { labels.TextAttribute.BackColor = value; }
		}
		public string Text
		{
			get { return text; }
			set
			{
				if (text == value)
					return;
				text = value;
				TriggersUpdateViewEvent();
			}
		}
		#endregion
	}
}
