using System;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// Points that carry a value each and take their colour from the contour at that value.
    /// </summary>
    public class DisplayPointsWithContour : DisplayBasePoints
    {
        internal const uint ContourFormatVersion = 0;

        internal Contour contour;
        internal DArray<double> values;
        /// <summary>
        /// When false, the point colours are rebuilt from the contour at the next Render.
        /// </summary>
        internal bool contourColorsValid;

        public DisplayPointsWithContour()
        {
            values = new DArray<double>();
            contour = new Contour();
            // Contour edits mark the colours stale and ask for a redraw.
            contour.PropertyValueChanged += new EventHandler(OnContourChanged);
            contourColorsValid = false;
        }

        internal void OnContourChanged(object sender, EventArgs e)
        {
            contourColorsValid = false;
            TriggersRenderEvent(this, e);
        }

        /// <summary>
        /// Adds a point with its value, which also widens the range of the contour.
        /// </summary>
        public void AddPoint(Vector3 p, double value)
        {
            AddPoint(p);
            values.Add(value);
            // The range only widens as points are added; Clear resets it.
            contour.UpdateRange(value);
            contourColorsValid = false;
        }

        /// <summary>
        /// Gets the value of a point
        /// </summary>
        internal double getContour(uint index)
        {
            return values.GetValue((int)index);
        }

        /// <summary>
        /// Colours every point from the contour at its value.
        /// </summary>
        internal void ApplyContourColors(byte alpha)
        {
            AllocateColorArrays();
            for (int i = 0; i < values.Count; i++)
                WriteColor(contour.GetColor(values.Array[i]), alpha, 1);
            contourColorsValid = true;
        }

        internal override uint Render(Viewport viewer, byte alpha, uint start, bool picked)
        {
            // A colour count that differs from the value count also forces a rebuild.
            if (!contourColorsValid || ColorData.Count != values.Count)
                ApplyContourColors(alpha);
            return base.Render(viewer, alpha, start, picked);
        }

        public override void Clear()
        {
            base.Clear();
            values.Clear();
            contour.Clear();
            contourColorsValid = false;
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            DisplayPointsWithContour src = source as DisplayPointsWithContour;
            if (src != null)
                contour.Copy(src.contour);
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, ContourFormatVersion, "DisplayPointsWithContour");
            // Only the contour is written in this block; Restore reads the same single item.
            contour.Save(bw);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, ContourFormatVersion, "DisplayPointsWithContour");
            contour.Restore(br);
            rb.RestoreFooter(br);
        }

        /// <summary>
        /// The contour that maps the values to colours
        /// </summary>
        public Contour Contour
        {
            get { return contour; }
            set
            {
                if (contour == value)
                    return;
                // Delegates compare by target and method, so a new delegate still removes the old
                // subscription.
                contour.PropertyValueChanged -= new EventHandler(OnContourChanged);
                contour = value;
                // value must not be null, since it is subscribed to here.
                contour.PropertyValueChanged += new EventHandler(OnContourChanged);
                contourColorsValid = false;
            }
        }
    }
}
