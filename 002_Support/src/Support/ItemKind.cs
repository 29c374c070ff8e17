namespace Support
{
	/// <summary>
	/// How a scene node is filled.
	/// </summary>
	internal enum ItemKind
	{
		SolidColor,
		Plus1PointSmallTurnDot
	}
}
