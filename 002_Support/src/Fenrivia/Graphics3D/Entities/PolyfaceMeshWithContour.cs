using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Polyface mesh that holds a value per vertex and can display it as a contour.
	/// </summary>
	public class PolyfaceMeshWithContour : PolyfaceMeshWithSingleColor, IContourable
	{
		internal const uint ContourFormatVersion = 0x0;

		private Professional.Display.DisplayPolygonsWithContour displayPolygonsWithContour;
		internal bool IsContourShown;
		internal double LastContourValue;

		public PolyfaceMeshWithContour()
		{
			// Until the first contour query, QueriedContourValue returns Graphics3D.NullValue.
			LastContourValue = double.NaN;
			displayPolygonsWithContour = new Professional.Display.DisplayPolygonsWithContour();
			displayPolygonsWithContour.PolygonAttribute = faceAttribute;
			valueArray = new DArray<double>();
			IsContourShown = false;
			AddChild(displayPolygonsWithContour);
		}

		#region public methods
		/// <summary>
		/// Adds a vertex and its value to their arrays in step.
		/// </summary>
		public virtual void AddVertex(Vector3 v, double value)
		{
			base.AddVertex(v);
			valueArray.Add(value);
		}
		/// <summary>
		/// Add vertex that does not have boundary value
		/// </summary>
		public override void AddVertex(Vector3 v)
		{
			// A vertex added without a value gets NaN, so the value array stays as long as the
			// vertex array.
			AddVertex(v, double.NaN);
		}
		/// <summary>
		/// Return the boundary value at specified location
		/// </summary>
		public double GetValueAt(int index)
		{
			return valueArray.GetValue(index);
		}
		/// <summary>
		/// Change the boundary value at specified location
		/// </summary>
		public void SetValueAt(int index, double v)
		{
			valueArray.SetValue(index, v);
			NeedsUpdate = true;
		}
		/// <see cref="EntityBase.UpdateView"/>
		public override void UpdateView(Viewport viewer)
		{
			// The arrays are trimmed and adjusted once after vertices change, before either
			// display path reads them.
			if (vertexArrayChanged)
			{
				ClipArray();
				AdjustArrays();
				vertexArrayChanged = false;
			}
			// With the contour hidden, the mesh draws as a single-colour mesh.
			if (IsContourShown == false)
			{
				base.UpdateView(viewer);
				return;
			}

			// Children are cleared before each contour rebuild, so the polygons are not appended
			// to old ones.
			ClearChildren();
			polygonArray.Clear();
			textArray.Clear();
			if (lightModel == PolyhedronBase.LightingModel.SMOOTH)
			{
				displayPolygonsWithContour.SmoothShade = true;
			}
			else
			{
				displayPolygonsWithContour.SmoothShade = false;
			}
			// show indice of the vertices if necessary
			if (showItemIndices)
			{
				for (int i = 0; i < vertexArray.Count; ++i)
				{
					textArray.AddText(i.ToString(), textAlignment, vertexArray.Array[i]);
				}
			}

			for (int i = 0; i < nFace; ++i)
			{
				int[] v = faceArray.Array[i];
				int[] c = faceColorArray.Array[i];

				for (int j = 0; j < v.Length; j++)
				{
					// The value array is indexed by vertex, as is the vertex array, so AddVertex
					// must keep both the same length.
					displayPolygonsWithContour.AddVertex(vertexArray.Array[v[j]], colorArray[c[j]], valueArray.Array[v[j]]);
				}
				// Each face is closed as one display object, so a pick gives its face index.
				int id = displayPolygonsWithContour.MarkObject();
			}
			NeedsUpdate = true;
		}
		/// <see cref="EntityBase.Query"/>
		public override System.Collections.Generic.List<string> Query(Viewport viewer,
			System.Drawing.Point win, int localPick)
		{
			if (IsContourShown == false)
				return base.Query (viewer, win, localPick);

			// The base query lines come first; the contour value is then appended as "Contour:"
			// followed by the number.
			System.Collections.Generic.List<string> list = base.Query(viewer, win, localPick);

			Vector3 v =  displayPolygonsWithContour.WindowToWorld(viewer, win, localPick);
			double d =  displayPolygonsWithContour.GetContourValue(v, localPick);
			list.Add("Contour:" + d.ToString());
			// Kept so that QueriedContourValue returns the result of the latest contour query.
			LastContourValue = d;
			return list;
		}
		/// <see cref="PolyfaceMeshWithSingleColor.Copy"/>
		public override void Copy(IObject source)
		{
			base.Copy(source);

			// The cast throws when the source is not a PolyfaceMeshWithContour.
			PolyfaceMeshWithContour fm = (PolyfaceMeshWithContour) source;

			IsContourShown = fm.IsContourShown;
			this.Contour.Copy (fm.Contour);
		}
		/// <see cref="PolyfaceMeshWithSingleColor.Save"/>
		public override void Save(System.IO.BinaryWriter bw)
		{
			base.Save(bw);

			// Written after the single-colour block; Restore reads these blocks in the same order.
			SaveBlock sb = new SaveBlock(bw, ContourFormatVersion, version);
			bw.Write(IsContourShown);
			sb.SaveFooter(bw);
		}
		/// <see cref="PolyfaceMeshWithSingleColor.Restore"/>
		public override void Restore(System.IO.BinaryReader br)
		{
			base.Restore(br);
			RestoreBlock rb = new RestoreBlock (br, ContourFormatVersion, version);
			IsContourShown = br.ReadBoolean();
			rb.RestoreFooter(br);
		}
		#endregion

		#region Public properties
		/// <summary>
		/// The value of contour
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public double QueriedContourValue
		{
			get
			{
				return LastContourValue;
			}
		}
		/// <summary>
		/// Indicates whether contour is visiable or not 
		/// </summary>
		[System.ComponentModel.Description("Indicates whether contour is visiable or not ")]
        [System.ComponentModel.Category("Visibility")]
		public bool ShowContour
		{
			get
			{
				return IsContourShown;
			}
			set
			{
				// Setting the same value again raises no update event.
				if (IsContourShown == value)
					return;
				IsContourShown = value;
				TriggersUpdateViewEvent();
			}
		}
		/// <summary>
		/// The contour encapsulate all the contour properties of current instance such as <see cref="Contour.LegendWidth"/> etc.
		/// </summary>
		public Contour Contour
		{
			get
			{
				return displayPolygonsWithContour.Contour;
			}
			set
			{
				displayPolygonsWithContour.Contour = value;
			}
		}
		#endregion
	}
}
