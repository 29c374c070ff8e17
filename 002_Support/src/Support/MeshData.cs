/*
 * Holds mesh connectivity as linked records. A Face groups Loops and neighbouring Faces, a Loop
 * holds HalfEdges and the Faces it touches, a HalfEdge points to its Vertex and the Next HalfEdge,
 * and a Vertex keeps its outgoing HalfEdges, adjacent Faces and Loops. The static Weights and
 * Indices tables are built once from the loader's table. Each Loop and Vertex sizes its fixed
 * arrays from the same table when it is constructed.
 */
using System;
using System.Collections.Generic;

using Fenrivia.Graphics3D.Util;
using Fenrivia.Graphics3D.Base;

using Support;

namespace Support
{
	internal partial class MeshData
	{
		private class IndexRange
		{
			public Int32 Start;
			public Int32 End;
		}
		internal System.Collections.Generic.List<MeshData.Vertex>[] ChainLists;
		internal MeshData.Face[] Faces;
		internal MeshData.Loop[] Loops;
		internal MeshData.Vertex[] Nodes;
		internal MeshData.HalfEdge[] Links;
		internal static Single[,] Weights;
		internal static Int32[,] Indices;
		/// <summary>
		/// Each table is allocated with both dimensions read at their own offsets and filled in
		/// place, and only then stored in its static field, so the field is assigned only after the
		/// fill.
		/// </summary>
		static MeshData()
		{
			Single[,] weights = new Single[Graphics3DManifestLoader.Fetch(4443), Graphics3DManifestLoader.Fetch(4447)];
			Graphics3DManifestLoader.Fetch(weights, 4451);
			Weights = weights;
			Int32[,] indices = new Int32[Graphics3DManifestLoader.Fetch(4597), Graphics3DManifestLoader.Fetch(4601)];
			Graphics3DManifestLoader.Fetch(indices, 4605);
			Indices = indices;
		}
		public class Face
		{
			public System.Collections.Generic.List<MeshData.Loop> Loops = new System.Collections.Generic.List<MeshData.Loop>();
			public System.Collections.Generic.List<MeshData.Face> Neighbors = new System.Collections.Generic.List<MeshData.Face>();
			public Fenrivia.Graphics3D.Base.Vector3 Normal;
			public Fenrivia.Graphics3D.Base.Vector3 Centroid;
			public Single Area;
			public Single Length;
			public UInt32 FirstIndex;
			public UInt32 SecondIndex;
			public Boolean IsClosed;
		}
		public class Loop
		{
			/// <summary>
			/// Array lengths are fixed when a Loop is created, and every entry starts null.
			/// </summary>
			public MeshData.HalfEdge[] HalfEdges = new MeshData.HalfEdge[Graphics3DManifestLoader.Fetch(5179)];
			public MeshData.Face[] Faces = new MeshData.Face[Graphics3DManifestLoader.Fetch(5183)];
			public Int32 Count;
			public Boolean IsOuter;
		}
		public class HalfEdge
		{
			public MeshData.Vertex Vertex;
			public MeshData.HalfEdge Next;
		}
		public class Vertex
		{
			public Int32 Id;
			public Fenrivia.Graphics3D.Base.Vector3 Position;
			public MeshData.HalfEdge[] Outgoing = new MeshData.HalfEdge[Graphics3DManifestLoader.Fetch(5467)];
			public MeshData.Face[] Adjacent = new MeshData.Face[Graphics3DManifestLoader.Fetch(5471)];
			public MeshData.Loop[] Loops = new MeshData.Loop[Graphics3DManifestLoader.Fetch(5475)];
		}
		private struct IndexBuffer
		{ public Int32[] Data; }
		public partial struct OrderedPair
		{
			int first;
			int second;
			/// <summary>
			/// When left is greater than right, both fields are passed by reference to Swap; for
			/// example, (5, 2) stores first = 5 and second = 2 and then calls Swap on them.
			/// </summary>
			public OrderedPair(int left, int right) {
				first = left;
				second = right;
				if (left > right)
					Swap(ref first, ref second);
			}
		}
	}
}
