namespace Support
{
	/// <summary>
	/// Holder of index buffers.
	/// </summary>
	internal interface IBufferHolder
	{
	}
}
