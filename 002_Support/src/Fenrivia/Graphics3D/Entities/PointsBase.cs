using System;
using System.ComponentModel;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Base of the point sets: the point list and the point style. The derived classes fill their
    /// point display in UpdateView.
    /// </summary>
    public class PointsBase : Entity
    {
        internal const uint PointsBaseVersion = 0;

        internal DArray<Vector3> m_points;
        internal PointAttribute pointSettings;
        internal DisplayBasePoints pointDisplay;

        public PointsBase()
        {
            m_points = new DArray<Vector3>();
            pointSettings = new PointAttribute();
            pointSettings.Size = 3;
        }

        /// <summary>
        /// Adds a point
        /// </summary>
        public virtual void AddPoint(Vector3 v)
        {
            m_points.Add(v);
            NeedsUpdate = true;
        }

        /// <summary>
        /// Empties the point displays; the derived class then adds the points.
        /// </summary>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            ClearChildren();
        }

        /// <summary>
        /// Bakes the transformation into the points
        /// </summary>
        public override void ValidateTransformation()
        {
            if (!BakeTransformation(m_points))
                return;
            base.ValidateTransformation();
        }

        public override Cube GetBoundingBox()
        {
            return BoundingBoxWith(base.GetBoundingBox(), m_points);
        }

        public override void Clear()
        {
            base.Clear();
            m_points.Clear();
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            PointsBase src = source as PointsBase;
            if (src == null)
                return;
            m_points.Copy(src.m_points);
            pointSettings.Copy(src.pointSettings);
            NeedsUpdate = true;
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, PointsBaseVersion, "PointsBase");
            SavePoints(m_points, bw);
            pointSettings.Save(bw);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, PointsBaseVersion, "PointsBase");
            RestorePoints(m_points, br);
            pointSettings.Restore(br);
            rb.RestoreFooter(br);
            NeedsUpdate = true;
        }

        #region Properties
        /// <summary>
        /// Gets the number of points
        /// </summary>
        [Description("The count of points of current instance")]
        public int nPoint
        {
            get { return m_points.Count; }
        }

        /// <summary>
        /// The style of the points
        /// </summary>
        [Browsable(false)]
        public PointAttribute PointAttribute
        {
            get { return pointSettings; }
        }

        /// <summary>
        /// Gets or sets the size of the points, in pixels
        /// </summary>
        [Category("Appearance"), Description("The size of points")]
        public int Size
        {
            get { return pointSettings.Size; }
            set
            {
                if (pointSettings.Size == value)
                    return;
                pointSettings.Size = value;
                TriggersRenderEvent(this, null);
            }
        }
        #endregion

        #region Names used by the derived classes
        internal DArray<Vector3> m_PointList { get { return m_points; } }
        internal DisplayBasePoints displayObject { get { return pointDisplay; } set { SetDisplay(value); } }
        internal DisplayBasePoints m_DisplayList { get { return pointDisplay; } set { SetDisplay(value); } }
        internal int m_QueriedIndex { get { return QueriedLocalIndex; } set { QueriedLocalIndex = value; } }

        /// <summary>
        /// The point display shares the point style of this instance.
        /// </summary>
        internal void SetDisplay(DisplayBasePoints value)
        {
            pointDisplay = value;
            if (value != null)
                value.PointAttribute = pointSettings;
        }
        #endregion
    }
}
