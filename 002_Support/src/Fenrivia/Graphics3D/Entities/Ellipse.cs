#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Attributes;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.TypeConvertors;
using Fenrivia.Graphics3D.Professional.Display;

#endregion

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Summary description for Ellipse.
    /// </summary>
    public class Ellipse : Entity
    {
        // file version
        internal const uint DefaultFlags4 = 0;

        /// <summary>
        /// Tessellated polyline of the arc, already oriented and offset by the centre; rebuilt on
        /// every Tessellate call, so edits to it last only until the next one.
        /// </summary>
        internal Vector3[] Vertices;
        internal Color ArcColor;
        protected internal Vector3 m_center;
        protected internal double m_rx;
        internal double RadiusY;
        protected internal double m_chordalError = 0.0888;
        /// <summary>
        /// Null means no orientation: Tessellate then skips the rotation step, but
        /// Restore calls into it without a null check.
        /// </summary>
        protected internal Transformer3 Orientation = null;
        // start angle when x-axis is right horizontal
        protected internal double m_startAngle;
        // end angle
        protected internal double m_endAngle;
        // rendering attribute
        internal DisplayLines LineDisplay;

        /// <summary>
        /// Default arc: radius 30 in both axes, sweeping 0 to 300 degrees in the XY plane.
        /// </summary>
        public Ellipse()
        {
            this.m_chordalError = 0.0888;
            this.m_center = new Vector3(0, 0, 0);
            this.m_rx = 30.0;
            this.RadiusY = 30.0;
            this.m_startAngle = 0.0;
            this.m_endAngle = 300.0;

            // apply Auto Cad extruded direction ECS
            Vector3 N = new Vector3(0, 0, 1);
            // N is the fixed Z axis here, so this test always passes.
            if (!N.IsZero())
            {
                this.Orientation = this.AutocadECS(N);
            }

            // Tessellate must run before the display object is created, and UpdateView reads
            // Vertices without building them.
            this.Tessellate(this.m_chordalError);

            // RendObject
            this.LineDisplay = new Fenrivia.Graphics3D.Professional.Display.DisplayLines();
            this.LineDisplay.LineAttribute.ShowVertex = false;
            this.AddChild(LineDisplay);
        }
        public Ellipse(Vector3 center, double rx, double ry,
              double startAngle, double endAngle, Color color)
        {
            Vector3 N = new Vector3(0, 0, 1);

            this.m_center = center;
            this.m_rx = rx;
            this.RadiusY = ry;
            this.m_startAngle = startAngle;
            this.m_endAngle = endAngle;
            // apply Auto Cad extruded direction ECS
            if (!N.IsZero())
            {
                this.Orientation = this.AutocadECS(N);
            }
            Tessellate(this.m_chordalError);

            // RendObject
            this.LineDisplay = new Fenrivia.Graphics3D.Professional.Display.DisplayLines();
            AddChild(LineDisplay);

            // Colour is assigned last so the property setter can raise its update event on a fully
            // built object.
            this.Color = color;
        }
        public Ellipse(Vector3 center, double rx, double ry,
              double startAngle, double endAngle,
              Transformer3 t, Color color)
        {
            this.m_chordalError = 0.0888;
            this.m_center = center;
            this.m_rx = rx;
            this.RadiusY = ry;
            this.m_startAngle = startAngle;
            this.m_endAngle = endAngle;
            this.Orientation = t;

            this.Tessellate(this.m_chordalError);
            // RendObject
            this.LineDisplay = new Fenrivia.Graphics3D.Professional.Display.DisplayLines();
            AddChild(LineDisplay);

            this.Color = color;
        }
        public Ellipse(Vector3 center, double rx, double ry,
              double startAngle, double endAngle,
              Vector3 zNorm, Color color)
        {
            this.m_chordalError = 0.0888;
            this.m_center = center;
            this.m_rx = rx;
            this.RadiusY = ry;
            this.m_startAngle = startAngle;
            this.m_endAngle = endAngle;
            // apply Auto Cad extruded direction ECS
            if (!zNorm.IsZero())
            {
                this.Orientation = this.AutocadECS(zNorm);
            }
            Tessellate(this.m_chordalError);
            // RendObject
            this.LineDisplay = new Fenrivia.Graphics3D.Professional.Display.DisplayLines();
            AddChild(LineDisplay);

            this.Color = color;
        }

        /// <summary>
        /// Builds the arbitrary axis frame for extrusion direction N: when N lies within 1/64 of
        /// the Z axis in X and Y, X' is W cross N, otherwise A cross N, and Y' is N cross X'.
        /// Transformer3 normalises the axes, so the length of N does not matter.
        /// </summary>
        protected internal Transformer3 AutocadECS(Vector3 N)
        {
            Vector3 W = new Vector3(0, 1, 0);
            Vector3 A = new Vector3(0, 0, 1);
            Vector3 As = new Vector3();
            Vector3 Bs = new Vector3();

            // 1/64 is the threshold that decides which reference vector is crossed with N; near
            // the Z axis the W cross product is used.
            if (Math.Abs(N.X) < (1.0 / 64.0) && Math.Abs(N.Y) < (1.0 / 64.0))
                As = Vector3.Cross(W, N);
            else
                As = Vector3.Cross(A, N);

            Bs = Vector3.Cross(N, As);

            return new Transformer3(Vector3.Zero, As, Bs);
        }
        /// <summary>
        /// Builds n+1 points over the sweep, so the first and last points both lie on the arc ends.
        /// </summary>
        internal void Tessellate(double minChordLength)
        {
            double consider_a, consider_iEA;
            // The mean of the two radii stands in for the radius when choosing the segment count.
            consider_a = (m_rx + RadiusY) / 2;
            consider_iEA = this.ComputeSweep() * 2 * Math.PI / 360.0;
            double considRa = (this.m_startAngle) * 2 * Math.PI / 360.0;

            int n = CalculateSegmentCount(consider_a, consider_iEA, minChordLength);
            double delta = consider_iEA / n;

            Vertices = new Vector3[n + 1];
            for (int i = 0; i < n + 1; ++i)
            {
                double radAng = considRa + i * delta;
                // radAng is in radians, so this check against 360 almost never fires; Cos and Sin
                // accept any angle, so it has no effect on the result.
                if (radAng > 360) radAng -= 360;
                Vertices[i].X = (double)(Math.Cos(radAng) * this.m_rx);
                Vertices[i].Y = (double)(Math.Sin(radAng) * this.RadiusY);

                if (Orientation != null)
                    Orientation.Apply(ref Vertices[i]);
                // The centre offset is added after orientation, so rotation is about the local
                // origin, not about the world origin.
                Vertices[i] = Vertices[i] + this.m_center;
            }
        }
        /// <summary>
        /// Update itself when calling Paint method
        /// </summary>
        public override void ValidateTransformation()
        {
            // Bakes the pending transform into the vertices, the centre and Orientation; the next
            // Tessellate rebuilds Vertices from the centre, radii and Orientation.
            Matrix4 matrix = this.GetTransformationMatrix();

            for (int i = 0; i < Vertices.Length; ++i)
            {
                Vertices[i] = matrix.TransformCoordinate(Vertices[i]);
            }

            this.m_center = matrix.TransformCoordinate(m_center);
            // The rotation and scale act after the old Orientation, on its axes and its offset;
            // the translation is in the centre already.
            Transformer3 linear = new Transformer3(new double[] {
                matrix.M11, matrix.M12, matrix.M13, 0, matrix.M21, matrix.M22, matrix.M23, 0,
                matrix.M31, matrix.M32, matrix.M33, 0, 0, 0, 0, 1 });
            if (Orientation != null)
            {
                Vector3 offset = linear.Transform(Orientation.Transform(Vector3.Zero));
                linear.Add(Orientation);
                linear.TranslationVector = new double[] { offset.X, offset.Y, offset.Z };
            }
            this.Orientation = linear;
            base.ValidateTransformation();
        }
        internal override Vector3[] GetGeometryPoints()
        {
            if (this.localTransform == Matrix4.Identity)
                return this.Vertices;

            return this.localTransform.TransformCoordinate(this.Vertices);
        }
        /// <summary>
        /// r - minChordLength must stay within [-r, r] for Acos; with the default 0.0888 and radius
        /// 30, Acos(0.99704) is about 0.0770 rad and 360/0.0770/360 rounds to 13.
        /// </summary>
        internal static int CalculateSegmentCount(double r, double angle, double minChordLength)
        {
            double c2 = 2.0 * Math.PI;
            double c180 = 180.0;
            double c0 = 0.0;

            // Calculate number of segments
            double absAngle = Math.Abs(angle);
            // The /360 cancels the 360 numerator, so n is about 1/Acos(...). A zero result from
            // Acos gives infinity, and the int cast of that is not range-checked.
            int n = (int)Math.Round((360 / (Math.Acos((r - minChordLength) / r))) / 360);

            if (n < 6) n = 6;
            // angle is in radians here, so comparing it to 180 only matches a literal 180-radian
            // sweep.
            if (absAngle == c180)
            {
                n *= 2;
            }
            else if (absAngle == (1.0 / 2.0) * c2)
            {
                n *= 4;
            }
            else if (absAngle == c0)
            {
                n *= 1;
            }
            else
            {
                // Scales n by the fraction of a full turn: n=13 over pi/2 gives round(3.25)=3.
                n = (int)Math.Round(n * absAngle / c2);
                // At least 3 segments, so a partial arc always has 4 points.
                if (n < 3)
                {
                    n = 3;
                }
            }
            return n;
        }
        /// <summary>
        /// Degrees from start to end, counter-clockwise, wrapping through 360: start 300 and end 60
        /// give 120. Equal angles give 0, not a full circle.
        /// </summary>
        internal double ComputeSweep()
        {
            double d_angle;
            d_angle = this.m_endAngle - this.m_startAngle;
            if (d_angle < 0)
            {
                d_angle = 360 - this.m_startAngle + this.m_endAngle;
            }
            return d_angle;
        }
        // Apply Transformation
        /// <summary>
        /// Apply transformation
        /// </summary>
        /// <param name="t">transformation</param>
        public virtual void ApplyTransformation(Transformer3 t)
        {
            // A null Orientation starts from the identity frame; the new transform is combined
            // with it and the points are rebuilt.
            if (Orientation == null)
                Orientation = this.AutocadECS(new Vector3(0, 0, 1));
            Orientation.Add(t);
            this.Tessellate(this.m_chordalError);
        }
        /// <summary>
        /// Apply a rigid transformation
        /// </summary>
        /// <param name="matrix"></param>
        public virtual void ApplyTransformation(Matrix4 matrix)
        {
            Transformer3 t = new Transformer3(matrix);
            ApplyTransformation(t);
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            Ellipse iSrc = (Ellipse)source;

            this.ArcColor = iSrc.ArcColor;
            this.m_center = iSrc.m_center;
            this.m_rx = iSrc.m_rx;
            this.RadiusY = iSrc.RadiusY;
            this.m_startAngle = iSrc.StartAngle;
            this.m_endAngle = iSrc.EndAngle;
            // Clones, so the copies do not share one Transformer3.
            this.Orientation = iSrc.Transformation == null ? null : iSrc.Transformation.Clone();
            this.m_chordalError = iSrc.ChordalError;
            Attributes.Copy(iSrc.Attributes);

            this.Tessellate(m_chordalError);
        }
        /// <summary>
        /// The field order here must match Restore exactly. A null Orientation is saved as the
        /// identity frame; Restore needs a non-null Orientation.
        /// </summary>
        public override void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);

            SaveBlock mSave = new SaveBlock(bw, DefaultFlags4, "Arc");

            GBinaryWriter.Write(ArcColor, bw);
            m_center.Save(bw);
            bw.Write(m_rx);
            bw.Write(RadiusY);
            bw.Write(m_startAngle);
            bw.Write(m_endAngle);
            bw.Write(m_chordalError);
            (Orientation ?? this.AutocadECS(new Vector3(0, 0, 1))).Save(bw);
            Attributes.Save(bw);

            mSave.SaveFooter(bw);
        }
        public override void Restore(System.IO.BinaryReader br)
        {
            base.Restore(br);

            RestoreBlock mRes = new RestoreBlock(br, DefaultFlags4, "Arc");

            ArcColor = GBinaryReader.ReadColor(br);
            m_center.Restore(br);
            this.m_rx = br.ReadDouble();
            this.RadiusY = br.ReadDouble();
            this.m_startAngle = br.ReadDouble();
            this.m_endAngle = br.ReadDouble();
            this.m_chordalError = br.ReadDouble();
            Orientation.Restore(br);
            this.Attributes.Restore(br);

            mRes.RestoreFooter(br);

            // Rebuilds the points, because Vertices are not part of the saved data.
            this.Tessellate(this.m_chordalError);
        }

        #region Editor
        /// <summary>
        /// Gets and sets the center
        /// </summary>
        [Description("The center of arc/circle")]
        [Category("Geometry")]
        public Vector3 Center
        {
            get { return this.m_center; }
            set
            {
                if (this.m_center == value) { return; }
                this.m_center = value;
                this.TriggersUpdateViewEvent();
            }
        }
        /// <summary>
        /// Gets and sets the chord length error defining the number of pieces
        /// with which to represent a generalized curve
        /// </summary>
        [Description("The chordal error determining number of line segments of arc/circle")]
        [Category("Geometry")]
        public double ChordalError
        {
            get { return this.m_chordalError; }
            set
            {
                if (this.m_chordalError == value) { return; }
                this.m_chordalError = value;
                this.TriggersUpdateViewEvent();
            }
        }
        /// <summary>
        /// Gets and sets the m_rx
        /// </summary>
        [Category("Geometry")]
        [Description("The minor radius of ellipse")]
        public double Rx
        {
            get { return this.m_rx; }
            set
            {
                if (this.m_rx == value) { return; }
                this.m_rx = value;
                this.TriggersUpdateViewEvent();
            }
        }
        /// <summary>
        /// Gets and sets the y radius
        /// </summary>
        [Category("Geometry")]
        [Description("The major radius of ellipse")]
        public double Ry
        {
            get { return this.RadiusY; }
            set
            {
                if (this.RadiusY == value) { return; }
                this.RadiusY = value;
                this.TriggersUpdateViewEvent();
            }
        }
        /// <summary>
        /// Gets the start angle
        /// </summary>
        [Browsable(true)]
        [Description("The start angle in degrees of ellipse")]
        [Category("Geometry")]
        public virtual double StartAngle
        {
            get { return this.m_startAngle; }
            set
            {
                if (this.m_startAngle == value) { return; }
                // Values of 360 or more are ignored, but the update event still fires.
                if (value < 360) this.m_startAngle = value;
                this.TriggersUpdateViewEvent();
            }
        }
        /// <summary>
        /// Gets the end angle
        /// </summary>
        [Description("The end angle in degrees of ellipse")]
        [Browsable(true)]
        [Category("Geometry")]
        public virtual double EndAngle
        {
            get { return this.m_endAngle; }
            set
            {
                if (this.m_endAngle == value) { return; }
                if (value < 360) this.m_endAngle = value;

                this.TriggersUpdateViewEvent();
            }
        }

        [Browsable(false)]
        internal bool HasNoOrientation
        {
            get { return this.Orientation == null ? true : false; }
        }
        /// <summary>
        /// Gets and sets transformation
        /// </summary>
        [Browsable(false)]
        public Transformer3 Transformation
        {
            get { return this.Orientation; }
            set
            {
                // Stores a clone, so later changes to the caller's object have no effect.
                // NeedsUpdate is cleared and the points are not re-tessellated.
                this.Orientation = value == null ? null : value.Clone();
                this.NeedsUpdate = false;
            }
        }
        /// <summary>
        /// Gets the vertex count
        /// </summary>
        [Description("The count of vertices of current instance")]
        internal int VertexCount
        {
            get { return this.Vertices.Length; }
        }
        #endregion

        #region Editor for drawing attributes

        /// <summary>
        /// Gets and sets the drawing attribute of path
        /// </summary>
        [Description("The attributes of current instance")]
        internal LineAttribute Attributes
        {
            get { return LineDisplay.LineAttribute; }
            set { LineDisplay.LineAttribute = value; }
        }
        /// <summary>
        /// Gets and sets the line width
        /// </summary>
        [Description("The width of line")]
        [Category("Appearance")]
        public int Width
        {
            get { return LineDisplay.LineAttribute.Width; }
            set { LineDisplay.LineAttribute.Width = value; }
        }
        /// <summary>
        /// Gets and sets the dash style
        /// </summary>
        [Description("The style of line")]
        [Category("Appearance")]
        public DashStyle Style
        {
            get { return LineDisplay.LineAttribute.Style; }
            set { LineDisplay.LineAttribute.Style = value; }
        }

        /// <summary>
        /// Sets and gets the color of current object
        /// </summary>
        [Category("Appearance")]
        [Description("The color of current instance")]
        public virtual Color Color
        {
            get { return ArcColor; }
            set
            {
                if (this.ArcColor == value) { return; }
                this.ArcColor = value;
                this.TriggersUpdateViewEvent();
            }
        }

        /// <summary>
        /// Updates the display object
        /// </summary>
        /// <param name="viewer"></param>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            this.Tessellate(this.m_chordalError);
            this.LineDisplay.Clear();
            // Adds each chord as a separate segment 0-1, 1-2 and so on, so the arc is continuous.
            for (int i = 0; i < this.VertexCount - 1; ++i)
            {
                this.LineDisplay.AddVertex(this.Vertices[i]);
                this.LineDisplay.AddVertex(this.Vertices[i + 1]);
            }
            int marker = this.LineDisplay.MarkObject(ArcColor);
        }
        /// <summary>
        /// Gets current instance type
        /// </summary>
        public override int nObject
        {
            get { return (int)ObjectTypes.DiscreteCurve; }
        }

        #endregion
    }
}
