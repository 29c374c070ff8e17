/*
 * Keeps a set of spheres as three parallel arrays (centers, radii and one scalar value per sphere)
 * and mirrors them into a child display object that draws them with contour coloring. Edits only
 * touch the arrays. UpdateView later clears the display and re-adds the spheres from the arrays,
 * so the display shows changes only after an update pass. Save and Restore write and read the same
 * per-sphere records inside a tagged block that follows the base entity's data.
 * ValidateTransformation bakes the current transformation into the stored centers, and Contour and
 * ShowContour are forwarded to the display.
 */
namespace Fenrivia.Graphics3D.Entities
{
    using Support;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using Fenrivia.Graphics3D.Base;
    using Fenrivia.Graphics3D.Interfaces;
    using Fenrivia.Graphics3D.Professional.Display;

    public class SpheresWithContour : Entity, IContourable
    {
        internal const uint DefaultFlags6 = 0;
        /// <summary>
        /// Does the actual drawing. It is attached as a child in the constructor and owns the
        /// Contour and ShowContour state that this class exposes.
        /// </summary>
        internal Fenrivia.Graphics3D.Professional.Display.DisplaySpheresWithContour display;
        /// <summary>
        /// Index i in centers, radii and values describes one sphere, so every method that adds or
        /// removes must touch all three arrays to keep them aligned.
        /// </summary>
        internal DArray<Vector3> centers;
        internal DArray<double> radii;
        internal DArray<double> values;

        public SpheresWithContour()
        {
            this.display = new Fenrivia.Graphics3D.Professional.Display.DisplaySpheresWithContour(Graphics3DManifestLoader.hyd(128713) != 0);
            this.display.ContourFlagSaved = Graphics3DManifestLoader.hyd(128717) != 0;
            base.AddChild(this.display);
            this.centers = new DArray<Vector3>();
            this.radii = new DArray<double>();
            this.values = new DArray<double>();
        }

        public void AddSphere(Vector3 cent, double rad)
        {
            // Forwards with a default value read from the loader, so a sphere added without a
            // value still gets an entry in values and the three arrays stay the same length.
            this.AddSphere(cent, rad, Graphics3DManifestLoader.xgi(128629));
        }

        public void AddSphere(Vector3 cent, double rad, double value)
        {
            this.centers.Add(cent);
            this.radii.Add(rad);
            this.values.Add(value);
        }

        public override void Clear()
        {
            // The base entity is cleared first, then the three arrays are emptied together so none
            // is left longer than the others.
            base.Clear();
            this.centers.Clear();
            this.radii.Clear();
            this.values.Clear();
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            // The cast throws InvalidCastException if source is not a SpheresWithContour, and it
            // does so after base.Copy has already changed this object.
            SpheresWithContour contour = (SpheresWithContour) source;
            this.centers.Copy(contour.centers);
            this.radii.Copy(contour.radii);
            this.values.Copy(contour.values);
            // The contour is copied by calling Copy on this object's own Contour, rather than by
            // sharing the source's Contour reference.
            this.Contour.Copy(contour.Contour);
        }

        public Vector3 GetCenter(int index)
        {
            return this.centers.GetValue(index);
        }

        public double GetRadius(int index)
        {
            return this.radii.GetValue(index);
        }

        public double GetValue(int index)
        {
            return this.values.GetValue(index);
        }

        public override List<string> Query(Viewport viewer, Point win, int localPick)
        {
            List<string> list = base.Query(viewer, win, localPick);
            // Adds one line, a loader label followed by the picked local index, to the base query
            // result, and records that pick in QueriedLocalIndex.
            list.Add(Graphics3DManifestLoaderAlt.hyh(30898) + localPick.ToString());
            QueriedLocalIndex = localPick;
            return list;
        }

        public void RemoveAt(int index)
        {
            // The same index is removed from all three arrays. An out-of-range index is handled by
            // DArray itself.
            this.centers.RemoveAt(index);
            this.radii.RemoveAt(index);
            this.values.RemoveAt(index);
            base.NeedsUpdate = Graphics3DManifestLoader.hyd(128661) != 0;
        }

