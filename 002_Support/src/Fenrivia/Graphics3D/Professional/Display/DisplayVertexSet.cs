/*
 * Stores the geometry of a set of drawable objects as parallel per-vertex arrays (positions plus
 * optional colors, normals, scalars, texture coordinates and bytes) and feeds them to the GL
 * renderer. Vertices are appended with AddVertex and the other Add methods, and MarkObject closes
 * the current object by recording its end offset in ObjectStarts, so each object is a contiguous
 * run of vertices. Initialize creates GPU buffers only with hardware and fast mode on. DrawSelf
 * then uploads through UploadBuffers, which also gives each object a pick id carried as a color,
 * while DrawVertex submits one vertex at a time in immediate mode. Mutators clear BufferValid so
 * the next draw re-uploads, and DrawPickable creates or deletes buffers as fast mode changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Graphics3D.OpenGL;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Base ;
using Fenrivia.Graphics3D.Entities ;
using Fenrivia.Graphics3D.Collections;


namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// Vertex index i addresses the same entry in every enabled per-vertex array, so each enabled
    /// array must stay as long as VertexData; the Has* properties read Flags to decide which arrays
    /// take part.
    /// </summary>
    public class DisplayVertexSet: DisplayEntity
    {
	    /// <summary>
	    /// Bit values combined in Flags. ColorAndNormalFlags (3) is ColorFlag plus NormalFlag, the
	    /// default set.
	    /// </summary>
	    internal const uint NoFlags=0;
	    internal const ushort ColorFlag=1;
	    internal const ushort NormalFlag=2;
	    internal const ushort ScalarFlag=4;
	    internal const ushort TexCoordFlag=8;
	    internal const ushort ByteFlag=16;
	    internal const ushort ColorAndNormalFlags=3;
	    internal const byte ColorAndNormalMask=3;

        /// <summary>
        /// When true, vertices are sent one by one through DrawVertex and no GPU buffers are kept;
        /// Initialize sets it when neither hardware nor fast mode is available.
        /// </summary>
        internal bool   ImmediateMode = false;

       /// <summary>
       /// Which optional per-vertex arrays are in use, as a sum of the flag bits above; 3 means
       /// colors and normals.
       /// </summary>
       internal ushort Flags = 3;

        internal Fenrivia.Graphics3D.Base.DArray<Vector3f> VertexData  ;
        internal Fenrivia.Graphics3D.Base.DArray<Vector3f> NormalData ;
        internal Fenrivia.Graphics3D.Base.DArray<RGBA> ColorData;
         internal Fenrivia.Graphics3D.Base.DArray<float> ScalarData;
        internal Fenrivia.Graphics3D.Base.DArray<Vector2f> TexCoordData;
        /// <summary>
        /// Each entry is the exclusive end offset of one object in VertexData, added by MarkObject;
        /// object i runs from entry i-1 (or 0) up to entry i. Example: objects of 3 and 4 vertices
        /// give [3, 7].
        /// </summary>
        internal Fenrivia.Graphics3D.Base.DArray<int> ObjectStarts ;
        /// <summary>
        /// Per-vertex pick colors built by UploadBuffers when a pick id is given: every vertex of
        /// object k gets the color made from the first id plus k.
        /// </summary>
        internal RGBA[] ObjectColors;
        internal Fenrivia.Graphics3D.Base.DArray<byte> ByteData ;
        /// <summary>
        /// Vertices added since the last MarkObject, that is, the still-open object; DiscardPending
        /// removes exactly this many from the tail.
        /// </summary>
        internal int CurrentObjectSize=0;
        internal bool TextureBufferValid=false;
        /// <summary>
        /// When true, UploadBuffers skips the count checks and the upload; every Add, Clear and
        /// most set methods reset it so the next draw re-uploads.
        /// </summary>
        internal bool BufferValid=false;
        /// <summary>
        /// True once ObjectColors has been filled for the pick id held in Revision; UploadBuffers
        /// rebuilds them when it is false or the id changes.
        /// </summary>
        internal bool ObjectsDirty=false;

	    /// <summary>
	    /// GL buffer names, 0 meaning none. Initialize creates them only while 0; InitializeTree
	    /// and UseImmediateMode delete them and reset them to 0.
	    /// </summary>
	    internal uint VertexBufferId ;
	    internal uint NormalBufferId;
	    internal uint ColorBufferId ;
	    /// <summary>
	    /// Holds the pick colors (ObjectColors) uploaded by UploadBuffers.
	    /// </summary>
	    internal uint IndexBufferId ;
	    internal uint ScalarBufferId;
	    internal uint TexCoordBufferId ;
	    internal uint ExtraBufferId;
	    /// <summary>
	    /// First pick id the current ObjectColors were built for; 0 when none.
	    /// </summary>
	    internal uint Revision;

        /// <summary>
        /// Set when a vertex was added together with an explicit normal; read and written through
        /// NormalsPending.
        /// </summary>
        internal bool NormalsPendingFlag=false;
        internal bool  ColorsDirty=false;


        /// <summary>
        /// Starts empty, with colors and normals enabled, an empty bounding cube and no GPU
        /// buffers.
        /// </summary>
        public  DisplayVertexSet():base()
        {
            CurrentObjectSize=0;
            BufferValid=false;
            Flags=DisplayVertexSet.ColorAndNormalFlags;
            ObjectsDirty=false;
            TextureBufferValid=false;
            ObjectStarts= new Fenrivia.Graphics3D.Base.DArray<int>();
            VertexData= new Fenrivia.Graphics3D.Base.DArray<Vector3f>();
            ColorData= new Fenrivia.Graphics3D.Base.DArray<RGBA>();
            NormalData= new Fenrivia.Graphics3D.Base.DArray<Vector3f>();
             ByteData = new Fenrivia.Graphics3D.Base.DArray<byte>();
             ScalarData= new Fenrivia.Graphics3D.Base.DArray<float>();
             TexCoordData = new Fenrivia.Graphics3D.Base.DArray<Vector2f>();
            BoundingCube= Fenrivia.Graphics3D.Base.Cube.Nothing;

            VertexBufferId=0;
            ColorBufferId=0;
            TexCoordBufferId=0;
            ScalarBufferId=0;
            TexCoordBufferId=0;
            ExtraBufferId=0;
            NormalBufferId=0;
            Revision=0;

            NormalsPendingFlag=false;
            ImmediateMode=false;
        }

        /// <summary>
        /// Chooses the drawing path. With neither hardware nor fast mode it falls back to immediate
        /// mode. With hardware, fast mode and no immediate mode it creates the vertex and pick
        /// buffers plus one buffer per enabled attribute, keeping any id that is already non-zero.
        /// </summary>
        public override void Initialize(Viewport viewer)
        {
            base.Initialize (viewer);
        
			if (!viewer.Container.UseHardware())
			{
                if (!viewer.Container.IsFastMode())
                {
                    ImmediateMode = true;
				}
			}

			
            if (viewer.Container.UseHardware())
            {
                if (viewer.Container.IsFastMode() && !ImmediateMode)
                {

                    if (VertexBufferId == 0)
                        VertexBufferId = GLRender.CreateBuffer();

                    if (IndexBufferId == 0)
                        IndexBufferId = GLRender.CreateBuffer();

                    if (HasNormals && NormalBufferId == 0)
                        NormalBufferId = GLRender.CreateBuffer();

                    if (HasColors && ColorBufferId == 0)
                        ColorBufferId = GLRender.CreateBuffer();

                    if (HasScalars && ScalarBufferId == 0)
                        ScalarBufferId = GLRender.CreateBuffer();

                    if (HasTexCoords && TexCoordBufferId == 0)
                        TexCoordBufferId = GLRender.CreateBuffer();

                    if (HasBytes && ExtraBufferId == 0)
                        ExtraBufferId = GLRender.CreateBuffer();


                    // Fresh or reused buffers hold nothing current, so force a full upload and a
                    // rebuild of the pick colors on the next draw.
                    BufferValid = false;
                    ObjectsDirty = false;
                    Revision = 0;
                }
            }
               
        }


        /// <summary>
        /// Releases every GL buffer this set owns and zeroes the ids, so a later Initialize sees 0
        /// and creates fresh ones; DrawPickable calls this when fast mode is turned off.
        /// </summary>
        internal override void InitializeTree(Viewport viewer)
        {
			base.InitializeTree(viewer);
			if(VertexBufferId > 0)
			{
				GLRender.DeleteBuffer(VertexBufferId);
			}
			if(IndexBufferId > 0)
			{
				GLRender.DeleteBuffer(IndexBufferId);
			}
            if(NormalBufferId > 0)
            {
                GLRender.DeleteBuffer(NormalBufferId);
            }
            if(ColorBufferId > 0)
            {
				GLRender.DeleteBuffer(ColorBufferId);
            }
            if(ScalarBufferId > 0)
            {
                GLRender.DeleteBuffer(ScalarBufferId);
            }
            if(TexCoordBufferId > 0)
            {
                GLRender.DeleteBuffer(TexCoordBufferId);
            }
            if(ExtraBufferId > 0)
            {
                GLRender.DeleteBuffer(ExtraBufferId);
            }

            ExtraBufferId = 0;
            VertexBufferId = 0;
            NormalBufferId = 0;
            ColorBufferId = 0;
            ScalarBufferId = 0;
            TexCoordBufferId = 0;
            IndexBufferId = 0;

            BufferValid = false;
            ObjectsDirty = false;
            Revision = 0;
		}
        
        /// <summary>
        /// Empties the vertex arrays and object boundaries and drops the pick colors, so the next
        /// draw starts from scratch.
        /// </summary>
        public override void Clear()
        {
            base.Clear ();
            CurrentObjectSize=0;
            VertexData.Clear();
            NormalData.Clear();
            ColorData.Clear();
            ScalarData.Clear();
            TexCoordData.Clear();
            ObjectStarts.Clear();
            ObjectColors=null;

            BufferValid=false;
            ObjectsDirty=false;
            ColorsDirty=false;
            Revision=0;
        }

        /// <summary>
        /// Appends to the open object only and leaves the other arrays alone, so callers must add a
        /// matching color, normal and so on for each enabled attribute, or UploadBuffers throws on
        /// the count check.
        /// </summary>
        protected internal void Add(Vector3f vertex)
        {
            VertexData.Add(vertex);
            CurrentObjectSize++;
            BufferValid=false;
            ObjectsDirty=false;
            Revision=0;
        }


        /// <summary>
        /// Stores the vertex in single precision but grows BoundingCube with the double value.
        /// </summary>
        public virtual void AddVertex(Vector3 vertex)
        {
            Add(vertex.ToFloat());
            BoundingCube.ResizeToInclude (vertex);
        }

        /// <summary>
        /// Adds the vertex and its normal together so NormalData keeps pace with VertexData;
        /// MarkObject then finds no missing normals and computes none for this object.
        /// </summary>
        public virtual void AddVertex(Vector3 vertex, Vector3 normal) 
        {
            Add(vertex.ToFloat());
            AddNormal(normal);
			
            NormalsPendingFlag = true;
            BoundingCube.ResizeToInclude (vertex);
        }

        /// <summary>
        /// Adds the points as one object and closes it; an empty array adds no object.
        /// </summary>
        internal virtual void AddVertices(Vector3[] array)
        {
            foreach (Vector3 p in array) AddVertex (p);

            MarkObject();
        }

        /// <summary>
        /// Closes the open object by recording VertexCount as its end offset and returns how many
        /// vertices it had. With nothing pending it records no object, returns 0 and still flags an
        /// update.
        /// </summary>
        internal virtual int MarkObject()
        {
            int start = CurrentObjectSize;
            if (CurrentObjectSize > 0)
            {
                ObjectStarts.Add(VertexCount);
                // Normals are only computed here for an object whose vertices came without
                // normals. It must run after the new end offset is added, because CalculateNormal
                // reads the last object through nObject - 1.
                if (HasNormals && NormalData.Count < VertexCount)
                    CalculateNormal();
            }
            CurrentObjectSize = 0;
            NeedsUpdate = true;
            return start;
        }

        /// <summary>
        /// Computes one flat normal for the last object. It fans triangles (v0, v[i-1], v[i]) out
        /// from the object's first vertex, sums va &amp; vb for each, then appends the unit result
        /// once per vertex. Example: a 4-vertex object at offsets 3..6 sums the terms for i = 5 and
        /// i = 6 and appends 4 normals.
        /// </summary>
        protected internal void CalculateNormal()
        {
            int start = GetObjectStart(nObject - 1);
            int obj_end = start + GetObjectSize(nObject - 1);
            Vector3f normal = Vector3f.Zero;
            Vector3f v0 = VertexData.Array[start];
            for (int i = start + 2; i < obj_end; i ++)
            {
                Vector3f va = VertexData.Array[i - 1]  - v0;
                Vector3f vb = VertexData.Array[i] - v0;
                normal += va & vb;
            }
            normal = normal.Unit();
            for (int i = start; i < obj_end; i ++) NormalData.Add(normal);
        }
	
		
        /// <summary>
        /// Returns the color of the first vertex of object index_, which stands for the color of
        /// the whole object.
        /// </summary>
        internal RGBA GetColor(int index_)
        {
            return ColorData.Array[GetObjectStart(index_)];
        }

        /// <summary>
        /// Appends count identical colors, one per vertex, to keep ColorData in step with
        /// VertexData.
        /// </summary>
        internal void AddColors(Color color, byte alpha, int count)
        {
            for (int i = 0; i < count; i ++)
                ColorData.Add(new RGBA(color, alpha));

            ColorsDirty = true;
            BufferValid = false;
        }

        internal void AddColors(Color color, byte alpha)
        {
            AddColors(color, alpha, 1);
        }

        internal void AddColor(Color color)
        {
            ColorData.Add(new RGBA(color));

            ColorsDirty = true;
            BufferValid = false;
        }

        internal void AddNormal(Vector3 normal)
        {
            NormalData.Add(normal.ToFloat());
            BufferValid = false;
        }

        /// <summary>
        /// Appends the normals in order; callers must keep their count equal to the number of
        /// vertices added.
        /// </summary>
        internal void AddNormals(Vector3[] array) 
        {
			foreach (Vector3 normal in array) NormalData.Add(normal.ToFloat());

            BufferValid = false;
        }

        internal void AddScalar(double value) 
        {
            ScalarData.Add((float)value);
            BufferValid = false;
        }

        internal void AddTexCoord(float a, float b) 
        {
            TexCoordData.Add(new Vector2f(a, b));
            BufferValid = false;
        }

        internal void ClearColors() 
        {
            ColorData.Clear();
            BufferValid=false;
        }

        internal void ClearScalars() 
        {
            ScalarData.Clear();
            BufferValid = false;
        }

        /// <summary>
        /// Object 0 starts at 0; object k starts where object k-1 ends. With ObjectStarts [3, 7],
        /// object 1 starts at 3.
        /// </summary>
        protected internal int GetObjectStart(int localObj)
        {
            if (localObj > 0) return ObjectStarts.Array[localObj - 1];
			return 0;
        }

        /// <summary>
        /// End offset minus the previous end offset: for [3, 7], object 1 has 7 - 3 = 4 vertices.
        /// localObj must be below nObject.
        /// </summary>
        protected internal int GetObjectSize(int localObj)
        {
            int size = ObjectStarts.Array[localObj];
            if (localObj > 0) size -= ObjectStarts.Array[localObj - 1];
            return size;
        }

        /// <summary>
        /// Inclusive index of the object's last vertex: for [3, 7], object 1 ends at 6.
        /// </summary>
        protected internal int GetObjectEnd(int localObj)
        {
            return ObjectStarts.Array[localObj] - 1;
        }

        /// <summary>
        /// Returns a new array, so changes to the result do not reach VertexData.
        /// </summary>
        internal Vector3f[] GetObjectVertices(int localObj)
        {
            int start = GetObjectStart(localObj);
            int size = GetObjectSize(localObj);
            Vector3f[] verts = new Vector3f[size];
            Array.Copy(VertexData.Array, start, verts, 0, size);
            return verts;
        }

        /// <summary>
        /// Called before the arrays are handed to GL or to callers; only the arrays of enabled
        /// attributes are touched.
        /// </summary>
        protected internal void ClipArray()
        {
            ObjectStarts.ClipArray();
            VertexData.ClipArray();
            if (HasColors) ColorData.ClipArray();
            if (HasNormals) NormalData.ClipArray();
            if (HasScalars) ScalarData.ClipArray();
            if (HasTexCoords) TexCoordData.ClipArray();
        }

        /// <summary>
        /// flags is the first pick id, or 0 when not picking. With a pick id it builds ObjectColors
        /// so every vertex of object k carries id plus k, uploads them, and returns id plus the
        /// object count as the next free id. Example: id 100 and 3 objects give colors 100, 101,
        /// 102 and return 103. Then, unless BufferValid, it checks the counts and uploads each
        /// array that has a buffer.
        /// </summary>
        internal virtual uint UploadBuffers(Viewport viewer, uint flags)
        {
            if (flags > 0)
            {
                // A different first id means the stored pick colors belong to an earlier
                // numbering.
                if (flags != Revision)
                    ObjectsDirty = false;
            }

            if (!ObjectsDirty && flags > 0)
            {
                // Sized by VertexCount and filled object by object, so it lines up index for index
                // with VertexData.
                ObjectColors = new RGBA[VertexCount];
                int offset = 0;
                for (uint obj = 0; obj < GetObjectCount(); obj++)
                {
                    int size = GetObjectSize((int)obj);
                    for (int i = 0; i < size; i++)
                        ObjectColors[offset + i] = new RGBA(flags + obj);
                    offset += size;
                }
                Revision = flags;
                if (IndexBufferId > 0)
                {
                    GLRender.BindBuffer(IndexBufferId);
                    GLRender.UploadBufferData(ObjectColors.Length * RGBA.GetSize(), ObjectColors);
                }
                ObjectsDirty = true;
            }

            if (flags > 0)
            {
                // Advance past this set's ids even when the colors were cached, so the caller can
                // number the next entity.
                flags += (uint)GetObjectCount();
            }

            // Nothing changed since the last upload; the advance of the pick id above still
            // applies.
            if (BufferValid)
                return flags;

            // Each enabled attribute needs exactly one entry per vertex; a mismatch throws here
            // instead of being uploaded.
            if (HasNormals && NormalData.Count != VertexData.Count)
                throw new Exception("Normal count does not match vertex count. Vertices: " + VertexData.Count.ToString() + ", normals: " + NormalData.Count.ToString());

            if (HasColors && ColorData.Count != VertexData.Count)
                throw new Exception("Color count does not match vertex count. Vertices: " + VertexData.Count.ToString() + ", colors: " + ColorData.Count.ToString());

            if (HasColors && flags > 0 && ObjectColors.Length != VertexData.Count)
                throw new Exception("Object color count does not match vertex count. Vertices: " + VertexData.Count.ToString() + ", object colors: " + ObjectColors.Length.ToString());

            ClipArray();

            // Sizes are in bytes: three floats per position, so 100 vertices upload 1200 bytes.
            // Normals use the same size, texture coordinates two floats and scalars one. Arrays
            // without a buffer are skipped.
            if (VertexBufferId > 0)
            {
                GLRender.BindBuffer(VertexBufferId);
                GLRender.UploadBufferData(VertexData.Count * 3 * sizeof(float), VertexData.Array);
            }
            if (ColorBufferId > 0)
            {
                GLRender.BindBuffer(ColorBufferId);
                GLRender.UploadBufferData(ColorData.Count * RGBA.GetSize(), ColorData.Array);
            }
            if (NormalBufferId > 0)
            {
                GLRender.BindBuffer(NormalBufferId);
                GLRender.UploadBufferData(NormalData.Count * 3 * sizeof(float), NormalData.Array);
            }
            if (ScalarBufferId > 0)
            {
                GLRender.BindBuffer(ScalarBufferId);
                GLRender.UploadBufferData(ScalarData.Count * sizeof(float), ScalarData.Array);
            }
            if (TexCoordBufferId > 0)
            {
                GLRender.BindBuffer(TexCoordBufferId);
                GLRender.UploadBufferData(TexCoordData.Count * 2 * sizeof(float), TexCoordData.Array);
            }

            BufferValid = true;
            return flags ;
        }

        /// <summary>
        /// Brings the data on the card up to date before the derived class draws. A non-zero flags
        /// value is the first pick id; the next free id is returned.
        /// </summary>
        internal override uint DrawSelf(Viewport viewer, byte alpha, uint flags, bool markPicked)
        {
            // The id returned by the base draw is the one this set's objects are numbered from.
            flags = base.DrawSelf(viewer, alpha, flags, markPicked);
            return UploadBuffers(viewer, flags);
        }

        internal override Vector3[] GetGeometryPoints()
        {
            return ToDoubleArray();
        }

        /// <summary>
        /// Keeps the buffers in line with the current mode, then prepares the vertex array for
        /// drawing: client arrays are switched off and the vertex pointer is set either into the
        /// bound vertex buffer or to the client-side array.
        /// </summary>
        internal override uint DrawPickable(Viewport viewer, uint flags)
        {

            flags = base.DrawPickable(viewer, flags);

		
			if (viewer.Container.UseHardware())
			{
                if (!UseImmediateMode)
                {
                    // Fast mode was turned off while buffers exist, so release them and draw from
                    // client arrays.
                    if (!viewer.Container.IsFastMode() && VertexBufferId > 0)
                    {
                        InitializeTree(viewer);
                    }
                    // Fast mode is on but no buffers exist yet, as on the first draw or after
                    // leaving immediate mode, so create them.
                    if (viewer.Container.IsFastMode() && VertexBufferId == 0)
                    {
                        Initialize(viewer);
                    }
                }
            }

            // ClipArray runs before VertexData.Array is used as a pointer below.
            if (!BufferValid) 
            {
                ClipArray();
            }
			
			
            if (viewer.Container.UseHardware())
            {
                if (!UseImmediateMode)
                {
                    GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.VertexArray, false);
                    GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.ColorArray, false);
                    GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.NormalArray, false);
                    GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.TextureCoordArray, false);


                    if (VertexBufferId > 0)
                    {
                        GLRender.BindBuffer(VertexBufferId);
                        // With a buffer bound, the pointer argument is null and refers into that
                        // buffer; otherwise it is the array in memory.
                        GLRender.SetVertexPointer(3, GLRender.ScalarType.Float, null, VertexData.Count);
                    }
                    else
                        GLRender.SetVertexPointer(3, GLRender.ScalarType.Float, VertexData.Array, VertexData.Count);
                }
            }
		
            return flags;
        }

        #region Get & Set
        /// <summary>
        /// Index is a vertex index; values stored as floats are widened to double.
        /// </summary>
        internal  Vector3 GetNormalVector(int normal)
        {
            return NormalData.Array[normal].ToDouble();
        }

        internal  double  GetScalar(int reals)
        {
            return ScalarData.Array[reals];
        }

        internal   Vector2f GetTexCoord(int index2d)
        {
            return TexCoordData.Array[index2d];
        }

        internal  byte GetByteValue(int index)
        {
            return ByteData.Array[index];
        }

        /// <summary>
        /// Widens the stored single-precision vertex to double; the index must be in range, unlike
        /// GetVertexFloat.
        /// </summary>
        internal  Vector3 GetVertex(int vertex)
        {
            return VertexData.Array[vertex].ToDouble();
        }

        internal  RGBA GetRgba(int color)
        {
            return ColorData.Array[color];
        }

        /// <summary>
        /// Sends one vertex in immediate mode with its attributes. flags &gt; 0 means picking: the
        /// pick color from ObjectColors replaces the vertex color and takes the place of the scalar
        /// and texture coordinate. outside gates only the color. The vertex itself is submitted
        /// last, so each attribute set before it applies to it.
        /// </summary>
        internal void DrawVertex(Viewport viewer, int count, uint flags, bool outside)
        {
            if (HasColors && outside)
			{
                RGBA col ;
                if (flags > 0)
					col = ObjectColors[count];
				else
					col = Colors[count];
				GLRender.SetColor(col);
			}
			if (HasNormals) 
			{
                Vector3 n = GetNormalVector(count);
				GLRender.SubmitNormal(ref n);
			}
			if (HasScalars) 
			{
				if (flags > 0)
					GLRender.SetColor (ObjectColors [count]);
				else
					GLRender.SubmitTexCoord1 (GetScalar (count));
			}
			if (HasTexCoords) 
			{
				if (flags > 0) GLRender.SetColor (ObjectColors[count]);
				else GLRender.SubmitTexCoord2 (GetTexCoord(count).X,GetTexCoord(count).Y);
			}
			if (HasBytes)
				GLRender.SetEdgeFlagValue (GetByteValue(count));
			
            Vector3f  vNewPoint = GetVertexFloat(count);
            GLRender.SubmitVertex3fRef (ref  vNewPoint);				
		}

        protected internal void SetValue(int index, float value) 
        {	
        }

       	/// <summary>
       	/// Recolors the last num vertices, which is the most recent object when num is its size.
       	/// Example: VertexCount 10 and num 4 recolor indices 6 to 9. num must not exceed
       	/// VertexCount, and ColorData must cover every vertex.
       	/// </summary>
       	protected internal void SetColor(Color color, int num)
        {
            RGBA   rgb = new  RGBA (color);
            for (int i = VertexCount - num; i < VertexCount; i ++) ColorData.Array[i] = rgb;
            ColorsDirty = true;
            BufferValid = false;
        }

        /// <summary>
        /// Sets the alpha of every vertex color in place; ColorData must hold one entry per vertex.
        /// </summary>
        internal  void SetAlpha( byte a)
        {
            for (int i = 0; i < VertexCount; i ++) ColorData.Array[i].A = a;
            BufferValid=false;
        }
        protected internal int GetObjectCount()
        {
            return nObject;
        }

        internal virtual void RemoveObject(int index)
        {
            DeleteObject(index);
        }

        internal virtual void RemoveObjectRange(int start, int count)
        {
            DeleteObjectRange(start, count);
        }

        /// <summary>
        /// An out-of-range index shows a message box and returns NotValid instead of throwing.
        /// </summary>
        internal Vector3f GetVertexFloat(int localPick)
        {
            if (localPick >= 0) 
            {
                if (localPick < VertexData.Count) 
                {
                    return VertexData.Array[localPick];
                }
            }
            DialogResult result = MessageBox.Show("Impossible to find the given vertex :  GetVertex_2");
            return Vector3f.NotValid  ;
        }

        /// <summary>
        /// Undoes the open object by removing its vertices from the end of every enabled array, one
        /// at a time. ObjectStarts needs no change because the object was never marked.
        /// </summary>
        internal void DiscardPending() 
        {
            while (CurrentObjectSize > 0) 
            {
                int index = VertexCount - 1;
                VertexData.RemoveAt(index);
                if (HasColors)
                    ColorData.RemoveAt(index);
                if (HasNormals)
                    NormalData.RemoveAt(index);
                if (HasScalars) 
                    ScalarData.RemoveAt(index);
                if (HasTexCoords) 
                    TexCoordData.RemoveAt(index);
                if (HasBytes) 
                    ByteData.RemoveAt(index);
                CurrentObjectSize--;
            }
        }

        /// <summary>
        /// Removes object index from every enabled array, then shifts later end offsets down by its
        /// size before dropping its entry. Example: [3, 7, 9] with object 1 (4 vertices) deleted
        /// becomes [3, 5]. An index outside 0..nObject-1 is ignored.
        /// </summary>
        protected internal virtual void DeleteObject(int index)
        {
            if (index < 0 || index >= nObject) return;
            int objectStart = GetObjectStart(index);
            int size = GetObjectSize(index);
			
            VertexData.RemoveRange(objectStart, size);
            if (HasColors)
                ColorData.RemoveRange(objectStart, size);
            if (HasNormals)
                NormalData.RemoveRange(objectStart, size);
            if (HasTexCoords) 
                TexCoordData.RemoveRange(objectStart, size);
            if (HasScalars) 
                ScalarData.RemoveRange(objectStart, size);
            if (HasBytes) 
                ByteData.RemoveRange(objectStart, size);

            for (int is2 = index + 1; is2 < ObjectStarts.Count; is2++) 
            {
                ObjectStarts.Array[is2] -= size;
            }
            ObjectStarts.RemoveAt(index);
            NeedsUpdate = true;
        }

        /// <summary>
        /// Removes count consecutive objects as one block of vertices; unlike DeleteObject, a bad
        /// range throws. Example: [3, 7, 9, 12] with start 1 and count 2 gives a block from 3 to 8
        /// of size 6, and the result is [3, 6].
        /// </summary>
        protected internal virtual void DeleteObjectRange(int start, int count)
        {
            if (start < 0 || start + count > nObject)
                throw new System.ArgumentOutOfRangeException("start");
            int objectStart = GetObjectStart(start);
			int end = GetObjectEnd(start + count -1);
            int size = end - objectStart + 1;
			
            VertexData.RemoveRange(objectStart, size);
            if (HasColors)
                ColorData.RemoveRange(objectStart, size);
            if (HasNormals)
                NormalData.RemoveRange(objectStart, size);
            if (HasTexCoords)
				TexCoordData.RemoveRange(objectStart, size);
            if (HasScalars)
				ScalarData.RemoveRange(objectStart, size);
			if (HasBytes)
				ByteData.RemoveRange(objectStart, size);
			
            for (int is2 = start + count; is2 < ObjectStarts.Count; is2++) 
            {
                ObjectStarts.Array[is2] -= size;
            }
            ObjectStarts.RemoveRange(start, count);
            NeedsUpdate = true;
        }


        /// <summary>
        /// Returns the color of one vertex; an out-of-range index shows a message box and returns
        /// Color.Empty.
        /// </summary>
        internal  Color GetColorValue(int index)
        {
            if (index >= 0) 
            {
                if (index < VertexCount) 
                {
                    return ColorData.Array[index].ToColor();
                }
            }
            DialogResult result = MessageBox.Show("Impossible to find the given vertex :  GetVertex_2");
            return Color.Empty;
        }

        /// <summary>
        /// Out-of-range indices are ignored without notice. Marks NeedsUpdate; BufferValid is left
        /// as it is.
        /// </summary>
        internal void SetVertexColor(int index, Color col) 
        {
            if (index >= 0) 
            {
                if (index < VertexCount) 
                {
                    ColorData.Array[index]= new RGBA(col);
                    NeedsUpdate = true;
                }
            }
        }

        internal void SetVertexRgba(int index, RGBA col) 
        {
            if (index >= 0) 
            {
                if (index < VertexCount) 
                {

                    ColorData.Array[index] = col;
                    NeedsUpdate = true;
                }
            }

        }

        /// <summary>
        /// Ignores the window point: the picked vertex index gives the point, transformed into
        /// world coordinates; an invalid index yields NotValid.
        /// </summary>
        public override Vector3 WindowToWorld(Viewport viewer, Point win, int localPick)
        {
            if (localPick >= 0) 
            {
                if (localPick < VertexCount) 
                {
                    Vector3 pt = VertexData.Array[localPick].ToDouble();
                    return GetWorldTransform().TransformCoordinate(pt);
                }
            }
            return Vector3.NotValid;
        }

        /// <summary>
        /// Changing Flags changes which arrays are checked, uploaded, trimmed and removed from;
        /// existing array contents are not adjusted.
        /// </summary>
        internal void SetFlags(ushort flags)
        {
            Flags = flags;
        }

        /// <summary>
        /// Copies only the attribute flags beyond the base data; source must be a DisplayVertexSet
        /// or the cast throws.
        /// </summary>
        public override void Copy(IObject source)
        {
            base.Copy(source);
            DisplayVertexSet other = (DisplayVertexSet)source;
            Flags = other.Flags;
        }

        /// <summary>
        /// Writes an empty version-1 block tagged with the type name after the base data; Restore
        /// reads the same block back in the same order.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock block = new SaveBlock(bw, 1, "DisplayVertexSet");
            block.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock block = new RestoreBlock(br, 1, "DisplayVertexSet");
            block.RestoreFooter(br);
        }

        /// <summary>
        /// Widens every stored vertex to double precision, one result entry per vertex.
        /// </summary>
        internal override Vector3[] ToDoubleArray()
        {
            Vector3[] result = new Vector3[VertexData.Count];
            for (int i = 0; i < VertexData.Count; i++)
                result[i] = VertexData.Array[i].ToDouble();
            return result;
        }


        #endregion

        #region Properties
        /// <summary>
        /// Turning it on deletes all buffers and zeroes their ids. Turning it off creates nothing;
        /// the next DrawPickable in fast mode finds VertexBufferId 0 and calls Initialize.
        /// </summary>
        [Browsable(false)]
        public bool UseImmediateMode 
		{
			get {return ImmediateMode;}
			set
			{
                if (ImmediateMode == value) return;
                ImmediateMode = value;
                if (value)
				{
                    if (VertexBufferId > 0) GLRender.DeleteBuffer(VertexBufferId);
                    if (IndexBufferId > 0) GLRender.DeleteBuffer(IndexBufferId);
                    if (NormalBufferId > 0) GLRender.DeleteBuffer(NormalBufferId);
                    if (ColorBufferId > 0) GLRender.DeleteBuffer(ColorBufferId);
                    if (ScalarBufferId > 0) GLRender.DeleteBuffer(ScalarBufferId);
                    if (TexCoordBufferId > 0) GLRender.DeleteBuffer(TexCoordBufferId);
                    if (ExtraBufferId > 0) GLRender.DeleteBuffer(ExtraBufferId);

                    ExtraBufferId = 0;
                    VertexBufferId = 0;
                    NormalBufferId = 0;
                    ColorBufferId = 0;
                    ScalarBufferId = 0;
                    TexCoordBufferId = 0;
                    IndexBufferId = 0;
				}
			}
        }

        internal bool NormalsPending
        {
            get { return NormalsPendingFlag; }
            set { NormalsPendingFlag = value; }
        }

        [Browsable(false)]
        protected internal bool VertBufferValid
        {
            get {return BufferValid;}
            set{BufferValid=value;} 
        }
	
        /// <summary>
        /// The getters call ClipArray before returning the backing array; the setters replace it
        /// and set NeedsUpdate.
        /// </summary>
        [Browsable(false)]
        internal virtual Vector3f[] Normals
        {
            get {  NormalData.ClipArray();    return NormalData.Array; }
            set {NormalData.Array  = value;   NeedsUpdate = true;    }
        }
	
        [Browsable(false)]
        internal virtual Vector2f[] TexCoords 
        {
            get { TexCoordData.ClipArray();  return TexCoordData.Array; }
            set { TexCoordData.Array  = value; NeedsUpdate = true; }
        }
	
        [Browsable(false)]
        internal virtual RGBA[] Colors
        {
            get { ColorData.ClipArray();    return ColorData.Array; }
            set { ColorData.Array = value;  NeedsUpdate = true;  }
        }
	
        [Browsable(false)]
        internal int[] ObjectStartValues
        {
            get { ObjectStarts.ClipArray(); return ObjectStarts.Array; }
            set{ ObjectStarts.Array = value; } 
        }

        /// <summary>
        /// Number of closed objects; the open object is not counted.
        /// </summary>
        public override int nObject {get{ return ObjectStarts.Count; } }

        internal int[] ObjectStartBuffer
        {
            get { ObjectStarts.ClipArray(); return ObjectStarts.Array; }
            set{ ObjectStarts.Array = value; }
        }

        /// <summary>
        /// Each Has* property tests one bit of Flags.
        /// </summary>
        internal bool HasColors
        {
            get { return (Flags & DisplayVertexSet.ColorFlag) != 0; } 
        }

        internal bool HasNormals 
        {
            get { return (Flags & DisplayVertexSet.NormalFlag) != 0; }
        }

        internal bool HasScalars 
        {
            get { return (Flags & DisplayVertexSet.ScalarFlag) != 0; }
        }

        internal bool HasTexCoords 
        {
            get { return (Flags & DisplayVertexSet.TexCoordFlag) != 0; } 
        }

        internal bool HasBytes 
        {
            get { return (Flags & DisplayVertexSet.ByteFlag) != 0; } 
        }

        /// <summary>
        /// VertexCount includes the vertices of the open object; ObjectVertexCount counts only
        /// those.
        /// </summary>
        internal int VertexCount { get { return VertexData.Count; } }
        internal int ObjectVertexCount {get{return CurrentObjectSize;}} 
        [Description("The count of vertices of current instance")]
        internal int DisplayedVertexCount {get{return VertexCount;}} 
        #endregion
    }

}
