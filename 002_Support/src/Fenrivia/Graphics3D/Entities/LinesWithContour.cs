using System;
using System.Collections.Generic;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Contour consisted of lines with single color and linear interpolated value
	/// </summary>
	public class LinesWithContour : LinesWithSingleColor, IContourable
	{
		internal const uint LinesDefaultFlags = 0;
		internal DisplayLinesWithContour LineDisplay;
		internal bool ContourEnabled;
		internal double LastContourValue;
		/// <summary>
		/// One value per vertex
		/// </summary>
		internal DArray<double> m_DArray;

		/// <summary>
		/// Constructor
		/// </summary>
		public LinesWithContour()
		{
			// NaN marks that no contour pick has happened yet.
			LastContourValue = double.NaN;

			LineDisplay = new DisplayLinesWithContour ();
			LineDisplay.LineAttribute = this.LineAttribute;
			ShowVertex = false;
			// The value list must stay parallel to the vertex list: every vertex added here also
			// adds one value.
			m_DArray = new DArray<double> ();

			ContourEnabled = false;

			this.AddChild (LineDisplay);
		}

		/// <summary>
		/// Add one vertex with value
		/// </summary>
		/// <param name="v"></param>
		/// <param name="value"></param>
		public virtual void AddVertex(Vector3 v, double value)
		{
			base.AddVertex (v);
			m_DArray.Add (value);
		}

		/// <summary>
		/// Add one vertex with value
		/// </summary>
		/// <param name="v"></param>
		public override void AddVertex(Vector3 v)
		{
			// Plain vertices get value 0, so contours still have a value for every point.
			AddVertex (v, 0);
		}


		/// <summary>
		/// Get value at index
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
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
			this.NeedsUpdate = true;
		}

		/// <summary>
		/// Update other properties for speed up display
		/// </summary>
		/// <param name="viewer"></param>
		public override void UpdateView (Viewport viewer)
		{
			// With contours off, normal line display is used and the contour children are left
			// untouched.
			if (ContourEnabled == false) {
				base.UpdateView (viewer);
				return;
			}

			// remove object self display
			ClearChildren ();

			ClipArray ();
			m_DTexts.Clear ();

			if (this.isVertex) {
				for (int i = 0; i < m_Points.Count; i++) {
					m_DTexts.AddText (i.ToString(), this.vertextTextAttr, m_Points.Array[i]);
				}
			}

			// Each polyline's indices pick both the point and its value, so the value array must
			// be as long as the point array.
			for (int i = 0; i < nLine; i++) {
				var idx = lineArray.Array[i];
				for (int j = 0; j < idx.Length; j++) {
					LineDisplay.AddVertex (m_Points.Array [idx[j]], m_DArray.Array [idx [j]]);
				}
				var handle = LineDisplay.MarkObject ();
			}

			this.NeedsUpdate = false;
		}

		/// <summary>
		/// Display picking information
		/// </summary>
		/// <param name="viewer"></param>
		/// <param name="win"></param>
		/// <param name="localPick"></param>
		/// <returns></returns>
		public override System.Collections.Generic.List<string> Query (Viewport viewer, System.Drawing.Point win, int localPick)
		{
			if (ContourEnabled == false) {
				return base.Query (viewer, win, localPick);
			}

			// Adds the value interpolated at the picked point and keeps it for
			// QueriedContourValue.
			var list = base.Query (viewer, win, localPick);
			var wpt = this.LineDisplay.WindowToWorld (viewer, win, localPick);
			var ctv = this.LineDisplay.GetContourValue (wpt, localPick);
			list.Add (" v = " + ctv.ToString ());
			LastContourValue = ctv;
			return list;
		}

		/// <summary>
		/// Gets queried value (result of query)
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public double QueriedContourValue { get { return LastContourValue; } }

		/// <summary>
		/// Gets or sets values indicate whether show contourable or not
		/// </summary>
		[System.ComponentModel.Category ("Visibility"), System.ComponentModel.Description ("Indicates whether contour is visiable or not ")]
		public bool ShowContour
		{
			get {return ContourEnabled; }
			set { 
				// Skipping when unchanged avoids a needless rebuild event.
				if (ContourEnabled == value)
					return;
				ContourEnabled = value;
				TriggersUpdateViewEvent ();
			}
		}

		/// <summary>
		/// Copy another LineWithContour
		/// </summary>
		/// <param name="source"></param>
		public override void Copy(IObject source)
		{
			base.Copy (source);

			var lns = (LinesWithContour)source;
			this.ContourEnabled = lns.ContourEnabled;
			this.Contour.Copy (lns.Contour);
		}

		/// <summary>
		/// Save in binary format
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);
			SaveBlock sb = new SaveBlock (bw, LinesDefaultFlags, "LinesWithContour");
			bw.Write (ContourEnabled);
			sb.SaveFooter (bw);
		}

		/// <summary>
		/// Restore from binary format
		/// </summary>
		/// <param name="br"></param>
		public override void Restore(BinaryReader br)
		{
			base.Restore (br);
			RestoreBlock rb = new RestoreBlock (br, LinesDefaultFlags, "LinesWithContour");
			ContourEnabled = br.ReadBoolean ();
			rb.RestoreFooter (br);
		}

		/// <summary>
		/// Gets or sets contour property of a contour line entity
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public Contour Contour
		{
			get { return this.LineDisplay.Contour; }
			set { this.LineDisplay.Contour = value; }
		}


	}
}
