/*
 * Extends IEntity2 with a read-only Outline of type EntityFlags.
 */
namespace Support
{
	internal interface IShapedEntity : IEntity2
	{
		EntityFlags Outline
		{
			get;
		}
	}
}
