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
    /// A four-cornered face. After the corners in Vertices change, UpdateGeometry works out the
    /// normal and rebuilds the display.
    /// </summary>
    public class Quad : Entity
    {
        internal const uint QuadVersion = 0;

        internal Vector3[] corners;
        internal Vector3 normal;
        internal Color color;
        internal DisplayPolygons displayFace;

        public Quad()
        {
            // Every method indexes corners 0 to 3 without checking the length, so this array must
            // always hold four.
            corners = new Vector3[4];
            normal = Vector3.Zero;
            color = Color.White;
            displayFace = new DisplayPolygons();
            displayFace.PolygonAttribute.ShowWireframe = true;
            AddChild(displayFace);
        }

        /// <summary>
        /// Works out the normal from the corners and rebuilds the display
        /// </summary>
        public override void UpdateGeometry()
        {
            base.UpdateGeometry();
            // Only corners 0, 1 and 2 feed the normal, so corner 3 is taken to lie in their plane.
            Vector3 n = (corners[1] - corners[0]) & (corners[2] - corners[0]);
            // When the first three corners give no direction, the zero vector is kept rather than
            // normalised, so Normal is zero for such a face.
            normal = n.IsZero() ? n : n.Unit();

            // Clearing first makes the four vertices replace the previous ones instead of adding
            // to them on every update.
            displayFace.Clear();
            for (int i = 0; i < 4; i++)
                displayFace.AddVertex(corners[i], normal);
            int id = displayFace.MarkObject(color);
        }

        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            // The display is rebuilt on every view update, not only when the corners change.
            UpdateGeometry();
        }

        /// <summary>
        /// Gets the centre of the four corners
        /// </summary>
        public Vector3 GetCenter()
        {
            return (corners[0] + corners[1] + corners[2] + corners[3]) / 4.0;
        }

        public override void ValidateTransformation()
        {
            Matrix4 matrix = GetTransformationMatrix();
            for (int i = 0; i < 4; i++)
                corners[i] = matrix.TransformCoordinate(corners[i]);
            base.ValidateTransformation();
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            // A source that is not a Quad copies only the base state.
            Quad src = source as Quad;
            if (src == null)
                return;
            // Copying into this quad's own array keeps the two quads from sharing one array.
            Array.Copy(src.corners, corners, 4);
            normal = src.normal;
            color = src.color;
            displayFace.PolygonAttribute.Copy(src.displayFace.PolygonAttribute);
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // The fields are written in the order Restore reads them; changing one side means
            // changing both and the version.
            SaveBlock sb = new SaveBlock(bw, QuadVersion, "Quad");
            for (int i = 0; i < 4; i++)
                corners[i].Save(bw);
            GBinaryWriter.Write(color, bw);
            displayFace.PolygonAttribute.Save(bw);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, QuadVersion, "Quad");
            // The normal is not stored, so it is stale until UpdateGeometry runs.
            for (int i = 0; i < 4; i++)
                corners[i].Restore(br);
            color = GBinaryReader.ReadColor(br);
            displayFace.PolygonAttribute.Restore(br);
            rb.RestoreFooter(br);
        }

        #region Properties
        /// <summary>
        /// The four corners
        /// </summary>
        [Browsable(false)]
        public Vector3[] Vertices
        {
            // The live array is returned, so edits to it change this quad directly; call
            // UpdateGeometry afterwards.
            get { return corners; }
        }

        /// <summary>
        /// The unit normal, as of the last UpdateGeometry
        /// </summary>
        [Browsable(false)]
        public Vector3 Normal
        {
            get { return normal; }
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
                // Setting the same colour skips the rebuild.
                if (color == value)
                    return;
                color = value;
                UpdateGeometry();
            }
        }

        /// <summary>
        /// Gets or sets whether the wireframe is shown
        /// </summary>
        [Category("Visibility"), Description("Indicates whether wireframe is visiable or not ")]
        public bool ShowWireframe
        {
            get { return displayFace.PolygonAttribute.ShowWireframe; }
            set { displayFace.PolygonAttribute.ShowWireframe = value; }
        }
        #endregion
    }
}
