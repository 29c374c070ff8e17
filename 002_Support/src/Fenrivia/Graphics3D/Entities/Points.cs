#region Using directives

using System;
using System.Drawing;
using System.Collections.Generic;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Professional.Display;

#endregion

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Summary description for Scatter.
    /// </summary>
    public class Points : PointsBase
    {
        // file version
        internal const uint DefaultFlags = 0;
        /// <summary>
        /// One colour per point
        /// </summary>
        internal DArray<Color> m_colorArray;

        /// <summary>
        /// Keeps one colour per point in m_colorArray, in step with m_points by index.
        /// </summary>
        public Points()
        {
            this.displayObject = new DisplayPoints();
            this.AddChild(displayObject);
            this.m_colorArray = new DArray<Color>();
        }
        /// <summary>
        /// Adds point
        /// </summary>
        /// <param name="v">point</param>
        public override void AddPoint(Vector3 v)
        {
            // Points added without a colour default to black, so both arrays keep the same length.
            AddPoint(v, Color.Black);
        }
        /// <summary>
        /// Adds point
        /// </summary>
        /// <param name="v">point</param>
        /// <param name="color">color</param>
        public virtual void AddPoint(Vector3 v, Color color)
        {
            // Both arrays are appended together; adding to only one would break the index match
            // that UpdateView relies on.
            this.m_points.Add(v);
            this.m_colorArray.Add(color);
        }
        /// <summary>
        /// Gets the color value of specified element
        /// </summary>
        /// <param name="pointIndex">point index</param>
        /// <returns></returns>
        public Color GetColor(int pointIndex)
        {
            return this.m_colorArray.GetValue(pointIndex);
        }
        /// <summary>
        /// Sets the color value at specified element
        /// </summary>
        /// <param name="pointIndex">point index</param>
        /// <param name="color">specified color</param>
        public void SetColorAt(int pointIndex, Color color)
        {
            this.m_colorArray.SetValue(pointIndex, color);
        }
        /// <summary>
        /// Update the display object
        /// </summary>
        /// <param name="viewer">viewer</param>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);

            DisplayPoints scatter = this.displayObject as DisplayPoints;
            for (int i = 0; i < this.m_points.Count; ++i)
            {
                // Reads the colour at the same index as the point; each call appends to the
                // display object without clearing it first.
                scatter.AddPoint(m_points.Array[i], this.m_colorArray.Array[i]);
            }
        }
        /// <summary>
        /// Queries picking entities
        /// </summary>
        /// <param name="viewer">viewer</param>
        /// <param name="win">window location cursor</param>
        /// <param name="localPick">picking index</param>
        /// <returns></returns>
        public override List<String> Query(Viewport viewer, Point win, int localPick)
        {
            List<String> buffer = base.Query(viewer, win, localPick);

            this.QueriedLocalIndex = localPick;
            return buffer;
        }
        /// <summary>
        /// Writes only an empty block, so per-point colours are not saved, and Restore leaves
        /// m_colorArray as it was.
        /// </summary>
        public override void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);

            SaveBlock mSave = new SaveBlock(bw, DefaultFlags, "Scatter");

            mSave.SaveFooter(bw);
        }
        public override void Restore(System.IO.BinaryReader br)
        {
            base.Restore(br);

            RestoreBlock mRes = new RestoreBlock(br, DefaultFlags, "Scatter");

            mRes.RestoreFooter(br);
        }
    }
}
