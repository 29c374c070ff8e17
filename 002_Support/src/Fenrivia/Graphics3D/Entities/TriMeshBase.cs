using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Triangle mesh: three vertex indices per face. The normals are one per face when flat and
    /// averaged over the faces that meet within SmoothAngle when smooth.
    /// </summary>
    public class TriMeshBase : PolyhedronBase
    {
        internal const uint MeshBaseVersion = 0;

        /// <summary>
        /// Shading of the faces
        /// </summary>
        internal enum ShadeMode
        {
            Flat,
            Smooth
        }

        /// <summary>
        /// The GL primitive the faces are treated as: separate triangles when flat, fans around
        /// the shared vertices when smooth.
        /// </summary>
        internal enum GL
        {
            TRIANGLES = 0x0004,
            TRIANGLE_FAN = 0x0006
        }

        #region Data
        /// <summary>
        /// Three vertex indices per face, face after face
        /// </summary>
        internal DArray<int> pIndices;
        internal int faceCount;
        internal int smoothAngleValue;
        internal bool bHasNormals;
        #endregion

        public TriMeshBase()
        {
            pIndices = new DArray<int>();
            faceCount = 0;
            smoothAngleValue = 0;
            bHasNormals = false;
        }

        #region Building
        /// <summary>
        /// Adds a triangle from three vertex indices and returns its index
        /// </summary>
        public virtual int AddTriangle(int vertex1, int vertex2, int vertex3)
        {
            pIndices.Add(vertex1);
            pIndices.Add(vertex2);
            pIndices.Add(vertex3);
            faceCount++;
            vertexArrayChanged = true;
            NeedsUpdate = true;
            return faceCount - 1;
        }

        /// <summary>
        /// Gets the vertex at the index
        /// </summary>
        public Vector3 GetVertexAt(int index)
        {
            return vertexArray.GetValue(index);
        }

        /// <summary>
        /// Moves the vertex at the index
        /// </summary>
        public void SetVertexAt(int index, Vector3 v)
        {
            vertexArray.SetValue(index, v);
            vertexArrayChanged = true;
            NeedsUpdate = true;
        }

        /// <summary>
        /// Gets the three vertex indices of a triangle
        /// </summary>
        public int[] GetTriangle(int face)
        {
            return new int[] { pIndices.Array[3 * face], pIndices.Array[3 * face + 1], pIndices.Array[3 * face + 2] };
        }

        /// <summary>
        /// Gets the vertices joined to the vertex by an edge, each once, in the order the faces
        /// list them.
        /// </summary>
        public int[] GetVerticesAroundVertex(int vertex)
        {
            List<int> around = new List<int>();
            for (int face = 0; face < faceCount; face++)
            {
                int[] t = GetTriangle(face);
                int k = Array.IndexOf(t, vertex);
                if (k < 0)
                    continue;
                int next = t[(k + 1) % 3];
                int prev = t[(k + 2) % 3];
                if (next != vertex && !around.Contains(next))
                    around.Add(next);
                if (prev != vertex && !around.Contains(prev))
                    around.Add(prev);
            }
            return around.ToArray();
        }

        /// <summary>
        /// The unit normal of a triangle
        /// </summary>
        internal Vector3 GetNormal(int face)
        {
            return ComputeFaceNormal(face);
        }

        /// <summary>
        /// Splits each of the given triangles, or all of them when faces is null, into four at
        /// the midpoints of its edges. Neighbouring triangles share the midpoint of their common
        /// edge, and the four parts keep the colour of the triangle they came from.
        /// </summary>
        public void Subdivide(int[] faces)
        {
            bool[] split = new bool[faceCount];
            if (faces == null)
            {
                for (int i = 0; i < faceCount; i++)
                    split[i] = true;
            }
            else
            {
                foreach (int f in faces)
                {
                    if (f >= 0 && f < faceCount)
                        split[f] = true;
                }
            }

            int[] oldIndices = new int[pIndices.Count];
            Array.Copy(pIndices.Array, oldIndices, pIndices.Count);
            Color[] oldColors = null;
            if (faceColors != null)
            {
                FillFaceColors(Color.Black);
                oldColors = new Color[faceColors.Count];
                Array.Copy(faceColors.Array, oldColors, faceColors.Count);
                faceColors.Clear();
            }
            int oldCount = faceCount;
            pIndices.Clear();
            faceCount = 0;

            Dictionary<long, int> midpoints = new Dictionary<long, int>();
            for (int face = 0; face < oldCount; face++)
            {
                int a = oldIndices[3 * face];
                int b = oldIndices[3 * face + 1];
                int c = oldIndices[3 * face + 2];
                Color color = oldColors != null ? oldColors[face] : Color.Black;
                if (!split[face])
                {
                    AddSubdividedFace(a, b, c, color);
                    continue;
                }
                int ab = GetMidpoint(midpoints, a, b);
                int bc = GetMidpoint(midpoints, b, c);
                int ca = GetMidpoint(midpoints, c, a);
                AddSubdividedFace(a, ab, ca, color);
                AddSubdividedFace(ab, b, bc, color);
                AddSubdividedFace(ca, bc, c, color);
                AddSubdividedFace(ab, bc, ca, color);
            }
            vertexArrayChanged = true;
            NeedsUpdate = true;
        }

        internal int GetMidpoint(Dictionary<long, int> midpoints, int a, int b)
        {
            long key = a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
            int index;
            if (!midpoints.TryGetValue(key, out index))
            {
                // AddVertex is virtual, so a derived class keeps its per-vertex data in step.
                index = vertexArray.Count;
                AddVertex((vertexArray.Array[a] + vertexArray.Array[b]) * 0.5);
                midpoints.Add(key, index);
            }
            return index;
        }

        internal void AddSubdividedFace(int a, int b, int c, Color color)
        {
            pIndices.Add(a);
            pIndices.Add(b);
            pIndices.Add(c);
            faceCount++;
            if (faceColors != null)
                faceColors.Add(color);
        }
        #endregion

        #region Geometry
        /// <summary>
        /// Trims the arrays to their counts
        /// </summary>
        internal override void ClipArray()
        {
            base.ClipArray();
            pIndices.ClipArray();
        }

        /// <summary>
        /// Works out the normals; the name the derived classes call.
        /// </summary>
        internal void CalculateAveragedNormalsByAngle()
        {
            CalculateNormals();
        }

        /// <summary>
        /// Gives each corner the average of the normals of the faces at its vertex that lie within
        /// SmoothAngle of its own face.
        /// </summary>
        internal override void CalculateSmoothNormals(Vector3[] faceNormals)
        {
            List<int>[] facesAtVertex = new List<int>[vertexArray.Count];
            for (int face = 0; face < faceCount; face++)
            {
                for (int k = 0; k < 3; k++)
                {
                    int v = pIndices.Array[3 * face + k];
                    if (facesAtVertex[v] == null)
                        facesAtVertex[v] = new List<int>();
                    facesAtVertex[v].Add(face);
                }
            }

            double limit = Math.Cos(smoothAngleValue * Math.PI / 180.0);
            myNorm = new Vector3[3 * faceCount];
            for (int face = 0; face < faceCount; face++)
            {
                for (int k = 0; k < 3; k++)
                {
                    Vector3 sum = Vector3.Zero;
                    foreach (int other in facesAtVertex[pIndices.Array[3 * face + k]])
                    {
                        if ((faceNormals[face] | faceNormals[other]) >= limit)
                            sum = sum + faceNormals[other];
                    }
                    myNorm[3 * face + k] = sum.IsZero() ? faceNormals[face] : sum.Unit();
                    allNormIndex[face, k] = 3 * face + k;
                }
            }
        }

        /// <summary>
        /// Merges vertices at the same position into one and points the faces at it.
        /// </summary>
        internal void WeldVertices()
        {
            int[] map = MergeVertices(new List<int>());
            for (int i = 0; i < pIndices.Count; i++)
                pIndices.Array[i] = map[pIndices.Array[i]];
        }

        internal override int FaceCount
        {
            get { return faceCount; }
        }

        internal override int[] GetFaceIndices(int face)
        {
            return GetTriangle(face);
        }
        #endregion

        #region IObject
        public override void Clear()
        {
            base.Clear();
            pIndices.Clear();
            faceCount = 0;
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            TriMeshBase src = source as TriMeshBase;
            if (src == null)
                return;
            vertexArray.Copy(src.vertexArray);
            pIndices.Copy(src.pIndices);
            faceCount = src.faceCount;
            smoothAngleValue = src.smoothAngleValue;
            CopyFaceColors(src);
            vertexArrayChanged = true;
            NeedsUpdate = true;
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // Face colours are written only by the classes that keep them, and read back by the
            // same classes.
            SaveBlock sb = new SaveBlock(bw, MeshBaseVersion, "TriMeshBase");
            SavePoints(vertexArray, bw);
            bw.Write(pIndices.Count);
            for (int i = 0; i < pIndices.Count; i++)
                bw.Write(pIndices.Array[i]);
            bw.Write(faceCount);
            bw.Write(smoothAngleValue);
            SaveFaceColors(bw);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, MeshBaseVersion, "TriMeshBase");
            RestorePoints(vertexArray, br);
            pIndices.Clear();
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                pIndices.Add(br.ReadInt32());
            faceCount = br.ReadInt32();
            smoothAngleValue = br.ReadInt32();
            RestoreFaceColors(br);
            rb.RestoreFooter(br);
            vertexArrayChanged = true;
            NeedsUpdate = true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the number of triangles
        /// </summary>
        [Description("The count of faces of current instance")]
        public int nFace
        {
            get { return faceCount; }
            internal set { faceCount = value; }
        }

        /// <summary>
        /// Faces that meet at less than this angle, in degrees, are shaded smoothly across their
        /// common vertices; 0 shades every face flat.
        /// </summary>
        [Category("Appearance"), Description("The angle in degrees below which neighbouring faces are shaded smoothly")]
        public int SmoothAngle
        {
            get { return smoothAngleValue; }
            set
            {
                if (smoothAngleValue == value)
                    return;
                smoothAngleValue = value;
                lightModel = value > 0 ? LightingModel.SMOOTH : LightingModel.FLAT;
                vertexArrayChanged = true;
                TriggersUpdateViewEvent();
            }
        }

        /// <summary>
        /// Gets the vertex array
        /// </summary>
        [Browsable(false)]
        public Vector3[] Vertices
        {
            get { vertexArray.ClipArray(); return vertexArray.Array; }
        }

        /// <summary>
        /// Gets the vertex indices, three per face
        /// </summary>
        [Browsable(false)]
        public int[] Faces
        {
            get { pIndices.ClipArray(); return pIndices.Array; }
        }
        #endregion

        #region Names used by the derived classes
        internal DArray<Vector3> m_Points { get { return vertexArray; } }
        internal DArray<Vector3> pVert { get { return vertexArray; } }
        internal DArray<Vector3> array { get { return vertexArray; } }
        internal DArray<int> anPoint { get { return pIndices; } }
        internal DArray<int> indexes { get { return pIndices; } }
        internal DArray<int> vIndexTable { get { return pIndices; } }
        internal int indexCount { get { return pIndices.Count; } }
        internal Vector3[] m_Normals { get { return myNorm; } }
        internal Vector3[] pVertNorm { get { return myNorm; } }
        internal Vector3[] normalArray { get { return myNorm; } }
        internal int[,] pIndices_match { get { return allNormIndex; } }
        internal int[,] anNorm { get { return allNormIndex; } }
        internal int[,] indexColor { get { return allNormIndex; } }

        internal bool m_clipNormal { get { return vertexArrayChanged; } set { vertexArrayChanged = value; } }
        internal bool dirty { get { return vertexArrayChanged; } set { vertexArrayChanged = value; } }
        internal bool needUpdateDisplay { get { return vertexArrayChanged; } set { vertexArrayChanged = value; } }

        internal ShadeMode m_shadeMode
        {
            get { return lightModel == LightingModel.SMOOTH ? ShadeMode.Smooth : ShadeMode.Flat; }
        }
        internal ShadeMode smooth { get { return m_shadeMode; } }
        internal ShadeMode smoothAngle { get { return ShadeMode.Smooth; } }
        internal GL mPrimState
        {
            get { return lightModel == LightingModel.SMOOTH ? GL.TRIANGLE_FAN : GL.TRIANGLES; }
        }

        internal DisplayBasePolygons faceDisplay { get { return meshDisplay; } set { SetDisplay(value); } }
        internal DisplayBasePolygons DisplayObject { get { return meshDisplay; } set { SetDisplay(value); } }

        internal List<int> m_list_pObject { get { return objectTable; } }
        internal List<int> objectIndexes { get { return objectTable; } }
        internal List<int> papaObjectTable { get { return objectTable; } }
        internal List<int> m_DMappingList { get { return objectTable; } }

        internal DisplayLabels m_DTexts { get { return IndexLabels; } }
        internal DisplayLabels displayText { get { return IndexLabels; } }
        internal bool isVertex { get { return showVertexIndex; } }
        internal bool ShowIndex { get { return showVertexIndex; } }
        internal Color m_vertextTextAttr { get { return vertexIndexColor; } }
        internal Color mTextureAttributeForIndex { get { return vertexIndexColor; } }

        internal int m_queried_object { get { return QueriedLocalIndex; } set { QueriedLocalIndex = value; } }
        internal int m_nOldPick { get { return QueriedLocalIndex; } set { QueriedLocalIndex = value; } }
        internal Vector3 indicatorPoint { get { return QueriedPoint; } set { QueriedPoint = value; } }
        #endregion
    }
}
