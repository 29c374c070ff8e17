using System;
using System.ComponentModel;
using System.Drawing;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Palette;
using Fenrivia.Graphics3D.Professional.Attributes;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.IO;

using Utility = Fenrivia.Graphics3D.Professional.Utility;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// The constructor creates its single polygon child, and UpdateView fills it.
    /// </summary>
    public class SolidsWithSingleColor : SolidsBase
    {
        internal const uint Version = 0;
        internal System.Drawing.Color solidColor;

        public SolidsWithSingleColor()
        {
            solidColor = Color.Black;
            this.faceDisplay = new DisplayPolygons();
            this.AddChild(this.faceDisplay);
        }

        /// <summary>
        /// Each object of each solid becomes one polygon made of the vertices in its inclusive
        /// start to end range, all in the same colour.
        /// </summary>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            DisplayPolygons displayPolygons = (DisplayPolygons)this.faceDisplay;
            for (int i = 0; i < this.solidEnds.Count; i++)
            {
                int a = this.GetSolidStart(i);
                int b = this.GetSolidEnd(i);
                for (int c = a; c <= b; c++)
                {
                    int a2 = this.GetObjectStart(c);
                    int b2 = this.GetObjectEnd(c);
                    for (int k = a2; k <= b2; k++)
                    {
                        displayPolygons.AddVertex(this.vertices.Array[k]);
                    }
                    int polyIndex = displayPolygons.MarkObject(solidColor);
                }
            }
        }

        public override void Copy(Interfaces.IObject source)
        {
            base.Copy(source);
            SolidsWithSingleColor p = (SolidsWithSingleColor)source;
            this.solidColor = p.solidColor;
        }

        public override void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);
            // Block id 2101 and the tag must match those in Restore, or the stored colour cannot
            // be read back.
            SaveBlock h = new SaveBlock(bw, 2101, "Polyhedra2");
            Fenrivia.Graphics3D.IO.GBinaryWriter.Write(this.solidColor, bw);
            h.SaveFooter(bw);
        }

        public override void Restore(System.IO.BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock h = new RestoreBlock(br, 2101, "Polyhedra2");
            this.solidColor = GBinaryReader.ReadColor(br);
            h.RestoreFooter(br);
        }

        [Category("Appearance")]
        [Description("The color of current instance")]
        public virtual Color Color
        {
            get { return solidColor; }
            set
            {
                // Setting the same colour again leaves the view alone.
                if (this.solidColor == value) { return; }
                this.solidColor = value;
                this.TriggersUpdateViewEvent();
            }
        }
    }
}
