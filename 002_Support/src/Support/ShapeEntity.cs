namespace Support
{
	/// <summary>
	/// Shape that a drawing layer record refers to.
	/// </summary>
	internal class ShapeEntity
	{
	}
}
