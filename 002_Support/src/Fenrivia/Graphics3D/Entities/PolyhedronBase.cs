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
    /// Base of the face meshes: the polygon display and its attribute, one optional colour per
    /// face, the shading, the vertex index labels and the silhouette lines.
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
        /// <summary>
        /// One colour per face, created only by the classes that colour their faces.
        /// </summary>
        internal DArray<Color> faceColors;
        internal LightingModel lightModel;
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
            faceColors = null;
            lightModel = LightingModel.FLAT;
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
        /// The position of a vertex
        /// </summary>
        internal virtual Vector3 GetPoint(int index)
        {
            return Vector3.NotValid;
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
            Vector3 p0 = GetPoint(f[0]);
            for (int i = 2; i < f.Length; i++)
            {
                normal = normal + ((GetPoint(f[i - 1]) - p0) & (GetPoint(f[i]) - p0));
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
        #endregion

        #region Display
        /// <summary>
        /// Empties the children and the face table and sets the shading of the face display; the
        /// derived class then adds the faces.
        /// </summary>
        internal void ResetDisplay()
        {
            ClearChildren();
            objectTable.Clear();
            if (meshDisplay != null)
                meshDisplay.SmoothShade = lightModel == LightingModel.SMOOTH;
        }

        /// <summary>
        /// Adds the vertex index labels and the silhouette lines for the current vertices.
        /// </summary>
        internal void AddOverlays(int vertexCount)
        {
            if (showVertexIndex)
            {
                AttachChild(vertexLabels);
                for (int i = 0; i < vertexCount; i++)
                    vertexLabels.AddText(i.ToString(), vertexIndexColor, GetPoint(i));
            }
            if (ShowSilhouette)
            {
                AttachChild(silhouetteLines);
                AddSilhouetteEdges();
            }
        }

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
                silhouetteLines.AddVertex(GetPoint(e[0]));
                silhouetteLines.AddVertex(GetPoint(e[1]));
                int id = silhouetteLines.MarkObject(SilhouetteLine.Color);
            }
        }
        #endregion

        #region IObject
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
    }
}
