/*
 * Two MeshVertex references plus a two-slot Facet array. The hash and equality are defined on the
 * vertex pair, so the order of the vertices does not change the hash.
 */
namespace Support
{
  partial class VertexPair
  {
    internal VertexPair() {
    }
    MeshVertex firstVertex;
    MeshVertex secondVertex;
    /// <summary>
    /// Two slots, both null until they are assigned.
    /// </summary>
    Facet[] faces = new Facet[2];
    internal VertexPair(MeshVertex first, MeshVertex second)
    {
      faces = new Facet[2];
      firstVertex = first;
      secondVertex = second;
    }
    internal MeshVertex FirstVertex
    {
      set { firstVertex = value; }
      get { return firstVertex; }
    }
    internal MeshVertex SecondVertex
    {
      set { secondVertex = value; }
      get { return secondVertex; }
    }
    internal Facet[] Faces
    {
      set { faces = value; }
      get { return faces; }
    }
    public override int GetHashCode()
    {
      int h1 = firstVertex.GetHashCode();
      int h2 = secondVertex.GetHashCode();
      // XOR makes (a,b) and (b,a) hash the same; both vertices must be non-null, which the
      // parameterless constructor does not ensure.
      return h1 ^ h2;
    }
    public override bool Equals(object obj)
    {
      // obj is cast directly, so an argument of another type throws InvalidCastException.
      bool result = AreEqual(this, (VertexPair)obj);
      return result;
    }
  }
}
