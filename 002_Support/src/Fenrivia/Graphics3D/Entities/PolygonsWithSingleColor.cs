using System;
using System.ComponentModel;
using System.Drawing;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.IO;
using System.IO;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Defines a group of polygons which are dipsplayed with single color
	/// </summary>
	public class PolygonsWithSingleColor:PolygonsBase
	{
		internal const uint SingleColorFormatVersion = 0u;

		/// <summary>
		/// Color
		/// </summary>
		internal Color 		singleColor = Color.Black;

		/// <summary>
		/// Initializes a new instance of PolygonsWithSingleColor
		/// </summary>
		public PolygonsWithSingleColor():base()
		{
			this.DisplayBase = new DisplayPolygons();
			this.AddChild(DisplayBase);
		}

		/// <summary>
		/// Draw the content of current instance using display list
		/// </summary>
		/// <param name="viewer">Viewport to draw to</param>
		public override void UpdateView(Viewport viewer)
		{
			// The base update runs before the vertices for each object are added to the display
			// list.
			base.UpdateView(viewer);
			DisplayPolygons dply = (DisplayPolygons)DisplayBase;
			for (int i = 0; i < this.nObject; i += 1)
			{
				int startIndex = this.GetObjectStart(i);
				int endIndex = this.GetObjectEnd(i);
				// add vertex list
				for (int j = startIndex; j <= endIndex; j += 1) dply.AddVertex(VertexData.Array[j]);
				// current color of displaypolygons
				int id = dply.MarkObject(this.singleColor);
			}
		}

		/// <summary>
		/// Adds a object to current instane
		/// </summary>
		public new void MarkObject()
		{
			// Closes the object currently being built; the vertices added since the last close
			// become one polygon.
			this.CloseObject();
		}


		/// <summary>
		/// Copies another object of PolygonsWithSingleColor to current instance
		/// </summary>
		/// <param name="source">the object to be copied</param>
		public override void Copy(IObject source)
		{
			base.Copy(source);
			PolygonsWithSingleColor p = (PolygonsWithSingleColor)source;
			this.singleColor = p.singleColor;
		}

		/// <summary>
		/// Saves the content of current instance to a binary writer
		/// </summary>
		/// <param name="bw">the binary stream to be written</param>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			SaveBlock block = new SaveBlock(bw, 0x00000000, "Geometry.Entities.PolygonsWithSingleColor");

			// Only the colour is written here, after the base block, and Restore reads it back in
			// the same place.
			GBinaryWriter.Write(this.singleColor, bw);
			block.SaveFooter(bw);
		}

		/// <summary>
		/// Restores the information written previously in a binary stream
		/// </summary>
		/// <param name="br">the binary stream written</param>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			RestoreBlock block = new RestoreBlock(br, 0x00000000, "Geometry.Entities.PolygonsWithSingleColor");
			this.singleColor = GBinaryReader.ReadColor(br);
			block.RestoreFooter(br);
		}

		#region attribute

		/// <summary>
		/// Gets or sets the color of current instance
		/// </summary>
		[Category("Appearance"),
		Description("The color of current instance")]
		public virtual Color Color
		{
			get { return this.singleColor; }
			set 
			{
				// Setting the same colour again does not raise an update.
				if (this.singleColor == value) return;
				this.singleColor = value; 
				this.TriggersUpdateViewEvent();
			}
		}
		#endregion
	}
}
