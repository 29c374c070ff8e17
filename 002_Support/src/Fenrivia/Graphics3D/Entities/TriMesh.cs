using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Triangle mesh with one colour per face, kept in faceColors parallel to the triangle list.
	/// </summary>
	public class TriMesh : TriMeshBase
	{
		internal const uint MeshDefaultFlagsValue = 0;

		/// <summary>
		/// Constructor
		/// Initialize display list
		/// </summary>
		public TriMesh ()
		{
			faceDisplay = new DisplayPolygons ();
			this.AddChild (faceDisplay);
			faceColors = new DArray<Color>();
		}

		/// <summary>
		/// Add one triangle with black color
		/// </summary>
		/// <param name="vertex1"></param>
		/// <param name="vertex2"></param>
		/// <param name="vertex3"></param>
		/// <returns></returns>
		public override int AddTriangle (int vertex1, int vertex2, int vertex3)
		{
			// Triangles added without a colour default to black, so faceColors keeps one entry per
			// face.
			return AddTriangle (vertex1, vertex2, vertex3, Color.Black);
		}

		/// <summary>
		/// Add one triangle with color
		/// </summary>
		/// <param name="vertex1"></param> vertex1 index of point
		/// <param name="vertex2"></param> vertex2 index of point
		/// <param name="vertex3"></param> vertex3 index of point
		/// <param name="color"></param>
		/// <returns></returns>
		public virtual int AddTriangle(int vertex1, int vertex2, int vertex3, Color color)
		{
			// The colour is added before the base call; if that call throws, the colour list ends
			// up one longer than the faces.
			faceColors.Add (color);
			return base.AddTriangle (vertex1, vertex2, vertex3);
		}

		/// <summary>
		/// Gets color of a triangle specified by index
		/// </summary>
		/// <param name="localObject"></param>
		/// <returns></returns>
		public Color GetColor(int localObject)
		{
			return faceColors.GetValue (localObject);
		}

		/// <summary>
		/// Set color of a traianlge specified by index
		/// </summary>
		/// <param name="localObject"></param>
		/// <param name="col"></param>
		public void SetColorAt(int localObject, Color col)
		{
			faceColors.SetValue (localObject, col);
		}

		/// <summary>
		/// Update hte view in advance of rendereng for speed up
		/// </summary>
		/// <param name="viewer"></param>
		public override void UpdateView (Viewport viewer)
		{
			// The base update runs first; each face is then sent as three points with their
			// matched normals and marked with its own colour.
			base.UpdateView (viewer);

			DisplayPolygons p = faceDisplay as DisplayPolygons;

			int vCount = 0;
			for (int i = 0; i < nFace; i++) {
				p.AddVertex (m_Points.Array [pIndices.Array [vCount]], m_Normals [pIndices_match [i, 0]]);
				vCount++;

				p.AddVertex (m_Points.Array [pIndices.Array [vCount]], m_Normals [pIndices_match [i, 1]]);
				vCount++;

				p.AddVertex (m_Points.Array [pIndices.Array [vCount]], m_Normals [pIndices_match [i, 2]]);
				vCount++;

				int addf = p.MarkObject (faceColors.Array[i]);
			}
		}

		/// <summary>
		/// Display pick information
		/// </summary>
		/// <param name="viewer"></param>
		/// <param name="win"></param>
		/// <param name="localPick"></param>
		/// <returns></returns>
		public override List<string> Query (Viewport viewer, Point win, int localPick)
		{
			List<string> list = base.Query (viewer, win, localPick);
			list.Add ("Mesh index = " + localPick.ToString ());
			// Remembers the picked face index for later use.
			m_queried_object = localPick;
			return list;
		}

		/// <summary>
		/// save binary
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			// Only the block header and footer are written here; face colours are saved only if
			// the base does it.
			base.Save (bw);
			SaveBlock sb = new SaveBlock (bw, MeshDefaultFlagsValue, "TriMesh");
			sb.SaveFooter (bw);
		}

		/// <summary>
		/// Restore from binary format
		/// </summary>
		/// <param name="br"></param>
		public override void Restore(BinaryReader br)
		{
			base.Restore (br);
			RestoreBlock rb = new RestoreBlock (br, MeshDefaultFlagsValue, "TriMesh");
			rb.RestoreFooter (br);
		}
	}
}
