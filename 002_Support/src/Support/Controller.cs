namespace Support
{
	/// <summary>
	/// Map controller of texture settings.
	/// </summary>
	internal class Controller
	{
	}
}
