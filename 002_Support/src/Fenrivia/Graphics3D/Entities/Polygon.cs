namespace Fenrivia.Graphics3D.Entities
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.IO;
	using Fenrivia.Graphics3D.Base;
	using Fenrivia.Graphics3D.IO;
	using Fenrivia.Graphics3D.Professional.Display;

	/// <summary>
	/// Defines a polygon which is drawn to a viewer area
	/// </summary>
	public class Polygon : Entity
	{
		/// <summary>
		/// Format version for the save block; Save and Restore pass the literal 0 rather than this
		/// constant.
		/// </summary>
		internal const uint PolygonFormatVersion = 0u;
		internal DisplayPolygons display;

		// for 3d graphics
		protected internal Vector3 m_normal;
		// for 3d graphics polygon
		internal DArray<Vector3> vertexArray;
		// material
		internal Color polygonColor;

		public Polygon()
		{
			this.m_normal = new Vector3(0.0, 0.0, 0.0);
			this.vertexArray = new DArray<Vector3>();
			this.display = new DisplayPolygons();
			this.AddChild(this.display);
		}

		/// <summary>
		/// Initializes a new instance of Polygon using supplied vertices and color
		/// </summary>
		/// <param name="vertices">An array containing vertices</param>
		/// <param name="color">assigned  color for polygon</param>
		public Polygon(Vector3[] vertices, Color color)
		{
			this.vertexArray = new DArray<Vector3>();
			this.vertexArray.Array = new Vector3[vertices.Length];
			Array.Copy(vertices, this.vertexArray.Array, vertices.Length);
			this.display = new DisplayPolygons();
			this.AddChild(this.display);
			this.Color = color;
			this.CalculateNormal();
		}
		/// <summary>
		/// Adds new vertex to current instance
		/// </summary>
		/// <param name="pos">the position of of the new vertex</param>
		public virtual void AddVertex(Vector3 pos)
		{
			vertexArray.Add(pos);
			// A normal needs at least three vertices, so it is only recalculated once the third
			// one is added.
			if (vertexArray.Count > 2) CalculateNormal();
		}

		/// <summary>
		/// Calculates normal of current instance
		/// </summary>
		public virtual void CalculateNormal()
		{
			this.m_normal = new Vector3(0, 0, 0);
			if (vertexArray.Count < 3) return;
			Vector3 b = vertexArray.Array[0];
			Vector3 a = vertexArray.Array[1] - b;

			for (int i = 2; i < vertexArray.Count; i += 1)
			{
				m_normal += a & vertexArray.Array[i] - b;
			}
			m_normal = m_normal.Unit();
		}

		/// <summary>
		/// Reverses the order of vertices of current instance
		/// </summary>
		public void ReverseVertex()
		{
			// The array is trimmed to Count first so that reversing does not swap unused trailing
			// slots into the live range.
			vertexArray.ClipArray();
			vertexArray.ReverseItems();
			// Reversing the winding flips the face direction, so the normal is negated instead of
			// being recomputed.
			this.m_normal = -m_normal;
		}

		/// <summary>
		/// Gets the center of current instance
		/// </summary>
		/// <returns>The center of current instance</returns>
		public virtual Vector3 GetCenter()
		{
			// Returns NotValid unless there are at least three vertices.
			Vector3 center = Vector3.NotValid;
			if (vertexArray.Count > 2)
			{
				center = new Vector3(0, 0, 0);
				for (int i = 0; i < vertexArray.Count; i += 1)
				{
					center += vertexArray.Value[i];
				}
				center /= vertexArray.Count;
			}
			return center;
		}

		/// <summary>
		/// Updates grometry information of current instance
		/// </summary>
		public override void UpdateGeometry()
		{
			this.CalculateNormal();
		}

		/// <summary>
		/// Validates geometry transformation of current instance
		/// </summary>
		public override void ValidateTransformation()
		{
			Matrix4 transform = this.GetTransformationMatrix();
			// An identity transform leaves every vertex unchanged, so this skips the per-vertex
			// work.
			if (transform == Matrix4.Identity) return;
			for (int i = 0; i < vertexArray.Count; i += 1)
			{
				vertexArray.Value[i] = transform.TransformCoordinate(vertexArray.Value[i]);
			}
			// The vertices were just moved, so the normal is recomputed before the base class
			// completes validation.
			this.UpdateGeometry();
			base.ValidateTransformation();
		}

		///<summary>
		///Draws current instance to a viewport using display list provided for rendering
		///</summary>
		///<param name="viewer">Viewport to draw to</param>
		public override void UpdateView(Viewport viewer)
		{
			// Polygons that fail validation are not drawn at all: a zero normal or fewer than
			// three vertices.
			CalculateNormal();
			if (!this.Validate()) return;
			base.UpdateView(viewer);
			// calculate normal
			CalculateNormal();

			// The display list is emptied before vertices are added again, so repeated draws do
			// not build up duplicate geometry.
			display.Clear();
			// Vertices are transformed into place before they are copied into the display list.
			this.ValidateTransformation();
			for (int i = 0; i < vertexArray.Count; i += 1)
			{
				display.AddVertex(this.Vertices[i], m_normal);
			}
			int u1 = display.MarkObject(Color);
		}

		///<summary>Removes all children from parent</summary>
		public override void Clear()
		{
			base.Clear();
			vertexArray.Clear();
		}
		/// <summary>
		/// Copies another object of Polygon to current instance
		/// </summary>
		/// <param name="source">the object to be copied</param>
		public override void Copy(Fenrivia.Graphics3D.Interfaces.IObject source)
		{
			base.Copy(source);
			Polygon p = (Polygon)source;
			this.m_normal = p.m_normal;
			this.polygonColor = p.polygonColor;
			this.vertexArray.Copy(p.vertexArray);
			this.Attributes.Copy(p.Attributes);
		}

		/// <summary>
		/// Saves the content of current instance to a binary writer
		/// </summary>
		/// <param name="bw">the binary stream to be written</param>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			SaveBlock block = new SaveBlock(bw, 0x00000000, "Geometry.Entities.Polygon");

			m_normal.Save(bw);
			GBinaryWriter.Write(this.polygonColor, bw);
			// The count is written before the array is trimmed; Restore reads this count and then
			// reads exactly that many vertices.
			bw.Write(vertexArray.Count);
			vertexArray.ClipArray();
			foreach (Vector3 vertex in vertexArray.Array)
			{
				vertex.Save(bw);
			}

			Attributes.Save(bw);
			block.SaveFooter(bw);
		}

		/// <summary>
		/// Restores the written information from a binary stream to current instance
		/// </summary>
		/// <param name="br">the binary stream written previously</param>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			RestoreBlock block = new RestoreBlock(br, 0x00000000, "Geometry.Entities.Polygon");

			// Fields must be read in the same order Save writes them: normal, colour, count,
			// vertices, attributes.
			this.m_normal.Restore(br);
			this.polygonColor = GBinaryReader.ReadColor(br);
			int num = br.ReadInt32();
			for (int i = 0; i < num; i += 1)
			{
				Vector3 v = new Vector3();
				v.Restore(br);
				// Vertices are appended to whatever the array already holds; restoring into a
				// polygon that is not empty adds to its old vertices.
				vertexArray.Add(v);
			}
			vertexArray.ClipArray();
			this.Attributes.Restore(br);
			block.RestoreFooter(br);
		}

		/// <summary>
		/// Determines whether current instance is a valid one
		/// </summary>
		/// <returns>True if current instance is valid, otherwise false</returns>
		public override bool Validate()
		{
			vertexArray.ClipArray();
			// The normal is checked before the array, and an array that is too short is also
			// rejected.
			if (this.m_normal == Vector3.Zero) return false;
			else if (vertexArray == null) return false;
			else if (vertexArray.Count < 3) return false;
			else return true;
		}
		#region attribute

		/// <summary>
		/// Gets the normal of current instance
		/// </summary>
		[Browsable(false), Description("The normal of current instance"), ]
		public virtual Vector3 Normal
		{
			get { return this.m_normal; }
		}

		[Browsable(false)]
		public virtual Vector3[] Vertices
		{
			get
			{
				// The array is trimmed first, so its Length equals the vertex count. Callers get
				// the internal array itself, not a copy.
				vertexArray.ClipArray();
				return vertexArray.Array;
			}
			set
			{
				// Assigning here does not recalculate the normal; that happens on the next
				// UpdateView or UpdateGeometry.
				vertexArray.Array = value;
				this.TriggersUpdateViewEvent();
			}
		}
		/// <summary>
		/// Gets the count of vertices of current instance
		/// </summary>
		[Description("The count of vertices of current instance"),]
		public virtual int nVertex
		{
			get { return vertexArray.Count; }
		}

		/// <summary>
		/// Gets the attributes of current instance
		/// </summary>
		[Description("The attributes of current instance")]
		internal PolygonAttribute Attributes
		{
			get { return this.display.PolygonAttribute; }
		}

		[Category("Visibility"),
		Description("Indicates whether wireframe is visiable or not ")]
		public virtual bool ShowWireframe
		{
			get
			{
				return this.Attributes.ShowWireframe;
			}
			set
			{
				this.Attributes.ShowWireframe = value;
			}
		}

		[Category("Wireframe"), Browsable(true),
		Description("The width of wireframe")]
		public int WireframeWidth
		{
			get
			{
				return this.display.PolygonAttribute.Wireframe.Width;
			}
			set
			{
				this.display.PolygonAttribute.Wireframe.Width = value;
			}
		}

		[Category("Wireframe"), Browsable(true),
		Description("The color of wireframe")]
		public Color WireframeColor
		{
			get
			{
				return this.display.PolygonAttribute.Wireframe.Color;
			}
			set
			{
				this.display.PolygonAttribute.Wireframe.Color = value;
			}
		}

		[Category("Wireframe"), Browsable(true),
		Description("The style of wireframe")]
		public DashStyle WireframeStyle
		{
			get
			{
				return this.display.PolygonAttribute.Wireframe.Style;
			}
			set
			{
				this.display.PolygonAttribute.Wireframe.Style = value;
			}
		}

		[Category("Appearance"),
		Description("Indicates whether current instance is filled or not ")]
		public virtual bool Filled
		{
			get
			{
				return this.display.PolygonAttribute.Filled;
			}
			set
			{
				this.display.PolygonAttribute.Filled = value;
			}
		}
		[Category("Appearance"),
		Description("Indicates whether lighting is on or not for current instance ")]
		public virtual bool Lighting
		{
			get
			{
				return this.display.PolygonAttribute.Lighting;
			}
			set
			{
				this.display.PolygonAttribute.Lighting = value;
			}
		}
		[Category("Appearance"),
		Description("Indicates whether backface of current instance is culling or not")]
		public virtual bool BackFaceCulling
		{
			get
			{
				return this.display.PolygonAttribute.BackFaceCulling;
			}
			set
			{
				this.display.PolygonAttribute.BackFaceCulling = value;
			}
		}
		[Category("Appearance"),
		Description("The color of current instance")]
		public virtual Color Color
		{
			get { return this.polygonColor; }
			set
			{
				// Setting the same colour again does not raise an update.
				if (this.polygonColor == value) return;
				this.polygonColor = value;
				this.TriggersUpdateViewEvent();
			}
		}

		[Category("Visibility"),
		Description("Indicates whether vertex is visiable or not ")]
		public virtual bool ShowVertex
		{
			get
			{
				return this.Attributes.ShowVertex;
			}
			set
			{
				this.Attributes.ShowVertex = value;
			}
		}

		[Category("Vertex"), Browsable(true),
		Description("The width of vertex")]
		public int VertexSize
		{
			get
			{
				return this.display.PolygonAttribute.Vertex.Size;
			}
			set
			{
				this.display.PolygonAttribute.Vertex.Size = value;
			}
		}

		[Category("Vertex"), Browsable(true),
		Description("The color of vertex")]
		public Color VertexColor
		{
			get
			{
				return this.display.PolygonAttribute.Vertex.Color;
			}
			set
			{
				this.display.PolygonAttribute.Vertex.Color = value;
			}
		}

		public override int nObject
		{
			get { return 1; }
		}
		#endregion

	}

	/// <summary>
	/// Defines a triangle which lies on a plane in 3D space
	/// </summary>
	public class Triangle : Polygon
	{
		internal const uint TriangleFormatVersion = 0u;

		// An instance of class Triangle
		public Triangle()
		{
			// base.AddVertex is called on purpose, because this class's own override ignores new
			// vertices.
			base.AddVertex(new Vector3(0, 0, 0));
			base.AddVertex(new Vector3(1, 0, 0));
			base.AddVertex(new Vector3(0, 1, 0));
			this.CalculateNormal();
			vertexArray.ClipArray();
		}

		/// <summary>
		/// Initializes a new instance of Triangle
		/// </summary>
		/// <param name="v1">vertex 1</param>
		/// <param name="v2">vertex 2</param>
		/// <param name="v3">vertex 3</param>
		public Triangle(Vector3 v1, Vector3 v2, Vector3 v3)
		{
			base.AddVertex(v1);
			base.AddVertex(v2);
			base.AddVertex(v3);
			this.CalculateNormal();
			vertexArray.ClipArray();
		}

		/// <summary>
		/// Initializes a new instance of Triangle with specified vertices and color
		/// </summary>
		/// <param name="v1">vertex 1</param>
		/// <param name="v2">vertex 2</param>
		/// <param name="v3">vertex 3</param>
		/// <param name="col">assigned color</param>
		public Triangle(Vector3 v1, Vector3 v2, Vector3 v3, Color col)
		{
			base.AddVertex(v1);
			base.AddVertex(v2);
			base.AddVertex(v3);
			this.CalculateNormal();
			// The field is set directly, so unlike the Color setter this raises no update event.
			this.polygonColor = col;
			vertexArray.ClipArray();
		}
		/// <summary>
		/// Overrides the method for adding vertex, in order to prevent adding any vertex meaninglessly outside users
		/// </summary>
		/// <param name="pos">vertex position to be added</param>
		public override void AddVertex(Vector3 pos)
		{
		}

		/// <summary>
		/// Saves the content of current instance to a binary stream
		/// </summary>
		/// <param name="bw">the binary stream to be written</param>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			SaveBlock block = new SaveBlock(bw, 0x00000000, "Geometry.Entities.Triangle");
			block.SaveFooter(bw);
		}

		/// <summary>
		/// Restores information from a binary stream to current instance
		/// </summary>
		/// <param name="br">the binary stream written previously</param>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			RestoreBlock block = new RestoreBlock(br, 0x00000000, "Geometry.Entities.Triangle");
			// Restoring appends to the three vertices the constructor already made. Removing the
			// first three drops the defaults so that only the restored vertices remain.
			this.vertexArray.RemoveRange(0, 3);
			this.vertexArray.ClipArray();
			block.RestoreFooter(br);
		}

		// First vertex
		[Description("The first vertex"), Category("geometry")]
		public Vector3 V1
		{
			get
			{
				return this.vertexArray.Array[0];
			}
			set
			{
				// Changing a vertex does not recalculate the normal here; that happens on the next
				// view update.
				if (this.vertexArray.Array[0] == value) return;
				this.vertexArray.Array[0] = value;
				this.TriggersUpdateViewEvent();
			}
		}

		// Second vertex
		[Category("geometry"), Description("The second vertex")]
		public Vector3 V2
		{
			get
			{
				return this.vertexArray.Array[1];
			}
			set
			{
				if (this.vertexArray.Array[1] == value) return;
				this.vertexArray.Array[1] = value;
				this.TriggersUpdateViewEvent();
			}
		}

		// Third vertex
		[Category("geometry"), Description("The third vertex")]
		public Vector3 V3
		{
			get
			{
				return this.vertexArray.Array[2];
			}
			set
			{
				if (this.vertexArray.Array[2] == value) return;
				this.vertexArray.Array[2] = value;
				this.TriggersUpdateViewEvent();
			}
		}

		/// <summary>
		/// Gets the count of objects of current instance, a const number of 1
		/// </summary>
		public override int nObject
		{
			get { return 1; }
		}
	}
}
