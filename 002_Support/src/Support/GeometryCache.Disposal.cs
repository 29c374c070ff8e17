namespace Support
{
	internal partial class GeometryCache
	{
		/// <summary>
		/// Drops the cached entries and results once; disposing also lets go of the contexts.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposed)
				return;
			if (disposing)
			{
				entries.Clear();
				source = null;
				auxiliaryContext = null;
				workingContext = null;
			}
			resolvedSource = null;
			triangles = null;
			disposed = true;
		}
	}
}
