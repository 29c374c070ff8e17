using System;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Lines over a shared vertex list, each line in its own colour.
    /// </summary>
    public class Lines : LinesWithSingleColor
    {
        internal const uint LinesColorVersion = 0;

        /// <summary>
        /// One colour per line
        /// </summary>
        internal DArray<Color> lineColors;

        public Lines()
        {
            lineColors = new DArray<Color>();
        }

        /// <summary>
        /// Adds a line in the colour of current instance
        /// </summary>
        public override void AddLine(int[] vertexIndices)
        {
            AddLine(vertexIndices, Color);
        }

        /// <summary>
        /// Adds a line through the vertices with the given indices
        /// </summary>
        public virtual void AddLine(int[] vertexIndices, Color color)
        {
            base.AddLine(vertexIndices);
            lineColors.Add(color);
        }

        /// <summary>
        /// Adds the points as new vertices and a line through them
        /// </summary>
        public virtual void AddLine(Vector3[] points, Color color)
        {
            int[] indices = new int[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                indices[i] = m_Points.Count;
                AddVertex(points[i]);
            }
            AddLine(indices, color);
        }

        internal override Color GetLineColor(int line)
        {
            return line < lineColors.Count ? lineColors.Array[line] : Color;
        }

        public override void Clear()
        {
            base.Clear();
            lineColors.Clear();
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            Lines src = source as Lines;
            if (src != null)
                lineColors.Copy(src.lineColors);
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, LinesColorVersion, "Lines");
            bw.Write(lineColors.Count);
            for (int i = 0; i < lineColors.Count; i++)
                GBinaryWriter.Write(lineColors.Array[i], bw);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, LinesColorVersion, "Lines");
            lineColors.Clear();
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                lineColors.Add(GBinaryReader.ReadColor(br));
            rb.RestoreFooter(br);
        }
    }
}
