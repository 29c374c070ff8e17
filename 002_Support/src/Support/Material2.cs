namespace Support
{
	/// <summary>
	/// Surface material of a render state and of a DXF drawing.
	/// </summary>
	internal class Material2
	{
	}
}