        public void RemoveRange(int start, int length)
        {
            this.centers.RemoveRange(start, length);
            this.radii.RemoveRange(start, length);
            this.values.RemoveRange(start, length);
            base.NeedsUpdate = Graphics3DManifestLoader.hyd(128665) != 0;
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            // The header tag must match the one Save writes, and the RestoreFooter call at the end
            // closes the block.
            RestoreBlock block = new RestoreBlock(br, (uint)Graphics3DManifestLoader.hyd(128689), Graphics3DManifestLoaderAlt.hyh(96329));
            // The record layout mirrors Save: a count, then for each sphere a Vector3, its radius
            // and its value as doubles.
            int num = br.ReadInt32();
            int index = Graphics3DManifestLoader.hyd(128693);
            while (index < num)
            {
                Vector3 vector = new Vector3();
                vector.Restore(br);
                // Records are appended with Add and the arrays are not cleared first, so restoring
                // into an entity that already has spheres keeps them ahead of the restored ones.
                this.centers.Add(vector);
                this.radii.Add(br.ReadDouble());
                this.values.Add(br.ReadDouble());
                index += Graphics3DManifestLoader.hyd(128697);
            }
            block.RestoreFooter(br);
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock block = new SaveBlock(bw, (uint)Graphics3DManifestLoader.hyd(128677), Graphics3DManifestLoaderAlt.hyh(96329));
            // The count written is nObject, which is radii.Count. The loop also indexes centers
            // and values up to that bound, so all three arrays must be the same length here.
            bw.Write(this.nObject);
            int num = Graphics3DManifestLoader.hyd(128681);
            while (num < this.nObject)
            {
                this.centers.Array[num].Save(bw);
                bw.Write(this.radii.Array[num]);
                bw.Write(this.values.Array[num]);
                num += Graphics3DManifestLoader.hyd(128685);
            }
            block.SaveFooter(bw);
        }

        public void SetCenter(int index, Vector3 cent)
        {
            this.centers.SetValue(index, cent);
            base.NeedsUpdate = Graphics3DManifestLoader.hyd(128649) != 0;
        }

        public void SetColor(int index, double value)
        {
            // Despite the name, this writes the per-sphere scalar in values. UpdateView passes
            // that scalar to the display as the sphere's value.
            this.values.SetValue(index, value);
            base.NeedsUpdate = Graphics3DManifestLoader.hyd(128657) != 0;
        }

        public void SetRadius(int index, double rad)
        {
            this.radii.SetValue(index, rad);
            base.NeedsUpdate = Graphics3DManifestLoader.hyd(128653) != 0;
        }

        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            // The arrays are clipped before their backing Array storage is read in the loop below.
            this.centers.ClipArray();
            this.radii.ClipArray();
            this.values.ClipArray();
            // The display is emptied before rebuilding, so repeated updates do not stack duplicate
            // spheres on top of earlier ones.
            this.display.Clear();
            int num = Graphics3DManifestLoader.hyd(128637);
            while (num < this.centers.Count)
            {
                this.display.AddSphere(this.centers.Array[num], this.radii.Array[num], Graphics3DManifestLoader.hyd(128641), this.values.Array[num]);
                num += Graphics3DManifestLoader.hyd(128645);
            }
        }

        public override void ValidateTransformation()
        {
            Matrix4 matrix = base.GetTransformationMatrix();
            int num = Graphics3DManifestLoader.hyd(128669);
            while (num < this.centers.Count)
            {
                // Each center is replaced in place by its transformed coordinate. Radii are left
                // unchanged, so a scaling matrix moves the spheres without resizing them.
                this.centers.Value[num] = matrix.TransformCoordinate(this.centers.Value[num]);
                num += Graphics3DManifestLoader.hyd(128673);
            }
            // The geometry update and the base validation run only after every stored center has
            // been rewritten.
            base.UpdateGeometry();
            base.ValidateTransformation();
        }

        [Browsable(false)]
        public double QueriedContourValue
        {
            get
            {
                // Only indices from the loader's lower bound up to nObject are passed to the
                // display. Any other pick returns the loader's default value instead of throwing.
                if ((base.QueriedLocalObject >= Graphics3DManifestLoader.hyd(128701)) && (base.QueriedLocalObject < this.nObject))
                {
                    return this.display.GetContourValue(base.QueriedLocalObject);
                }
                return Graphics3DManifestLoader.xgi(128705);
            }
        }

        public override int nObject
        {
            get
            {
                // The object count is taken from radii alone, which relies on the three arrays
                // staying aligned.
                return this.radii.Count;
            }
        }

        [Browsable(false)]
        public Contour Contour
        {
            get
            {
                // The contour lives on the display, so setting it here changes what the display
                // draws without touching the sphere arrays.
                return this.display.Contour;
            }
            set
            {
                this.display.Contour = value;
            }
        }

        public bool ShowContour
        {
            get
            {
                return this.display.ShowContour;
            }
            set
            {
                this.display.ShowContour = value;
            }
        }
    }
}
