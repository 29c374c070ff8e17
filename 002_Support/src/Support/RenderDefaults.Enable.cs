namespace Support
{
	partial class RenderDefaults
	{
		/// <summary>
		/// Switches the shared defaults on.
		/// </summary>
		internal static void Enable()
		{
			Enabled = true;
		}
	}
}
