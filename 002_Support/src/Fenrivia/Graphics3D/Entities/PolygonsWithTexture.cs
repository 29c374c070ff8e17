using System;
using System.ComponentModel;
using System.Drawing;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.IO;
using System.IO;
using System.Drawing.Design;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Defines a group of polygons with texture
	/// </summary>
	public class PolygonsWithTexture : PolygonsWithSingleColor, ITextureable
	{
		internal const uint TextureFormatVersion = 0u;

		/// <summary>
		/// display list for textured polygons
		/// </summary>
		internal DisplayPolygonsWithTexture displayTexture;

		/// <summary>
		/// shows or not
		/// </summary>
		internal bool 		showTexture;

		/// <summary>
		/// width of texture
		/// </summary>
		internal double 	textureWidth;

		/// <summary>
		/// height of texture
		/// </summary>
		internal double 	textureHeight;

		/// <summary>
		/// initialization flag
		/// </summary>
		internal bool 		textureDirty;

		/// <summary>
		/// origin of texture
		/// </summary>
		internal Vector3 origin;

		/// <summary>
		/// x-direction of texture
		/// </summary>
		internal Vector3 directionX;

		/// <summary>
		/// y-direction of texture
		/// </summary>
		internal Vector3 directionY;

		/// <summary>
		/// Initializes a new instance of PolygonsWithTexture
		/// </summary>
		public PolygonsWithTexture() :
			base()
		{
			this.displayTexture = new DisplayPolygonsWithTexture();
			// The textured display list shares the base attribute object, so wireframe and
			// lighting settings apply in both modes.
			this.displayTexture.PolygonAttribute = this.Attribute;
			this.TextureCoords = new DArray<Vector2f>();
			this.textureDirty = true;
			this.origin = Vector3.Zero;
			this.directionX = new Vector3(1, 0, 0);
			this.directionY = new Vector3(0, 1, 0);
			this.AddChild(displayTexture);
		}

		/// <summary>
		/// Adds new vertex to current instance
		/// </summary>
		/// <param name="pos">the position of new vertex</param>
		/// <param name="s">texture coordinate u</param>
		/// <param name="t">texture coordinate v</param>
		public void AddVertex(Vector3 pos, float s, float t)
		{
			// A texture coordinate is added for each vertex, keeping the two lists the same
			// length; RecalculateTextureCoords relies on matching indices.
			base.AddVertex(pos);
			this.TextureCoords.Add(new Vector2f(s, t));
		}

		/// <summary>
		/// Sets texture coordinates
		/// </summary>
		/// <param name="index">index of vertex</param>
		/// <param name="s">s of texture coordinate</param>
		/// <param name="t">t of texture coordinate</param>
		public void SetTexture2dCoord(int index, float s, float t)
		{
			this.TextureCoords.SetValue(index, new Vector2f(s, t));
		}

		/// <summary>
		/// Gets texture coordinates of indicated vertex
		/// </summary>
		/// <param name="index">index of vertex</param>
		/// <returns>texture coordinates</returns>
		public Vector2f GetTexture2dCoord(int index)
		{
			return this.TextureCoords.GetValue(index);
		}

		/// <summary>
		/// Adds a object to current instance
		/// </summary>
		public new void MarkObject()
		{
			base.MarkObject();
		}

		/// <summary>
		/// Computes texture coordinates of each vertex
		/// </summary>
		internal void RecalculateTextureCoords()
		{
			// A zero width or height would divide by zero, so coordinates are left as they are
			// until both sizes are set.
			if (this.textureWidth == 0 || this.textureHeight == 0) return;
			Transformer3 t = new Transformer3(this.origin, origin + directionX, origin + directionY);
			for (int i = 0; i < this.VertexData.Count; i += 1)
			{
				// Expresses the vertex in plane coordinates, then scales by the texture size. For
				// example, x = 5 with a width of 10 gives u = 0.5.
				Vector3 pos = t.Inverse(this.VertexData.Array[i]);
				this.TextureCoords.Array[i].X = Convert.ToSingle(pos.X / this.textureWidth);
				this.TextureCoords.Array[i].Y = Convert.ToSingle(pos.Y / this.textureHeight);
				if (this.TextureCoords.Array[i].X < 0)
				{
					pos.X = -TextureCoords.Array[i].X;
				}
				if (this.TextureCoords.Array[i].X > 1)
				{
					pos.X = 1 - TextureCoords.Array[i].X;
				}
				if (this.TextureCoords.Array[i].Y < 0)
				{
					pos.Y = -TextureCoords.Array[i].Y;
				}
				if (this.TextureCoords.Array[i].Y > 1)
				{
					pos.Y = 1 - TextureCoords.Array[i].Y;
				}
			}
			this.textureDirty = true;
		}

		///<summary>
		///Draws current instance to a viewport using display list provided for rendering
		///</summary>
		///<param name="viewer">Viewport to draw to</param>
		public override void UpdateView(Viewport viewer)
		{
			if (!this.showTexture)
			{
				base.UpdateView(viewer);
				return;
			}
			this.ClearChildren();
			// The coordinates are recalculated only while textureDirty is false, which is the
			// state the texture property setters leave. Recalculating sets it back to true, so
			// this runs once per change.
			if (!this.textureDirty) this.RecalculateTextureCoords();
			for (int i = 0; i < this.nObject; i += 1)
			{
				int startIndex = this.GetObjectStart(i);
				int endIndex = this.GetObjectEnd(i);
				for (int j = startIndex; j <= endIndex; j += 1) this.displayTexture.AddVertex(this.VertexData.Array[j], this.TextureCoords.Array[j].X, this.TextureCoords.Array[j].Y);
				int id = this.displayTexture.MarkObject();
			}
		}

		/// <summary>
		/// Adds a texture to current instance
		/// </summary>
		/// <param name="texture">texture specifier</param>
		/// <returns>index of added texture</returns>
		public int AddTexture(Texture texture)
		{
			// There is a single texture slot; the returned index is always 0, and the index-taking
			// overloads ignore their index.
			this.displayTexture.SetTexture(texture);
			return 0;
		}

		/// <summary>
		/// Gets texture of current instance
		/// </summary>
		public Texture GetTexture()
		{
			return this.displayTexture.GetTexture();
		}

		/// <summary>
		/// Gets specified texture of a object
		/// </summary>
		/// <param name="index">index of the object</param>
		/// <returns>the texture of indicated object</returns>
		public Texture GetTexture(int index)
		{
			return this.GetTexture();
		}

		/// <summary>
		/// Sets specified texture for a object
		/// </summary>
		/// <param name="index">the index of object</param>
		/// <param name="texture">the texture specifier</param>
		public void SetTexture(int index, Texture texture)
		{
			this.displayTexture.SetTexture(texture);
		}

		/// <summary>
		/// Sets a texture for current instance
		/// </summary>
		/// <param name="texture">texture specifier</param>
		public void SetTexture(Texture texture)
		{
			this.displayTexture.SetTexture(texture);
		}

		/// <summary>
		/// Queries the information of all owning objects in a VK_TREE sorted order about current instane
		/// </summary>
		/// <param name="viewer">the viewer associated with current instance</param>
		/// <param name="win">indicated window point</param> 
		/// <param name="localPick">indicated position where pick operation starts</param>
		/// <returns>query result about current instance and its owned objects</returns>
		public override System.Collections.Generic.List<string> Query(
			Viewport viewer, Point win, int localPick)
		{
			System.Collections.Generic.List<string> list = 
				base.Query(viewer, win, localPick);
			// current instance
			return list;
		}

		/// <summary>
		/// Copies another object of PolygonsWithTexture to current instance
		/// </summary>
		/// <param name="source">the object to be copied</param>
		public override void Copy(IObject source)
		{
			base.Copy(source);
			PolygonsWithTexture p = (PolygonsWithTexture)source;
			this.origin = p.Origin;
			this.directionX = p.directionX;
			this.directionY = p.directionY;
			this.TextureCoords.Copy(p.TextureCoords);
			// The texture itself is shared, not duplicated, through SetTexture.
			this.textureWidth = p.textureWidth; this.textureHeight = p.textureHeight;
			this.SetTexture(p.GetTexture());
		}

		/// <summary>
		/// Saves the content of current instance to a binary writer
		/// </summary>
		/// <param name="bw">the binary stream to be written</param>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			SaveBlock block = new SaveBlock(bw, 0x00000000, "Geometry.Entities.PolygonsWithTexture");

			origin.Save(bw);
			directionX.Save(bw);
			directionY.Save(bw);
			bw.Write(this.textureWidth);
			bw.Write(this.textureHeight);
			// The count is written before trimming; Restore reads exactly this many coordinates.
			bw.Write(TextureCoords.Count);
			TextureCoords.ClipArray();
			foreach (Vector2f vertex in TextureCoords.Array)
			{
				vertex.Save(bw);
			}
			block.SaveFooter(bw);
		}

		/// <summary>
		/// Restores the written information from a binary stream to current instane
		/// </summary>
		/// <param name="br">the binary stream written previously</param>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			RestoreBlock block = new RestoreBlock(br, 0x00000000, "Geometry.Entities.PolygonsWithTexture");
			this.origin.Restore(br);
			this.directionX.Restore(br);
			this.directionY.Restore(br);
			this.textureWidth = br.ReadDouble();
			this.textureHeight = br.ReadDouble();
			int num = br.ReadInt32();
			for (int i = 0; i < num; i += 1)
			{
				Vector2f v = new Vector2f();
				v.Restore(br);
				// Coordinates are appended to any that already exist, matching how vertices are
				// restored.
				TextureCoords.Add(v);
			}
			TextureCoords.ClipArray();
			block.RestoreFooter(br);
		}

		#region attribute

		/// <summary>
		/// Gets the number of textures used in current instance
		/// </summary>
		[Category("Visibility"),
		Description("Gets the number of textures used in current instance ")]
		public int nTexture
		{
			get { return 1; }
		}

		/// <summary>
		/// Gets or sets the vertical size of texture
		/// </summary>
		[Category("Texture"), Browsable(true),
		Description("The width of texture")]
		public virtual double TextureWidth
		{
			get 
			{
				return this.textureWidth; 
			}
			set 
			{
				if (this.textureWidth == value) return;
				this.textureWidth = value;
				// A change only triggers recomputation once both sizes are non-zero; before that,
				// setting the value changes nothing else.
				if (this.TextureHeight != 0)
					if (TextureWidth != 0)
					{
						this.textureDirty = false;
						this.TriggersUpdateViewEvent();
					}
			}
		}

		/// <summary>
		/// Gets or sets the horizontal height of texture
		/// </summary>
		[Browsable(true), Category("Texture"),
		Description("The height of texture")]
		public virtual double TextureHeight
		{
			get
			{
				return this.textureHeight;
			}
			set
			{
				if (this.textureHeight == value) return;
				this.textureHeight = value;
				if (this.TextureHeight != 0)
					if (TextureWidth != 0)
					{
						this.textureDirty = false;
						this.TriggersUpdateViewEvent();
					}
			}
		}

		/// <summary>
		/// Gets or sets the origin of reference plane on which texture is projected
		/// </summary>
		[Browsable(true), Category("Texture"),
		Description("The origin of reference plane on which texture is projected")]
		public virtual Vector3 Origin
		{
			get { return this.origin; }
			set
			{
				// Changing the origin or a direction marks the coordinates for recalculation on
				// the next textured draw, as long as both sizes are non-zero.
				if (this.origin == value) return;
				this.origin = value;
				if (this.TextureHeight != 0)
					if (TextureWidth != 0)
					{
						this.textureDirty = false;
						this.TriggersUpdateViewEvent();
					}
			}
		}

		/// <summary>
		/// Gets or sets the direction X of reference plane on which texture is projected
		/// </summary>
		[Category("Texture"), Browsable(true),
		Description("The X direction of reference plane on which texture is projected")]
		public virtual Vector3 DirectionX
		{
			get { return this.directionX; }
			set
			{
				if (this.directionX == value) return;
				this.directionX = value;
				if (this.TextureHeight != 0)
					if (TextureWidth != 0)
					{
						this.textureDirty = false;
						this.TriggersUpdateViewEvent();
					}
			}
		}

		/// <summary>
		/// Gets or sets the direction Y of reference plane on which texture is projected
		/// </summary>
		[Browsable(true), Category("Texture"),
		Description("The Y direction of reference plane on which texture is projected")]
		public virtual Vector3 DirectionY
		{
			get { return this.directionY; }
			set
			{
				if (this.directionY == value) return;
				this.directionY = value;
				if (this.TextureHeight != 0)
					if (TextureWidth != 0)
					{
						this.textureDirty = false;
						this.TriggersUpdateViewEvent();
					}
			}
		}

		/// <summary>
		/// Gets or sets flag indicating whether current instance displays texture or not
		/// </summary>
		[Category("Visibility"),
		Description("Indicates whether texture is visiable or not ")]
		public bool ShowTexture
		{
			get { return this.showTexture; }
			set
			{
				if (this.showTexture == value) return;
				this.showTexture = value;
				this.TriggersUpdateViewEvent();
			}
		}
		#endregion
	}
}
