using System;

namespace Fenrivia.Graphics3D.Entities {
    ///<summary>
    ///A polyline entity built from a sequence of vertices
    ///</summary>
    public class Polyline : Entity {
        internal const uint Version = 0u;
        internal bool isClosed;
        internal Fenrivia.Graphics3D.Base.DArray<Fenrivia.Graphics3D.Base.Vector3> vertices;
        internal System.Drawing.Color color;
        internal Fenrivia.Graphics3D.Professional.Display.DisplayLines displayLines;

        /// <summary>
        /// Create a new instance
        /// </summary>
        public Polyline() {
            vertices = new Fenrivia.Graphics3D.Base.DArray<Fenrivia.Graphics3D.Base.Vector3>();
            isClosed = Support.Graphics3DManifestLoader.GetInt32(74094) != 0;
            vertices = new Fenrivia.Graphics3D.Base.DArray<Fenrivia.Graphics3D.Base.Vector3>();
            displayLines = new Fenrivia.Graphics3D.Professional.Display.DisplayLines();

            // LineAttributes lives inside displayLines, so displayLines must be created before
            // this line runs.
            LineAttributes.ShowVertex = Support.Graphics3DManifestLoader.GetInt32(74098) != 0;
            AddChild(displayLines);
            color = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="vertices">Thr vertices of current instance</param>
        /// <param name="color">The color of current instance</param>
        public Polyline(Fenrivia.Graphics3D.Base.Vector3[] vertices, System.Drawing.Color color) {
            this.vertices = new Fenrivia.Graphics3D.Base.DArray<Fenrivia.Graphics3D.Base.Vector3>();
            // The caller's array is not kept: its elements are copied into a new array of the same
            // length. A null array throws NullReferenceException on Length.
            this.vertices.Array = new Fenrivia.Graphics3D.Base.Vector3[vertices.Length];
            System.Array.Copy(vertices, this.vertices.Array, vertices.Length);
            // isClosed is not set here, so polylines built this way start open.
            this.color = color;
            displayLines = new Fenrivia.Graphics3D.Professional.Display.DisplayLines();
            
            // LineAttributes is read through displayLines, which the line above has just created.
            LineAttributes.ShowVertex = Support.Graphics3DManifestLoader.GetInt32(74102) != 0;
            AddChild(displayLines);
        }


        #region Vertex methods
        /// <summary>
        /// Adds a vertex to the polyline.
        /// </summary>
        /// <param name="v">Vertex data to add to the polyline.</param>
        public void AddVertex(Fenrivia.Graphics3D.Base.Vector3 v) {
            vertices.Add(v);
            this.NeedsUpdate = Support.Graphics3DManifestLoader.GetInt32(74022) != 0;
        }
        #endregion

        #region Abstract methods
        /// <summary>
        /// Get the vectices of current instance
        /// </summary>
        /// <returns>The vectices of current instance</returns>
        internal override Fenrivia.Graphics3D.Base.Vector3[] GetGeometryPoints() {
            vertices.ClipArray();
            // With an identity transform the stored vertices are returned untransformed, which
            // skips a pass over every point.
            if (localTransform == Fenrivia.Graphics3D.Base.Matrix4.Identity)
                return vertices.Array;

            return localTransform.TransformCoordinate(vertices.Array);
        }


        /// <summary>
        /// Validates the transformation matrix of current instance
        /// </summary>
        public override void ValidateTransformation() {
            // The matrix is read before base.ValidateTransformation runs, so the vertices are
            // baked with the transformation in effect on entry.
            Fenrivia.Graphics3D.Base.Matrix4 objM = this.GetTransformationMatrix();
            for (int i = Support.Graphics3DManifestLoader.GetInt32(74026); i < vertices.Count; i += Support.Graphics3DManifestLoader.GetInt32(74030)) {
                vertices.Value[i] = objM.TransformCoordinate(vertices.Value[i]);
            }
            base.ValidateTransformation();
        }
        #endregion

        #region IObject
        /// <summary>
        /// Creates a graphics representation of the object. This method is 
        /// used internally, and should not be called from outside
        /// </summary>
        public override void UpdateView(Viewport viewer) {
            base.UpdateView(viewer);
            // Cleared first so that repeated calls do not pile up segments from earlier views.
            displayLines.Clear();

            // Each pass adds two vertices and marks them as one segment in the polyline colour.
            for (int i = Support.Graphics3DManifestLoader.GetInt32(74034); i < vertices.Count - Support.Graphics3DManifestLoader.GetInt32(74046); i += Support.Graphics3DManifestLoader.GetInt32(74042)) {
                displayLines.AddVertex(vertices.Array[i]);
                displayLines.AddVertex(vertices.Array[i + Support.Graphics3DManifestLoader.GetInt32(74038)]);
                int id = displayLines.MarkObject(color);
            }

            // A closed polyline gets one extra segment after the loop, so it draws one segment
            // more than an open one with the same vertices.
            if (this.Closed) {
                displayLines.AddVertex(vertices.Array[vertices.Count - Support.Graphics3DManifestLoader.GetInt32(74050)]);
                displayLines.AddVertex(vertices.Array[Support.Graphics3DManifestLoader.GetInt32(74054)]);
                int id = displayLines.MarkObject(color);
            }
        }

        /// <summary>
        /// Clear all contains building data of the instance
        /// </summary>
        public override void Clear() {
            base.Clear();
            vertices.Clear();
        }

         /// <summary>
        /// Copy the specified data from exists instance
        /// </summary>
        /// <param name="source">The souce data to be copied</param>
        public override void Copy(Fenrivia.Graphics3D.Interfaces.IObject source) {
            base.Copy(source);
            // A source that is not a Polyline throws InvalidCastException, after base.Copy has
            // already run.
            Polyline pl = (Polyline)source;
            this.isClosed = pl.Closed;
            this.color = pl.color;
            this.vertices.Copy(pl.vertices);
            this.LineAttributes.Copy(pl.LineAttributes);
        }

        /// <summary>
        /// Writes the data of current instance into the stream with a specified finormat.
        /// </summary>
        /// <param name="bw">A binary stream</param>
        public override void Save(System.IO.BinaryWriter bw) {
            base.Save(bw);

            // The write order below must match Restore: flag, colour, count, vectors, line
            // attributes, then the footer.
            SaveBlock block = new SaveBlock(bw, (uint)Support.Graphics3DManifestLoader.GetInt32(74058), Support.Graphics3DManifestLoaderAlt.GetString(18108));
            //Save the data block body
            bw.Write(isClosed);
            Fenrivia.Graphics3D.IO.GBinaryWriter.Write(color, bw);
            // Restore reads back exactly this many vectors, so the loop below must write that
            // many.
            bw.Write(vertices.Count);

            vertices.ClipArray();
            Fenrivia.Graphics3D.Base.Vector3[] items = vertices.Array;
            for (int i = Support.Graphics3DManifestLoader.GetInt32(74062); i < items.Length; i += Support.Graphics3DManifestLoader.GetInt32(74066)) {
                Fenrivia.Graphics3D.Base.Vector3 vp = items[i];
                vp.Save(bw);
            }

            LineAttributes.Save(bw);

            block.SaveFooter(bw);
        }

        /// <summary>
        /// Read the data of current instance from the stream with a specified format.
        /// </summary>
        /// <param name="br">A binary stream</param>
        public override void Restore(System.IO.BinaryReader br) {
            base.Restore(br);
            // Opened with the same manifest id and string as Save, so changing one side means
            // changing both.
            RestoreBlock block = new RestoreBlock(br, (uint)Support.Graphics3DManifestLoader.GetInt32(74070), Support.Graphics3DManifestLoaderAlt.GetString(18108));

            //Read the data of block
            this.isClosed = br.ReadBoolean();
            this.color = Fenrivia.Graphics3D.IO.GBinaryReader.ReadColor(br);

            int n = br.ReadInt32();
            for (int i = Support.Graphics3DManifestLoader.GetInt32(74074); i < n; i += Support.Graphics3DManifestLoader.GetInt32(74078)) {
                Fenrivia.Graphics3D.Base.Vector3 vp = new Fenrivia.Graphics3D.Base.Vector3();
                vp.Restore(br);
                // Vectors are appended to whatever vertices already holds, because the list is not
                // cleared here.
                vertices.Add(vp);
            }

            LineAttributes.Restore(br);
            block.RestoreFooter(br);
        }

        /// <summary>
        /// Validates the format of the instance
        /// </summary>
        /// <returns>true if the data in current instance are validated, otherwise return false</returns>
        public override bool Validate() {
            vertices.ClipArray();
            // The result depends only on the vertex count compared with a manifest minimum.
            if (vertices.Count < Support.Graphics3DManifestLoader.GetInt32(74082)) {
                return Support.Graphics3DManifestLoader.GetInt32(74086) != 0;
            }

            return Support.Graphics3DManifestLoader.GetInt32(74090) != 0;
        }
        #endregion

        #region Public interfaces
        /// <summary>
        /// Get/Set whether the polyline is closed or not
        /// </summary>
        [System.ComponentModel.Description("Determines whether the polyline is closed or not")]
        public virtual bool Closed {
            get { return isClosed; }
            set {
                // Returning early on an unchanged value avoids a needless UpdateGeometry call.
                if (isClosed == value)
                    return;

                isClosed = value;
                UpdateGeometry();
            }
        }

        /// <summary>
        /// Gets the number of vertices of the entity
        /// </summary>
        [System.ComponentModel.Description("The count of vertices of current instance")]
        public int nVertex {
            get { return vertices.Count; }
        }

        /// <summary>
        /// Get the vertices of current instance
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual Fenrivia.Graphics3D.Base.Vector3[] Vertices {
            get { vertices.ClipArray(); return vertices.Array; }
            set {
                // The given array becomes the vertex store directly, and a view update is raised.
                vertices.Array = value;
                this.TriggersUpdateViewEvent();
            }
        }

        /// <summary>
        /// The attributes of current instance
        /// </summary>
        [System.ComponentModel.Description("The attributes of current instance")]
        internal LineAttribute LineAttributes {
            // Width, Style, ShowVertex, VertexSize and VertexColor all read and write this object,
            // which displayLines owns. Copy carries it over explicitly.
            get { return displayLines.LineAttribute; }
        }

        /// <summary>
        /// Gets/Sets the size of line inside current instance;
        /// </summary>
        [System.ComponentModel.Description("The width of line")]
        public int Width {
            get { return LineAttributes.Width; }
            set { LineAttributes.Width = value; }
        }

        /// <summary>
        /// Gets /Sets the style of line inside current instance
        /// </summary>
        [System.ComponentModel.Description("The style of line")]
        public System.Drawing.Drawing2D.DashStyle Style {
            get { return LineAttributes.Style; }
            set { LineAttributes.Style = value; }
        }

         /// <summary>
        /// Gets /Sets the attributes whether or not render vertex of instance
        /// </summary>
        [System.ComponentModel.Category("Visibility")]
        [System.ComponentModel.Description("Indicates whether vertex is visiable or not ")]
        public virtual bool ShowVertex {
            get { return LineAttributes.ShowVertex; }
            set { LineAttributes.ShowVertex = value; }
        }

        /// <summary>
        /// Gets /Sets the attributes of the size of vertex
        /// </summary>
        [System.ComponentModel.Category("Vertex")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The width of vertex")]
        public int VertexSize {
            get { return LineAttributes.VertexAttribute.Size; }
            set { LineAttributes.VertexAttribute.Size = value; }
        }

        /// <summary>
        /// Gets /Sets the attributes of the color of vertex
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The color of vertex")]
        [System.ComponentModel.Category("Vertex")]
        public System.Drawing.Color VertexColor {
            get { return LineAttributes.VertexAttribute.Color; }
            set { LineAttributes.VertexAttribute.Color = value; }
        }

        /// <summary>
        /// Get/Set the color 
        /// </summary>
        [System.ComponentModel.Description("The color of current instance")]
        public virtual System.Drawing.Color Color {
            get { return color; }
            set {
                // Same early return as Closed: an unchanged colour raises no view update.
                if (color == value)
                    return;

                color = value;
                this.TriggersUpdateViewEvent();
            }
        }
        #endregion
    }   
}
