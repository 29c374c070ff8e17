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
    /// Lines in one colour over a shared vertex list. Each line is the list of the vertices it
    /// runs through, and is drawn as the segments between consecutive ones.
    /// </summary>
    public class LinesWithSingleColor : Entity
    {
        internal const uint LinesVersion = 0;

        internal DArray<Vector3> m_Points;
        /// <summary>
        /// The vertex indices of each line
        /// </summary>
        internal DArray<int[]> lineArray;
        internal DisplayLines lineDisplay;
        internal DisplayLabels vertexLabels;
        internal bool showVertexIndex;
        internal Color vertexIndexColor;
        internal Color lineColor;

        public LinesWithSingleColor()
        {
            m_Points = new DArray<Vector3>();
            lineArray = new DArray<int[]>();
            lineColor = Color.Black;
            showVertexIndex = false;
            vertexIndexColor = Color.Black;
            lineDisplay = new DisplayLines();
            AddChild(lineDisplay);
            vertexLabels = new DisplayLabels();
            AddChild(vertexLabels);
        }

        #region Building
        /// <summary>
        /// Adds a vertex
        /// </summary>
        public virtual void AddVertex(Vector3 v)
        {
            m_Points.Add(v);
            NeedsUpdate = true;
        }

        /// <summary>
        /// Adds a line through the vertices with the given indices
        /// </summary>
        public virtual void AddLine(int[] vertexIndices)
        {
            lineArray.Add((int[])vertexIndices.Clone());
            NeedsUpdate = true;
        }

        /// <summary>
        /// Gets the vertex at the index
        /// </summary>
        public Vector3 GetVertexAt(int index)
        {
            return m_Points.GetValue(index);
        }

        /// <summary>
        /// Moves the vertex at the index
        /// </summary>
        public void SetVertexAt(int index, Vector3 v)
        {
            m_Points.SetValue(index, v);
            NeedsUpdate = true;
        }

        /// <summary>
        /// Trims the arrays to their counts
        /// </summary>
        internal void ClipArray()
        {
            m_Points.ClipArray();
            lineArray.ClipArray();
        }

        /// <summary>
        /// The colour a line is drawn in
        /// </summary>
        internal virtual Color GetLineColor(int line)
        {
            return lineColor;
        }
        #endregion

        #region IObject
        /// <summary>
        /// Fills the display with the segments of every line, each line one display object.
        /// </summary>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            ClearChildren();
            ClipArray();

            if (showVertexIndex)
            {
                for (int i = 0; i < m_Points.Count; i++)
                    vertexLabels.AddText(i.ToString(), vertexIndexColor, m_Points.Array[i]);
            }

            for (int i = 0; i < lineArray.Count; i++)
            {
                int[] idx = lineArray.Array[i];
                for (int j = 0; j + 1 < idx.Length; j++)
                {
                    lineDisplay.AddVertex(m_Points.Array[idx[j]]);
                    lineDisplay.AddVertex(m_Points.Array[idx[j + 1]]);
                }
                if (idx.Length > 1)
                {
                    int id = lineDisplay.MarkObject(GetLineColor(i));
                }
            }
        }

        public override List<string> Query(Viewport viewer, Point win, int localPick)
        {
            List<string> list = base.Query(viewer, win, localPick);
            list.Add("Line index = " + localPick.ToString());
            return list;
        }

        /// <summary>
        /// Bakes the transformation into the vertices
        /// </summary>
        public override void ValidateTransformation()
        {
            if (!BakeTransformation(m_Points))
                return;
            base.ValidateTransformation();
        }

        public override Cube GetBoundingBox()
        {
            return BoundingBoxWith(base.GetBoundingBox(), m_Points);
        }

        public override void Clear()
        {
            base.Clear();
            m_Points.Clear();
            lineArray.Clear();
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            LinesWithSingleColor src = source as LinesWithSingleColor;
            if (src == null)
                return;
            m_Points.Copy(src.m_Points);
            lineArray.Clear();
            for (int i = 0; i < src.lineArray.Count; i++)
                lineArray.Add((int[])src.lineArray.Array[i].Clone());
            lineColor = src.lineColor;
            LineAttribute.Copy(src.LineAttribute);
            NeedsUpdate = true;
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, LinesVersion, "LinesWithSingleColor");
            SavePoints(m_Points, bw);
            bw.Write(lineArray.Count);
            for (int i = 0; i < lineArray.Count; i++)
            {
                int[] idx = lineArray.Array[i];
                bw.Write(idx.Length);
                foreach (int k in idx)
                    bw.Write(k);
            }
            GBinaryWriter.Write(lineColor, bw);
            LineAttribute.Save(bw);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, LinesVersion, "LinesWithSingleColor");
            RestorePoints(m_Points, br);
            lineArray.Clear();
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                int[] idx = new int[br.ReadInt32()];
                for (int k = 0; k < idx.Length; k++)
                    idx[k] = br.ReadInt32();
                lineArray.Add(idx);
            }
            lineColor = GBinaryReader.ReadColor(br);
            LineAttribute.Restore(br);
            rb.RestoreFooter(br);
            NeedsUpdate = true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the number of lines
        /// </summary>
        [Description("The count of lines of current instance")]
        public int nLine
        {
            get { return lineArray.Count; }
        }

        /// <summary>
        /// Each line is one object
        /// </summary>
        public override int nObject
        {
            get { return lineArray.Count; }
        }

        /// <summary>
        /// The attributes of the lines
        /// </summary>
        [Browsable(false)]
        public LineAttribute LineAttribute
        {
            get { return lineDisplay.LineAttribute; }
        }

        /// <summary>
        /// Get/Set the color
        /// </summary>
        [Description("The color of current instance")]
        public virtual Color Color
        {
            get { return lineColor; }
            set
            {
                if (lineColor == value)
                    return;
                lineColor = value;
                TriggersUpdateViewEvent();
            }
        }

        /// <summary>
        /// Gets/Sets the width of the lines
        /// </summary>
        [Description("The width of line")]
        public int Width
        {
            get { return LineAttribute.Width; }
            set { LineAttribute.Width = value; }
        }

        /// <summary>
        /// Gets/Sets whether the vertices are drawn
        /// </summary>
        [Category("Visibility"), Description("Indicates whether vertex is visiable or not ")]
        public virtual bool ShowVertex
        {
            get { return LineAttribute.ShowVertex; }
            set { LineAttribute.ShowVertex = value; }
        }

        /// <summary>
        /// Gets/Sets the size of the vertices
        /// </summary>
        [Category("Vertex"), Description("The width of vertex")]
        public int VertexSize
        {
            get { return LineAttribute.VertexAttribute.Size; }
            set { LineAttribute.VertexAttribute.Size = value; }
        }
        #endregion

        #region Names used by the derived classes
        internal DisplayLabels m_DTexts { get { return vertexLabels; } }
        internal bool isVertex { get { return showVertexIndex; } }
        internal Color vertextTextAttr { get { return vertexIndexColor; } }
        #endregion
    }
}
