namespace Fenrivia.Graphics3D.Entities
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;

    using Fenrivia.Graphics3D.Base;
    using Fenrivia.Graphics3D.IO;
    using Fenrivia.Graphics3D.Interfaces;
    using Fenrivia.Graphics3D.Professional.Display;

    /// <summary>
    /// Base polygons collection.
    /// </summary>
    public class PolygonsBase : Entity
    {
        /// <summary>
        /// version of the saved block
        /// </summary>
        internal const uint DefaultFlags5 = 0;
        /// <summary>
        /// vertex collection
        /// </summary>
        internal DArray<Vector3> VertexData;
        /// <summary>
        /// display the object
        /// </summary>
        internal DisplayBasePolygons DisplayBase;
        /// <summary>
        /// end indices of polygons
        /// </summary>
        internal DArray<int> ObjectEnds;
        /// <summary>
        /// count of vertices added to the polygon in progress
        /// </summary>
        internal int PendingVertexCount;
        /// <summary>
        /// colorstrings
        /// </summary>
        internal DArray<string> ColorNames;
        /// <summary>
        /// 'Alpha' value that defines the blend of the face's color, if the face is not opaque.
        /// </summary>
        internal DArray<double> VertexWeights;
        /// <summary>
        /// texture coordinates
        /// </summary>
        internal DArray<Vector2f> TextureCoords;
        /// <summary>
        /// face colors.
        /// </summary>
        internal DArray<Color> ObjectColors;

        /// <summary>
        /// constructor
        /// </summary>
        public PolygonsBase()
        {
            // Vertices of all polygons live in one flat array; ObjectEnds holds the exclusive end
            // index of each polygon, so polygon i spans [ObjectEnds[i-1], ObjectEnds[i]) with 0 as
            // the start of polygon 0. For example, ends {3, 7} mean a triangle at 0..2 and a quad
            // at 3..6.
            this.VertexData = new DArray<Vector3>();
            this.ObjectEnds = new DArray<int>();
            this.DisplayBase = new DisplayBasePolygons();
            this.DisplayBase.UseImmediateMode = false;
            // Per-face and per-vertex arrays start null and stay optional; every method below
            // checks for null before touching them, so a subclass opts in by allocating one in its
            // constructor.
            this.ColorNames = null;
            this.VertexWeights = null;
            this.TextureCoords = null;
            this.ObjectColors = null;
        }
        /// <summary>
        /// Appends the new polygon vertex.
        /// </summary>
        public virtual void AddVertex(Vector3 v)
        {
            this.VertexData.Add(v);
            // The vertex only becomes part of a polygon once CloseObject (or MarkObject in
            // Polygons) records the current vertex count as an end index.
            this.PendingVertexCount++;
        }
        /// <summary>
        /// End adding new polygon
        /// </summary>
        internal void CloseObject()
        {
            // A polygon with no vertices would give two equal end indices and a size of zero, so
            // it is refused here.
            if (this.PendingVertexCount > 0)
            {
                this.ObjectEnds.Add(this.VertexData.Count);
            }
            else
            {
                throw new Exception("no suffucient vertex");
            }
            // The counter is reset only after a successful close; after the throw, the pending
            // vertices stay counted for the next close.
            this.PendingVertexCount = 0;
        }
        /// <summary>
        /// Gets the vertices of the specified local polygon.
        /// </summary>
        public Vector3[] GetVertices(int localObj)
        {
            int start = this.GetObjectStart(localObj);
            int size = this.GetObjectSize(localObj);
            Vector3[] vs = new Vector3[size];
            // Copies from the backing array, which may be longer than Count, so start and size
            // come from ObjectEnds rather than the array length.
            System.Array.Copy(this.VertexData.Array, start, vs, 0, size);
            return vs;
        }
        /// <summary>
        /// Gets the vertex at the specified index.
        /// </summary>
        public Vector3 GetVertexAt(int index)
        {
            if (index >= 0 && index < this.VertexData.Count)
            {
                return this.VertexData.Array[index];
            }
            throw new Exception("out of range");
        }
        /// <summary>
        /// Sets the vertex at the specified index.
        /// </summary>
		public void SetVertexAt(int index, Vector3 v)
        {
            if (index >= 0 && index < this.VertexData.Count)
            {
                this.VertexData.Array[index] = v;
                this.NeedsUpdate = true;
                return;
            }
            throw new Exception("out of range");
        }
        /// <summary>
        /// Gets the normal of the specified polygon.
        /// </summary>
		public Vector3 GetNormal(int localPolygonIndex)
        {
            int start = this.GetObjectStart(localPolygonIndex);
            Vector3 first = this.GetVertexAt(start);
            Vector3 normal;
            normal = new Vector3();
            // Fan triangulation from the first vertex: each pair of consecutive edges adds a cross
            // product, and the sum is a normal weighted by area. This also gives a usable
            // direction for non-planar or concave polygons. Fewer than three vertices leave it at
            // zero before Unit is called.
            for (int i = 2; i < GetObjectSize(localPolygonIndex); i++)
            {
                Vector3 preVec = this.GetVertexAt(start + i - 1) - first;
                Vector3 curVec = this.GetVertexAt(start + i) - first;
                // The operand order (current edge & previous edge) sets which side of the face the
                // normal points to. Swapping the operands flips every normal.
                normal = normal + (curVec & preVec);
            }
            normal = normal.Unit();
            return normal;
        }
        /// <summary>
        /// Gets the object start value by the specified local object.
        /// </summary>
        /// <param name="localObj"></param>
        /// <returns></returns>
        public int GetObjectStart(int localObj)
        {
            // Polygon 0 has no previous end, so its start is 0. For any other index the start is
            // the previous polygon's end. No bounds check is done, so the index must be below
            // nObject.
            if (localObj > 0)
            {
                return this.ObjectEnds.Array[localObj - 1];
            }
            return 0;
        }
        /// <summary>
        /// Gets the object size value by the specified local object.
        /// </summary>
        /// <param name="localObj"></param>
        /// <returns></returns>
        public int GetObjectSize(int localObj)
        {
            // With ends {3, 7}, polygon 1 has size 7 - 3 = 4.
            int value = this.ObjectEnds.Array[localObj];
            if (localObj > 0)
            {
                value -= this.ObjectEnds.Array[localObj - 1];
            }
            return value;
        }
        /// <summary>
        /// Gets the end value of the object by the specified local object.
        /// </summary>
        /// <param name="localObj"></param>
        /// <returns></returns>
        public int GetObjectEnd(int localObj)
        {
            int value = this.ObjectEnds.Array[localObj];
            // ObjectEnds holds exclusive ends, so subtract 1 to get the last vertex index that
            // belongs to the polygon. With ends {3, 7}, polygon 1 ends at vertex 6.
            return (value - 1);
        }
        /// <summary>
        /// Delete the specified object
        /// </summary>
        /// <param name="index">the index of the object. When the index is out of range, just return without any operation</param>
        public virtual void DeleteObject(int index)
        {
            if (index < 0 || index >= this.nObject)
            {
                return;
            }
            // Read start and size before ObjectEnds is changed, because both are derived from it.
            int start = this.GetObjectStart(index);
            int offset = this.GetObjectSize(index);
            this.VertexData.RemoveRange(start, offset);
            // Every later polygon's end moves down by the number of removed vertices. This must
            // happen before RemoveAt so the indices still line up with the old layout.
            for (int i = index + 1; i < this.ObjectEnds.Count; i++)
            {
                ObjectEnds.Array[i] -= offset;
            }
            this.ObjectEnds.RemoveAt(index);
            // Colour names and colours are per face and lose one entry. Weights and texture
            // coordinates are per vertex and lose the same range as the vertices.
            if (this.ColorNames != null)
            {
                this.ColorNames.RemoveAt(index);
            }
            if (this.ObjectColors != null)
            {
                this.ObjectColors.RemoveAt(index);
            }
            if (this.VertexWeights != null)
            {
                this.VertexWeights.RemoveRange(start, offset);
            }
            if (this.TextureCoords != null)
            {
                this.TextureCoords.RemoveRange(start, offset);
            }
            this.NeedsUpdate = true;
        }
        /// <summary>
        /// Delete the specified object range
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        public virtual void DeleteObjectRange(int start, int count)
        {
            // Unlike DeleteObject, an out-of-range request throws. A zero or negative count is not
            // rejected here and would make start + count - 1 point before start.
            if (start < 0 || start + count > this.nObject)
            {
                throw new ArgumentOutOfRangeException("Count");
            }
            int start2 = this.GetObjectStart(start);
            int end = this.GetObjectEnd(start + count - 1);
            // Number of vertices covered by polygons start..start+count-1. For ends {3, 7, 10},
            // deleting polygons 1..2 gives start2 = 3, end = 9, and 7 vertices removed.
            int totalOffset = end - start2 + 1;
            this.VertexData.RemoveRange(start2, totalOffset);
            if (this.VertexWeights != null)
            {
                this.VertexWeights.RemoveRange(start2, totalOffset);
            }
            if (this.TextureCoords != null)
            {
                this.TextureCoords.RemoveRange(start2, totalOffset);
            }
            // Shift the ends of the polygons that stay after the range, then drop the range's own
            // end entries.
            for (int i = start + count; i < this.ObjectEnds.Count; i++)
            {
                ObjectEnds.Array[i] -= totalOffset;
            }
            this.ObjectEnds.RemoveRange(start, count);
            if (this.ColorNames != null)
            {
                this.ColorNames.RemoveRange(start, count);
            }
            if (this.ObjectColors != null)
            {
                this.ObjectColors.RemoveRange(start, count);
            }
            this.NeedsUpdate = true;
        }
        /// <summary>
        /// Updates the view of current instance.
        /// </summary>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            // Trims each backing array to its count so the display pass and later reads of .Array
            // see no stale capacity.
            this.VertexData.ClipArray();
            this.ObjectEnds.ClipArray();
            if (this.ColorNames != null)
                this.ColorNames.ClipArray();
            if (this.VertexWeights != null)
                this.VertexWeights.ClipArray();
            if (this.TextureCoords != null)
                this.TextureCoords.ClipArray();
            if (this.ObjectColors != null)
                this.ObjectColors.ClipArray();
            // The display lists are emptied here, and subclasses refill them after calling this
            // base method.
            this.DisplayBase.Clear();
        }
        /// <summary>
        /// Validate the transformation.
        /// </summary>
        public override void ValidateTransformation()
        {
            Matrix4 matrix = this.GetTransformationMatrix();
            // Skips rewriting every vertex when the transform would leave the vertices unchanged.
            if (matrix == Matrix4.Identity)
            {
                return;
            }
            for (int i = 0; i < this.VertexData.Count; i++)
            {
                // Bakes the transformation into the stored coordinates. The base call that follows
                // presumably resets the pending transform, so it must run after the vertices are
                // rewritten.
                this.VertexData.Value[i] = matrix.TransformCoordinate(this.VertexData.Value[i]);
            }
            base.ValidateTransformation();
        }
        /// <summary>
        /// Gets the bounding box of current instance.
        /// </summary>
        public override Cube GetBoundingBox()
        {
            Cube bx = base.GetBoundingBox();
            // Loops up to nVertex rather than the array length, because the backing array may hold
            // unused slots past Count.
            for (int i = 0; i < this.nVertex; i++)
            {
                bx.ResizeToInclude(this.VertexData.Array[i]);
            }
            return bx;
        }
        /// <summary>
        /// Clear the current instance.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            this.VertexData.Clear();
            this.ObjectEnds.Clear();
            if (this.ColorNames != null)
                this.ColorNames.Clear();
            if (this.ObjectColors != null)
                this.ObjectColors.Clear();
            if (this.VertexWeights != null)
                this.VertexWeights.Clear();
            if (this.TextureCoords != null)
                this.TextureCoords.Clear();
            // Clearing in the middle of building a polygon also discards the vertices added for it
            // so far.
            this.PendingVertexCount = 0;
        }
        /// <summary>
        /// Copy the object source to this.
        /// </summary>
        /// <param name="source"></param>
        public override void Copy(IObject source)
        {
            base.Copy(source);
            if (source is PolygonsBase)
            {
                PolygonsBase copy = (PolygonsBase)source;
                this.VertexData.Copy(copy.VertexData);
                this.ObjectEnds.Copy(copy.ObjectEnds);
                // Optional arrays are copied only when this instance has allocated them; a source
                // array is ignored when the matching target array is null.
                if (this.ColorNames != null)
                    this.ColorNames.Copy(copy.ColorNames);
                if (this.ObjectColors != null)
                    this.ObjectColors.Copy(copy.ObjectColors);
                if (this.VertexWeights != null)
                    this.VertexWeights.Copy(copy.VertexWeights);
                if (this.TextureCoords != null)
                    this.TextureCoords.Copy(copy.TextureCoords);
                this.PendingVertexCount=copy.PendingVertexCount;
                this.Attribute.Copy(copy.Attribute);
            }
        }
        /// <summary>
        /// Write current instance to the specified BinaryWriter.
        /// </summary>
        /// <param name="bw"></param>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // The saved layout is: vertex count and vertices, end count and ends, the pending
            // count, then each optional array that this type allocates, then the attributes.
            // Restore reads in exactly this order, so the two methods must change together.
            SaveBlock block = new SaveBlock(bw, DefaultFlags5, "pc");
            bw.Write(this.VertexData.Count);
            // Clipping before enumerating .Array makes the number of items written equal the count
            // written just before.
            this.VertexData.ClipArray();
            foreach (Vector3 v in this.VertexData.Array)
            {
                v.Save(bw);
            }
            bw.Write(this.ObjectEnds.Count);
            this.ObjectEnds.ClipArray();
            foreach (int i in this.ObjectEnds.Array)
            {
                bw.Write(i);
            }
            bw.Write(this.PendingVertexCount);
            // No marker is written for an absent optional array. The reader must be of a type that
            // allocates the same optional arrays, or the stream falls out of step.
            if (this.ColorNames != null)
            {
                bw.Write(this.ColorNames.Count);
                this.ColorNames.ClipArray();
                foreach (string s in this.ColorNames.Array)
                {
                    bw.Write(s);
                }
            }
            if (this.ObjectColors != null)
            {
                bw.Write(this.ObjectColors.Count);
                this.ObjectColors.ClipArray();
                foreach (Color c in this.ObjectColors.Array)
                {
                    GBinaryWriter.Write(c, bw);
                }
            }
            if (this.VertexWeights != null)
            {
                bw.Write(this.VertexWeights.Count);
                this.VertexWeights.ClipArray();
                foreach (double d in this.VertexWeights.Array)
                {
                    bw.Write((double)d);
                }
            }
            if (this.TextureCoords != null)
            {
                bw.Write(this.TextureCoords.Count);
                this.TextureCoords.ClipArray();
                foreach (Vector2f v in this.TextureCoords.Array)
                {
                    v.Save(bw);
                }
            }
            this.Attribute.Save(bw);
            block.SaveFooter(bw);
        }
        /// <summary>
        /// Read the infomations from the specified BinaryReader into current instance.
        /// </summary>
        /// <param name="br"></param>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock block = new RestoreBlock(br, DefaultFlags5, "pc");
            // Items are appended to whatever data this instance already holds; nothing is cleared
            // first.
            int nsize = br.ReadInt32();
            for (int i = 0; i < nsize; i++)
            {
                Vector3 v = new Vector3();
                v.Restore(br);
                this.VertexData.Add(v);
            }
            this.VertexData.ClipArray();
            nsize = br.ReadInt32();
            for (int i = 0; i < nsize; i++)
            {
                this.ObjectEnds.Add(br.ReadInt32());
            }
            this.ObjectEnds.ClipArray();
            // The pending count is restored so an unfinished polygon can still be closed after
            // loading.
            this.PendingVertexCount = br.ReadInt32();
            // Each optional block is read only if this instance allocated that array, matching the
            // condition used when saving.
            if (this.ColorNames != null)
            {
                nsize = br.ReadInt32();
                for (int i = 0; i < nsize; i++)
                {
                    this.ColorNames.Add(br.ReadString());
                }
                this.ColorNames.ClipArray();
            }
            if (this.ObjectColors != null)
            {
                nsize = br.ReadInt32();
                for (int i = 0; i < nsize; i++)
                {
                    this.ObjectColors.Add(GBinaryReader.ReadColor(br));
                }
                this.ObjectColors.ClipArray();
            }
            if (this.VertexWeights != null)
            {
                nsize = br.ReadInt32();
                for (int i = 0; i < nsize; i++)
                {
                    this.VertexWeights.Add(br.ReadDouble());
                }
                this.VertexWeights.ClipArray();
            }
            if (this.TextureCoords != null)
            {
                nsize = br.ReadInt32();
                for (int i = 0; i < nsize; i++)
                {
                    Vector2f v = new Vector2f();
                    v.Restore(br);
                    this.TextureCoords.Add(v);
                }
                this.TextureCoords.ClipArray();
            }
            this.Attribute.Restore(br);
            block.RestoreFooter(br);
        }
        /// <summary>
        /// Indicates whether all objects are triangles
        /// </summary>
        /// <returns></returns>
        public bool IsAllTriangle()
        {
            for (int i = 0; i < this.nObject; i++)
            {
                // Polygons with fewer than three vertices also count as triangles here.
                if (this.GetObjectSize(i) > 3)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Convert to TriMesh with color indecis
        /// </summary>
        /// <returns></returns>
        public TriMeshBase ToTriMeshBase()
        {
            // Goes through the face mesh, so welding is done before the faces are split into
            // triangles.
            return this.ToPolyfaceMeshBase().BreakToTriMeshBase();
        }
        /// <summary>
        /// Convert to PolyfaceMesh
        /// </summary>
        /// <returns></returns>
        public PolyfaceMeshBase ToPolyfaceMeshBase()
        {
            PolyfaceMeshBase pyfc = new PolyfaceMeshBase();
            pyfc.Name = this.Name;
            if (this.ColorNames != null)
            {
                pyfc.faceColorNames = new DArray<string>();
                pyfc.faceColorNames.Copy(this.ColorNames);
            }
            if (this.ObjectColors != null)
            {
                pyfc.faceColor = new DArray<Color>();
                pyfc.faceColor.Copy(this.ObjectColors);
            }
            if (this.VertexWeights != null)
            {
                pyfc.vertexValues = new DArray<double>();
                pyfc.vertexValues.Copy(this.VertexWeights);
            }
            if (this.TextureCoords != null)
            {
                pyfc.vertexTextureCoords = new DArray<Vector2f>();
                pyfc.vertexTextureCoords.Copy(this.TextureCoords);
            }
            if (this.VertexData != null)
            {
                pyfc.vertices = new DArray<Vector3>();
                pyfc.vertices.Copy(this.VertexData);
            }
            // Each face lists its vertex indices in the shared vertex array, in stored order. The
            // loop fills each face from its last vertex backwards.
            pyfc.faceVertexIndices = new DArray<int[]>(this.nObject);
            for (int i = 0; i < this.nObject; i++)
            {
                int objSize = this.GetObjectSize(i);
                int end = this.GetObjectEnd(i);
                int[] pyf = new int[objSize];
                for (int j = objSize - 1; j >= 0; j--)
                {
                    pyf[j] = end;
                    end--;
                }
                pyfc.AddPolyface(pyf);
            }
            // Welding runs after all faces are added, so faces that share a position end up
            // sharing an index.
            pyfc.WeldVertices();
            return pyfc;
        }
        /// <summary>
        /// Gets the number of vertices of all objects
        /// </summary>
        [Description("The count of vertices of current instance")]
        public virtual int nVertex
        {
            get
            {
                return this.VertexData.Count;
            }
        }
        /// <summary>
        /// Gets the number of polygons of all objects
        /// </summary>
        public virtual int nPolygon
        {
            get
            {
                return this.ObjectEnds.Count;
            }
        }
        /// <summary>
        /// Gets the number of objects of current instance. but set is forbidden
        /// </summary>
        public override int nObject
        {
            get
            {
                return this.ObjectEnds.Count;
            }
        }
        /// <summary>
        /// Gets the attribute of current instance.
        /// </summary>
        [Description("The attributes of current instance")]
        internal PolygonAttribute Attribute
        {
            get
            {
                return this.DisplayBase.PolygonAttribute;
            }
        }
        /// <summary>
        /// Returns and sets true or false, depending on whether wireframe is visiable or not
        /// </summary>
        /// 
        [Description("Indicates whether wireframe is visiable or not ")]
        [Category("Visibility")]
        public virtual bool ShowWireframe
        {
            get
            {
                return this.Attribute.ShowWireframe;
            }

            set
            {
                this.Attribute.ShowWireframe = value;
            }
        }
        /// <summary>
        /// Represents the width of wireframe.
        /// </summary>
        [Description("The width of wireframe")]
        [Category("Wireframe")]
        [Browsable(true)]
        public int WireframeWidth
        {
            get
            {
                return this.DisplayBase.PolygonAttribute.Wireframe.Width;
            }
            set
            {
                this.DisplayBase.PolygonAttribute.Wireframe.Width = value;
            }
        }
        /// <summary>
        /// Represents the color of wireframe.
        /// </summary>
        [Description("The color of wireframe")]
        [Category("Wireframe")]
        [Browsable(true)]
        public Color WireframeColor
        {
            get
            {
                return this.DisplayBase.PolygonAttribute.Wireframe.Color;
            }
            set
            {
                this.DisplayBase.PolygonAttribute.Wireframe.Color = value;
            }
        }
        /// <summary>
        /// Represents the style of wireframe.
        /// </summary>
        [Description("The style of wireframe")]
        [Category("Wireframe")]
        [Browsable(true)]
        public DashStyle WireframeStyle
        {
            get
            {
                return this.DisplayBase.PolygonAttribute.Wireframe.Style;
            }
            set
            {
                this.DisplayBase.PolygonAttribute.Wireframe.Style = value;
            }
        }
        /// <summary>
        /// Returns and sets true or false, depending on whether current instance is filled or not
        /// </summary>
        /// 
        [Description("Indicates whether current instance is filled or not ")]
        [Category("Appearance")]
        public virtual bool Filled
        {
            get
            {
                return this.DisplayBase.PolygonAttribute.Filled;
            }

            set
            {
                this.DisplayBase.PolygonAttribute.Filled = value;
            }
        }
        /// <summary>
        /// Returns and sets true or false, depending on whether lighting is active or not
        /// </summary>
        /// 
        [Description("Indicates whether lighting is on or not for current instance ")]
        [Category("Appearance")]
        public virtual bool Lighting
        {
            get
            {
                return this.DisplayBase.PolygonAttribute.Lighting;
            }

            set
            {
                this.DisplayBase.PolygonAttribute.Lighting = value;
            }
        }
        /// <summary>
        /// Returns and sets true or false, depending on whether reverse is active or not
        /// </summary>
        /// 
        [Description("Indicates whether backface of current instance is culling or not")]
        [Category("Appearance")]
        public virtual bool BackFaceCulling
        {
            get
            {
                return this.DisplayBase.PolygonAttribute.BackFaceCulling;
            }

            set
            {
                this.DisplayBase.PolygonAttribute.BackFaceCulling = value;
            }
        }
        /// <summary>
        /// Returns and sets true or false, depending on whether current instance can be displayed on screen
        /// </summary>
        /// 
        [Description("Indicates whether vertex is visiable or not ")]
        [Category("Visibility")]
        public virtual bool ShowVertex
        {
            get
            {
                return this.Attribute.ShowVertex;
            }

            set
            {
                this.Attribute.ShowVertex = value;
            }
        }
        /// <summary>
        /// Represents the width of vertex.
        /// </summary>
        [Description("The width of vertex")]
        [Category("Vertex")]
        [Browsable(true)]
        public int VertexSize
        {
            get
            {
                return this.DisplayBase.PolygonAttribute.Vertex.Size;
            }
            set
            {
                this.DisplayBase.PolygonAttribute.Vertex.Size = value;
            }
        }
        /// <summary>
        /// Represents the color of vertex.
        /// </summary>
        [Description("The color of vertex")]
        [Category("Vertex")]
        [Browsable(true)]
        public Color VertexColor
        {
            get
            {
                return this.DisplayBase.PolygonAttribute.Vertex.Color;
            }
            set
            {
                this.DisplayBase.PolygonAttribute.Vertex.Color = value;
            }
        }
        /// <summary>
        /// Gets and sets the display object.
        /// </summary>
        protected DisplayBasePolygons DisplayObject
        {
            get
            {
                return this.DisplayBase;
            }
            set
            {
                this.DisplayBase = value;
            }
        }
        /// <summary>
        /// Gets and sets the color string for each face
        /// </summary>
        protected DArray<string> ColorStrings
        {
            get
            {
                return this.ColorNames;
            }
            set
            {
                this.ColorNames = value;
            }
        }
        /// <summary>
        /// Gets the pointer to the array of vertices.
        /// </summary>
        [Browsable(false)]
        public virtual Vector3[] Vertices
        {
            get
            {
                return VertexData.Array;
            }
            set
            {
                this.VertexData.Array = value;
            }
        }
    }
}
