namespace Support
{
	/// <summary>
	/// Notification that an item or a session changed state.
	/// </summary>
	internal delegate void ChangeHandler(object sender, System.EventArgs e);
}
