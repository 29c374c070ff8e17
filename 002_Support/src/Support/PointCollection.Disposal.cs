namespace Support
{
	internal partial class PointCollection
	{
		/// <summary>
		/// Empties the collection once when disposing.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposed)
				return;
			if (disposing)
			{
				Clear();
			}
			disposed = true;
		}
	}
}
