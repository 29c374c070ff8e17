using System;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Drawing;

using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Represents a simple point in 3D space.
    /// </summary>
    public class SimplePoint : Entity
    {
        internal const uint reservedFlags = 0U;

        /// <summary>
        /// The colour is kept on the entity. The display child only receives it when UpdateView
        /// adds the point.
        /// </summary>
        internal Color pointColor;
        internal DisplayPoints pointDisplay;

        internal Vector3 pointPosition;

        /// <summary>
        /// Creates an instance of Point
        /// </summary>
        public SimplePoint()
        {
            pointColor = Color.Black;
            pointDisplay = new DisplayPoints();
            // The display is added as a child once. UpdateView clears and refills it, so it always
            // holds exactly one point.
            AddChild(pointDisplay);
            pointPosition = Vector3.Zero;
        }

        /// <summary>
        /// Creates an instance of Point with specific <paramref name="v"/> and <paramref name="col"/>
        /// </summary>
        /// <param name="v">An instance of <see cref="Vector3"/></param>
        /// <param name="col">An instance of <see cref="Color"/></param>
        public SimplePoint(Vector3 v, Color col)
        {
            pointColor = col;
            pointDisplay = new DisplayPoints();
            AddChild(pointDisplay);
            pointPosition = v;
        }
        
        /// <summary>
        /// Updates the instance and topology to new state of environment
        /// </summary>
        /// <param name="viewer">View port</param>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            // Clear before adding, or each update would leave another point drawn.
            pointDisplay.Clear();
            pointDisplay.AddPoint(pointPosition, pointColor);
        }
        
        ///<inheritdoc />  
        public override void ValidateTransformation()
        {
            Matrix4 m = GetTransformationMatrix();
            // Bakes the transform into the stored position before base.ValidateTransformation
            // runs.
            pointPosition = m.TransformCoordinate(pointPosition);

            base.ValidateTransformation();
        }
        
        ///<inheritdoc />
        public override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// The required implementation of <see cref="ICloneable"/> interface
        /// </summary>
        ///<inheritdoc />
        public override void Copy(IObject source)
        {
            base.Copy(source);

            // Throws InvalidCastException if the source is not a Point.
            SimplePoint p = (SimplePoint)source;
            // Reads the source's Color and V properties. Because these are virtual, overrides in a
            // subclass decide what gets copied.
            pointColor = p.Color;
            pointPosition = p.V;
            pointDisplay.PointAttribute.Copy(p.pointDisplay.PointAttribute);
        }

        /// <summary>
        /// The required implementation of <see cref="ISerializable"/> interface
        /// </summary>
        ///<inheritdoc />
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            
            // Write order must match Restore: position, colour, point attribute data, then the
            // footer.
            SaveBlock block = new SaveBlock(bw, Tag.POINT, Constants.SERVICE_PACKET_POINT);
            pointPosition.Save(bw);
            GBinaryWriter.Write(pointColor, bw);
            // Saves through kuv but Restore reads back through PointAttribute. Both must refer to
            // the same data for a saved file to read back correctly.
            pointDisplay.PointAttribute.Save(bw);

            block.SaveFooter(bw);
        }

        /// <summary>
        /// The required implementation of <see cref="ISerializable"/> interface
        /// </summary>
        ///<inheritdoc />
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            
            RestoreBlock block = new RestoreBlock(br, Tag.POINT, Constants.SERVICE_PACKET_POINT);

            // The position is restored into the field directly, so no update event fires.
            pointPosition.Restore(br);
            pointColor = GBinaryReader.ReadColor(br);
            pointDisplay.PointAttribute.Restore(br);
            block.RestoreFooter(br);
        }
        
        /// <summary>
        /// Gets an instance of <see cref="Size"/>.
        /// </summary>
        public virtual int Size
        {
            get { return pointDisplay.PointAttribute.Size; }
            set { pointDisplay.PointAttribute.Size = value; }
        }

        /// <summary>
        /// Gets or sets an instance of <see cref="Color"/>.
        /// </summary>
        [Description("The color of current instance")]
        public virtual Color Color
        {
            get { return pointColor; }
            set
            {
                // An unchanged colour returns early, so no redraw is triggered.
                if (pointColor == value) return;
                pointColor = value;
                TriggersUpdateViewEvent();
            }
        }

        /// <summary>
        /// Gets or sets an instance of <see cref="Vector3"/>
        /// </summary>
        public virtual Vector3 V
        {
            get { return pointPosition; }
            set
            {
                if (pointPosition == value) return;
                pointPosition = value;
                TriggersUpdateViewEvent();
            }
        }
        #region IObject Members

        /// <summary>
        /// Gets the number of child objects in the instance
        /// </summary>
        public override int nObject
        {
            // A Point always counts as exactly one object.
            get { return Constants.POSITIVE_ONE; }
        }
        #endregion
    }
}
