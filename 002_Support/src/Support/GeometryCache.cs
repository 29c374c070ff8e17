using System;
using System.Collections.Generic;

using Fenrivia.Graphics3D.Geometry;

namespace Support
{
	/// <summary>
	/// Holds a source context together with the triangles and elements
	/// resolved from it.
	/// </summary>
	internal partial class GeometryCache
	{
		private AnalysisContext source;
		private List<Triangle> triangles;
		private AnalysisContext resolvedSource;
		private bool disposed;
		private AnalysisContext auxiliaryContext;
		private PointEntity3 currentPoint;
		private AnalysisContext workingContext;
		private List<MeshVertex> entries = new List<MeshVertex>();
		/// <summary>
		/// The tolerance is read once when the cache is created.
		/// </summary>
		private double tolerance = Graphics3DManifestLoader.xgi(81250);

		/// <summary>
		/// Construct
		/// </summary>
		public GeometryCache()
		{
		}

		~GeometryCache()
		{
			Dispose(false);
		}

		/// <summary>
		/// The source context. Setting it discards the resolved results.
		/// </summary>
		public AnalysisContext Source
		{
			get { return source; }
			set
			{
				// Replacing the source invalidates the resolved results, and the accessors below
				// throw until the cache is resolved again.
				source = value;
				resolvedSource = null;
				triangles = null;
			}
		}

		/// <summary>
		/// The resolved source. Only available after resolving.
		/// </summary>
		public AnalysisContext ResolvedSource
		{
			get
			{
				// Reading the result before it is resolved throws instead of returning null.
				if (resolvedSource == null)
					throw new InvalidOperationException(Graphics3DManifestLoaderAlt.hyh(18403));
				return resolvedSource;
			}
		}

		/// <summary>
		/// The resolved triangles. Only available after resolving.
		/// </summary>
		public List<Triangle> Triangles
		{
			get
			{
				if (triangles == null)
					throw new InvalidOperationException(Graphics3DManifestLoaderAlt.hyh(18403));
				return triangles;
			}
		}

		/// <summary>
		/// The points of all cached entries.
		/// </summary>
		public List<Point3D> Elements
		{
			get
			{
				// A new list is built on each access, so adding to it does not change the cache.
				List<Point3D> list = new List<Point3D>();
				for (int i = 0; i < entries.Count; i++)
				{
					list.Add(entries[i].Position);
				}
				return list;
			}
		}

		private class EntryMap : SortedDictionary<Point3D, PointEntity3>
		{
		}
	}
}
