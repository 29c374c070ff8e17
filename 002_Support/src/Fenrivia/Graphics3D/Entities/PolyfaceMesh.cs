using System;
using System.Collections.Generic;
using System.IO;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.Base;
using System.Drawing;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// This class is used to define a polyface. It behaves the same
    /// as a polymesh except that a face can have any vertices that you specify
    /// </summary>
    public class PolyfaceMesh : PolyfaceMeshBase
    {
        #region internal datas
        /// <summary>
        /// Version number written into and checked against the PolyfaceMesh save block.
        /// </summary>
        internal const uint FormatVersion = 0;
        #endregion
        /// <summary>
        /// Default constructor
        /// </summary>
        public PolyfaceMesh()
            : base()
        {
            display = new DisplayPolygons();
            this.AddChild(display);
            // One colour per face, filled in by AddPolyface in the same order as the faces.
            faceColor = new DArray<Color>();
        }
        /// <summary>
        /// Adds a face to polyface. This functions inherits from PolyfaceMeshBase
        /// </summary>
        /// <param name="vertexIndices">Indices array of vertices in a face</param>
        public override void AddPolyface(int[] vertexIndices)
        {
            // Faces added without a colour default to black.
            AddPolyface(vertexIndices, Color.Black);
        }
        /// <summary>
        /// Adds a face to polyface with a specified color
        /// </summary>
        /// <param name="vertexIndices">Indices array of vertices in a face</param>
        /// <param name="color">the specified color for current face</param>
        public virtual void AddPolyface(int[] vertexIndices, Color color)
        {
            // The colour is added before the face so that the two arrays stay the same length.
            faceColor.Add(color);
            base.AddPolyface(vertexIndices);
        }
        /// <summary>
        /// Override function to generate new data array for display
        /// </summary>
        /// <param name="viewer">Indicates the current viewport</param>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);

            DisplayPolygons polygonDispaly = (DisplayPolygons)display;
            // When vertexChanged is set, normals come from the per-corner allNormIndex; otherwise
            // they come from each face's own normForFace list, whose length must match the face's
            // vertex count.
            if (vertexChanged)
            {
                for (int i = 0; i < nFace; i++)
                {
                    int[] face = faces.Array[i];
                    for (int j = 0; j < face.Length; j++)
                    {
                        polygonDispaly.AddVertex(getAllPoints.Array[face[j]],
                            myNorm[allNormIndex[i, j]]);
                    }
                    // Each MarkObject closes one face, so the display's object index equals the
                    // face index. Query relies on this to report localPick as the face id.
                    int glu = polygonDispaly.MarkObject(faceColor.Array[i]);
                }

            }
            else
            {
                for (int i = 0; i < nFace; i++)
                {
                    int[] face = faces.Array[i];
                    int[] norm = normForFace.Array[i];
                    for (int j = 0; j < face.Length; j++)
                    {
                        polygonDispaly.AddVertex(getAllPoints.Array[face[j]],
                            myNorm[norm[j]]);
                    }
                    int glu = polygonDispaly.MarkObject(faceColor.Array[i]);
                }
            }
        }
        /// <summary>
        ///  This function is an override function.
        /// </summary>
        /// <param name="viewer">The viewport in which current instance is rendered</param>
        /// <param name="win">Indicates the cursor position at which you picked on</param>
        /// <param name="localPick">The index of the entity picked at</param>
        public override List<string> Query(Viewport viewer, Point win, int localPick)
        {
            List<string> rtval = base.Query(viewer, win, localPick);
            // The pick index is reported directly as the face id, because UpdateView marks exactly
            // one display object per face, in face order.
            rtval.Add("Faceid:" + localPick.ToString());
            indicatorIndex = localPick;

            return rtval;
        }
        /// <summary>
        /// Save current instance of PolyfaceMesh class to binary file
        /// </summary>
        /// <param name="bw">BinaryWriter object. It indicates the binary file object to which the 
        /// instance will be saved.</param>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);

            // This block adds no fields, but it must still be written so that Restore finds the
            // matching header and footer.
            SaveBlock sb = new SaveBlock(bw, FormatVersion, "PolyfaceMesh");

            sb.SaveFooter(bw);
        }
        /// <summary>
        /// Restore current instance of PolyfaceMesh class from binary file
        /// </summary>
        /// <param name="br">BinaryReader object. It indicates the binary file object from 
        /// which the instance will be restored.</param>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);

            RestoreBlock rb = new RestoreBlock(br, FormatVersion, "PolyfaceMesh");

            rb.RestoreFooter(br);
        }
        #region public methods
        /// <summary>
        /// This method returns the assigned color of a face.
        /// </summary>
        /// <param name="localObject">An unsigned integer, indicates the index of a face whose color likes to obtain</param>
        public Color GetColor(int localObject)
        {
            return faceColor.GetValue(localObject);
        }
        /// <summary>
        /// This method is used to the color of a face. this action will make the specified face
        /// behave different from other faces in same polyface.
        /// </summary>
        /// <param name="localObject">Indicates the face whose color likes to change</param>
        /// <param name="col">the color will be set to the specified face</param>
        public void SetColorAt(int localObject, Color col)
        {
            faceColor.SetValue(localObject, col);
        }
        #endregion
    }
}
