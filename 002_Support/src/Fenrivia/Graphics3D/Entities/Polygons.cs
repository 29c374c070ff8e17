namespace Fenrivia.Graphics3D.Entities
{
    using System.IO;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;

    using Fenrivia.Graphics3D.Base;
    using Fenrivia.Graphics3D.IO;
    using Fenrivia.Graphics3D.Professional.Display;
    using System;
    
    /// <summary>
    /// polygons color facet.
    /// </summary>
    public class Polygons : PolygonsBase
    {
        /// <summary>
        /// version of the saved block
        /// </summary>
        internal const uint ShapeFlags = 0;

        /// <summary>
        /// constructor
        /// </summary>
        public Polygons()
        {
            // Replaces the display object created by the base constructor with the colour-aware
            // one and registers it as a child so it is drawn.
            this.DisplayBase = new DisplayPolygons();
            // Per-face colours are always present in this type, so Save and Restore include the
            // colour block for it.
            this.ObjectColors = new DArray<Color>();
            this.AddChild(this.DisplayBase);
        }
        /// <summary>
        /// Appends the new polygon vertex.
        /// </summary>
        public override void AddVertex(Vector3 v)
        {
            this.VertexData.Add(v);
            this.PendingVertexCount++;
        }
        /// <summary>
        /// Appends new polygon.
        /// </summary>
        public void AddPolygon(Vector3[] vertices, Color color)
        {
            foreach (Vector3 v in vertices)
            {
                this.AddVertex(v);
            }
            // At most one colour is added per call, keeping ObjectColors in step with ObjectEnds.
            this.MarkObject(color);
        }
        /// <summary>
        /// Mark end of current polygon
        /// </summary>
        public void MarkObject(Color color)
        {
            // Unlike CloseObject, an empty polygon does not throw; it adds neither an end entry
            // nor a colour, so ObjectColors stays in step with ObjectEnds.
            if (this.PendingVertexCount > 0)
            {
                this.ObjectEnds.Add(this.VertexData.Count);
                this.ObjectColors.Add(color);
            }
            this.PendingVertexCount = 0;
        }
        /// <summary>
        /// Gets the color of specified the local object
        /// </summary>
        public Color GetColor(int localObject)
        {
            return this.ObjectColors.GetValue(localObject);
        }
        /// <summary>
        /// Sets the color of specified the local object
        /// </summary>
        public void SetColorAt(int localObject, Color color)
        {
            this.ObjectColors.SetValue(localObject, color);
        }
        /// <summary>
        /// Updates the display data.
        /// </summary>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            DisplayPolygons display = this.DisplayBase as DisplayPolygons;
            // Sorting by distance rebuilds the display in depth order. The unsorted branch keeps
            // the stored order.
            if (this.AutoSortChild)
            {
                viewer.CaptureLineOfSight();

                List<Dist> items = new List<Dist>(this.nObject);
                for (int i = 0; i < this.nObject; i++)
                {
                    int iStart = this.GetObjectStart(i);
                    int iEnd = this.GetObjectEnd(i);
                    // Each polygon is keyed by its nearest vertex, as measured by viewer.DistanceAlongSight.
                    double d = double.MaxValue;
                    for (int j = iStart; j <= iEnd; j+=1)
                    {
                        double dis = viewer.DistanceAlongSight(this.VertexData.Array[j]);
                        if (d > dis)
                        {
                            d = dis;
                        }
                    }
                    items.Add(new Dist(d, i));
                }
                DistComparer comparer = new DistComparer(false);
                items.Sort(comparer);
                
                // With no polygons there is no nearest one, and the distance is left as it was.
                if (items.Count > 0)
                {
                    Dist nearestObj = items[0];
                    this.DistanceToScreen = nearestObj.Distance;
                }

                foreach (Dist item in items)
                {
                    int start = this.GetObjectStart(item.Index);
                    int end = this.GetObjectEnd(item.Index);
                    for (int i = start; i <= end; i+=1)
                    {
                        display.AddVertex(this.VertexData.Array[i]);
                    }
                    // Each colour is looked up through the original polygon index, so colours stay
                    // with their faces after reordering.
                    int objIndex = display.MarkObject(this.ObjectColors.Array[item.Index]);
                }
            }
            else
            {
                for (int i = 0; i < this.nObject; i++)
                {
                    int start = this.GetObjectStart(i);
                    int end = this.GetObjectEnd(i);
                    // start cummulate vertices for current object
                    for (int j = start; j <= end; j++)
                    {
                        display.AddVertex(this.VertexData.Array[j]);
                    }
                    int objIndex = display.MarkObject(this.ObjectColors.Array[i]);
                }
            }
        }

        #region IO
        /// <summary>
        /// Save current instance to BinaryWriter
        /// </summary>
        /// <param name="bw"></param>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // The subclass writes its own empty block after the base block. Restore must read it
            // in the same order.
            SaveBlock block = new SaveBlock(bw, ShapeFlags, "PC");
            block.SaveFooter(bw);
        }
        /// <summary>
        /// Reads from source stream
        /// </summary>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock block = new RestoreBlock(br, ShapeFlags, "PC");
            block.RestoreFooter(br);
        }

        /// <summary>
        /// Convert to TriMesh with color indecis
        /// </summary>
        /// <returns></returns>
        public TriMesh ToTriMesh()
        {
            TriMeshBase mes = this.ToTriMeshBase();
            TriMesh tmC = new TriMesh();
            // The base mesh is used only as a copy source.
            tmC.Copy(mes);
            mes = null;
            return tmC;
        }
        /// <summary>
        /// Clone to PolyfaceMesh
        /// </summary>
        /// <returns></returns>
        public PolyfaceMesh ToPolyfaceMesh()
        {
            PolyfaceMesh pfc = new PolyfaceMesh();
            PolyfaceMeshBase basePFC = this.ToPolyfaceMeshBase();
            pfc.Copy(basePFC);
            basePFC = null;
            return pfc;
        }
        /// <summary>
        /// Clone to PolyfaceMeshWithSingleColor
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public PolyfaceMeshWithSingleColor ToPolyfaceMeshWithSingleColor(Color color)
        {
            PolyfaceMeshWithSingleColor pfcWsc = new PolyfaceMeshWithSingleColor();
            PolyfaceMeshBase basePFC = this.ToPolyfaceMeshBase();
            pfcWsc.Copy(basePFC);
            basePFC = null;
            // The colour is set after Copy so that it is not replaced by anything Copy carries
            // over.
            pfcWsc.Color = color;
            return pfcWsc;
        }
        #endregion
    }
}
