using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.IO;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Represents a collection of many points with a single color
    /// </summary>
    public class PointsWithSingleColor : PointsBase
    {
        internal const uint SerialVersion = 1;
        internal Color PointColor;
        /// <summary>
        /// Constructor
        /// </summary>
        public PointsWithSingleColor()
            : base()
        {
            // The display list is created once here and added as a child; UpdateView only appends
            // points to it, one per entry in the point list.
            m_DisplayList = new DisplayPoints();
            m_DisplayList.UseImmediateMode = true;
            PointColor = Color.Black;
            this.AddChild(m_DisplayList);
        }

        /// <summary>
        /// Form the layout point list
        /// </summary>
        /// <param name="viewer">The viewport to be connected with</param>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            DisplayPoints dl = m_DisplayList as DisplayPoints;
            // Only the first Count entries of the backing array are valid; the array may be longer
            // than the list.
            for (int i = 0; i < m_PointList.Count; i++)
            {
                dl.AddPoint(m_PointList.Array[i], PointColor);
            }
        }

        /// <summary>
        /// Query entity
        /// </summary>
        /// <param name="viewer">Viewport</param>
        /// <param name="win">Screen point to pick</param>
        /// <param name="localPick">id of the point to pick in the collection</param>
        /// <returns>List of query strings</returns>
        public override List<string> Query(Viewport viewer, Point win, int localPick)
        {
            List<string> result = base.Query(viewer, win, localPick);
            m_QueriedIndex = localPick;
            return result;
        }

        /// <summary>
        /// Copy the information from a source one
        /// </summary>
        /// <param name="source">The source</param>
        public override void Copy(IObject source)
        {
            base.Copy(source);
            PointsWithSingleColor wc = source as PointsWithSingleColor;
            // A source that is not a PointsWithSingleColor makes the cast yield null and this line
            // throw after the base copy has already run.
            PointColor = wc.PointColor;
        }

        /// <summary>
        /// Save the information to a binary stream
        /// </summary>
        /// <param name="bw">Binary file stream</param>
        public override void Save(BinaryWriter bw)
        {
            // The base block is written first and Restore reads it first; the two orders must stay
            // matched or the stream is misread.
            base.Save(bw);
            // The tag and SerialVersion must match the ones passed to RestoreBlock in Restore.
            SaveBlock block = new SaveBlock(bw, SerialVersion, "PointsWithSingleColor ");
            GBinaryWriter.Write(PointColor, bw);
            block.SaveFooter(bw);
        }

        /// <summary>
        /// Restore the information to binary stream
        /// </summary>
        /// <param name="br">Binary file stream</param>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock block = new RestoreBlock(br, SerialVersion, "PointsWithSingleColor ");

            // restore points properties
            PointColor = GBinaryReader.ReadColor(br);
            // move to end of block 
            block.RestoreFooter(br);
        }
        #region Properties
        /// <summary>
        /// Get or set the color of current instance
        /// </summary>
        [Description("The color of current instance")]
        public virtual Color Color
        {
            get { return PointColor; }
            set
            {
                // Setting the same color is a no-op, so no view update is triggered.
                if (PointColor == value) return;
                PointColor = value;
                TriggersUpdateViewEvent();
            }
        }

        #endregion
    }
}
