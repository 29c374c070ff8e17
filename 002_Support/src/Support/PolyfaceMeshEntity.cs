/*
 * Holds a polyface mesh as a list of vertices and a list of faces, together with reference
 * properties and extended-data records keyed by Handle. Each constructor sets color, linetypeRef
 * and layerRef to their defaults, creates a new Sentinel for DataStore, and reads ownerDocument as
 * EntityFlags from Graphics3DManifestLoader using its own key. The public setters reject null. The
 * IEntity2 and IShapedEntity members are explicit implementations that forward to the properties
 * and fields: IEntity2.Layer reads LinetypeRef, IEntity2.LineType reads ColorValue, IEntity2.Color
 * reads LayerRef, and IShapedEntity.Outline returns the same flags as OwnerDocument.
 */
using System;
using System.Collections.Generic;

namespace Support
{
	internal class PolyfaceMeshEntity : NamedItem, IShapedEntity, IEntity2
	{
		protected const netDxf.Entities.EntityType DefaultEntityType = netDxf.Entities.EntityType.PolyfaceMesh;

		/// <summary>
		/// Readonly, so each instance keeps the Sentinel created in its constructor; only code in
		/// this assembly reaches it, through DataStore.
		/// </summary>
		private readonly Sentinel dataStore;

		private List<PolyfaceFace> faces;

		private List<PolyfaceVertex> vertices;

		/// <summary>
		/// Protected so subclasses can assign it; to other callers it is read-only through
		/// OwnerDocument and IShapedEntity.Outline.
		/// </summary>
		protected EntityFlags ownerDocument;

		protected DimensionStyle color;

		protected LayerRef linetypeRef;

		protected DataSeries layerRef;

		protected Dictionary<Handle, LayerMapping> xdataRecords;

		public List<PolyfaceVertex> Vertices
		{
			get
			{
				return vertices;
			}
			set
			{
				// A null value throws ArgumentNullException. These two setters take the parameter
				// name from Graphics3DManifestLoader, while the reference setters below take it
				// from Graphics3DManifestLoaderAlt.
				if (value == null)
				{
					throw new ArgumentNullException(Graphics3DManifestLoader.GetString(15244));
				}
				vertices = value;
			}
		}

		public List<PolyfaceFace> Faces
		{
			get
			{
				return faces;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(Graphics3DManifestLoader.GetString(15244));
				}
				faces = value;
			}
		}

		internal Sentinel DataStore => dataStore;

		public EntityFlags OwnerDocument
		{
			get
			{
				return ownerDocument;
			}
		}

		public netDxf.Entities.EntityType Kind4
		{
			// Casts a loader value to EntityType instead of returning DefaultEntityType, which
			// only IEntity2.Kind uses.
			get { return (netDxf.Entities.EntityType)Graphics3DManifestLoader.GetInt32(25392); }
		}

		public LayerRef LinetypeRef
		{
			get
			{
				return linetypeRef;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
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
					throw new ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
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
					throw new ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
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
			set
			{
				xdataRecords = value;
			}
		}

		/// <summary>
		/// Stores the caller's lists themselves rather than copies, so later changes made through
		/// those references appear in Vertices and Faces.
		/// </summary>
		public PolyfaceMeshEntity(List<PolyfaceVertex> vertexList, List<PolyfaceFace> faceList)
			: base(Graphics3DManifestLoaderAlt.GetString(35654))
		{
			// The two constructors read ownerDocument from different loader keys.
			ownerDocument = (EntityFlags)Graphics3DManifestLoader.GetInt32(35739);
			vertices = vertexList;
			faces = faceList;
			color = DimensionStyle.Default;
			linetypeRef = Support.LayerRef.Default;
			layerRef = DataSeries.EmptySeries;
			dataStore = new Sentinel();
		}

		public PolyfaceMeshEntity()
			: base(Graphics3DManifestLoaderAlt.GetString(35654))
		{
			ownerDocument = (EntityFlags)Graphics3DManifestLoader.GetInt32(35743);
			faces = new List<PolyfaceFace>();
			color = DimensionStyle.Default;
			linetypeRef = Support.LayerRef.Default;
			layerRef = DataSeries.EmptySeries;
			dataStore = new Sentinel();
		}

		public override string ToString()
		{
			// Returns the name of an EntityType read from the loader, not of DefaultEntityType.
			return ((netDxf.Entities.EntityType)Graphics3DManifestLoader.GetInt32(25396)).ToString();
		}

		#region IEntity2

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

		EntityFlags IShapedEntity.Outline
		{
			get { return ownerDocument; }
		}

		#endregion
	}
}
