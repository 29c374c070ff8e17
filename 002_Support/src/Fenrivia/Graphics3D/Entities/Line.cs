using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// A straight line segment from V1 to V2.
    /// </summary>
    public class Line : Entity
    {
        internal const uint LineVersion = 0;

        /// <summary>
        /// The start point
        /// </summary>
        internal Vector3 startPoint;
        /// <summary>
        /// The end point
        /// </summary>
        internal Vector3 endPoint;
        internal Color color;
        internal DisplayLines displayLine;

        /// <summary>
        /// Creates a line of zero length at the origin
        /// </summary>
        public Line()
            : this(Vector3.Zero, Vector3.Zero)
        {
        }

        /// <summary>
        /// Creates a line from v1 to v2
        /// </summary>
        public Line(Vector3 v1, Vector3 v2)
        {
            startPoint = v1;
            endPoint = v2;
            color = Color.Black;
            displayLine = new DisplayLines();
            AddChild(displayLine);
        }

        /// <summary>
        /// Gets the length of the line
        /// </summary>
        public double GetLength()
        {
            return (endPoint - startPoint).Mag();
        }

        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            displayLine.Clear();
            displayLine.AddVertex(startPoint);
            displayLine.AddVertex(endPoint);
            int id = displayLine.MarkObject(color);
        }

        public override void ValidateTransformation()
        {
            Matrix4 matrix = GetTransformationMatrix();
            startPoint = matrix.TransformCoordinate(startPoint);
            endPoint = matrix.TransformCoordinate(endPoint);
            base.ValidateTransformation();
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            Line src = source as Line;
            if (src == null)
                return;
            startPoint = src.startPoint;
            endPoint = src.endPoint;
            color = src.color;
            LineAttribute.Copy(src.LineAttribute);
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, LineVersion, "Line");
            startPoint.Save(bw);
            endPoint.Save(bw);
            GBinaryWriter.Write(color, bw);
            LineAttribute.Save(bw);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, LineVersion, "Line");
            startPoint.Restore(br);
            endPoint.Restore(br);
            color = GBinaryReader.ReadColor(br);
            LineAttribute.Restore(br);
            rb.RestoreFooter(br);
        }

        #region Properties
        /// <summary>
        /// Gets or sets the start point
        /// </summary>
        public Vector3 V1
        {
            get { return startPoint; }
            set
            {
                startPoint = value;
                NeedsUpdate = true;
            }
        }

        /// <summary>
        /// Gets or sets the end point
        /// </summary>
        public Vector3 V2
        {
            get { return endPoint; }
            set
            {
                endPoint = value;
                NeedsUpdate = true;
            }
        }

        /// <summary>
        /// Gets or sets the colour
        /// </summary>
        [Description("The color of current instance")]
        public Color Color
        {
            get { return color; }
            set
            {
                if (color == value)
                    return;
                color = value;
                TriggersUpdateViewEvent();
            }
        }

        /// <summary>
        /// The attributes of the line
        /// </summary>
        internal LineAttribute LineAttribute
        {
            get { return displayLine.LineAttribute; }
        }
        #endregion
    }
}
