namespace Support
{
	partial class VertexPair
	{
		/// <summary>
		/// Pairs are equal when they join the same two vertices, in either order, matching the
		/// order-free hash.
		/// </summary>
		private static bool AreEqual(VertexPair a, VertexPair b)
		{
			return (a.firstVertex == b.firstVertex && a.secondVertex == b.secondVertex)
				|| (a.firstVertex == b.secondVertex && a.secondVertex == b.firstVertex);
		}
	}
}
