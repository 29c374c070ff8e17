using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Base of the face meshes: the vertices, the polygon display and its attribute, one optional
    /// colour per face, the shading and its normals, the vertex index labels and the silhouette
    /// lines. UpdateView works out the normals; the derived classes then fill their display with
    /// the faces.
    /// </summary>
    public class PolyhedronBase : Entity
    {
        internal const uint PolyhedronVersion = 0;
        /// <summary>
        /// Faces that meet at more than this angle, in degrees, show their common edge in the
        /// silhouette.
        /// </summary>
        internal const double SilhouetteAngle = 60.0;

        /// <summary>
        /// How the faces are lit: flat with one normal per face, or smooth with normals averaged
        /// over the faces that meet at a vertex.
        /// </summary>
        public enum LightingModel
        {
            FLAT,
            SMOOTH
        }

        /// <summary>
        /// The display that the derived class fills with the faces; it shares faceAttribute.
        /// </summary>
        internal DisplayBasePolygons meshDisplay;
        internal PolygonAttribute faceAttribute;
        internal DArray<Vector3> vertexArray;
        /// <summary>
        /// One colour per face, created only by the classes that colour their faces.
        /// </summary>
        internal DArray<Color> faceColors;
        internal LightingModel lightModel;
        /// <summary>
        /// The normals worked out by CalculateNormals, and for each face and corner the index of
        /// its normal in myNorm.
        /// </summary>
        internal Vector3[] myNorm;
        internal int[,] allNormIndex;
        /// <summary>
        /// Set when the vertices or faces changed since the normals were worked out
        /// </summary>
        internal bool vertexArrayChanged;
        /// <summary>
        /// The face drawn as each display object, in the order the objects were marked.
        /// </summary>
        internal List<int> objectTable;
        internal DisplayLabels vertexLabels;
        internal bool showVertexIndex;
        internal Color vertexIndexColor;
        internal DisplayLines silhouetteLines;

        public PolyhedronBase()
        {
            faceAttribute = new PolygonAttribute();
            vertexArray = new DArray<Vector3>();
            faceColors = null;
            lightModel = LightingModel.FLAT;
            myNorm = new Vector3[0];
            allNormIndex = new int[0, 0];
            vertexArrayChanged = false;
            objectTable = new List<int>();
            showVertexIndex = false;
            vertexIndexColor = Color.Black;

            // The labels and silhouette lines join the children only when first used, so the
            // face displays that the derived classes add come first and own the first picks.
            vertexLabels = new DisplayLabels();
            silhouetteLines = new DisplayLines();
        }

        #region Faces
        /// <summary>
        /// Adds a vertex
        /// </summary>
        public virtual void AddVertex(Vector3 v)
        {
            vertexArray.Add(v);
            vertexArrayChanged = true;
            NeedsUpdate = true;
        }

        /// <summary>
        /// Number of faces
        /// </summary>
        internal virtual int FaceCount
        {
            get { return 0; }
        }

        /// <summary>
        /// The vertex indices of a face
        /// </summary>
        internal virtual int[] GetFaceIndices(int face)
        {
            return new int[0];
        }

        /// <summary>
        /// Gets the vertices of a face
        /// </summary>
        public Vector3[] GetVertices(int face)
        {
            int[] f = GetFaceIndices(face);
            Vector3[] ret = new Vector3[f.Length];
            for (int i = 0; i < f.Length; i++)
                ret[i] = vertexArray.Array[f[i]];
            return ret;
        }

        /// <summary>
        /// The unit normal of a face, from the fan of triangles that share its first vertex.
        /// </summary>
        internal Vector3 ComputeFaceNormal(int face)
        {
            int[] f = GetFaceIndices(face);
            Vector3 normal = Vector3.Zero;
            if (f.Length < 3)
                return normal;
            Vector3 p0 = vertexArray.Array[f[0]];
            for (int i = 2; i < f.Length; i++)
            {
                normal = normal + ((vertexArray.Array[f[i - 1]] - p0) & (vertexArray.Array[f[i]] - p0));
            }
            if (normal.IsZero())
                return normal;
            return normal.Unit();
        }

        /// <summary>
        /// Gives every face a colour when the colours are kept and some are missing, so each face
        /// has one.
        /// </summary>
        internal void FillFaceColors(Color color)
        {
            if (faceColors == null)
                return;
            while (faceColors.Count < FaceCount)
                faceColors.Add(color);
        }

        /// <summary>
        /// Copies the face colours of the source when this instance keeps them, so each face has
        /// one.
        /// </summary>
        internal void CopyFaceColors(PolyhedronBase src)
        {
            if (faceColors == null)
                return;
            if (src.faceColors != null)
                faceColors.Copy(src.faceColors);
            FillFaceColors(Color.Black);
        }

        /// <summary>
        /// Trims the arrays to their counts
        /// </summary>
        internal virtual void ClipArray()
        {
            vertexArray.ClipArray();
            if (faceColors != null)
                faceColors.ClipArray();
        }

        /// <summary>
        /// Brings the per-face lists in step with the faces and works out the normals.
        /// </summary>
        internal virtual void AdjustArrays()
        {
            CalculateNormals();
        }

        /// <summary>
        /// Works out the normals. Flat lighting gives every corner its face normal; smooth
        /// lighting leaves them to CalculateSmoothNormals.
        /// </summary>
        internal void CalculateNormals()
        {
            int n = FaceCount;
            Vector3[] faceNormals = new Vector3[n];
            int width = 0;
            for (int i = 0; i < n; i++)
            {
                faceNormals[i] = ComputeFaceNormal(i);
                width = Math.Max(width, GetFaceIndices(i).Length);
            }

            allNormIndex = new int[n, width];
            if (lightModel == LightingModel.SMOOTH)
            {
                CalculateSmoothNormals(faceNormals);
            }
            else
            {
                myNorm = faceNormals;
                for (int i = 0; i < n; i++)
                {
                    int corners = GetFaceIndices(i).Length;
                    for (int j = 0; j < corners; j++)
                        allNormIndex[i, j] = i;
                }
            }
            vertexArrayChanged = false;
        }

        /// <summary>
        /// Fills myNorm and allNormIndex for smooth lighting from the normals of the faces.
        /// </summary>
        internal virtual void CalculateSmoothNormals(Vector3[] faceNormals)
        {
        }

        /// <summary>
        /// Merges vertices at the same position into one. Returns the new index of every vertex;
        /// kept receives the old index of each vertex that remains.
        /// </summary>
        internal int[] MergeVertices(List<int> kept)
        {
            Dictionary<(double, double, double), int> found = new Dictionary<(double, double, double), int>();
            int[] map = new int[vertexArray.Count];
            for (int i = 0; i < vertexArray.Count; i++)
            {
                Vector3 p = vertexArray.Array[i];
                var key = (p.X, p.Y, p.Z);
                int index;
                if (!found.TryGetValue(key, out index))
                {
                    index = kept.Count;
                    kept.Add(i);
                    found.Add(key, index);
                }
                map[i] = index;
            }
            vertexArray = KeepItems(vertexArray, kept);
            vertexArrayChanged = true;
            NeedsUpdate = true;
            return map;
        }

        internal static DArray<T> KeepItems<T>(DArray<T> source, List<int> kept)
        {
            if (source == null)
                return null;
            DArray<T> ret = new DArray<T>();
            foreach (int i in kept)
            {
                if (i < source.Count)
                    ret.Add(source.Array[i]);
            }
            return ret;
        }

        /// <summary>
        /// Bakes the transformation into the vertices
        /// </summary>
        public override void ValidateTransformation()
        {
            if (!BakeTransformation(vertexArray))
                return;
            vertexArrayChanged = true;
            base.ValidateTransformation();
        }

        public override Cube GetBoundingBox()
        {
            return BoundingBoxWith(base.GetBoundingBox(), vertexArray);
        }
        #endregion

        #region Display

        /// <summary>
        /// Adds the child unless it is one already.
        /// </summary>
        internal void AttachChild(EntityBase child)
        {
            if (!HasChild(child))
                AddChild(child);
        }

        /// <summary>
        /// The vertex index labels, made a child on first use.
        /// </summary>
        internal DisplayLabels IndexLabels
        {
            get { AttachChild(vertexLabels); return vertexLabels; }
        }

        /// <summary>
        /// The silhouette is drawn along the edges that bound the mesh, used by one face only, and
        /// along the edges where the two faces meet at more than SilhouetteAngle degrees.
        /// </summary>
        internal void AddSilhouetteEdges()
        {
            Dictionary<long, int> firstFace = new Dictionary<long, int>();
            List<long> order = new List<long>();
            Dictionary<long, int> useCount = new Dictionary<long, int>();
            double limit = Math.Cos(SilhouetteAngle * Math.PI / 180.0);
            List<int[]> edges = new List<int[]>();

            for (int face = 0; face < FaceCount; face++)
            {
                int[] f = GetFaceIndices(face);
                for (int k = 0; k < f.Length; k++)
                {
                    int a = f[k];
                    int b = f[(k + 1) % f.Length];
                    long key = a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
                    int other;
                    if (firstFace.TryGetValue(key, out other))
                    {
                        useCount[key]++;
                        Vector3 n1 = ComputeFaceNormal(other);
                        Vector3 n2 = ComputeFaceNormal(face);
                        if ((n1 | n2) < limit)
                            edges.Add(new int[] { a, b });
                    }
                    else
                    {
                        firstFace.Add(key, face);
                        useCount.Add(key, 1);
                        order.Add(key);
                    }
                }
            }
            foreach (long key in order)
            {
                if (useCount[key] == 1)
                    edges.Add(new int[] { (int)(key >> 32), (int)(key & 0xffffffffL) });
            }

            foreach (int[] e in edges)
            {
                silhouetteLines.AddVertex(vertexArray.Array[e[0]]);
                silhouetteLines.AddVertex(vertexArray.Array[e[1]]);
                int id = silhouetteLines.MarkObject(SilhouetteLine.Color);
            }
        }
        #endregion

        #region IObject
        /// <summary>
        /// Trims the arrays, works out the normals, empties the displays and adds the vertex index
        /// labels and the silhouette lines; the derived class adds the faces.
        /// </summary>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            ClipArray();
            AdjustArrays();

            ClearChildren();
            objectTable.Clear();
            if (meshDisplay != null)
                meshDisplay.SmoothShade = lightModel == LightingModel.SMOOTH;
            if (showVertexIndex)
            {
                AttachChild(vertexLabels);
                for (int i = 0; i < vertexArray.Count; i++)
                    vertexLabels.AddText(i.ToString(), vertexIndexColor, vertexArray.Array[i]);
            }
            if (ShowSilhouette)
            {
                AttachChild(silhouetteLines);
                AddSilhouetteEdges();
            }
        }

        public override void Clear()
        {
            base.Clear();
            vertexArray.Clear();
            if (faceColors != null)
                faceColors.Clear();
            myNorm = new Vector3[0];
            allNormIndex = new int[0, 0];
            objectTable.Clear();
            vertexArrayChanged = false;
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            PolyhedronBase src = source as PolyhedronBase;
            if (src == null)
                return;
            faceAttribute.Copy(src.faceAttribute);
            lightModel = src.lightModel;
            showVertexIndex = src.showVertexIndex;
            vertexIndexColor = src.vertexIndexColor;
            SilhouetteLine.Copy(src.SilhouetteLine);
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, PolyhedronVersion, "PolyhedronBase");
            faceAttribute.Save(bw);
            bw.Write((int)lightModel);
            bw.Write(showVertexIndex);
            GBinaryWriter.Write(vertexIndexColor, bw);
            SilhouetteLine.Save(bw);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, PolyhedronVersion, "PolyhedronBase");
            faceAttribute.Restore(br);
            lightModel = (LightingModel)br.ReadInt32();
            showVertexIndex = br.ReadBoolean();
            vertexIndexColor = GBinaryReader.ReadColor(br);
            SilhouetteLine.Restore(br);
            rb.RestoreFooter(br);
        }

        /// <summary>
        /// Writes the face colours, only for the classes that keep them; the same classes read
        /// them back with RestoreFaceColors.
        /// </summary>
        internal void SaveFaceColors(BinaryWriter bw)
        {
            if (faceColors == null)
                return;
            bw.Write(faceColors.Count);
            for (int i = 0; i < faceColors.Count; i++)
                GBinaryWriter.Write(faceColors.Array[i], bw);
        }

        internal void RestoreFaceColors(BinaryReader br)
        {
            if (faceColors == null)
                return;
            faceColors.Clear();
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                faceColors.Add(GBinaryReader.ReadColor(br));
        }
        #endregion

        #region Properties
        /// <summary>
        /// The polygon attribute shared by the face displays
        /// </summary>
        [Browsable(false)]
        public PolygonAttribute PolygonAttribute
        {
            get { return faceAttribute; }
        }

        /// <summary>
        /// Gets or sets whether the wireframe is shown
        /// </summary>
        [Category("Visibility"), Description("Indicates whether wireframe is visiable or not ")]
        public virtual bool ShowWireframe
        {
            get { return faceAttribute.ShowWireframe; }
            set
            {
                if (faceAttribute.ShowWireframe == value)
                    return;
                faceAttribute.ShowWireframe = value;
                TriggersRenderEvent(this, null);
            }
        }

        /// <summary>
        /// Gets or sets the style of the wireframe
        /// </summary>
        [Category("Wireframe"), Description("The style of wireframe")]
        public DashStyle WireframeStyle
        {
            get { return faceAttribute.Wireframe.Style; }
            set
            {
                faceAttribute.Wireframe.Style = value;
                TriggersRenderEvent(this, null);
            }
        }

        /// <summary>
        /// The line attribute of the silhouette
        /// </summary>
        [Browsable(false)]
        public LineAttribute SilhouetteLine
        {
            get { return silhouetteLines.LineAttribute; }
        }

        /// <summary>
        /// Gets or sets whether the silhouette is shown
        /// </summary>
        public override bool ShowSilhouette
        {
            get { return base.ShowSilhouette; }
            set
            {
                if (base.ShowSilhouette == value)
                    return;
                base.ShowSilhouette = value;
                NeedsUpdate = true;
                TriggersUpdateViewEvent();
            }
        }

        #endregion

        #region Names used by the derived classes
        internal DArray<Vector3> getAllPoints { get { return vertexArray; } }
        internal DArray<Color> faceColor { get { return faceColors; } set { faceColors = value; } }
        internal DisplayBasePolygons display { get { return meshDisplay; } set { SetDisplay(value); } }

        /// <summary>
        /// The face display shares the mesh's polygon attribute.
        /// </summary>
        internal void SetDisplay(DisplayBasePolygons value)
        {
            meshDisplay = value;
            if (value != null)
                value.PolygonAttribute = faceAttribute;
        }
        #endregion
    }
}
