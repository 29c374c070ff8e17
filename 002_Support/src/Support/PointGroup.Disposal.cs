namespace Support
{
	internal partial class PointGroup
	{
		/// <summary>
		/// Lets go of the point collections once.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposed)
				return;
			if (disposing)
			{
				points = null;
				activePoints = null;
				activeSegments = null;
			}
			disposed = true;
		}
	}
}
