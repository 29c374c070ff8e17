namespace Support
{
	/// <summary>
	/// Model that a model reference holds.
	/// </summary>
	internal class ModelData
	{
	}
}
