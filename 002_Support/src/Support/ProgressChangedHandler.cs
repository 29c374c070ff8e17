namespace Support
{
	/// <summary>
	/// Progress notification of a surface model build.
	/// </summary>
	internal delegate void ProgressChangedHandler(object sender, SurfaceModel.ProgressUpdateEventArgs e);
}
