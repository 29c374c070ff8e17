/*
 * An entity contract: a read-only Kind from netDxf, plus a settable Layer, LineType, Color and
 * XData dictionary.
 */
namespace Support
{
	internal interface IEntity2
	{
		netDxf.Entities.EntityType Kind
		{
			get;
		}

		LayerRef Layer
		{
			get;
			set;
		}

		DimensionStyle LineType
		{
			get;
			set;
		}

		DataSeries Color
		{
			get;
			set;
		}

		System.Collections.Generic.Dictionary<Handle, LayerMapping> XData
		{
			get;
			set;
		}
	}
}
