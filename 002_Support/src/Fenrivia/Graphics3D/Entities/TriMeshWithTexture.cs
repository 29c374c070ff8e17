using System;
using System.ComponentModel;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Professional.Display;
using Graphics3D.OpenGL;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Mesh whose texture coordinates come from projecting each vertex onto a reference plane given
	/// by origin, X and Y directions, scaled by texture width and height.
	/// </summary>
	public class TriMeshWithTexture:TriMeshWithSingleColor,ITextureable
	{
		#region Varaibles

		internal const uint Version = 0x0 + Fenrivia.Graphics3D.IO.FileSignature.TriMeshWithTexture;
		internal bool TextureVisible;
		internal DisplayPolygonsWithTexture DisplayPolygons;
		internal double TextureWidthValue,
					   TextureHeightValue;
		internal bool TextureDirty;
		internal Vector3 OriginPoint,
						 mDirectionX, DirectionYVector;
		/// <summary>
		/// One texture coordinate per vertex
		/// </summary>
		internal DArray<Vector2f> savedTexture2D;
		#endregion

		#region Constructor and Destructor

		public TriMeshWithTexture()
		{
			DisplayPolygons = new DisplayPolygonsWithTexture();
			DisplayPolygons.PolygonAttribute = this.PolygonAttribute;
			DisplayPolygons.SmoothShade = true;
			savedTexture2D = new DArray<Vector2f>();

			TextureVisible = true;
			TextureDirty = false;
			OriginPoint = Vector3.Zero;
			mDirectionX = new Vector3(1, 0, 0);
			DirectionYVector = new Vector3(0, 1, 0);
			TextureWidthValue = 1.0f;
			TextureHeightValue = 1.0f;

			AddChild(DisplayPolygons);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// save the index texture coordiate
		/// </summary>
		public void SetTexture2dCoord(int index, float s, float t)
		{
			// The index must already exist. AddVertex and ComputeTextureCoords are what grow
			// savedTexture2D to match the vertex count.
			savedTexture2D.SetValue(index, new Vector2f(s, t));
		}
		
		/// <summary>
		/// get the coordinate of index texture
		/// </summary>
		public Vector2f GetTexture2dCoord(int index)
		{
			return savedTexture2D.GetValue(index);
		}

		/// <summary>
		/// add texture to texture handler
		/// </summary>
		public int AddTexture(Texture texture)
		{
			DisplayPolygons.SetTexture(texture);

			return 0;
		}

		/// <summary>
		/// set the texture, the index is not used
		/// </summary>
		/// <param name="texture">texture need to uplaod</param>
		public void SetTexture(int index, Texture texture)
		{
			DisplayPolygons.SetTexture(texture);
		}

		public void SetTexture(Texture texture)
		{
			DisplayPolygons.SetTexture(texture);
		}

		/// <summary>
		/// get current texture handler
		/// </summary>
		/// <returns>current texture handler</returns>
		public Texture GetTexture()
		{
			return DisplayPolygons.GetTexture();
		}

		/// <summary>
		/// get the texture handler, the index is not used
		/// </summary>
		/// <returns>texutre handler</returns>
		public Texture GetTexture(int index)
		{
			return GetTexture();
		}

		public override void AddVertex(Vector3 v)
		{
			// Appends a zero texture coordinate so savedTexture2D stays parallel to the vertex
			// array, index for index.
			base.AddVertex(v);
			savedTexture2D.Add(Vector2f.Zero);
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// calculate the texutre coordinate through texture paramter, such as origin,widht and height
		/// </summary>
		internal void ComputeTextureCoords()
		{
			int i;

			// Rebuilds the coordinate array whenever its length differs from the vertex count, so
			// the per-vertex loop below stays in range.
			if (savedTexture2D.Count != array.Count)
			{
				savedTexture2D = new DArray<Vector2f>(array.Count);
				for (i = 0; i < array.Count; ++i) savedTexture2D.Add(new Vector2f());
			}

			// Zero width or height would divide by zero. In that case the coordinates are left as
			// they are, zeroed if they were just rebuilt.
			if (TextureHeightValue == 0.0f || TextureWidthValue == 0.0f) return;

			// The plane frame is built from three points: the origin, and the origin plus each
			// direction.
			Transformer3 tPlane = new Transformer3(OriginPoint, mDirectionX + OriginPoint, DirectionYVector + OriginPoint);

			for (i = 0; i < array.Count; ++i)
			{
				// Expresses the vertex in plane coordinates. Dividing by the texture size gives s
				// and t; for example, X = 3 with width 2 gives s = 1.5.
				Vector3 tempPoint = tPlane.Inverse(array.Array[i]);

				savedTexture2D.Array[i].X = (float)(tempPoint.X / TextureWidthValue);
				savedTexture2D.Array[i].Y = (float)(tempPoint.Y / TextureHeightValue);

				if (savedTexture2D.Array[i].X < 0) tempPoint.X = -savedTexture2D.Array[i].X;
				if (savedTexture2D.Array[i].X > 1.0f) tempPoint.X = 1.0f - savedTexture2D.Array[i].X;
				if (savedTexture2D.Array[i].Y < 0) tempPoint.Y = -savedTexture2D.Array[i].Y;
				if (savedTexture2D.Array[i].Y > 1.0f) tempPoint.Y = 1.0f - savedTexture2D.Array[i].Y;
			}

			TextureDirty = false;
		}
		#endregion

		#region Override methods

		public override void UpdateView(Viewport viewer)
		{
			// Clipping and normal averaging run before drawing, because normalArray is read for
			// every triangle below.
			if (dirty)
			{
				ClipArray();
				CalculateAveragedNormalsByAngle();
				dirty = false;
			}

			// With the texture hidden, the base single-colour drawing is used instead.
			if (!TextureVisible)
			{
				base.UpdateView(viewer);
				return;
			}

			// Display data is rebuilt from scratch on each update, so nothing from the previous
			// pass remains.
			ClearChildren();
			
			objectIndexes.Clear();
			DisplayPolygons.Clear();

			if (mPrimState != GL.TRIANGLE_FAN) DisplayPolygons.SmoothShade = false;
			else DisplayPolygons.SmoothShade = true;

			if (ShowIndex)
			{
				for (int i = 0; i < array.Count; ++i) displayText.AddText(Convert.ToString(i), mTextureAttributeForIndex, array.Array[i]);
			}

			if (!TextureDirty) ComputeTextureCoords();

			// The indexes are consumed three at a time, one triangle per step. The normals come
			// from indexColor row i / 3, columns 0, 1, 2, matching the order the vertices are
			// emitted.
			for (int index = 0, i = 0; i < indexCount; i += 3)
			{
				DisplayPolygons.AddVertex(array.Array[indexes.Array[index]], normalArray[indexColor[i / 3, 0]], savedTexture2D.Array[indexes.Array[index]].X, savedTexture2D.Array[indexes.Array[index]].Y);
				++index;
				DisplayPolygons.AddVertex(array.Array[indexes.Array[index]], normalArray[indexColor[i / 3, 1]], savedTexture2D.Array[indexes.Array[index]].X, savedTexture2D.Array[indexes.Array[index]].Y);
				++index;
				DisplayPolygons.AddVertex(array.Array[indexes.Array[index]], normalArray[indexColor[i / 3, 2]], savedTexture2D.Array[indexes.Array[index]].X, savedTexture2D.Array[indexes.Array[index]].Y);
				++index;

				int test = DisplayPolygons.MarkObject();
				// Records the triangle's starting index for each marked object, so a picked object
				// maps back to its triangle.
				objectIndexes.Add(i);
			}

			NeedsUpdate = false;

			return;
		}
		

		public override void Clear()
		{
			base.Clear();
			savedTexture2D.Clear();
			TextureDirty = false;
			dirty = false;
		}

		/// <summary>
		/// copy the source data to current instance
		/// </summary>
		public override void Copy(IObject source)
		{
			base.Copy(source);

			// For a source that is not textured, only the base data is copied.
			if (!(source is TriMeshWithTexture)) return;
			TriMeshWithTexture src = (TriMeshWithTexture)source;

			TextureVisible = src.TextureVisible;

			OriginPoint = src.Origin;
			mDirectionX = src.mDirectionX;
			DirectionYVector = src.DirectionYVector;

			TextureWidthValue = src.TextureWidthValue;
			TextureHeightValue = src.TextureHeightValue;

			this.SetTexture(src.GetTexture());
		}

		/// <summary>
		/// save information and memorize the them in binarywriter stream
		/// </summary>
		public override void Save(System.IO.BinaryWriter bw)
		{
			base.Save(bw);

			// Fields are written in a fixed order inside a signed block. Restore must read them
			// back in exactly the same order.
			SaveBlock sb = new SaveBlock(bw, Fenrivia.Graphics3D.IO.FileSignature.TriMeshWithTexture, Fenrivia.Graphics3D.IO.FileSignature.TriMeshWithTexture_s);

			bw.Write(TextureVisible);

			OriginPoint.Save(bw);
			mDirectionX.Save(bw);
			DirectionYVector.Save(bw);

			bw.Write(TextureWidthValue);
			bw.Write(TextureHeightValue);

			// The texture is written last, so Restore reads it after both sizes.
			DisplayPolygons.GetTexture().Save(bw);

			sb.SaveFooter(bw);
		}

		public override void Restore(System.IO.BinaryReader br)
		{
			base.Restore(br);

			RestoreBlock rb = new RestoreBlock(br, Fenrivia.Graphics3D.IO.FileSignature.TriMeshWithTexture, Fenrivia.Graphics3D.IO.FileSignature.TriMeshWithTexture_s);

			TextureVisible = br.ReadBoolean();

			OriginPoint.Restore(br);
			mDirectionX.Restore(br);
			DirectionYVector.Restore(br);

			TextureWidthValue = br.ReadDouble();
			TextureHeightValue = br.ReadDouble();

			// A new Texture is created on each restore rather than reusing the current one.
			Texture t = new Texture();
			t.Restore(br);
			DisplayPolygons.SetTexture(t);

			rb.RestoreFooter(br);
		}
		#endregion

		#region Publci properties

		/// <summary>
		/// Gets the number of textures used in current instance 
		/// </summary>
		[Category("Visibility"), Description("Gets the number of textures used in current instance ")]
		public int nTexture
		{
			get { return (0); }
		}

		/// <summary>
		/// The width of texture
		/// </summary>
		[Browsable(true),
		DisplayName("Width of texture"),
		Category("Texture"),
		Localizable(true),
		Description("The width of texture")]
		public virtual double TextureWidth
		{
			get { return TextureWidthValue; }
			set
			{
				if (TextureWidthValue == value) return;

				TextureWidthValue = value;

				// While either size is zero or negative, the new value is stored but no view
				// update is raised.
				if (TextureHeight <= 0.0f ||
					TextureWidth <= 0.0f) return;

				TextureDirty = false;
				TriggersUpdateViewEvent();
			}
		}

		/// <summary>
		/// The height of texture
		/// </summary>
		[Browsable(true),
		DisplayName("Height of texture"),
		Category("Texture"),
		Description("The height of texture")]
		public virtual double TextureHeight
		{
			get { return TextureHeightValue; }
			set
			{
				if (TextureHeightValue == value) return;

				TextureHeightValue = value;

				if (TextureHeight <= 0.0f ||
					TextureWidth <= 0.0f) return;

				TextureDirty = false;
				TriggersUpdateViewEvent();
			}
		}

		/// <summary>
		/// The origin of reference plane on which texture is projected
		/// </summary>
		[Browsable(true),
		Category("Texture"),
		Description("The origin of reference plane on which texture is projected")]
		public virtual Vector3 Origin
		{
			get { return OriginPoint; }
			set
			{
				if (OriginPoint == value) return;

				OriginPoint = value;

				// The same guard as the size setters: no update is raised until both sizes are
				// positive.
				if (TextureHeight <= 0.0f ||
					TextureWidth <= 0.0f) return;

				TextureDirty = false;
				TriggersUpdateViewEvent();
			}
		}

		/// <summary>
		/// The X direction of reference plane on which texture is projected
		/// </summary>
		[Browsable(true),
		Category("Texture"),
		Description("The X direction of reference plane on which texture is projected")]
		public virtual Vector3 DirectionX
		{
			get { return mDirectionX; }
			set
			{
				if (mDirectionX == value) return;

				mDirectionX = value;

				if (TextureHeight <= 0.0f ||
					TextureWidth <= 0.0f) return;

				TextureDirty = false;
				TriggersUpdateViewEvent();
			}
		}

		/// <summary>
		/// The Y direction of reference plane on which texture is projected
		/// </summary>
		[Browsable(true),
		Category("Texture"),
		Description("The Y direction of reference plane on which texture is projected")]
		public virtual Vector3 DirectionY
		{
			get { return DirectionYVector; }
			set
			{
				if (DirectionYVector == value) return;

				DirectionYVector = value;

				if (TextureHeight <= 0.0f ||
					TextureWidth <= 0.0f) return;

				TextureDirty = false;
				TriggersUpdateViewEvent();
			}
		}

		/// <summary>
		/// Indicates whether texture is visiable or not 
		/// </summary>
		[Category("Visibility"), Description("Indicates whether texture is visiable or not ")]
		public bool ShowTexture
		{
			get { return TextureVisible; }
			set
			{
				// Setting the same value raises no update event.
				if (TextureVisible == value) return;
				TextureVisible = value;
				TriggersUpdateViewEvent();
			}
		}
		#endregion
	}
}
