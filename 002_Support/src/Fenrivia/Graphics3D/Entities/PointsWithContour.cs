using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Represents a collection of many points with contour
    /// </summary>
    public class PointsWithContour : PointsWithSingleColor, IContourable
    {
        internal const uint ContourSerialVersion = 0;
        private DisplayPointsWithContour displayPWContour;
        internal bool ContourVisible;
        internal double LastQueriedValue;
        /// <summary>
        /// One contour value per point
        /// </summary>
        internal DArray<double> m_ValueArray;

        /// <summary>
        /// Constructor
        /// </summary>
        public PointsWithContour()
            : base()
        {
            LastQueriedValue = 0;
            displayPWContour = new DisplayPointsWithContour();
            // The contour display shares the point attribute object of the base class.
            displayPWContour.PointAttribute = PointAttribute;
            // Values run parallel to the point list: the value at index i belongs to point i, so
            // every point add must also add a value.
            m_ValueArray = new DArray<double>();
            ContourVisible = true;
            this.AddChild(displayPWContour);
        }
        /// <summary>
        /// Add a single point and its contour value for the list
        /// </summary>
        /// <param name="v">3D point to be added</param>
        /// <param name="value">Contour value at that point</param>
        public virtual void AddPoint(Vector3 v, double value)
        {
            base.AddPoint(v);
            m_ValueArray.Add(value);
        }
        /// <summary>
        /// Add a single point to the list
        /// </summary>
        /// <param name="v">Point to be added</param>
        public override void AddPoint(Vector3 v)
        {
            // A point added without a value gets a contour value of 0, which keeps the value array
            // the same length as the point list.
            AddPoint(v, 0);
        }

        /// <summary>
        /// Return the contouring values of points
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetValueAt(int index)
        {
            return m_ValueArray.GetValue(index);
        }

        /// <summary>
        /// Sets the contouring values of points
        /// </summary>
        /// <param name="index">The index of the point.</param>
        /// <param name="v">The value.</param>
        public void SetValueAt(int index, double v)
        {
            m_ValueArray.SetValue(index, v);
            NeedsUpdate = true;
        }

        /// <summary>
        /// Form the layout point list
        /// </summary>
        /// <param name="viewer">The viewport to be connected with</param>
        public override void UpdateView(Viewport viewer)
        {
            // With contour hidden, points are drawn by the single-color path.
            if (ContourVisible == false)
            {
                base.UpdateView(viewer);
                return;
            }

            // Children are cleared before the contour points are added.
            ClearChildren();
            // Reads m_ValueArray at the same indices as the points, so it must hold at least
            // nPoint values.
            for (int i = 0; i < nPoint; i++)
                displayPWContour.AddPoint(m_PointList.Array[i], m_ValueArray.Array[i]);
            NeedsUpdate = true;
        }

        /// <summary>
        /// Query entity
        /// </summary>
        /// <param name="viewer">Viewport</param>
        /// <param name="win">Screen point to pick</param>
        /// <param name="localPick">id of the point to pick in PointsWithContour collection</param>
        /// <returns>List of query strings</returns>
        public override List<string> Query(Viewport viewer, Point win, int localPick)
        {
            if (ContourVisible == false) return base.Query(viewer, win, localPick);
            List<string> result = base.Query(viewer, win, localPick);
            // The pick id is cast to uint; a negative id becomes a large unsigned index.
            double contour = displayPWContour.getContour((uint)localPick);
            result.Add(Strings.VALUE + contour.ToString());
            // Stored so QueriedContourValue can return it after the query.
            LastQueriedValue = contour;
            return result;
        }

        /// <summary>
        /// Copy the information from a source one
        /// </summary>
        /// <param name="source">The source</param>
        public override void Copy(IObject source)
        {
            base.Copy(source);
            // A direct cast, so a source of another type throws InvalidCastException.
            PointsWithContour pwc = (PointsWithContour)source;
            ContourVisible = pwc.ContourVisible;
            // Contour settings are copied into the existing Contour object.
            Contour.Copy(pwc.Contour);
        }

        /// <summary>
        /// Save the information to a binary stream
        /// </summary>
        /// <param name="bw">Binary file stream</param>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // This block follows the PointsWithSingleColor block; Restore must read them in the
            // same order.
            SaveBlock block = new SaveBlock(bw, ContourSerialVersion, "PointsWithContour ");

            // save points properties
            bw.Write(ContourVisible);

            // move to end of block 
            block.SaveFooter(bw);
        }

        /// <summary>
        /// Restore the information to binary stream
        /// </summary>
        /// <param name="br">Binary file stream</param>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock block = new RestoreBlock(br, ContourSerialVersion, "PointsWithContour ");

            // restore points properties
            ContourVisible = br.ReadBoolean();

            // move to end of block 
            block.RestoreFooter(br);
        }

        #region Properties
        /// <summary>
        /// Gets the last queried contour value
        /// </summary>
        [Browsable(false)]
        public double QueriedContourValue { get { return LastQueriedValue; } }
        /// <summary>
        /// Indicates whether contour is visiable or not 
        /// </summary>
        [Description("Indicates whether contour is visiable or not ")]
        [Category("Visibility")]
        public bool ShowContour
        {
            get { return ContourVisible; }
            set
            {
                if (ContourVisible == value) return;
                ContourVisible = value;
                TriggersUpdateViewEvent();
            }
        }

        /// <summary>
        /// Gets or sets  the IO for access to properties of the contour map
        /// </summary>
        [Browsable(false)]
        public Contour Contour
        {
            get { return displayPWContour.Contour; }
            set { displayPWContour.Contour = value; }
        }

        #endregion
    }
}
