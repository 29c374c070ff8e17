using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;

using Graphics3D.OpenGL;
using Support;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// A screen-anchored panel that shows the colour bars of its contours, one below the other.
	/// Inside the panel, positions are in pixels from its left-bottom corner; each contour writes
	/// its lines of text downward from <see cref="CurrentY"/> and draws its colour bar beside them.
	/// </summary>
	public class Legend : Entity2D
	{
		internal const uint FormatVersion = 0;

		/// <summary>
		/// Pixels of one indent unit, the unit in which contours place their bars and texts.
		/// </summary>
		internal const float IndentUnit = 10f;

		/// <summary>
		/// Pixels between the panel's top edge and the first line of text.
		/// </summary>
		internal const float TopMargin = 5f;

		internal List<object> items;
		internal float spacing;
		internal float currentY;
		internal Text2DAttribute textAttribute;

		/// <summary>
		/// Default constructor: an empty legend.
		/// </summary>
		public Legend()
		{
			items = new List<object>();
			spacing = 10f;
			currentY = 0f;
			textAttribute = new Text2DAttribute();
		}

		/// <summary>
		/// Draws the contours among the items inside the panel.
		/// </summary>
		public override uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque)
		{
			if (!Visible)
				return pickingStart;

			if (pickingStart != 0)
				return DrawForPicking(viewer, pickingStart);

			// Drawn in the same pass as the other screen-anchored entities (see Axes).
			if (EntityBase.MatchesAlphaState(drawOpaque, alpha))
				return base.Draw(viewer, alpha, pickingStart, markPicked, drawOpaque);

			Rect r = GetScreenRect(viewer);
			Depth = -viewer.GetNearPlane();

			GLRender.PushAttributesAndMatrix();
			GLRender.SetupViewport(r);
			GLRender.SetOrthoDepthRange(viewer.GetNearPlane(), viewer.GetFarPlane());

			currentY = (float) r.Height - TopMargin;
			foreach (object item in items)
			{
				Contour contour = item as Contour;
				if (contour != null)
				{
					contour.Render(viewer, this, 0);
					Indent(spacing);
				}
			}

			GLRender.PopAttributesAndMatrix();
			return pickingStart;
		}

		/// <summary>
		/// Sets the text attribute that the next Write uses.
		/// </summary>
		internal void SetAttribute(Text2DAttribute attribute)
		{
			textAttribute = attribute;
		}

		/// <summary>
		/// Writes one line of text at indent units from the left, below the current line, in the
		/// colour and font of the current text attribute, and moves CurrentY below it. Returns the
		/// measures of the font.
		/// </summary>
		internal TextMeasure Write(Viewport viewer, string text, int indent)
		{
			Font font = textAttribute.Font;
			TextMeasure measure = new TextMeasure(viewer, font);
			float lineHeight = measure.LineHeight;

			// Bitmap text is placed by its baseline; a quarter line is left below it for the
			// descenders.
			float baseline = currentY - lineHeight;
			Color color = textAttribute.Color;
			GlApi.Color3ub(color.R, color.G, color.B);
			GLRender.DrawGlText(viewer, new Vector3f(indent * VPToUnitSpaceX(), baseline, (float) LegendOffsetZ), text, font, true);

			currentY = baseline - lineHeight / 4f;
			return measure;
		}

		/// <summary>
		/// Moves CurrentY down by gap pixels.
		/// </summary>
		internal void Indent(float gap)
		{
			currentY -= gap;
		}

		/// <summary>
		/// Pixels per indent unit.
		/// </summary>
		internal float VPToUnitSpaceX()
		{
			return IndentUnit;
		}

		/// <summary>
		/// Height in pixels, from the panel's bottom, of the top of the next line.
		/// </summary>
		internal float CurrentY
		{
			get { return currentY; }
		}

		/// <summary>
		/// Gap in pixels between a caption or footer and the colour bar, and between contours.
		/// </summary>
		internal float Spacing
		{
			get { return spacing; }
		}

		/// <summary>
		/// Depth the legend is drawn at.
		/// </summary>
		internal double LegendOffsetZ
		{
			get { return Depth; }
		}

		/// <summary>
		/// The contours and colour tables shown in the legend.
		/// </summary>
		public List<object> Items
		{
			get { return items; }
		}

		public override void Copy(IObject source)
		{
			base.Copy(source);

			Legend src = (Legend) source;
			items = new List<object>(src.items);
			spacing = src.spacing;
		}

		/// <summary>
		/// Saves the placement, then each item with its type name.
		/// </summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			SaveBlock block = new SaveBlock(bw, FormatVersion, "Legend");
			bw.Write(spacing);
			bw.Write(items.Count);
			foreach (object item in items)
				GBinaryWriter.Write((IObject) item, bw);
			block.SaveFooter(bw);
		}

		/// <summary>
		/// Replaces the items by the saved ones.
		/// </summary>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);

			RestoreBlock block = new RestoreBlock(br, FormatVersion, "Legend");
			spacing = br.ReadSingle();
			items.Clear();
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
				items.Add(GBinaryReader.ReadObject(br));
			block.RestoreFooter(br);
		}
	}
}
