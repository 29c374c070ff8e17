/*
 * Plain holder pairing a Point3D origin with a Coordinate3 tint, both settable and assigned as
 * given by the two-argument constructor.
 */
namespace Support
{
	internal class PlacedEntity
	{
		private Point3D origin;

		private Coordinate3 tint;

		internal Point3D Origin
		{
			get
			{
				return origin;
			}
			set
			{
				origin = value;
			}
		}

		internal Coordinate3 Tint
		{
			get
			{
				return tint;
			}
			set
			{
				tint = value;
			}
		}

		internal PlacedEntity()
		{
		}

		internal PlacedEntity(Point3D origin, Coordinate3 tint)
		{
			this.origin = origin;
			this.tint = tint;
		}
	}
}
