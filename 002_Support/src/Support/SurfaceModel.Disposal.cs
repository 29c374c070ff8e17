namespace Support
{
	internal partial class SurfaceModel
	{
		/// <summary>
		/// Drops the node tree once; disposing also disposes the worker.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposed)
				return;
			if (disposing && WorkerThread != null)
			{
				WorkerThread.Dispose();
				WorkerThread = null;
			}
			RootNode = null;
			AllNodes = null;
			disposed = true;
		}
	}
}
