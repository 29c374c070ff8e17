/*
 * Renders a polyface mesh through one display-polygon child and adds a single mesh color that is
 * saved, restored and copied alongside the base mesh data. UpdateView lets the base class
 * regenerate first and then feeds every face's vertices, with per-corner colors, into that child,
 * closing each face with the single color. Save and Restore append one versioned block after the
 * base data, so the two must stay in the same order. The conversion method builds a textured mesh
 * from the same geometry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Polyface mesh with single color. 
    /// </summary>
    /// <remarks>
    /// See also <seealso cref="PolyfaceMeshWithContour"/> and <seealso cref="PolyfaceMeshWithTexture"/>
    /// </remarks>
	public class PolyfaceMeshWithSingleColor : PolyfaceMeshBase
	{
		internal const uint FormatVersion = 0x0;
		/// <summary>
		/// Holds the color of current instance
		/// </summary>
		internal Color SingleColor = Color.Black;

        /// <summary>
        /// Default constructor
        /// </summary>
		public PolyfaceMeshWithSingleColor()
		{
			// UpdateView casts this field back to DisplayPolygons, so it must keep this type.
			displayPolygons = new Professional.Display.DisplayPolygons();
			AddChild(displayPolygons);
		}

		#region Public methods
        /// <summary>
        /// Regenerates the display list of current instance
        /// </summary>
		public override void UpdateView(Viewport viewer)
		{
			base.UpdateView(viewer);
			Professional.Display.DisplayPolygons polys = displayPolygons as  Professional.Display.DisplayPolygons;

			// Per-corner colors come from the two-dimensional faceColorIndices table in this
			// branch, or from each face's own index array in the other.
			if (useVertexColor)
			{
				for (int i = 0; i < nFace; ++i)
				{
					int[] v = faceArray.Array[i];
					for (int j = 0; j < v.Length; j++)
					{
						// For face 3 with vertices {4,7,9}, corner 1 takes vertex 7 and the color
						// at faceColorIndices[3,1].
						polys.AddVertex(vertexArray.Array[v[j]], colorArray[faceColorIndices[i, j]]);
					}
                    // Closing each face as its own object gives one display object per face, in
                    // face order.
                    polys.MarkObject(SingleColor);
				}
			}
			else
			{
				for (int i = 0; i < nFace; ++i)
				{
					int[] v = faceArray.Array[i];
					int[] c = faceColorArray.Array[i];
					for (int j = 0; j < v.Length; j++)
					{
						polys.AddVertex(vertexArray.Array[v[j]],  colorArray[c[j]]);
					}
					polys.MarkObject(SingleColor);
				}
			} // useVertexColor
		}
		/// <summary>
		/// Add a polyface to current instance
		/// </summary>
		public virtual void AddPolyface(int[] vertexIndices)
		{
			base.AddPolyface(vertexIndices);
		}
		/// <summary>
		/// Returns an instance of <see cref="PolyfaceMeshWithTexture"/>
		/// </summary>
		/// <returns>An instance of <see cref="PolyfaceMeshWithTexture"/></returns>
		public PolyfaceMeshWithTexture ToPolyfaceMeshWithTexture()
		{
			PolyfaceMeshWithTexture textured = new PolyfaceMeshWithTexture();

			textured.faceArray.Copy(faceArray);
			textured.vertexArray.Copy(vertexArray);

			textured.textAlignment = textAlignment;
			textured.textColor = textColor;
			textured.textArray.TextAttribute.Copy(textArray.TextAttribute);

			// Each array is copied only if the new textured mesh has already created it.
			if (textured.normalArray != null)
				textured.normalArray.Copy(normalArray);
			if (textured.valueArray != null)
				textured.valueArray.Copy(valueArray);
			if (textured.faceNormalArray != null)
				textured.faceNormalArray.Copy(faceNormalArray);
			
			textured.lightModel = lightingModel;
			textured.faceAttribute.Copy(faceAttribute);

			// One default texture coordinate per vertex pairs with tcIndices below, which copies
			// faceArray, so a face {4,7,9} reads coordinates 4, 7 and 9.
			for (int i = 0; i < vertexArray.Count; ++i)
			{
				textured.textureCoord.Add(new Vector2f());
			}
			textured.tcIndices.Copy(faceArray);
			return textured;
		}
		/// <see cref="PolyfaceMeshBase.Copy"/>
		public override void Copy(IObject source)
		{
			base.Copy(source);
			// A source of a more basic mesh type copies only the base data and keeps this
			// instance's color.
			if (!(source is PolyfaceMeshWithSingleColor))
				return;

			PolyfaceMeshWithSingleColor s = (PolyfaceMeshWithSingleColor) source;

			SingleColor = s.SingleColor;
		}
		/// <summary>
		/// See <see cref="PolyfaceMeshBase.Save"/>
		/// </summary>
        public override void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);

            // Restore reads the color in this same position, right after the base data.
            SaveBlock sb = new SaveBlock(bw, FormatVersion, version);
            IO.GBinaryWriter.Write(SingleColor, bw);

            sb.SaveFooter(bw);
        }
        /// <see cref="PolyfaceMeshBase.Restore"/>
        public override void Restore(System.IO.BinaryReader br)
        {
            base.Restore(br);

			RestoreBlock rb =  new RestoreBlock(br, FormatVersion, version);
            SingleColor = IO.GBinaryReader.ReadColor(br);
			rb.RestoreFooter(br);
        }
		#endregion

		#region Public properties
        /// <summary>
        /// The color of this instance
        /// </summary>
		[System.ComponentModel.Description("The color of current instance")]
        [System.ComponentModel.Category("Appearance")]
		public virtual Color Color
		{
			get
			{
				return SingleColor;
			}
			set
			{
				// Assigning an unchanged color returns early, so no update event is raised.
				if (SingleColor == value)
					return;

				SingleColor = value;
				TriggersUpdateViewEvent();
			}
		}
		#endregion
	} // PolyfaceMeshWithSingleColor
}
