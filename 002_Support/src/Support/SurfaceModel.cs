/*
 * Holds a surface as TriangleNode objects linked into a tree and a chain, plus a reference
 * triangle, point and triangle lists, an analysis context and a background worker. TotalArea and
 * ActiveTriangleCount walk AllNodes with the same test: a node counts only when it is enabled and
 * its triangle shares no corner with ReferenceTriangle. Both throw InvalidOperationException until
 * RootNode and AllNodes are set, so those must be assigned first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Support
{
	internal partial class SurfaceModel
	{
		internal TriangleNode RootNode;
		internal List<TriangleNode> AllNodes;
		internal FaceTriangle ReferenceTriangle;
		private AnalysisContext analysisContext;
		internal AnalysisContext ContextValue;
		internal BackgroundWorker WorkerThread;
		private bool disposed;
		private List<Point3D> points = new List<Point3D>();
		private List<Fenrivia.Graphics3D.Geometry.Triangle> triangles = new List<Fenrivia.Graphics3D.Geometry.Triangle>();

		public SurfaceModel()
		{
		}

		public event ProgressChangedHandler ProgressChanged;

		~SurfaceModel()
		{
			Dispose(Graphics3DManifestLoader.hyd(27300) != 0);
		}

		public AnalysisContext Context
		{
			get { return this.ContextValue; }
			set { this.ContextValue = value; }
		}

		/// <summary>
		/// Points and Triangles hand out the live lists, which start empty, so callers fill and
		/// change them directly.
		/// </summary>
		public List<Point3D> Points
		{
			get { return this.points; }
		}

		public BackgroundWorker Worker
		{
			get { return this.WorkerThread; }
			set { this.WorkerThread = value; }
		}

		public List<Fenrivia.Graphics3D.Geometry.Triangle> Triangles
		{
			get { return this.triangles; }
		}

		public double TotalArea
		{
			get
			{
				if (this.RootNode == null || this.AllNodes == null)
				{
					throw new InvalidOperationException(Graphics3DManifestLoaderAlt.hyh(8763));
				}

				double total = Graphics3DManifestLoader.xgi(27304);
				for (int i = Graphics3DManifestLoader.hyd(27312); i < this.AllNodes.Count; i += Graphics3DManifestLoader.hyd(27316))
				{
					// ReferenceTriangle must be set once an enabled node is reached, because
					// SharesCorner reads the other triangle's corners; an enabled node also needs
					// a Triangle.
					TriangleNode node = this.AllNodes[i];
					// Disabled nodes and any node whose triangle matches ReferenceTriangle under
					// SharesCorner are left out of the area sum.
					if (node.Enabled && !node.Triangle.SharesCorner(this.ReferenceTriangle))
					{
						// Example: enabled nodes with areas 1, 2 and 4, where only the last
						// touches ReferenceTriangle, sum to 3.
						total += node.Triangle.Area;
					}
				}
				return total;
			}
		}

		public int ActiveTriangleCount
		{
			get
			{
				if (this.RootNode == null || this.AllNodes == null)
				{
					throw new InvalidOperationException(Graphics3DManifestLoaderAlt.hyh(8763));
				}

				int count = Graphics3DManifestLoader.hyd(27320);
				for (int i = Graphics3DManifestLoader.hyd(27324); i < this.AllNodes.Count; i += Graphics3DManifestLoader.hyd(27332))
				{
					TriangleNode node = this.AllNodes[i];
					if (node.Enabled && !node.Triangle.SharesCorner(this.ReferenceTriangle))
					{
						count += Graphics3DManifestLoader.hyd(27328);
					}
				}
				return count;
			}
		}

		/// <summary>
		/// Wraps one FaceTriangle with tree links (Parent, Children) and chain links (Previous,
		/// Next); Enabled decides whether the node counts in the model's totals, which never read
		/// Flagged.
		/// </summary>
		internal class TriangleNode
		{
			private bool enabled;
			private bool flagged;
			private List<TriangleNode> children;
			private TriangleNode parent;
			private TriangleNode previous;
			private TriangleNode next;
			private FaceTriangle triangle;

			internal TriangleNode()
			{
				this.enabled = Graphics3DManifestLoader.hyd(27924) != 0;
				this.children = new List<TriangleNode>();
			}

			internal TriangleNode(FaceTriangle triangle)
			{
				this.enabled = Graphics3DManifestLoader.hyd(27928) != 0;
				this.children = new List<TriangleNode>();
				this.triangle = triangle;
			}

			internal bool Enabled
			{
				get { return this.enabled; }
				set { this.enabled = value; }
			}

			internal bool Flagged
			{
				get { return this.flagged; }
				set { this.flagged = value; }
			}

			internal List<TriangleNode> Children
			{
				get { return this.children; }
				set
				{
					// Assigning Children also resets Enabled from a loaded value, so set Enabled
					// after Children when its value must hold.
					this.children = value;
					this.enabled = Graphics3DManifestLoader.hyd(27920) != 0;
				}
			}

			internal TriangleNode Parent
			{
				get { return this.parent; }
				set { this.parent = value; }
			}

			internal TriangleNode Previous
			{
				get { return this.previous; }
				set { this.previous = value; }
			}

			internal TriangleNode Next
			{
				get { return this.next; }
				set { this.next = value; }
			}

			internal FaceTriangle Triangle
			{
				get { return this.triangle; }
				set { this.triangle = value; }
			}
		}

		/// <summary>
		/// Index takes no part in equality: Equals and GetHashCode come from Point3D and use only
		/// the coordinates, so two IndexedPoints at one position are equal whatever their indices.
		/// </summary>
		public class IndexedPoint : Point3D
		{
			private int index;

			public IndexedPoint()
			{
			}

			public int Index
			{
				get { return this.index; }
				set { this.index = value; }
			}
		}

		/// <summary>
		/// A progress snapshot whose processed and total counts and completion flag are fixed at
		/// construction.
		/// </summary>
		public class ProgressUpdateEventArgs : EventArgs
		{
			private int processed;
			private int total;
			private bool completed;

			public ProgressUpdateEventArgs(int processed, int total, bool completed)
			{
				this.processed = processed;
				this.total = total;
				this.completed = completed;
			}

			public int Processed
			{
				get { return this.processed; }
			}

			public int Total
			{
				get { return this.total; }
			}

			public bool Completed
			{
				get { return this.completed; }
			}
		}
	}
}
