namespace Support
{
	internal partial class MeshData
	{
		public partial struct OrderedPair
		{
			/// <summary>
			/// Exchanges the two values.
			/// </summary>
			private static void Swap(ref int a, ref int b)
			{
				int t = a;
				a = b;
				b = t;
			}
		}
	}
}
