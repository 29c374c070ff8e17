namespace Support
{
	partial class MeshTopology
	{
		partial class IndexedEdge
		{
			/// <summary>
			/// Edges are equal when both ordered ends are.
			/// </summary>
			private static bool AreEqual(IndexedEdge a, IndexedEdge b)
			{
				return a.First == b.First && a.Second == b.Second;
			}
		}
	}
}
