using System.Collections.Generic;
using System.Drawing;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;
using Support;

namespace Fenrivia.Graphics3D.IO
{
	/// <summary>
	/// Provides a method to import an ASCII DXF file into entities.
	/// </summary>
	public class DXFImporter
	{
		/// <summary>
		/// Reads the 3D faces, polyface meshes and 3D polylines of an ASCII DXF file, the entities
		/// DXFExporter writes. Faces become Polygons, each in the colour of its AutoCAD colour index
		/// (white where the colour comes from the layer or block); polylines become Polyline
		/// entities. Every entity is named after its layer. Other DXF entities are skipped.
		/// </summary>
		/// <param name="fileName">The DXF file.</param>
		/// <param name="groupByLayer">True to put all faces of one layer into one Polygons entity;
		/// false for one Polygons entity per DXF face or polyface mesh.</param>
		/// <returns>The entities read; none when importing is not allowed, since callers list the
		/// result without a null check.</returns>
		public static IEntity[] Read(string fileName, bool groupByLayer)
		{
			if (!GraphicsControl.ImporterAllowed())
			{
				return new IEntity[0];
			}

			DxfReader reader = new DxfReader(fileName);
			reader.Read();

			List<IEntity> entities = new List<IEntity>();
			Dictionary<string, Polygons> byLayer = new Dictionary<string, Polygons>();
			Dictionary<int, Polygons> bySource = new Dictionary<int, Polygons>();
			foreach (Image2 face in reader.Images)
			{
				Polygons polygons;
				bool found = groupByLayer ? byLayer.TryGetValue(face.Layer, out polygons) : bySource.TryGetValue(face.Source, out polygons);
				if (!found)
				{
					polygons = new Polygons();
					polygons.Name = face.Layer;
					if (groupByLayer)
					{
						byLayer.Add(face.Layer, polygons);
					}
					else
					{
						bySource.Add(face.Source, polygons);
					}
					entities.Add(polygons);
				}
				polygons.AddPolygon(ToVectors(face.Corners), ToColor(face.Color));
			}
			foreach (Spline path in reader.Splines)
			{
				Polyline polyline = new Polyline(ToVectors(path.Points.ToArray()), ToColor(path.Color));
				polyline.Name = path.Layer;
				polyline.Closed = path.Closed;
				entities.Add(polyline);
			}
			return entities.ToArray();
		}

		internal static Vector3[] ToVectors(Point3D[] points)
		{
			Vector3[] vectors = new Vector3[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				vectors[i] = new Vector3(points[i].X, points[i].Y, points[i].Z);
			}
			return vectors;
		}

		/// <summary>
		/// The palette colour of an AutoCAD colour index; "by block" (0) and "by layer" (256) give
		/// white (7).
		/// </summary>
		internal static Color ToColor(short colorIndex)
		{
			if (colorIndex <= 0 || colorIndex >= 256)
			{
				colorIndex = 7;
			}
			return DXFExporter.GetPaletteColor(colorIndex);
		}
	}
}
