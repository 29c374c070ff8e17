using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Mesh of faces with any number of vertices: per face, the indices of its vertices and of the
    /// colours of its corners.
    /// </summary>
    public class PolyfaceMeshBase : PolyhedronBase
    {
        internal const uint MeshBaseVersion = 0;

        #region Data
        /// <summary>
        /// The vertex indices of each face
        /// </summary>
        internal DArray<int[]> faceArray;
        /// <summary>
        /// For each face, the index in colorArray of the colour of each corner
        /// </summary>
        internal DArray<int[]> faceColorArray;
        /// <summary>
        /// The corner colours; entry 0 is the colour of corners given none
        /// </summary>
        internal List<Color> colorArray;
        internal bool useVertexColor;
        /// <summary>
        /// colorArray indices per face and corner, as a table
        /// </summary>
        internal int[,] faceColorIndices;

        /// <summary>
        /// Optional lists, created by the classes that keep them: colour names per face, a value
        /// and a texture coordinate per vertex, and given vertex and face normals.
        /// </summary>
        internal DArray<string> colorNames;
        internal DArray<double> valueArray;
        internal DArray<Vector2f> textureCoord;
        internal DArray<Vector3> normalArray;
        internal DArray<Vector3> faceNormalArray;

        /// <summary>
        /// For each face, the index in myNorm of the normal of each corner
        /// </summary>
        internal DArray<int[]> normForFace;
        #endregion

        public PolyfaceMeshBase()
        {
            faceArray = new DArray<int[]>();
            faceColorArray = new DArray<int[]>();
            colorArray = new List<Color>();
            colorArray.Add(Color.Black);
            useVertexColor = false;
            faceColorIndices = new int[0, 0];
            normForFace = new DArray<int[]>();
        }

        #region Building
        /// <summary>
        /// Adds a face from the indices of its vertices; its corners take colour 0.
        /// </summary>
        public virtual void AddPolyface(int[] vertexIndices)
        {
            int[] face = new int[vertexIndices.Length];
            Array.Copy(vertexIndices, face, face.Length);
            faceArray.Add(face);
            faceColorArray.Add(new int[face.Length]);
            vertexArrayChanged = true;
            NeedsUpdate = true;
        }
        #endregion

        #region Geometry
        /// <summary>
        /// Trims the arrays to their counts
        /// </summary>
        internal override void ClipArray()
        {
            base.ClipArray();
            faceArray.ClipArray();
            faceColorArray.ClipArray();
            if (valueArray != null)
                valueArray.ClipArray();
            if (textureCoord != null)
                textureCoord.ClipArray();
        }

        /// <summary>
        /// Brings the per-face and per-corner lists in step with the faces and works out the
        /// normals.
        /// </summary>
        internal override void AdjustArrays()
        {
            int n = faceArray.Count;
            while (faceColorArray.Count < n)
                faceColorArray.Add(new int[faceArray.Array[faceColorArray.Count].Length]);
            FillFaceColors(Color.Black);

            int width = 0;
            for (int i = 0; i < n; i++)
                width = Math.Max(width, faceArray.Array[i].Length);
            faceColorIndices = new int[n, width];
            for (int i = 0; i < n; i++)
            {
                int[] c = faceColorArray.Array[i];
                for (int j = 0; j < c.Length && j < width; j++)
                    faceColorIndices[i, j] = c[j];
            }
            CalculateNormals();
            normForFace = new DArray<int[]>();
            for (int i = 0; i < n; i++)
            {
                int[] norm = new int[faceArray.Array[i].Length];
                for (int j = 0; j < norm.Length; j++)
                    norm[j] = allNormIndex[i, j];
                normForFace.Add(norm);
            }
        }

        /// <summary>
        /// Gives each vertex the average normal of the faces around it.
        /// </summary>
        internal override void CalculateSmoothNormals(Vector3[] faceNormals)
        {
            int n = faceArray.Count;
            Vector3[] sums = new Vector3[vertexArray.Count];
            for (int i = 0; i < n; i++)
            {
                foreach (int v in faceArray.Array[i])
                    sums[v] = sums[v] + faceNormals[i];
            }
            myNorm = new Vector3[sums.Length];
            for (int v = 0; v < sums.Length; v++)
                myNorm[v] = sums[v].IsZero() ? sums[v] : sums[v].Unit();
            for (int i = 0; i < n; i++)
            {
                int[] f = faceArray.Array[i];
                for (int j = 0; j < f.Length; j++)
                    allNormIndex[i, j] = f[j];
            }
        }

        /// <summary>
        /// Merges vertices at the same position into one and points the faces at it. Of the
        /// values kept per vertex, those of the first vertex at a position remain.
        /// </summary>
        internal void WeldVertices()
        {
            List<int> kept = new List<int>();
            int[] map = MergeVertices(kept);
            for (int i = 0; i < faceArray.Count; i++)
            {
                int[] f = faceArray.Array[i];
                for (int j = 0; j < f.Length; j++)
                    f[j] = map[f[j]];
            }
            valueArray = KeepItems(valueArray, kept);
            textureCoord = KeepItems(textureCoord, kept);
            normalArray = KeepItems(normalArray, kept);
        }

        /// <summary>
        /// Splits every face into a fan of triangles around its first vertex. The triangles keep
        /// the colour of their face.
        /// </summary>
        public TriMeshBase BreakToTriMeshBase()
        {
            TriMeshBase tri = new TriMeshBase();
            tri.Name = Name;
            if (faceColors != null)
            {
                FillFaceColors(Color.Black);
                tri.faceColors = new DArray<Color>();
            }
            for (int i = 0; i < vertexArray.Count; i++)
                tri.AddVertex(vertexArray.Array[i]);
            for (int i = 0; i < faceArray.Count; i++)
            {
                int[] f = faceArray.Array[i];
                for (int j = 1; j + 1 < f.Length; j++)
                {
                    int t = tri.AddTriangle(f[0], f[j], f[j + 1]);
                    if (tri.faceColors != null)
                        tri.faceColors.Add(faceColors.Array[i]);
                }
            }
            return tri;
        }

        internal override int FaceCount
        {
            get { return faceArray.Count; }
        }

        internal override int[] GetFaceIndices(int face)
        {
            return faceArray.Array[face];
        }
        #endregion

        #region IObject
        public override void Clear()
        {
            base.Clear();
            faceArray.Clear();
            faceColorArray.Clear();
            colorArray.Clear();
            colorArray.Add(Color.Black);
            if (colorNames != null)
                colorNames.Clear();
            if (valueArray != null)
                valueArray.Clear();
            if (textureCoord != null)
                textureCoord.Clear();
            if (normalArray != null)
                normalArray.Clear();
            if (faceNormalArray != null)
                faceNormalArray.Clear();
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            PolyfaceMeshBase src = source as PolyfaceMeshBase;
            if (src == null)
                return;
            vertexArray.Copy(src.vertexArray);
            faceArray.Clear();
            for (int i = 0; i < src.faceArray.Count; i++)
                faceArray.Add((int[])src.faceArray.Array[i].Clone());
            faceColorArray.Clear();
            for (int i = 0; i < src.faceColorArray.Count; i++)
                faceColorArray.Add((int[])src.faceColorArray.Array[i].Clone());
            colorArray.Clear();
            colorArray.AddRange(src.colorArray);
            useVertexColor = src.useVertexColor;
            // The optional lists are copied into the ones this instance keeps.
            CopyFaceColors(src);
            if (colorNames != null && src.colorNames != null)
                colorNames.Copy(src.colorNames);
            if (valueArray != null && src.valueArray != null)
                valueArray.Copy(src.valueArray);
            if (textureCoord != null && src.textureCoord != null)
                textureCoord.Copy(src.textureCoord);
            vertexArrayChanged = true;
            NeedsUpdate = true;
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // The optional lists are written only by the classes that keep them, and read back by
            // the same classes.
            SaveBlock sb = new SaveBlock(bw, MeshBaseVersion, "PolyfaceMeshBase");
            SavePoints(vertexArray, bw);
            bw.Write(faceArray.Count);
            for (int i = 0; i < faceArray.Count; i++)
            {
                int[] f = faceArray.Array[i];
                int[] c = i < faceColorArray.Count ? faceColorArray.Array[i] : new int[f.Length];
                bw.Write(f.Length);
                for (int j = 0; j < f.Length; j++)
                {
                    bw.Write(f[j]);
                    bw.Write(j < c.Length ? c[j] : 0);
                }
            }
            bw.Write(colorArray.Count);
            foreach (Color c in colorArray)
                GBinaryWriter.Write(c, bw);
            bw.Write(useVertexColor);
            SaveFaceColors(bw);
            if (valueArray != null)
            {
                bw.Write(valueArray.Count);
                for (int i = 0; i < valueArray.Count; i++)
                    bw.Write(valueArray.Array[i]);
            }
            if (textureCoord != null)
            {
                bw.Write(textureCoord.Count);
                for (int i = 0; i < textureCoord.Count; i++)
                    textureCoord.Array[i].Save(bw);
            }
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, MeshBaseVersion, "PolyfaceMeshBase");
            RestorePoints(vertexArray, br);
            faceArray.Clear();
            faceColorArray.Clear();
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                int size = br.ReadInt32();
                int[] f = new int[size];
                int[] c = new int[size];
                for (int j = 0; j < size; j++)
                {
                    f[j] = br.ReadInt32();
                    c[j] = br.ReadInt32();
                }
                faceArray.Add(f);
                faceColorArray.Add(c);
            }
            colorArray.Clear();
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                colorArray.Add(GBinaryReader.ReadColor(br));
            useVertexColor = br.ReadBoolean();
            RestoreFaceColors(br);
            if (valueArray != null)
            {
                valueArray.Clear();
                n = br.ReadInt32();
                for (int i = 0; i < n; i++)
                    valueArray.Add(br.ReadDouble());
            }
            if (textureCoord != null)
            {
                textureCoord.Clear();
                n = br.ReadInt32();
                for (int i = 0; i < n; i++)
                {
                    Vector2f t = new Vector2f();
                    t.Restore(br);
                    textureCoord.Add(t);
                }
            }
            rb.RestoreFooter(br);
            vertexArrayChanged = true;
            NeedsUpdate = true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the number of faces
        /// </summary>
        [Description("The count of faces of current instance")]
        public int nFace
        {
            get { return faceArray.Count; }
        }

        /// <summary>
        /// Gets the number of vertices
        /// </summary>
        [Description("The count of vertices of current instance")]
        public int nVertex
        {
            get { return vertexArray.Count; }
        }
        #endregion

        #region Names used by the derived classes and by PolygonsBase
        internal DArray<int[]> faces { get { return faceArray; } }
        internal DArray<Vector3> vertices { get { return vertexArray; } set { vertexArray = value; } }
        internal DArray<int[]> faceVertexIndices
        {
            get { return faceArray; }
            // The faces are added afterwards through AddPolyface, which fills the corner colours
            // in step.
            set { faceArray = value; faceColorArray = new DArray<int[]>(); }
        }
        internal DArray<string> faceColorNames { get { return colorNames; } set { colorNames = value; } }
        internal DArray<double> vertexValues { get { return valueArray; } set { valueArray = value; } }
        internal DArray<Vector2f> vertexTextureCoords { get { return textureCoord; } set { textureCoord = value; } }

        internal bool vertexChanged { get { return vertexArrayChanged; } }
        internal LightingModel lightingModel { get { return lightModel; } set { lightModel = value; } }
        internal List<int> polygonArray { get { return objectTable; } }
        internal DisplayLabels textArray { get { return IndexLabels; } }
        internal bool showItemIndices { get { return showVertexIndex; } }
        internal Color textAlignment { get { return vertexIndexColor; } set { vertexIndexColor = value; } }
        internal Color textColor { get { return vertexIndexColor; } set { vertexIndexColor = value; } }
        internal int indicatorIndex { get { return QueriedLocalIndex; } set { QueriedLocalIndex = value; } }

        internal DisplayBasePolygons displayPolygons { get { return meshDisplay; } set { SetDisplay(value); } }

        /// <summary>
        /// The tag of the blocks that the derived classes save
        /// </summary>
        internal string version { get { return GetType().Name; } }
        #endregion
    }
}
