/*
 * Holds a point entity of the netDxf EntityType.Point kind: a location, thickness, normal, three
 * reference properties and optional extended-data records keyed by Handle. Both constructors set
 * every field except the extended-data dictionary, and the null-rejecting setters keep the three
 * reference properties non-null afterwards. The IEntity2 members are explicit implementations that
 * forward to the public properties. The interface names map onto differently named properties:
 * IEntity2.Layer uses LinetypeRef, IEntity2.LineType uses ColorValue and IEntity2.Color uses
 * LayerRef.
 */
using System.Collections.Generic;

namespace Support
{
	internal class PointEntity : NamedItem, IEntity2
	{
		private const netDxf.Entities.EntityType DefaultEntityType = netDxf.Entities.EntityType.Point;

		private Point3D location;

		private double thickness;

		private DimensionStyle color;

		private LayerRef linetypeRef;

		private DataSeries layerRef;

		private Point3D normal;

		private Dictionary<Handle, LayerMapping> xdataRecords;

		public Point3D Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		public double Thickness
		{
			get
			{
				return thickness;
			}
			set
			{
				thickness = value;
			}
		}

		public Point3D Normal
		{
			get
			{
				return normal;
			}
			set
			{
				// The incoming vector is normalized before it is stored, so Normal holds the
				// normalized form of what was assigned; the constructors start it at
				// Point3D.UnitZ.
				value.Normalize();
				normal = value;
			}
		}

		public netDxf.Entities.EntityType Kind5
		{
			// IEntity2.Kind returns the constant DefaultEntityType, but this casts a value read
			// from Graphics3DManifestLoader to EntityType, so this class does not tie the two
			// together.
			get { return (netDxf.Entities.EntityType)Graphics3DManifestLoader.GetInt32(25408); }
		}

		public LayerRef LinetypeRef
		{
			get
			{
				return linetypeRef;
			}
			set
			{
				// A null value throws ArgumentNullException whose parameter name comes from
				// Graphics3DManifestLoaderAlt; the other two reference setters do the same.
				if (value == null)
				{
					throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
				}
				linetypeRef = value;
			}
		}

		public DimensionStyle ColorValue
		{
			get
			{
				return color;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
				}
				color = value;
			}
		}

		public DataSeries LayerRef
		{
			get
			{
				return layerRef;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
				}
				layerRef = value;
			}
		}

		public Dictionary<Handle, LayerMapping> XDataRecords
		{
			get
			{
				return xdataRecords;
			}
			// Accepts null, and neither constructor assigns this dictionary, so it stays null
			// until a caller sets it.
			set
			{
				xdataRecords = value;
			}
		}

		/// <summary>
		/// Chains to the Point3D constructor, so the defaults below are set in one place for this
		/// path.
		/// </summary>
		public PointEntity(double x, double y, double z)
			: this(new Point3D(x, y, z))
		{
		}

		public PointEntity(Point3D position)
			: base(@"POINT")
		{
			location = position;
			// The default thickness comes from the loader, and the parameterless constructor reads
			// a different key, so the two constructors need not agree.
			thickness = Graphics3DManifestLoader.GetDouble(35764);
			color = DimensionStyle.Default;
			linetypeRef = Support.LayerRef.Default;
			layerRef = DataSeries.EmptySeries;
			normal = Point3D.UnitZ;
		}

		public PointEntity()
			: base(@"POINT")
		{
			location = Point3D.Zero;
			thickness = Graphics3DManifestLoader.GetDouble(35772);
			color = DimensionStyle.Default;
			linetypeRef = Support.LayerRef.Default;
			layerRef = DataSeries.EmptySeries;
			normal = Point3D.UnitZ;
		}

		public override string ToString()
		{
			return ((netDxf.Entities.EntityType)Graphics3DManifestLoader.GetInt32(25412)).ToString();
		}

		#region IEntity2

		/// <summary>
		/// Setting values through IEntity2 goes through the public properties, so the same null
		/// checks apply.
		/// </summary>
		netDxf.Entities.EntityType IEntity2.Kind
		{
			get { return DefaultEntityType; }
		}

		LayerRef IEntity2.Layer
		{
			get { return LinetypeRef; }
			set { LinetypeRef = value; }
		}

		DimensionStyle IEntity2.LineType
		{
			get { return ColorValue; }
			set { ColorValue = value; }
		}

		DataSeries IEntity2.Color
		{
			get { return LayerRef; }
			set { LayerRef = value; }
		}

		System.Collections.Generic.Dictionary<Handle, LayerMapping> IEntity2.XData
		{
			get { return XDataRecords; }
			set { XDataRecords = value; }
		}

		#endregion
	}
}
