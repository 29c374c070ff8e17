/*
 * Holds a mesh's vertex list with lists of edges, triangles and quads that refer to vertices by
 * integer index. The nested index types put their indices in a fixed order so that orderings and
 * comparisons ignore winding, and GraphNode with EdgeMap forms an index-keyed adjacency graph. The
 * vertex list is kept by reference, so changes the caller makes to it show up here.
 */
using System;
using System.Collections.Generic;
using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Base;

namespace Support
{
  partial class MeshTopology
  {
    System.Collections.Generic.List<PointEntity3> vertices;
    System.Collections.Generic.List<Point3D> edges = new System.Collections.Generic.List<Point3D>();
    System.Collections.Generic.List<IndexedTriangle> triangles = new System.Collections.Generic.List<IndexedTriangle>();
    System.Collections.Generic.List<IndexedQuad> quads = new System.Collections.Generic.List<IndexedQuad>();
    public MeshTopology(System.Collections.Generic.List<PointEntity3> vertexList)
    {
      // Stores the caller's list reference without copying it.
      vertices = vertexList;
    }
    public System.Collections.Generic.List<PointEntity3> Vertices
    {
      get { return vertices; }
      set { vertices = value; }
    }
    public System.Collections.Generic.List<Point3D> Edges
    {
      // There is no setter, so callers change edges by mutating the returned list.
      get { return edges; }
    }
    public System.Collections.Generic.List<IndexedTriangle> Triangles
    {
      get { return triangles; }
      set { triangles = value; }
    }
    public System.Collections.Generic.List<IndexedQuad> Quads
    {
      get { return quads; }
      set { quads = value; }
    }
    /// <summary>
    /// A sorted map from vertex index to its graph node, iterated in ascending index order.
    /// </summary>
    class EdgeMap : SortedDictionary<int, GraphNode>
    {
      public EdgeMap()
      {
      }
    }
    partial class IndexedEdge : IComparable<IndexedEdge>
    {
      public int First;
      public int Second;
      public IndexedEdge(int first, int second)
      {
        // Orders the pair so that (5,2) and (2,5) both store First=2, Second=5, making the edge
        // undirected.
        if (first < second)
        {
          First = first;
          Second = second;
        }
        else
        {
          First = second;
          Second = first;
        }
      }
      public override int GetHashCode()
      {
        int h1 = First.GetHashCode();
        int h2 = Second.GetHashCode();
        // XOR is symmetric, which matches the normalized pair; distinct edges can still collide,
        // for example (1,2) and (0,3) both hash to 3.
        return h1 ^ h2;
      }
      public override bool Equals(object obj)
      {
        // obj is cast directly, so an argument of another type throws InvalidCastException instead
        // of returning false.
        bool result = AreEqual(this, (IndexedEdge)obj);
        return result;
      }
      public int CompareTo(IndexedEdge indexedEdge)
      {
        // Orders edges by First, then by Second.
        if (First == indexedEdge.First)
        {
          return Second.CompareTo(indexedEdge.Second);
        }
        else
        {
          return First.CompareTo(indexedEdge.First);
        }
      }
    }
    class GraphNode : IComparable<GraphNode>
    {
      public int Index;
      /// <summary>
      /// Holds neighbour node references, so a neighbour listed twice keeps both entries.
      /// </summary>
      public List<GraphNode> Neighbors = new List<GraphNode>();
      public GraphNode(int index)
      {
        Index = index;
      }
      public int CompareTo(GraphNode node)
      {
        // Nodes are ordered only by Index; the neighbour lists do not take part.
        return Index.CompareTo(node.Index);
      }
    }
    public class IndexedTriangle : IComparable<IndexedTriangle>
    {
      public int VertexA;
      public int VertexB;
      public int VertexC;
      public IndexedTriangle(int first, int second, int third)
      {
        List<int> vl = new List<int>();
        vl.Add(first);
        vl.Add(second);
        vl.Add(third);
        // Sorting discards winding: (7,3,5) is stored as A=3, B=5, C=7.
        vl.Sort();
        VertexA = vl[0];
        VertexB = vl[1];
        VertexC = vl[2];
      }
      public int CompareTo(IndexedTriangle tri)
      {
        // Lexicographic over the sorted indices, so triangles with the same three vertices compare
        // equal.
        if (VertexA != tri.VertexA)
        {
          return VertexA.CompareTo(tri.VertexA);
        }
        if (VertexB != tri.VertexB)
        {
          return VertexB.CompareTo(tri.VertexB);
        }
        return VertexC.CompareTo(tri.VertexC);
      }
    }
    public class IndexedQuad : IComparable<IndexedQuad>
    {
      public int VertexA;
      public int VertexB;
      public int VertexC;
      public int VertexD;
      /// <summary>
      /// A sorted copy used only by CompareTo; VertexA to VertexD keep the caller's order.
      /// </summary>
      List<int> sortedVertices = new List<int>();
      public IndexedQuad(int first, int second, int third, int fourth)
      {
        sortedVertices.Add(first);
        sortedVertices.Add(second);
        sortedVertices.Add(third);
        sortedVertices.Add(fourth);
        sortedVertices.Sort();
        VertexA = first;
        VertexB = second;
        VertexC = third;
        VertexD = fourth;
      }
      public int CompareTo(IndexedQuad quad)
      {
        // Compares the sorted copies, so (4,1,3,2) and (1,2,3,4) compare as 0 while each keeps its
        // own vertex order.
        if (sortedVertices[0] != quad.sortedVertices[0])
        {
          return sortedVertices[0].CompareTo(quad.sortedVertices[0]);
        }
        if (sortedVertices[1] != quad.sortedVertices[1])
        {
          return sortedVertices[1].CompareTo(quad.sortedVertices[1]);
        }
        if (sortedVertices[2] != quad.sortedVertices[2])
        {
          return sortedVertices[2].CompareTo(quad.sortedVertices[2]);
        }
        return sortedVertices[3].CompareTo(quad.sortedVertices[3]);
      }
    }
  }
}
