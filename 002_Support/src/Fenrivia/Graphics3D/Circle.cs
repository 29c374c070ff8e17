using System;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// A circle in the plane through its centre normal to Z, drawn as a closed run of chords. The
    /// viewport shows it while a circle is being drawn.
    /// </summary>
    public class Circle : Entity
    {
        internal const uint CircleVersion = 0;

        internal Vector3 center;
        internal Vector3 startPoint;
        internal double radius;
        internal Vector3 normal;
        internal Color color;
        internal float chordalError;
        internal DisplayLines displayCircle;

        public Circle()
            : this(Vector3.Zero, 0.0f, Vector3.Zero, Color.Black)
        {
        }

        /// <summary>
        /// Creates a circle about center that starts at point. A radius of zero or less takes the
        /// distance from the centre to the point.
        /// </summary>
        public Circle(Vector3 point, float radius, Vector3 center, Color color)
        {
            this.startPoint = point;
            this.center = center;
            this.normal = new Vector3(0.0, 0.0, 1.0);
            Vector3 d = point - center;
            this.radius = radius > 0.0f ? radius : (d - normal * (d | normal)).Mag();
            this.color = color;
            this.chordalError = 0.01f;
            displayCircle = new DisplayLines();
            AddChild(displayCircle);
        }

        /// <summary>
        /// Rebuilds the chords, as many as keep each one within ChordalError of the arc.
        /// </summary>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            displayCircle.Clear();
            if (radius <= 0.0)
                return;

            Vector3 u = startPoint - center;
            u = u - normal * (u | normal);
            if (u.IsZero())
                u = new Vector3(1.0, 0.0, 0.0);
            u = u.Unit();
            Vector3 v = normal & u;

            int n = 8;
            if (chordalError > 0.0f && chordalError < radius)
                n = Math.Max(n, (int)Math.Ceiling(Math.PI / Math.Acos(1.0 - chordalError / radius)));
            n = Math.Min(n, 3600);

            Vector3 last = center + u * radius;
            for (int i = 1; i <= n; i++)
            {
                double a = 2.0 * Math.PI * i / n;
                Vector3 p = center + (u * Math.Cos(a) + v * Math.Sin(a)) * radius;
                displayCircle.AddVertex(last);
                displayCircle.AddVertex(p);
                last = p;
            }
            int id = displayCircle.MarkObject(color);
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            Circle src = source as Circle;
            if (src == null)
                return;
            center = src.center;
            startPoint = src.startPoint;
            radius = src.radius;
            normal = src.normal;
            color = src.color;
            chordalError = src.chordalError;
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, CircleVersion, "Circle");
            center.Save(bw);
            startPoint.Save(bw);
            bw.Write(radius);
            normal.Save(bw);
            GBinaryWriter.Write(color, bw);
            bw.Write(chordalError);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, CircleVersion, "Circle");
            center.Restore(br);
            startPoint.Restore(br);
            radius = br.ReadDouble();
            normal.Restore(br);
            color = GBinaryReader.ReadColor(br);
            chordalError = br.ReadSingle();
            rb.RestoreFooter(br);
        }

        /// <summary>
        /// The greatest distance allowed between a chord and the arc it replaces
        /// </summary>
        public float ChordalError
        {
            get { return chordalError; }
            set
            {
                chordalError = value;
                NeedsUpdate = true;
            }
        }
    }
}
