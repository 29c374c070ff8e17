/*
 * Keeps one scalar value per mesh vertex next to the triangle geometry and, when the contour is
 * enabled, draws the mesh through a contour polygon display that gets a position, a normal and a
 * value at each triangle corner. UpdateView rebuilds that display from the vertex, face, normal
 * and value arrays. Query converts a pick to a world point and reads the interpolated value there.
 * AddIsoLines and AddIsoLinesAt walk every triangle edge for a series of levels to build iso-line
 * segments and one label per level. Save and Restore write the enabled flag and the Contour
 * settings after the base mesh data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{

	/// <summary>
	/// Contour consisted of triangle mesh with single color and linear interpolated value
	/// </summary>
	public class TriMeshWithContour : TriMeshWithSingleColor, IContourable
	{
		/// <summary>
		/// Passed to both SaveBlock and RestoreBlock, so the value written must match the one
		/// expected on restore.
		/// </summary>
		internal const uint MeshDefaultFlags = 0;
		internal DisplayPolygonsWithContour PolygonDisplay;
		internal bool ContourEnabled;
		/// <summary>
		/// Holds the last value found by Query; it is NaN until a contour query has run.
		/// </summary>
		internal double LastContourValue;
		/// <summary>
		/// Used by both iso-line builders as the color of every segment and every level label.
		/// </summary>
		internal Color ContourColor;


		internal bool IsoEnabled; // show iso-lines
		internal bool IsoPending;
		/// <summary>
		/// Receives one text label per iso level, placed at the first segment found for that level.
		/// </summary>
		internal Fenrivia.Graphics3D.Professional.Display.DisplayLabels ContourLabels;
		internal DisplayLines IsoLines;
		internal DisplayLabels IsoLabels;

		/// <summary>
		/// One value per vertex
		/// </summary>
		internal DArray<double> m_DArray;

		internal Color IsoColor;
		internal double IsoStart;
		internal double IsoStep;

		/// <summary>
		/// Constructor
		/// </summary>
		public TriMeshWithContour ()
		{
			// NaN lets QueriedContourValue be told apart from a real result before any query.
			LastContourValue = double.NaN;
			ContourColor = Color.White;
			IsoColor = Color.Black;

			PolygonDisplay = new DisplayPolygonsWithContour ();
			PolygonDisplay.PolygonAttribute = this.PolygonAttribute;
			m_DArray = new DArray<double>();
			ContourEnabled = false;
			// The contour display, the iso-line display and the label display are all children, so
			// each is drawn with the entity.
			this.AddChild (PolygonDisplay);

			IsoLines = new DisplayLines ();
			this.AddChild (IsoLines);

			ContourLabels = new DisplayLabels ();
			// PlaneView font mode is applied to the level labels.
			ContourLabels.TextAttribute.FontMode = TextAttributeFontMode.PlaneView;
			this.AddChild (ContourLabels);
		}

		/// <summary>
		/// Add one vertex (for input)
		/// </summary>
		/// <param name="v"></param>
		/// <param name="value"></param>
		public virtual void AddVertex(Vector3 v,double value)
		{
			base.AddVertex (v);
			// Every vertex added through either overload gets a value at the same index, which
			// UpdateView and the iso-line builders read by vertex number.
			m_DArray.Add (value);
		}

		/// <summary>
		/// Add one vertex (for input
		/// </summary>
		/// <param name="v"></param>
		public override void AddVertex(Vector3 v)
		{
			// A vertex added without a value gets 0.0, so the value array stays the same length as
			// the vertex list.
			AddVertex (v, 0.0);
		}

		/// <summary>
		/// Get value at index
		/// </summary>
		/// <param name="index"></param>
		public double GetValueAt(int index)
		{
			return m_DArray.GetValue (index);
		}

		/// <summary>
		/// Set value at index
		/// </summary>
		/// <param name="index"></param>
		/// <param name="v"></param>
		public void SetValueAt(int index, double v)
		{
			m_DArray.SetValue (index, v);
			// Marks the entity so the next UpdateView rebuilds the contour display with the new
			// value.
			this.NeedsUpdate = true;
		}

		/// <summary>
		/// Update single color line
		/// </summary>
		/// <param name="viewer"></param>
		public override void UpdateView (Viewport viewer)
		{
			// Clipping and averaged normals are refreshed before the contour check, so both the
			// plain path and the contour path draw with current normals; clearing the flag limits
			// this work to once per change.
			if (m_clipNormal) {
				ClipArray ();
				CalculateAveragedNormalsByAngle ();
				this.m_clipNormal = false;
			} 

			if (ContourEnabled == false) {
				base.UpdateView (viewer);
				return;
			}
			// The iso-line and label displays are taken out before ClearChildren and added back at
			// the end, so the clear leaves them alone and the iso-lines built by ShowIso remain
			// after a rebuild.
			RemoveChild (IsoLines);
			RemoveChild (ContourLabels);
			ClearChildren ();

			// The face mapping list is rebuilt in step with the display objects below, so it is
			// emptied first.
			m_DMappingList.Clear ();
			m_DTexts.Clear ();
			if (m_shadeMode != ShadeMode.Flat) {
				PolygonDisplay.SmoothShade = true;
			} else {
				PolygonDisplay.SmoothShade = false;
			}

			// When vertex display is on, each vertex is labelled with its index number.
			if (isVertex) {
				for (int i = 0; i < m_Points.Count; i++) {
					m_DTexts.AddText (i.ToString(), m_vertextTextAttr, m_Points.Array[i]);
				}
			}

			// idx walks pIndices three entries per face; for example, face 2 reads pIndices[6],
			// [7] and [8], takes normals from pIndices_match[2, 0..2] and takes each corner's
			// value from m_DArray at that corner's vertex index.
			int idx = 0;
			for (int i = 0; i < nFace; i++) {
				PolygonDisplay.AddVertex (m_Points.Array [pIndices.Array[idx]], m_Normals [pIndices_match [i, 0]], m_DArray.Array [pIndices.Array [idx]]);
				idx++;

				PolygonDisplay.AddVertex (m_Points.Array [pIndices.Array[idx]], m_Normals [pIndices_match [i, 1]], m_DArray.Array [pIndices.Array [idx]]);
				idx++;

				PolygonDisplay.AddVertex (m_Points.Array [pIndices.Array[idx]], m_Normals [pIndices_match [i, 2]], m_DArray.Array [pIndices.Array [idx]]);
				idx++;

				// MarkObject closes one triangle, and the matching face index is stored so a
				// picked display object can be traced back to its mesh face.
				var be = PolygonDisplay.MarkObject ();
				m_DMappingList.Add (i);
			}

			AddChild (IsoLines);
			AddChild (ContourLabels);
			this.NeedsUpdate = false;
		}

		/// <summary>
		/// Display picking information
		/// </summary>
		/// <param name="viewer"></param>
		/// <param name="win"></param>
		/// <param name="localPick"></param>
		/// <returns></returns>
		public override List<string> Query (Viewport viewer, System.Drawing.Point win, int localPick)
		{
			if (ContourEnabled == false) {
				return base.Query (viewer, win, localPick);
			}

			// The base pick text comes first; then the window point is turned into a world point
			// on the picked triangle and the value interpolated there is appended and kept for
			// QueriedContourValue.
			var list = base.Query (viewer, win, localPick);
			var wpt = this.PolygonDisplay.WindowToWorld (viewer, win, localPick);
			var ctv = this.PolygonDisplay.GetContourValue (wpt, localPick);
			list.Add (" v = " + ctv.ToString ());
			LastContourValue = ctv;
			return list;
		}

		/// <summary>
		/// Get queried value (result of query)
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public double QueriedContourValue { get { return LastContourValue; } }

		/// <summary>
		/// get or set whether iso-lines are visible or not
		/// </summary>
		[System.ComponentModel.Browsable (true), System.ComponentModel.Description ("Gets or set whether iso-lines are visible or not")]
		public bool ShowIso
		{
			get { return this.IsoEnabled; }
			set {
				if (IsoEnabled == value)
					return;
				// Iso-lines are cleared on every change and rebuilt only when turned on, so values
				// changed later through SetValueAt reach the iso-lines only when ShowIso is
				// switched off and on again.
				IsoEnabled = value;
				IsoLines.Clear ();
				if (IsoEnabled == true) {
					AddIsoLines (IsoLines);
				}
				this.TriggersRenderEvent (this, null);
			}
		}

		/// <summary>
		/// Gets or sets values indicate whether show contourable or not
		/// </summary>
		[System.ComponentModel.Description ("Indicates whether contour is visiable or not "), System.ComponentModel.Category ("Visibility")]
		public bool ShowContour
		{
			get {return ContourEnabled; }
			set { 
				// Setting the current value does nothing; a real change raises the update-view
				// event so UpdateView rebuilds the display.
				if (ContourEnabled == value)
					return;
				ContourEnabled = value;
				TriggersUpdateViewEvent ();
			}
		}

		/// <summary>
		/// Gets or sets contour property of a contour mesh entity
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public Contour Contour
		{
			get { return this.PolygonDisplay.Contour; }
			set { this.PolygonDisplay.Contour = value; }
		}

		/// <summary>
		/// Copy another TriMeshWitghContour
		/// </summary>
		/// <param name="source"></param>
		public override void Copy(IObject source)
		{
			base.Copy (source);
			// The cast throws if source is of another type, after base.Copy has already run.
			TriMeshWithContour lns = (TriMeshWithContour)source;
			this.ContourEnabled = lns.ContourEnabled;
			this.PolygonDisplay.Contour.Copy (lns.Contour);
		}

		/// <summary>
		/// save binary
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);
			// Write order is header, enabled flag, Contour block, footer; Restore reads the same
			// fields in the same order.
			SaveBlock sb = new SaveBlock (bw, MeshDefaultFlags, "TriMeshWithContour");
			bw.Write (this.ContourEnabled);
			PolygonDisplay.Contour.Save (bw);
			sb.SaveFooter (bw);
		}

		/// <summary>
		/// Restore from binary file
		/// </summary>
		/// <param name="br"></param>
		public override void Restore(BinaryReader br)
		{
			base.Restore (br);
			RestoreBlock rb = new RestoreBlock (br, MeshDefaultFlags, "TriMeshWithContour");
			this.ContourEnabled = br.ReadBoolean ();
			PolygonDisplay.Contour.Restore (br);
			rb.RestoreFooter (br);
		}

		internal void AddIsoLines(DisplayLines dlines)
		{
			// Only the labels are cleared here; the caller clears the line display, as ShowIso
			// does before calling.
			this.ContourLabels.Clear ();
			if (this.m_DArray.Count == 0)
				return;

			// One pass finds the smallest and largest vertex values.
			double vmax = double.MinValue, vmin = double.MaxValue;
			int nCountour = 10; // how many iso-lines to display
			int m;
			for (int i = 0; i < this.m_DArray.Count; i++) {
				if (vmax < m_DArray.Array [i])
					vmax = m_DArray.Array [i];
				if (vmin > m_DArray.Array [i])
					vmin = m_DArray.Array [i];
			}
			// Levels run upward from the ceiling of the minimum in ten equal steps; for values
			// between 0.3 and 9.7 the bounds are 1 and 9, dv is 0.8 and the levels are 1, 1.8, up
			// to 8.2.
			double vMinFloor = Math.Ceiling (vmin);
			double vMaxCell = Math.Floor (vmax);
			double dv = (vMaxCell - vMinFloor) / nCountour;

			// iso-contour
			for (int j = 0; j < nCountour; j++) {
				double contourV = dv * j + vMinFloor;
				m = 0;
				bool hasLabel = false;
				for (int i = 0; i < this.nFace; i++) {
					// m advances three entries per face through Faces, so face i uses Faces[3i] to
					// Faces[3i+2].
					int[] globalIndex = new int[] { Faces [m], Faces [m + 1], Faces [m + 2] };
					double[] triValue = new double[] { m_DArray.Array [globalIndex [0]], m_DArray.Array [globalIndex [1]], m_DArray.Array [globalIndex [2]] };
					m += 3;
					Vector3 p1 = Vector3.Zero, p2 = Vector3.Zero;
					bool hasLine = false;
					for (int k = 0; k < 3; k++) {
						int knext = (k + 1) % 3;
						// Edges whose two end values are equal are skipped, which also keeps the
						// division below from dividing by zero.
						if (triValue [knext] != triValue [k])
						{
							// A product of zero or less means the level lies between the edge's
							// end values, ends included.
							if ((contourV - triValue [k]) * (contourV - triValue [knext]) <= 0.0)
							{
								// w is the fraction of the way from corner k to corner knext; with
								// end values 2 and 6 and level 3, w is (3 - 2) / (6 - 2) = 0.25.
								double w = (contourV - triValue[k]) / (triValue[knext] - triValue[k]);
								if (w >= 0.0)
								{
									// A second crossing moves the earlier point into p2, so after
									// the edge loop p1 and p2 hold the last two crossings.
									if (hasLine == true)
										p2 = p1;
									p1 = new Vector3(this.Vertices[globalIndex[k]], this.Vertices[globalIndex[knext]], w);
									hasLine = true;
								}
							}
						}
					}
					if (hasLine == true) {
						dlines.AddVertex (p1);
						dlines.AddVertex (p2);
						var handle = dlines.MarkObject (this.ContourColor);
						// Only the first segment of each level gets a label.
						if (hasLabel == false) {
							ContourLabels.AddText (contourV.ToString(), ContourColor, p1);
							hasLabel = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// generate iso-lines
		/// </summary>
		/// <param name="maxValue"></param>
		/// <param name="minValue"></param>
		/// <param name="step"></param>
		/// <param name="dlines"></param>
		internal void AddIsoLinesAt(double maxValue, double minValue, double step, DisplayLines dlines)
		{
			// Unlike AddIsoLines, this method clears the line display itself.
			dlines.Clear ();
			if (this.m_DArray.Count == 0)
				return;

			// The level count is the floor of range over step; with maxValue 10, minValue 0 and
			// step 3 it is 3, giving levels 0, 3 and 6.
			double nCountour = Math.Floor ((maxValue - minValue) / step);
			int m;
			// iso-contour
			for (int j = 0; j < nCountour; j++) {
				double contourV = step * j + minValue;
				m = 0;
				bool hasLabel = false;
				for (int i = 0; i < this.nFace; i++) {
					int[] globalIndex = new int[] { Faces [m], Faces [m + 1], Faces [m + 2] };
					double[] triValue = new double[] { m_DArray.Array [globalIndex [0]], m_DArray.Array [globalIndex [1]], m_DArray.Array [globalIndex [2]] };
					m += 3;
					Vector3 p1 = Vector3.Zero, p2 = Vector3.Zero;
					bool hasLine = false;
					for (int k = 0; k < 3; k++) {
						int knext = (k + 1) % 3;
						if (triValue [knext] != triValue [k])
						{
							if ((contourV - triValue [k]) * (contourV - triValue [knext]) <= 0.0)
							{
								double w = (contourV - triValue[k]) / (triValue[knext] - triValue[k]);
								if (w >= 0.0)
								{
									// The crossing search and segment output below follow the same
									// steps as AddIsoLines.
									if (hasLine == true)
										p2 = p1;
									p1 = new Vector3(this.Vertices[globalIndex[k]], this.Vertices[globalIndex[knext]], w);
									hasLine = true;
								}
							}
						}
					}
					if (hasLine == true) {
						dlines.AddVertex (p1);
						dlines.AddVertex (p2);
						var handle = dlines.MarkObject (this.ContourColor);
						if (hasLabel == false) {
							ContourLabels.AddText (contourV.ToString(), ContourColor, p1);
							hasLabel = true;
						}
					}
				}
			}
		}
	}
}
