namespace Support
{
	internal partial class Drawing2
	{
		public partial class Layer
		{
			/// <summary>
			/// Layers are equal when name, colour index and line type are, the same fields that
			/// GetHashCode combines.
			/// </summary>
			private static bool AreEqual(Layer a, Layer b)
			{
				if (ReferenceEquals(a, b))
					return true;
				if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
					return false;
				return a.name == b.name && a.colorIndex == b.colorIndex && a.lineType == b.lineType;
			}
		}

		/// <summary>
		/// Empties the record and style lists once when disposing.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposed)
				return;
			if (disposing)
			{
				entityRecords.Clear();
				pointRecords.Clear();
				weightedRecords.Clear();
				triangleRecords.Clear();
				surfaceRecords.Clear();
				solidRecords.Clear();
				shapeRecords.Clear();
				styles.Clear();
			}
			disposed = true;
		}
	}
}
