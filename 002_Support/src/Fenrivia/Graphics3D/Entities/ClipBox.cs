/*
 * Implements an interactive six-sided clipping box for a 3D scene. The box is kept as an
 * axis-aligned Cube in its own local frame, and a local transform built from a rotation matrix and
 * a center offset places that frame in the world. UpdateGeometry turns the cube into six face
 * quads, edge-line runs, six axis stubs with labels, and six plane equations. Enable hands those
 * equations to OpenGL under the box transform, so later drawing is clipped to the box. Mouse drags
 * run InteractiveStart, then InteractiveMove for each event, then InteractiveFinish. Start records
 * the picked face and takes snapshots; each move turns screen motion into face offsets, a center
 * offset or a rotation, then refreshes the cube, the geometry and the transform.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Graphics3D.OpenGL;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// It is a quadrilateral box which is used to clip entity and determined by six points. 
    /// </summary>
    public class ClipBox : Entity, IClip
    {
        /// <summary>
        /// Action with clip bax
        /// </summary>
        public enum actionType
        {
            /// <summary>
            /// Do nothing
            /// </summary>
            None,
            /// <summary>
            /// Resize box
            /// </summary>
            Resize,
            /// <summary>
            /// Rotate box
            /// </summary>
            Rotate,
            /// <summary>
            /// Slide box
            /// </summary>
            Slide,
            /// <summary>
            /// Move box
            /// </summary>
            Move,
            /// <summary>
            /// The three axis rotations turn the box about the normal of face 0, 2 or 4 in turn.
            /// The angle comes from where the mouse ray meets a plane perpendicular to that normal;
            /// see InteractiveMove.
            /// </summary>
            RotateAroundX,
            RotateAroundY,
            RotateAroundZ
        }
        /// <summary>
        /// Flags value handed to both SaveBlock and RestoreBlock together with the block
        /// identifier, so Save and Restore must pass the same value.
        /// </summary>
        internal const uint DefaultFlags3 = 0;
        /// <summary>
        /// Accumulated rotation of the box about its own centroid. Rotate drags multiply new steps
        /// onto it, and RebuildTransform folds it into localTransform.
        /// </summary>
        internal Matrix4 RotationMatrix;
        /// <summary>
        /// Extent of the box
        /// </summary>
        protected internal Cube m_box;
        /// <summary>
        /// Move vector of box center point
        /// </summary>
        protected internal Vector3 m_lastMoveVectorOfCenter;
        /// <summary>
        /// Move vector of box center point
        /// </summary>
        protected internal Vector3 m_thisMoveVectorOfCenter;
        /// <summary>
        /// Centroid of the extent set by a constructor or SetExtent. SideOffsets and the center
        /// offset are both measured from it, so it changes only when a new extent is set, copied or
        /// restored.
        /// </summary>
        protected internal Vector3 m_originalCenter;
        /// <summary>
        /// Action with clip bax
        /// </summary>
        protected internal ClipBox.actionType m_action;
        /// <summary>
        /// Signed distance of each face from m_originalCenter, in the order min X, max X, min Y,
        /// max Y, min Z, max Z. For an X range of 2 to 6 the center is 4, so the first two entries
        /// are -2 and 2. MovePlane adds m_thisMoveAlongAxis to these to get the current faces.
        /// </summary>
        internal double[] SideOffsets;
        /// <summary>
        /// How far trackline will move along every axis direction
        /// </summary>
        protected internal double[] m_thisMoveAlongAxis;
        /// <summary>
        /// Flags behind ShowAxes, ShowBox and TrackingLineShown. Only the ShowAxes and ShowBox
        /// setters also push the value to the child entities; writing these fields directly leaves
        /// the children's Visible flags as they were.
        /// </summary>
        internal bool AxesVisible;
        internal bool TrackingLineVisible;
        internal bool BoxVisible;
        internal LineAttribute AxesLineAttribute;
        /// <summary>
        /// One stub per face, in the same order as the quads. UpdateGeometry runs each stub from a
        /// face center outward along that face's axis.
        /// </summary>
        internal System.Collections.Generic.List<Line> AxisLines;
        internal LineAttribute TrackingLineAttribute;
        internal Line TrackingLine;
        /// <summary>
        /// Index of the face quad being dragged, 0 to 5. The value 32 means no face:
        /// InteractiveMove returns at once while it holds that value.
        /// </summary>
        protected internal int m_pickedID;
        /// <summary>
        /// One row per face with a, b, c, d of the plane a*x + b*y + c*z + d = 0 in local
        /// coordinates. Each row is positive on the inner side of its face, and Enable passes each
        /// row to GlApi.ClipPlane.
        /// </summary>
        protected internal double[,] m_equationOfClips;
        /// <summary>
        /// Copy of m_thisMoveAlongAxis taken when a Resize or Slide drag starts. Those drags
        /// measure the whole motion from the first mouse position, so each move adds the total
        /// offset to this snapshot rather than to the running value.
        /// </summary>
        internal double[] MoveAlongAxisAtStart;
        /// <summary>
        /// Screen positions of the mouse, X then Y, for the drag start and the latest event.
        /// Rotate, Move and the axis rotations copy the end into the start after each step, so
        /// their changes are incremental; Resize and Slide keep the original start.
        /// </summary>
        protected internal float[] m_startPoint;
        protected internal float[] m_endPoint;
        internal DisplayLabels AxisLabels;
        internal Color BoxColor = Color.Black;
        /// <summary>
        /// Edge lines of the box, cleared and re-added in BoxColor by every UpdateGeometry call.
        /// </summary>
        internal DisplayLines BoxLines;
        /// <summary>
        /// Backing field of Enabled; Enable does nothing while it is false.
        /// </summary>
        internal bool EnabledState;

        /// <summary>
        /// A constructor
        /// </summary>
        public ClipBox()
        {
            BoxVisible = false;
            BoxLines = new DisplayLines();

            // Removes any existing children so the indices used below hold: quads 0 to 5, then six
            // axis lines, then the label set, then BoxLines.
            ClearChildren();
            AxesLineAttribute = new LineAttribute();
            TrackingLineAttribute = new LineAttribute();
            TrackingLine = new Line();

            AxesLineAttribute.Style = DashStyle.Solid;
            AxesLineAttribute.Color = Color.Black;
            TrackingLineAttribute.Color = Color.Yellow;
            TrackingLine.Color = Color.Yellow;

            // Face order, fixed by UpdateGeometry, is 0 min X, 1 max X, 2 min Y, 3 max Y, 4 min Z,
            // 5 max Z. InteractiveStart treats any picked child index below 6 as one of these
            // faces.
            AddChild(new Quad());
            AddChild(new Quad());
            AddChild(new Quad());
            AddChild(new Quad());
            AddChild(new Quad());
            AddChild(new Quad());
            Quad quad;
            // Only faces 0, 2 and 4 get the white fill, no wireframe and transparency 51. The
            // Color setter follows the same even-index rule.
            for (int i = 0; i < 6; i += 2)
            {
                quad = (Quad)this.Children[i];
                quad.Color = Color.White;
                quad.ShowWireframe = false;
                quad.Transparency = 51;
            }

            AxisLines = new System.Collections.Generic.List<Line>();

            AxisLabels = new DisplayLabels();
            // Each pass adds one axis line child and one empty label. The label texts are filled
            // from resources just below, so all six labels must exist before that.
            for (int j = 0; j < 6; j++)
            {
                AxisLines.Add(new Line());
                AxisLabels.AddText("", Color.Black, new Vector3());
                AddChild(AxisLines[j]);
            }
            AddChild(this.AxisLabels);

            this.AxisLabels.TextAttribute.FacingFront = false;
            this.AxisLabels.TextAttribute.FrontMost = false;
            this.AxisLabels.TextAttribute.FontMode = TextAttributeFontMode.TwoDimentionalFont;
            this.AxisLabels.Visible = false;
            this.AxisLabels.LabelTexts[0] = Resource.AxisKeyFor0;
            this.AxisLabels.LabelTexts[1] = Resource.AxisKeyFor1;
            this.AxisLabels.LabelTexts[2] = Resource.AxisKeyFor2;
            this.AxisLabels.LabelTexts[3] = Resource.AxisKeyFor3;
            this.AxisLabels.LabelTexts[4] = Resource.AxisKeyFor4;
            this.AxisLabels.LabelTexts[5] = Resource.AxisKeyFor5;

            this.AxesVisible = false;
            this.TrackingLineVisible = false;
            this.BoxVisible = false;
            // The default extent runs from -1 to 1 on every axis and is centered at the origin, so
            // every SideOffsets entry below comes out as -1 or 1.
            m_box = new Cube(-1.0, 1.0, -1.0, 1.0, -1.0, 1.0);
            m_originalCenter = m_box.Centroid();

            SideOffsets = new double[6];
            SideOffsets[0] = m_box.MinimumX - m_originalCenter.X;
            SideOffsets[1] = m_box.MaximumX - m_originalCenter.X;
            SideOffsets[2] = m_box.MinimumY - m_originalCenter.Y;
            SideOffsets[3] = m_box.MaximumY - m_originalCenter.Y;
            SideOffsets[4] = m_box.MinimumZ - m_originalCenter.Z;
            SideOffsets[5] = m_box.MaximumZ - m_originalCenter.Z;

            // Left at zero here; UpdateGeometry fills every row before Enable can use it.
            m_equationOfClips = new double[6, 4];

            // All face moves start at zero, so MovePlane reproduces the constructed extent
            // exactly.
            double[] thisMoveAlongAxis = new double[6];
            m_thisMoveAlongAxis = thisMoveAlongAxis;
            double[] ovrlastMoveAlongAxis = new double[6];
            MoveAlongAxisAtStart = ovrlastMoveAlongAxis;
            m_startPoint = new float[2];
            m_endPoint = new float[2];

            // Rotation and local transform start as identity, so local and world coordinates agree
            // until the box is rotated or moved.
            RotationMatrix = new Matrix4();
            this.RotationMatrix.MakeIdentity();

            this.localTransform = new Matrix4();
            this.localTransform.MakeIdentity();

            // Starts with no face picked.
            m_pickedID = 32;

            // Keeps the clip operation active for this entity. BoxLines is then added last, so it
            // follows the label set in the child list.
            this.SetSkipOperation(Operations.Clip, false);
            AddChild(this.BoxLines);
            // Builds quads, edges, axis stubs and plane rows from the default extent.
            this.UpdateGeometry();

        }

        /// <summary>
        /// A constructor
        /// </summary>
        /// <param name="xMin">minimum x value of box in UCS</param>
        /// <param name="xMax">maximum x value of box in UCS</param>
        /// <param name="yMin">minimum y value of box in UCS</param>
        /// <param name="yMax">maximum y value of box in UCS</param>
        /// <param name="zMin">minimum z value of box in UCS</param>
        /// <param name="zMax">maximum z value of box in UCS</param>
        public ClipBox(float xMin, float xMax, float yMin, float yMax, float zMin, float zMax)
        {
            // Builds the same child layout and settings as the parameterless constructor, with
            // three differences: it does not call ClearChildren, it does not set m_pickedID, and
            // it uses the caller's extent instead of the cube from -1 to 1.
            BoxVisible = false;
            BoxLines = new DisplayLines();

            AxesLineAttribute = new LineAttribute();
            TrackingLineAttribute = new LineAttribute();

            AddChild(new Quad());
            AddChild(new Quad());
            AddChild(new Quad());
            AddChild(new Quad());
            AddChild(new Quad());
            AddChild(new Quad());
            Quad quad;
            for (int i = 0; i < 6; i += 2)
            {
                quad = (Quad)this.Children[i];
                quad.Color = Color.White;
                quad.ShowWireframe = false;
                quad.Transparency = 51;
            }

            AxisLines = new System.Collections.Generic.List<Line>();

            AxisLabels = new DisplayLabels();
            for (int j = 0; j < 6; j++)
            {
                AxisLines.Add(new Line());
                AxisLabels.AddText("", Color.Black, new Vector3());
                AddChild(AxisLines[j]);
            }
            AddChild(this.AxisLabels);

            this.AxisLabels.TextAttribute.FacingFront = false;
            this.AxisLabels.TextAttribute.FrontMost = false;
            this.AxisLabels.TextAttribute.FontMode = TextAttributeFontMode.TwoDimentionalFont;
            this.AxisLabels.Visible = false;
            this.AxisLabels.LabelTexts[0] = Resource.AxisKeyFor0;
            this.AxisLabels.LabelTexts[1] = Resource.AxisKeyFor1;
            this.AxisLabels.LabelTexts[2] = Resource.AxisKeyFor2;
            this.AxisLabels.LabelTexts[3] = Resource.AxisKeyFor3;
            this.AxisLabels.LabelTexts[4] = Resource.AxisKeyFor4;
            this.AxisLabels.LabelTexts[5] = Resource.AxisKeyFor5;

            this.AxesVisible = false;
            this.TrackingLineVisible = false;
            this.BoxVisible = false;
            this.TrackingLine = new Line();
            this.TrackingLineVisible = false;
            this.BoxVisible = false;

            // With no face moves yet, the offsets are signed half extents. For xMin 0 and xMax 4
            // the center X is 2, so the first two offsets are -2 and 2.
            m_box = new Cube(xMin, xMax, yMin, yMax, zMin, zMax);
            m_originalCenter = m_box.Centroid();

            SideOffsets = new double[6];
            SideOffsets[0] = m_box.MinimumX - m_originalCenter.X;
            SideOffsets[1] = m_box.MaximumX - m_originalCenter.X;
            SideOffsets[2] = m_box.MinimumY - m_originalCenter.Y;
            SideOffsets[3] = m_box.MaximumY - m_originalCenter.Y;
            SideOffsets[4] = m_box.MinimumZ - m_originalCenter.Z;
            SideOffsets[5] = m_box.MaximumZ - m_originalCenter.Z;

            m_equationOfClips = new double[6, 4];

            double[] thisMoveAlongAxis = new double[6];
            m_thisMoveAlongAxis = thisMoveAlongAxis;
            double[] ovrlastMoveAlongAxis = new double[6];
            MoveAlongAxisAtStart = ovrlastMoveAlongAxis;
            m_startPoint = new float[2];
            m_endPoint = new float[2];

            RotationMatrix = new Matrix4();
            this.RotationMatrix.MakeIdentity();
            this.localTransform = new Matrix4();
            this.localTransform.MakeIdentity();
            this.SetSkipOperation(Operations.Clip, false);
            AddChild(this.BoxLines);
            this.UpdateGeometry();
        }

        /// <summary>
        /// Maps a world point into the box frame by inverting localTransform on every call. The ray
        /// tests below pass both ray ends through it, so they can work against the axis-aligned
        /// cube.
        /// </summary>
        internal Vector3 ToLocalPoint(Vector3 point)
        {
            Vector3 v = this.localTransform.Inverse().TransformCoordinate(point);
            return v;
        }

        /// <summary>
        /// Reverse of ToLocalPoint; used to report the corners in world coordinates and, in Move,
        /// to take the face hit back to the world.
        /// </summary>
        internal Vector3 ToWorldPoint(Vector3 point)
        {
            return this.localTransform.TransformCoordinate(point);
        }

        /// <summary>
        /// Rebuilds localTransform from scratch. It composes a translation by minus the cube
        /// centroid, then RotationMatrix, then a translation by the current center
        /// (m_originalCenter plus m_thisMoveVectorOfCenter), so rotation turns about the box's own
        /// centroid. It must run after any change to the rotation, the center offset or the cube;
        /// otherwise the drawn box and the clip planes fall out of step.
        /// </summary>
        internal void RebuildTransform()
        {
            this.localTransform.MakeIdentity();
            Vector3 v = m_box.Centroid();
            this.localTransform.Translate(-v);
            this.localTransform = RotationMatrix * this.localTransform;
            v = this.m_thisMoveVectorOfCenter + this.m_originalCenter;
            this.localTransform.Translate(v);
        }

        /// <summary>
        /// Get normal of local quad plane
        /// </summary>
        /// <param name="face"></param>
        /// <returns>nomal</returns>
        protected internal Vector3 GetLocalNormalOf(Quad face)
        {
            // Turns the face's stored normal by RotationMatrix only, with no translation. Resize
            // and Slide scale the result to get the center shift for a drag.
            return this.RotationMatrix * face.Normal;
        }

        internal virtual Vector3 GetCurrentCenter()
        {
            // Center the box is placed around: the original centroid plus the center offset
            // collected from Resize, Slide and Move drags. Resize and Slide project it to the
            // window to get the depth at which they unproject the mouse.
            return (this.m_originalCenter + this.m_thisMoveVectorOfCenter);
        }

        /// <summary>
        /// Update geometry of current object
        /// </summary>
        public override void UpdateGeometry()
        {
            // The edge runs are cleared first because every call adds them again.
            BoxLines.Clear();
            // Each axis stub is one fifth of m_box.MaxSize() long; with a MaxSize of 2 a stub is
            // 0.4 long.
            double lenth = m_box.MaxSize() / 5.0;

            // Centroid and half extents of the cube; each stub starts at a face center, found by
            // stepping half an extent from the centroid.
            Vector3 vectorf = m_box.Centroid();
            double interval1 = (m_box.Width()) / 2.0;
            double interval2 = (m_box.Height()) / 2.0;
            double interval3 = (m_box.Depth()) / 2.0;

            // Both ends of every stub are reset to the centroid, so the coordinates not set below
            // come from it. For the default cube with a MaxSize of 2, stub 0 runs from (-1,0,0) to
            // (-1.4,0,0).
            for (int j = 0; j < 6; j++)
            {
                this.AxisLines[j].V1 = vectorf;
                this.AxisLines[j].V2 = vectorf;
            }
            // The eight corners. Points 5 to 8 lie on the min X side and points 1 to 4 on the max
            // X side; each group is ordered max Y min Z, max Y max Z, min Y max Z, min Y min Z.
            Vector3 point5 = new Vector3(m_box.MinimumX, m_box.MaximumY, m_box.MinimumZ);
            Vector3 point6 = new Vector3(m_box.MinimumX, m_box.MaximumY, m_box.MaximumZ);
            Vector3 point7 = new Vector3(m_box.MinimumX, m_box.MinimumY, m_box.MaximumZ);
            Vector3 point8 = new Vector3(m_box.MinimumX, m_box.MinimumY, m_box.MinimumZ);

            Vector3 point1 = new Vector3(m_box.MaximumX, m_box.MaximumY, m_box.MinimumZ);
            Vector3 point2 = new Vector3(m_box.MaximumX, m_box.MaximumY, m_box.MaximumZ);
            Vector3 point3 = new Vector3(m_box.MaximumX, m_box.MinimumY, m_box.MaximumZ);
            Vector3 point4 = new Vector3(m_box.MaximumX, m_box.MinimumY, m_box.MinimumZ);
            // MarkObject splits the points into runs. Read as connected paths, the first run
            // 5-6-7-8-4-3-2-1-5-8 traces nine edges, and the three two-point runs add 6-2, 7-3 and
            // 1-4, giving the box's twelve edges.
            BoxLines.AddVertex(point5, BoxColor);
            BoxLines.AddVertex(point6, BoxColor);
            BoxLines.AddVertex(point7, BoxColor);
            BoxLines.AddVertex(point8, BoxColor);
            BoxLines.AddVertex(point4, BoxColor);
            BoxLines.AddVertex(point3, BoxColor);
            BoxLines.AddVertex(point2, BoxColor);
            BoxLines.AddVertex(point1, BoxColor);
            BoxLines.AddVertex(point5, BoxColor);
            BoxLines.AddVertex(point8, BoxColor);
            int box = BoxLines.MarkObject();
            BoxLines.AddVertex(point6, BoxColor);
            BoxLines.AddVertex(point2, BoxColor);
            int cap = BoxLines.MarkObject();
            BoxLines.AddVertex(point7, BoxColor);
            BoxLines.AddVertex(point3, BoxColor);
            int col = BoxLines.MarkObject();
            BoxLines.AddVertex(point1, BoxColor);
            BoxLines.AddVertex(point4, BoxColor);
            int dim = BoxLines.MarkObject();

            ((Quad)this.Children[0]).Vertices[0] = point5;
            ((Quad)this.Children[0]).Vertices[1] = point6;
            ((Quad)this.Children[0]).Vertices[2] = point7;
            ((Quad)this.Children[0]).Vertices[3] = point8;
            ((Quad)this.Children[0]).UpdateGeometry();
            // Face 0 is the min X side (points 5 to 8), and its stub points toward negative X. Its
            // plane row (1,0,0,-MinimumX) is positive above MinimumX: with MinimumX = -1, a point
            // at x = -0.5 gives 0.5 and is kept, while x = -1.5 gives -0.5 and is cut away.
            this.AxisLines[0].V1 = new Vector3(vectorf.X - interval1, AxisLines[0].V1.Y, AxisLines[0].V1.Z);
            this.AxisLines[0].V2 = new Vector3(AxisLines[0].V1.X - lenth, AxisLines[0].V2.Y, AxisLines[0].V2.Z);
            m_equationOfClips[0, 0] = 1.0;
            m_equationOfClips[0, 1] = 0.0;
            m_equationOfClips[0, 2] = 0.0;
            m_equationOfClips[0, 3] = -m_box.MinimumX;

            ((Quad)this.Children[1]).Vertices[0] = point1;
            ((Quad)this.Children[1]).Vertices[1] = point2;
            ((Quad)this.Children[1]).Vertices[2] = point3;
            ((Quad)this.Children[1]).Vertices[3] = point4;
            ((Quad)this.Children[1]).UpdateGeometry();
            // Face 1 is the max X side. Its row (-1,0,0,MaximumX) flips the sign, so points below
            // MaximumX give positive values, and its stub extends toward positive X.
            this.AxisLines[1].V1 = new Vector3(vectorf.X + interval1, AxisLines[1].V1.Y, AxisLines[1].V1.Z);
            this.AxisLines[1].V2 = new Vector3(AxisLines[1].V1.X + lenth, AxisLines[1].V2.Y, AxisLines[1].V2.Z);
            m_equationOfClips[1, 0] = -1.0;
            m_equationOfClips[1, 1] = 0.0;
            m_equationOfClips[1, 2] = 0.0;
            m_equationOfClips[1, 3] = m_box.MaximumX;

            ((Quad)this.Children[2]).Vertices[0] = point7;
            ((Quad)this.Children[2]).Vertices[1] = point3;
            ((Quad)this.Children[2]).Vertices[2] = point4;
            ((Quad)this.Children[2]).Vertices[3] = point8;
            ((Quad)this.Children[2]).UpdateGeometry();
            // Faces 2 and 3 repeat the pattern on Y, using points 7-3-4-8 (min Y) and 6-2-1-5 (max
            // Y). Faces 4 and 5 repeat it on Z, using 5-1-4-8 (min Z) and 6-2-3-7 (max Z).
            this.AxisLines[2].V1 = new Vector3(this.AxisLines[2].V1.X, vectorf.Y - interval2, AxisLines[2].V1.Z);
            this.AxisLines[2].V2 = new Vector3(AxisLines[2].V2.X, this.AxisLines[2].V1.Y - lenth, AxisLines[2].V2.Z);
            m_equationOfClips[2, 0] = 0.0;
            m_equationOfClips[2, 1] = 1.0;
            m_equationOfClips[2, 2] = 0.0;
            m_equationOfClips[2, 3] = -m_box.MinimumY;

            ((Quad)this.Children[3]).Vertices[0] = point6;
            ((Quad)this.Children[3]).Vertices[1] = point2;
            ((Quad)this.Children[3]).Vertices[2] = point1;
            ((Quad)this.Children[3]).Vertices[3] = point5;
            ((Quad)this.Children[3]).UpdateGeometry();
            BoxLines.MarkObject();
            this.AxisLines[3].V1 = new Vector3(this.AxisLines[3].V1.X, vectorf.Y + interval2, AxisLines[3].V1.Z);
            this.AxisLines[3].V2 = new Vector3(AxisLines[3].V2.X, this.AxisLines[3].V1.Y + lenth, AxisLines[3].V2.Z);
            m_equationOfClips[3, 0] = 0.0;
            m_equationOfClips[3, 1] = -1.0;
            m_equationOfClips[3, 2] = 0.0;
            m_equationOfClips[3, 3] = m_box.MaximumY;

            ((Quad)this.Children[4]).Vertices[0] = point5;
            ((Quad)this.Children[4]).Vertices[1] = point1;
            ((Quad)this.Children[4]).Vertices[2] = point4;
            ((Quad)this.Children[4]).Vertices[3] = point8;
            ((Quad)this.Children[4]).UpdateGeometry();
            this.AxisLines[4].V1 = new Vector3(this.AxisLines[4].V1.X, AxisLines[4].V1.Y, vectorf.Z - interval3);
            this.AxisLines[4].V2 = new Vector3(AxisLines[4].V2.X, AxisLines[4].V2.Y, this.AxisLines[4].V1.Z - lenth);
            m_equationOfClips[4, 0] = 0.0;
            m_equationOfClips[4, 1] = 0.0;
            m_equationOfClips[4, 2] = 1.0;
            m_equationOfClips[4, 3] = -m_box.MinimumZ;

            ((Quad)this.Children[5]).Vertices[0] = point6;
            ((Quad)this.Children[5]).Vertices[1] = point2;
            ((Quad)this.Children[5]).Vertices[2] = point3;
            ((Quad)this.Children[5]).Vertices[3] = point7;
            ((Quad)this.Children[5]).UpdateGeometry();
            this.AxisLines[5].V1 = new Vector3(this.AxisLines[5].V1.X, AxisLines[5].V1.Y, vectorf.Z + interval3);
            this.AxisLines[5].V2 = new Vector3(AxisLines[5].V2.X, AxisLines[5].V2.Y, this.AxisLines[5].V1.Z + lenth);
            m_equationOfClips[5, 0] = 0.0;
            m_equationOfClips[5, 1] = 0.0;
            m_equationOfClips[5, 2] = -1.0;
            m_equationOfClips[5, 3] = m_box.MaximumZ;

            // Each label sits at the outer end of its stub, so label i marks face i.
            this.AxisLabels.SetPosition(0, this.AxisLines[0].V2);
            this.AxisLabels.SetPosition(1, this.AxisLines[1].V2);
            this.AxisLabels.SetPosition(2, this.AxisLines[2].V2);
            this.AxisLabels.SetPosition(3, this.AxisLines[3].V2);
            this.AxisLabels.SetPosition(4, this.AxisLines[4].V2);
            this.AxisLabels.SetPosition(5, this.AxisLines[5].V2);
            // Raises the view update event only after all children and plane rows are refreshed.
            base.TriggersUpdateViewEvent();
        }

        /// <summary>
        /// Passes the viewer on to every child after the base update, so quads, stubs, labels and
        /// edge lines refresh together.
        /// </summary>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            foreach (EntityBase current in this.Children)
            {
                current.UpdateView(viewer);
            }

        }

        /// <summary>
        /// Draw current object
        /// </summary>
        /// <param name="viewer">current viewer</param>
        /// <param name="alpha">determine the visability of an object</param> 
        /// <param name="pickingStart">picking ID</param> 
        /// <param name="markPicked">determines whether to mark poked objects</param> 
        /// <param name="drawOpaque">optimize to draw all solid objects</param> 
        /// <returns>A value designating via picking ID</returns>
        public override uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque)
        {
            // Turns off the six clip planes before drawing, so planes left on by Enable do not cut
            // this entity's own quads and lines. The base draw's picking result is returned
            // unchanged.
            this.Disable();
            uint num = base.Draw(viewer, alpha, pickingStart, markPicked, drawOpaque);
            return num;
        }

        /// <summary>
        /// Mange beginning of mouse interactive operation
        /// </summary>
        /// <param name="viewer">current viewer</param> 
        /// <param name="e">mouse argument</param>
        /// <param name="localPick">local picking ID</param>
        public override void InteractiveStart(Viewport viewer, MouseEventArgs e, uint localPick)
        {
            // Records the press position. Resize and Slide measure the whole drag from here, while
            // Rotate, Move and the axis rotations advance it step by step.
            m_startPoint[0] = e.X;
            m_startPoint[1] = e.Y;

            m_pickedID = 32;
            int systemID = -1;
            int childID = -1;
            // Only a picked child with index below 6 becomes the picked face. Anything else leaves
            // m_pickedID at 32, and the drag is then ignored.
            if (GetPickedChildObject((int)localPick, out systemID, out childID) != null)
            {
                if (childID < 6)
                {
                    m_pickedID = childID;
                }
            }
            switch (m_action)
            {
                // Resize and Slide snapshot the center offset and the face moves here.
                // InteractiveMove adds each drag's total to these snapshots, so the running values
                // stay consistent however many move events arrive.
                case actionType.Resize:
                case actionType.Slide:
                    CreateTrackLine(e, viewer);
                    this.TrackingLineVisible = true;
                    this.m_lastMoveVectorOfCenter = this.m_thisMoveVectorOfCenter;
                    Array.Copy(this.m_thisMoveAlongAxis, this.MoveAlongAxisAtStart, 6);
                    break;
                // For Rotate with face 0 picked, the method returns before base.InteractiveStart
                // is reached; every other case falls through to it.
                case actionType.Rotate:
                    if (m_pickedID == 0)
                    {
                        return;
                    }
                    break;
            }
            base.InteractiveStart(viewer, e, localPick);
        }

        /// <summary>
        /// Mange moving of mouse interactive operation
        /// </summary>
        /// <param name="viewer">current viewer</param> 
        /// <param name="e">mouse argument</param>
        public override void InteractiveMove(Viewport viewer, MouseEventArgs e)
        {
            // Nothing happens unless InteractiveStart picked a face; the transform is also left
            // untouched.
            if (this.m_pickedID == 32)
            {
                return;
            }


            // The end position is stored up front for every action; the rotations read it from
            // m_endPoint.
            m_endPoint[0] = e.X;
            m_endPoint[1] = e.Y;
            if (m_action == actionType.Resize)
            {
                // The picked face's normal in the cube frame, used only to give the drag length
                // its sign.
                Vector3 normal = ((Quad)this.Children[this.m_pickedID]).Normal;
                this.m_endPoint[0] = e.X;
                this.m_endPoint[1] = e.Y;
                // Both mouse positions are unprojected at the window depth of the box center and
                // taken into local coordinates. The drag is therefore measured in the box frame,
                // on a plane through the center at that depth.
                Vector3 point3 = GetCurrentCenter();
                Vector3 point4 = GLRender.ProjectToWindow(viewer, point3);
                Point point = new Point();
                Point point2 = new Point();
                point.X = (int)this.m_startPoint[0];
                point.Y = (int)this.m_startPoint[1];
                point2.X = (int)this.m_endPoint[0];
                point2.Y = (int)this.m_endPoint[1];
                Vector3 result2 = ToLocalPoint(GLRender.ProjectPointWithDepth(viewer, point, (double)point4.Z));
                Vector3 vectorB = ToLocalPoint(GLRender.ProjectPointWithDepth(viewer, point2, (double)point4.Z));
                // The drag length becomes the face move, and the dot product with the normal (the
                // | operator) sets its sign. Faces 0, 2 and 4 keep the length positive unless the
                // drag opposes the normal; faces 1, 3 and 5 keep it unless the drag follows the
                // normal. For example, a drag of 0.5 on face 0 with a dot product of -0.3 becomes
                // -0.5.
                Vector3 vector = vectorB - result2;
                double result3 = vector | normal;
                this.m_thisMoveAlongAxis[this.m_pickedID] = vector.Mag();
                if (this.m_pickedID == 0 || this.m_pickedID == 2 || this.m_pickedID == 4)
                {
                    if (result3 < (double)((float)0))
                    {
                        this.m_thisMoveAlongAxis[this.m_pickedID] = -this.m_thisMoveAlongAxis[this.m_pickedID];
                    }
                }
                else if (result3 > (double)((float)0))
                {
                    this.m_thisMoveAlongAxis[this.m_pickedID] = -this.m_thisMoveAlongAxis[this.m_pickedID];
                }
                // Clamps the move so the face cannot pass its opposite face; area is the face's
                // new coordinate. For the default cube with no earlier move, dragging face 0 by
                // 2.5 gives area 1.5, past MaximumX = 1. The move is cut to 1 - (-1) = 2, leaving
                // zero width on X. Faces 1, 3 and 5 clamp against the minimum in the same way.
                switch (this.m_pickedID)
                {
                    case 0:
                        {
                            double area = this.SideOffsets[this.m_pickedID] + this.m_originalCenter.X
                                + this.MoveAlongAxisAtStart[this.m_pickedID] + this.m_thisMoveAlongAxis[this.m_pickedID];
                            if (area >= m_box.MaximumX)
                            {
                                this.m_thisMoveAlongAxis[this.m_pickedID] = m_box.MaximumX -
                                                                            (this.SideOffsets[this.m_pickedID] +
                                                                             this.m_originalCenter.X +
                                                                             this.MoveAlongAxisAtStart[this.m_pickedID]);
                            }

                            break;
                        }
                    case 1:
                        {
                            double area = this.SideOffsets[this.m_pickedID] + this.m_originalCenter.X
                                + this.MoveAlongAxisAtStart[this.m_pickedID] + this.m_thisMoveAlongAxis[this.m_pickedID];
                            if (area <= m_box.MinimumX)
                            {
                                this.m_thisMoveAlongAxis[this.m_pickedID] = m_box.MinimumX -
                                                                            (this.SideOffsets[this.m_pickedID] +
                                                                             this.m_originalCenter.X +
                                                                             this.MoveAlongAxisAtStart[this.m_pickedID]);
                            }
                            break;
                        }
                    case 2:
                        {
                            double area = this.SideOffsets[this.m_pickedID] + this.m_originalCenter.Y
                                + this.MoveAlongAxisAtStart[this.m_pickedID] + this.m_thisMoveAlongAxis[this.m_pickedID];
                            if (area >= m_box.MaximumY)
                            {
                                this.m_thisMoveAlongAxis[this.m_pickedID] =
                                    m_box.MaximumY - (this.SideOffsets[this.m_pickedID] + this.m_originalCenter.Y + this.MoveAlongAxisAtStart[this.m_pickedID]);
                            }
                            break;
                        }
                    case 3:
                        {
                            double area = this.SideOffsets[this.m_pickedID] + this.m_originalCenter.Y
                                + this.MoveAlongAxisAtStart[this.m_pickedID] + this.m_thisMoveAlongAxis[this.m_pickedID];
                            if (area <= m_box.MinimumY)
                            {
                                this.m_thisMoveAlongAxis[this.m_pickedID] = this.m_box.MinimumY -
                                                                            (this.SideOffsets[this.m_pickedID] +
                                                                             this.m_originalCenter.Y +
                                                                             this.MoveAlongAxisAtStart[this.m_pickedID]);
                            }
                            break;
                        }
                    case 4:
                        {
                            double area = this.SideOffsets[this.m_pickedID] + this.m_originalCenter.Z
                                + this.MoveAlongAxisAtStart[this.m_pickedID] + this.m_thisMoveAlongAxis[this.m_pickedID];
                            if (area >= m_box.MaximumZ)
                            {
                                this.m_thisMoveAlongAxis[this.m_pickedID] = this.m_box.MaximumZ -
                                                                            (this.SideOffsets[this.m_pickedID] +
                                                                             this.m_originalCenter.Z +
                                                                             this.MoveAlongAxisAtStart[this.m_pickedID]);
                            }
                            break;
                        }
                    case 5:
                        {
                            double area = this.SideOffsets[this.m_pickedID] + this.m_originalCenter.Z
                                + this.MoveAlongAxisAtStart[this.m_pickedID] + this.m_thisMoveAlongAxis[this.m_pickedID];
                            if (area <= m_box.MinimumZ)
                            {
                                this.m_thisMoveAlongAxis[this.m_pickedID] = m_box.MinimumZ -
                                                                            (this.SideOffsets[this.m_pickedID] +
                                                                             this.m_originalCenter.Z +
                                                                             this.MoveAlongAxisAtStart[this.m_pickedID]);
                            }
                            break;
                        }
                }
                // Both faces of a pair use the turned normal of the even face, so the center shift
                // always lies on the same line. The sign carried by the move decides which way
                // along it the shift goes.
                Vector3 normal6 = new Vector3();
                if (this.m_pickedID == 0 || this.m_pickedID == 1)
                {
                    normal6 = GetLocalNormalOf((Quad)this.Children[0]);
                }
                if (this.m_pickedID == 2 || this.m_pickedID == 3)
                {
                    normal6 = GetLocalNormalOf((Quad)this.Children[2]);
                }
                if (this.m_pickedID == 4 || this.m_pickedID == 5)
                {
                    normal6 = GetLocalNormalOf((Quad)this.Children[4]);
                }
                // Moving one face by t shifts the center by t/2. Moving face 1 by 0.6 moves the
                // center by 0.3 along the turned face 0 normal.
                normal6.X = ((this.m_thisMoveAlongAxis[this.m_pickedID] * normal6.X) / 2.0);
                normal6.Y = this.m_thisMoveAlongAxis[this.m_pickedID] * normal6.Y / 2.0;
                normal6.Z = this.m_thisMoveAlongAxis[this.m_pickedID] * normal6.Z / 2.0;
                // Turns the move into the face's total offset from the snapshot. MovePlane and
                // UpdateGeometry then rebuild the cube, quads and plane rows from it.
                this.m_thisMoveAlongAxis[this.m_pickedID] = this.MoveAlongAxisAtStart[this.m_pickedID] + this.m_thisMoveAlongAxis[this.m_pickedID];
                this.m_thisMoveVectorOfCenter = normal6 + this.m_lastMoveVectorOfCenter;
                this.MovePlane();
                this.UpdateGeometry();
            }
            // Slide uses the same signed drag length as Resize but moves the whole box, so the
            // center shifts by the full length, not half of it.
            if (this.m_action == actionType.Slide)
            {
                Vector3 normal = ((Quad)this.Children[this.m_pickedID]).Normal;
                this.m_endPoint[0] = e.X;
                this.m_endPoint[1] = e.Y;
                Vector3 point3 = this.GetCurrentCenter();
                Vector3 point4 = GLRender.ProjectToWindow(viewer, point3);
                Point point = new Point();
                Point point2 = new Point();
                point.X = (int)this.m_startPoint[0];
                point.Y = (int)this.m_startPoint[1];
                point2.X = (int)this.m_endPoint[0];
                point2.Y = (int)this.m_endPoint[1];
                Vector3 result2 = this.ToLocalPoint(GLRender.ProjectPointWithDepth(viewer, point, (double)point4.Z));
                Vector3 vectorB = this.ToLocalPoint(GLRender.ProjectPointWithDepth(viewer, point2, (double)point4.Z));
                Vector3 vector = vectorB - result2;
                double result3 = vector | normal;
                this.m_thisMoveAlongAxis[this.m_pickedID] = vector.Mag();
                if (this.m_pickedID == 0 || this.m_pickedID == 2 || this.m_pickedID == 4)
                {
                    if (result3 < 0f)
                    {
                        this.m_thisMoveAlongAxis[this.m_pickedID] = -this.m_thisMoveAlongAxis[this.m_pickedID];
                    }
                }
                else if (result3 > 0f)
                {
                    this.m_thisMoveAlongAxis[this.m_pickedID] = -this.m_thisMoveAlongAxis[this.m_pickedID];
                }
                Vector3 normal6 = new Vector3();
                if (this.m_pickedID == 0 || this.m_pickedID == 1)
                {
                    normal6 = this.GetLocalNormalOf((Quad)this.Children[0]);
                }
                if (this.m_pickedID == 2 || this.m_pickedID == 3)
                {
                    normal6 = this.GetLocalNormalOf((Quad)this.Children[2]);
                }
                if (this.m_pickedID == 4 || this.m_pickedID == 5)
                {
                    normal6 = this.GetLocalNormalOf((Quad)this.Children[4]);
                }
                normal6.X = this.m_thisMoveAlongAxis[this.m_pickedID] * normal6.X;
                normal6.Y = this.m_thisMoveAlongAxis[this.m_pickedID] * normal6.Y;
                normal6.Z = this.m_thisMoveAlongAxis[this.m_pickedID] * normal6.Z;
                this.m_thisMoveVectorOfCenter = normal6 + this.m_lastMoveVectorOfCenter;
                // The opposite face gets the same move added to its own snapshot, so both faces of
                // the pair shift together and the size stays fixed. Sliding face 0 by 0.3 adds 0.3
                // to the start values of both face 0 and face 1.
                if (this.m_pickedID == 0)
                {
                    this.m_thisMoveAlongAxis[1] = this.MoveAlongAxisAtStart[1] + this.m_thisMoveAlongAxis[this.m_pickedID];
                }
                if (this.m_pickedID == 1)
                {
                    this.m_thisMoveAlongAxis[0] = this.MoveAlongAxisAtStart[0] + this.m_thisMoveAlongAxis[this.m_pickedID];
                }
                if (this.m_pickedID == 2)
                {
                    this.m_thisMoveAlongAxis[3] = this.MoveAlongAxisAtStart[3] + this.m_thisMoveAlongAxis[this.m_pickedID];
                }
                if (this.m_pickedID == 3)
                {
                    this.m_thisMoveAlongAxis[2] = this.MoveAlongAxisAtStart[2] + this.m_thisMoveAlongAxis[this.m_pickedID];
                }
                if (this.m_pickedID == 4)
                {
                    this.m_thisMoveAlongAxis[5] = this.MoveAlongAxisAtStart[5] + this.m_thisMoveAlongAxis[this.m_pickedID];
                }
                if (this.m_pickedID == 5)
                {
                    this.m_thisMoveAlongAxis[4] = this.MoveAlongAxisAtStart[4] + this.m_thisMoveAlongAxis[this.m_pickedID];
                }
                this.m_thisMoveAlongAxis[this.m_pickedID] = this.MoveAlongAxisAtStart[this.m_pickedID] + this.m_thisMoveAlongAxis[this.m_pickedID];
                this.MovePlane();
                this.UpdateGeometry();
            }
            // Rotate works like a trackball. The start and end rays are cut with a sphere of
            // radius MaxSize around the cube centroid in local coordinates; if either ray misses,
            // the rotation and the transform stay unchanged.
            if (this.m_action == actionType.Rotate)
            {
                Vector3 vectorA = m_box.Centroid();
                Vector3 point = GetBallIntersection(viewer, new Point((int)this.m_startPoint[0], (int)this.m_startPoint[1]), vectorA,
                                     m_box.MaxSize());
                if (!point.IsValid())
                {
                    return;
                }
                Vector3 vectorB = point - vectorA;

                Vector3 point2 = this.GetBallIntersection(viewer, new Point((int)this.m_endPoint[0], (int)this.m_endPoint[1]), vectorA,
                                                         m_box.MaxSize());
                if (!point2.IsValid())
                {
                    return;
                }
                Vector3 vector2 = point2 - vectorA;
                // The rotation axis is the cross product of the two radii (the & operator). The
                // angle between them is converted from degrees to radians: 2*θ*π/360 equals
                // θ*π/180, so 90 gives about 1.5708.
                Vector3 vector = vectorB & vector2;

                double angle = 2.0 * Vector3.AngleBetweenTwoVectors(vector2, vectorB) * Math.PI / 360.0;
                if (!vector.IsUnit())
                {
                    vector = vector.Unit();
                }
                Matrix4 mat = Matrix4.MakeRotationAroundVector(angle, vector);
                this.RotationMatrix *= mat;
                // The start moves to the end, so the next event rotates only by the new mouse
                // motion while RotationMatrix accumulates the steps.
                Array.Copy(this.m_endPoint, this.m_startPoint, 2);
            }
            // Move finds where the current mouse ray meets the picked face, then projects that hit
            // to the window to get its depth. It unprojects the start and end there, and adds
            // their difference, left in world coordinates, to the center offset.
            if (this.m_action == actionType.Move)
            {
                this.m_endPoint[0] = e.X;
                this.m_endPoint[1] = e.Y;
                // A ray parallel to the face plane gives no valid hit, and the event then changes
                // nothing, not even the transform.
                Vector3 result = GetQuadIntersection(viewer, new Point(e.X, e.Y), (Quad)this.Children[this.m_pickedID]);
                if (!result.IsValid())
                {
                    return;
                }
                Vector3 result2 = GLRender.ProjectToWindow(viewer, this.ToWorldPoint(result));
                Point point = new Point();
                Point point2 = new Point();
                point.X = (int)this.m_startPoint[0];
                point.Y = (int)this.m_startPoint[1];
                point2.X = (int)this.m_endPoint[0];
                point2.Y = (int)this.m_endPoint[1];
                Vector3 result3 = GLRender.ProjectPointWithDepth(viewer, point, (double)result2.Z);
                Vector3 result4 = GLRender.ProjectPointWithDepth(viewer, point2, (double)result2.Z);
                Vector3 vector = result4 - result3;
                this.m_thisMoveVectorOfCenter += vector;
                this.m_startPoint[0] = this.m_endPoint[0];
                this.m_startPoint[1] = this.m_endPoint[1];
            }
            // The axis rotations turn about the normal of face 0, 2 or 4. The start point is where
            // the start ray meets the picked face's plane. The end ray is cut with the plane
            // through that start point perpendicular to the axis, so both points lie in one
            // rotation plane.
            if (this.m_action == actionType.RotateAroundX)
            {
                Vector3 normal = ((Quad)this.Children[0]).Normal;
                Vector3 rotateAxisStart = this.GetQuadIntersection(viewer, new Point((int)this.m_startPoint[0], (int)this.m_startPoint[1]),
                                                                   (Quad)this.Children[this.m_pickedID]);
                Vector3 rotateAxisUnit = normal.Unit();
                double rotateAxisOffset = rotateAxisUnit | rotateAxisStart;
                Vector3 rotateAxisEnd = this.GetPlaneIntersection(viewer, new Point((int)this.m_endPoint[0], (int)this.m_endPoint[1]), rotateAxisOffset,
                                                                  rotateAxisUnit);
                if (!rotateAxisEnd.IsValid())
                {
                    return;
                }
                // Face 0 lies at constant X in the cube frame, so its normal is along X. Copying
                // the start point's X into the centroid puts the pivot in the rotation plane, and
                // the radii from the pivot to the two points span the turn.
                Vector3 centroid = this.m_box.Centroid();
                centroid.X = rotateAxisStart.X;
                Vector3 lastRadius = rotateAxisStart - centroid;
                Vector3 thisRadius = rotateAxisEnd - centroid;
                // The angle between the radii is converted from degrees to radians. It is then
                // signed by whether their cross product points along the normal, so a 30 degree
                // turn becomes +0.5236 or -0.5236.
                double angle = Vector3.AngleBetweenTwoVectors(thisRadius, lastRadius) * Math.PI / 180.0;
                double direction = (lastRadius & thisRadius) | normal;
                if (direction > 0)
                {
                    angle = Math.Abs(angle);
                }
                else
                {
                    angle = -Math.Abs(angle);
                }
                Matrix4 mat1 = Matrix4.MakeRotationAroundVector(angle, rotateAxisUnit);
                RotationMatrix *= mat1;
                Array.Copy(this.m_endPoint, this.m_startPoint, 2);
            }
            // Same steps as the X rotation, about the normal of face 2, with the pivot's Y taken
            // from the start point.
            if (this.m_action == actionType.RotateAroundY)
            {
                Vector3 normal = ((Quad)this.Children[2]).Normal;
                Vector3 rotateAxisStart = this.GetQuadIntersection(viewer, new Point((int)this.m_startPoint[0], (int)this.m_startPoint[1]),
                                                                   (Quad)this.Children[this.m_pickedID]);
                Vector3 rotateAxisUnit = normal.Unit();
                double rotateAxisOffset = rotateAxisUnit | rotateAxisStart;
                Vector3 rotateAxisEnd = this.GetPlaneIntersection(viewer, new Point((int)this.m_endPoint[0], (int)this.m_endPoint[1]), rotateAxisOffset,
                                                                  rotateAxisUnit);
                if (!rotateAxisEnd.IsValid())
                {
                    return;
                }
                Vector3 centroid = this.m_box.Centroid();
                centroid.Y = rotateAxisStart.Y;
                Vector3 lastRadius = rotateAxisStart - centroid;
                Vector3 thisRadius = rotateAxisEnd - centroid;
                double angle = Vector3.AngleBetweenTwoVectors(thisRadius, lastRadius) * Math.PI / 180.0;
                double direction = (lastRadius & thisRadius) | normal;
                if (direction > 0)
                {
                    angle = Math.Abs(angle);
                }
                else
                {
                    angle = -Math.Abs(angle);
                }
                Matrix4 mat1 = Matrix4.MakeRotationAroundVector(angle, rotateAxisUnit);
                this.RotationMatrix *= mat1;
                Array.Copy(this.m_endPoint, this.m_startPoint, 2);
            }

            // Same steps about the normal of face 4, with the pivot's Z taken from the start
            // point.
            if (this.m_action == actionType.RotateAroundZ)
            {
                Vector3 normal = ((Quad)this.Children[4]).Normal;
                Vector3 rotateAxisStart = this.GetQuadIntersection(viewer, new Point((int)this.m_startPoint[0], (int)this.m_startPoint[1]),
                                                                   (Quad)this.Children[this.m_pickedID]);
                Vector3 rotateAxisUnit = normal.Unit();
                double rotateAxisOffset = rotateAxisUnit | rotateAxisStart;
                Vector3 rotateAxisEnd = this.GetPlaneIntersection(viewer, new Point((int)this.m_endPoint[0], (int)this.m_endPoint[1]), rotateAxisOffset,
                                                                  rotateAxisUnit);
                if (!rotateAxisEnd.IsValid())
                {
                    return;
                }
                Vector3 centroid = this.m_box.Centroid();
                centroid.Z = rotateAxisStart.Z;
                Vector3 lastRadius = rotateAxisStart - centroid;
                Vector3 thisRadius = rotateAxisEnd - centroid;
                double angle = Vector3.AngleBetweenTwoVectors(thisRadius, lastRadius) * Math.PI / 180.0;
                double direction = (lastRadius & thisRadius) | normal;
                if (direction > 0)
                {
                    angle = Math.Abs(angle);
                }
                else
                {
                    angle = -Math.Abs(angle);
                }
                Matrix4 mat1 = Matrix4.MakeRotationAroundVector(angle, rotateAxisUnit);
                this.RotationMatrix *= mat1;
                Array.Copy(this.m_endPoint, this.m_startPoint, 2);
            }

            // Every event that reaches this point folds the current rotation, cube and center
            // offset into localTransform; the early returns above skip this step.
            this.RebuildTransform();
        }

        /// <summary>
        /// Mange finish of mouse interactive operation
        /// </summary>
        /// <param name="viewer">current viewer</param> 
        /// <param name="e">mouse argument</param>
        public override void InteractiveFinish(Viewport viewer, MouseEventArgs e)
        {
            // Clearing the picked face makes any further move events do nothing until the next
            // InteractiveStart.
            this.TrackingLineVisible = false;
            this.m_pickedID = 32;
            base.InteractiveFinish(viewer, e);
        }

        /// <summary>
        /// Leaves the box as the drag left it; unlike InteractiveFinish, it neither hides the
        /// tracking line nor clears the picked face.
        /// </summary>
        public override void InteractiveAbort(Viewport viewer, MouseEventArgs e)
        {
            base.InteractiveAbort(viewer, e);
        }

        /// <summary>
        /// Update positions of six planes while move or resize box
        /// </summary>
        protected internal void MovePlane()
        {
            // Each face is its offset from the original center plus its total move. For an X range
            // of -1 to 1 with a move of 0.5 on face 1, MaximumX becomes 1 + 0 + 0.5 = 1.5. Only
            // m_box is written, so callers follow with UpdateGeometry to refresh the quads and
            // plane rows.
            this.m_box.MaximumX = this.SideOffsets[1] + this.m_originalCenter.X + this.m_thisMoveAlongAxis[1];
            this.m_box.MinimumX = this.SideOffsets[0] + this.m_originalCenter.X + this.m_thisMoveAlongAxis[0];
            this.m_box.MaximumY = this.SideOffsets[3] + this.m_originalCenter.Y + this.m_thisMoveAlongAxis[3];
            this.m_box.MinimumY = this.SideOffsets[2] + this.m_originalCenter.Y + this.m_thisMoveAlongAxis[2];
            this.m_box.MaximumZ = this.SideOffsets[5] + this.m_originalCenter.Z + this.m_thisMoveAlongAxis[5];
            this.m_box.MinimumZ = this.SideOffsets[4] + this.m_originalCenter.Z + this.m_thisMoveAlongAxis[4];
        }

        /// <summary>
        /// Get intersection between viewer and clip box
        /// </summary>
        /// <param name="viewer">current viewer</param> 
        /// <param name="p">current screen point position</param>
        /// <param name="center">current world coordinates of box center</param>
        /// <param name="radius">world position that is equal with length in current screen point</param>
        /// <returns></returns>
        protected internal Vector3 GetBallIntersection(Viewport viewer, Point p, Vector3 center, double radius)
        {
            // Starts as NotValid, which callers check with IsValid when the ray misses.
            Vector3 vector = Vector3.NotValid;
            // The ray runs through the screen point from the near plane to the far plane, in local
            // coordinates.
            Vector3 point = ToLocalPoint(GLRender.ProjectPointWithDepth(viewer, p, (double)viewer.GetNearPlane()));
            Vector3 point2 = ToLocalPoint(GLRender.ProjectPointWithDepth(viewer, p, (double)viewer.GetFarPlane()));
            Vector3 u = (point2 - point).Unit();
            // Solving |p + t*u|² = r² with a unit u gives t² + 2(u·p)t + |p|² - r² = 0, which is
            // why a is 1.
            point -= center;
            double a = 1.0;
            double b = 2.0 * (u | point);
            double c = point.LengthSq() - radius * radius;
            double discriminant = (b * b) - (4.0 * a * c);
            if (discriminant < 0f)
            {
                return vector;
            }
            if (a <= 0f)
            {
                return vector;
            }
            // Takes the smaller root, the first hit along the ray. Example: starting 5 from the
            // center and heading straight at it with radius 2 gives b = -10, c = 21 and a
            // discriminant of 16. So t = 3, and the hit lies 2 from the center on the near side.
            double t = (-(b + Math.Sqrt(discriminant)) * 0.5) / a;
            // Adds the center back so the result is a local point like the inputs.
            vector = point + (u * t) + center;
            return vector;

        }

        /// <summary>
        /// Get intersection between viewer and quad plane of box
        /// </summary>
        /// <param name="viewer">current viewer</param> 
        /// <param name="p">current screen point position</param>
        /// <param name="d">distance from origin to plane</param>
        /// <param name="normal">normal of plane</param>
        /// <returns></returns>
        protected internal Vector3 GetPlaneIntersection(Viewport viewer, Point p, double d, Vector3 normal)
        {
            // The direction here is the whole near-to-far segment, not a unit vector, so t is a
            // fraction of that segment. The plane is every point x with normal·x = d.
            Vector3 point = ToLocalPoint(GLRender.ProjectPointWithDepth(viewer, p, (double)viewer.GetNearPlane()));
            Vector3 vectorB = ToLocalPoint(GLRender.ProjectPointWithDepth(viewer, p, (double)viewer.GetFarPlane()));
            Vector3 vector = vectorB - point;
            double denominator = normal | vector;
            // A ray parallel to the plane has no hit and gives NotValid.
            if (denominator == 0f)
            {
                return Vector3.NotValid;
            }
            // Example: with normal (0,0,1), d = 2, the near point at z = 0 and the segment rising
            // 10 in z, t is 0.2 and the hit has z = 2.
            double t = (d - (normal | point)) / denominator;
            return point + (vector * t);
        }

        /// <summary>
        /// Get intersection between viewer and quad plane of box
        /// </summary>
        /// <param name="viewer">current viewer</param> 
        /// <param name="p">current screen point position</param>
        /// <param name="q">current quad plane</param>
        /// <returns></returns>
        protected internal Vector3 GetQuadIntersection(Viewport viewer, Point p, Quad q)
        {
            // Same ray test with a unit direction, and with the plane taken from the quad's center
            // and normal. The hit lies on the quad's plane but can fall outside the quad itself.
            Vector3 result = this.ToLocalPoint(GLRender.ProjectPointWithDepth(viewer, p, (double)viewer.GetNearPlane()));
            Vector3 vectorB = this.ToLocalPoint(GLRender.ProjectPointWithDepth(viewer, p, (double)viewer.GetFarPlane()));
            Vector3 vector = (vectorB - result).Unit();
            Vector3 vector2 = q.GetCenter();
            Vector3 normal = q.Normal;
            double planeOffset = vector2 | normal;
            double denominator = normal | vector;
            if (denominator == 0f)
            {
                return Vector3.NotValid;
            }
            return result + (vector * ((planeOffset - (normal | result)) / denominator));

        }

        /// <summary>
        /// Specify size of parallelepiped
        /// </summary>
        /// <param name="xMin">minimum x value in UCS</param>
        /// <param name="xMax">maximum x value in UCS</param>
        /// <param name="yMin">minimum y value in UCS</param>
        /// <param name="yMax">maximum y value in UCS</param>
        /// <param name="zMin">minimum z value in UCS</param>
        /// <param name="zMax">maximum z value in UCS</param>
        public void SetExtent(float xMin, float xMax, float yMin, float yMax, float zMin, float zMax)
        {
            // Sets the new extent and recomputes the center and face offsets. It keeps the face
            // moves, the center offset and the rotation, so a later MovePlane adds any earlier
            // face moves to the new offsets. The Cube overload resets them first.
            this.m_box.MaximumX = xMax;
            this.m_box.MinimumX = xMin;
            this.m_box.MaximumY = yMax;
            this.m_box.MinimumY = yMin;
            this.m_box.MaximumZ = zMax;
            this.m_box.MinimumZ = zMin;
            this.m_originalCenter = this.m_box.Centroid();
            this.SideOffsets[0] = this.m_box.MinimumX - this.m_originalCenter.X;
            this.SideOffsets[1] = this.m_box.MaximumX - this.m_originalCenter.X;
            this.SideOffsets[2] = this.m_box.MinimumY - this.m_originalCenter.Y;
            this.SideOffsets[3] = this.m_box.MaximumY - this.m_originalCenter.Y;
            this.SideOffsets[4] = this.m_box.MinimumZ - this.m_originalCenter.Z;
            this.SideOffsets[5] = this.m_box.MaximumZ - this.m_originalCenter.Z;
            this.UpdateGeometry();

            // The transform is rebuilt after the geometry so that it uses the new centroid.
            this.RebuildTransform();
        }

        /// <summary>
        /// Specify size of parallelepiped
        /// </summary>
        /// <param name="size">specify size by cube directly</param>
        public virtual void SetExtent(Cube size)
        {
            // Clears the moves, snapshots, rotation and action before adopting the cube, so the
            // box starts fresh at the given extent.
            this.ResetState();
            this.m_box = size;
            this.m_originalCenter = this.m_box.Centroid();
            this.SideOffsets[0] = this.m_box.MinimumX - this.m_originalCenter.X;
            this.SideOffsets[1] = this.m_box.MaximumX - this.m_originalCenter.X;
            this.SideOffsets[2] = this.m_box.MinimumY - this.m_originalCenter.Y;
            this.SideOffsets[3] = this.m_box.MaximumY - this.m_originalCenter.Y;
            this.SideOffsets[4] = this.m_box.MinimumZ - this.m_originalCenter.Z;
            this.SideOffsets[5] = this.m_box.MaximumZ - this.m_originalCenter.Z;
            this.UpdateGeometry();

            this.RebuildTransform();
        }

        /// <summary>
        /// Recover parameters to inital conditions
        /// </summary>
        internal virtual void ResetState()
        {
            // Resets only the flag fields; the children keep their own Visible settings.
            this.BoxVisible = false;
            this.AxesVisible = false;
            this.TrackingLineVisible = false;
            // Swaps in new zeroed arrays rather than clearing the old ones, so an array taken
            // earlier from MovesAlongAxis no longer follows the box.
            this.m_thisMoveAlongAxis = new double[6];
            this.MoveAlongAxisAtStart = new double[6];
            this.m_startPoint = new float[2];
            this.m_endPoint = new float[2];
            this.RotationMatrix.MakeIdentity();
            this.localTransform.MakeIdentity();
            this.m_lastMoveVectorOfCenter = Vector3.Zero;
            this.m_thisMoveVectorOfCenter = Vector3.Zero;
            this.m_action = actionType.None;
        }

        /// <summary>
        /// Enable clip box 
        /// </summary>
        /// <param name="viewer">current viewer</param>
        public void Enable(Viewport viewer)
        {
            // Does nothing while Enabled is false.
            if (!this.Enabled)
            {
                return;
            }
            double[] array = new double[4];
            // The six plane identifiers passed to GlApi.ClipPlane and GlApi.Enable, one per row of
            // m_equationOfClips; Disable turns off the same six.
            int[] numArray = new int[6];
            numArray[0] = 12288;
            numArray[1] = 12289;
            numArray[2] = 12290;
            numArray[3] = 12291;
            numArray[4] = 12292;
            numArray[5] = 12293;
            // The planes are set between PushMatrix and PopMatrix with ApplyTransformationToGl in
            // effect. OpenGL stores each plane equation in eye coordinates using the modelview
            // matrix current at that call, so the local equations follow that matrix. The stored
            // planes stay after PopMatrix restores the matrix.
            GlApi.PushMatrix();
            ApplyTransformationToGl(viewer);
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    array[j] = this.m_equationOfClips[i, j];
                }
                GlApi.ClipPlane(numArray[i], array);
                GlApi.Enable(numArray[i]);
            }
            GlApi.PopMatrix();
            GlApi.Enable(12288);
            GlApi.Enable(12289);
            GlApi.Enable(12290);
            GlApi.Enable(12291);
            GlApi.Enable(12292);
            GlApi.Enable(12293);
        }

        /// <summary>
        /// Disable clip box 
        /// </summary>
        public void Disable()
        {
            // Turns off the six planes that Enable turns on; Draw calls it before every draw of
            // this entity.
            GlApi.Disable(12288);
            GlApi.Disable(12289);
            GlApi.Disable(12290);
            GlApi.Disable(12291);
            GlApi.Disable(12292);
            GlApi.Disable(12293);
        }

        /// <summary>
        /// Measure bounding box
        /// </summary>
        /// <returns>A cube</returns>
        public override Cube GetBoundingBox()
        {
            // Starts empty and grows to each of the eight corners in world coordinates. A rotated
            // box therefore gets the axis-aligned world box around it: a 2 by 2 square turned 45
            // degrees about Z spans about 2.83 on X and Y.
            Cube cube = Cube.Nothing;
            cube.ResizeToInclude(this.ToWorldPoint(new Vector3(m_box.MinimumX, m_box.MinimumY, m_box.MinimumZ)));
            cube.ResizeToInclude(this.ToWorldPoint(new Vector3(m_box.MinimumX, m_box.MinimumY, m_box.MaximumZ)));
            cube.ResizeToInclude(this.ToWorldPoint(new Vector3(m_box.MinimumX, m_box.MaximumY, m_box.MinimumZ)));
            cube.ResizeToInclude(this.ToWorldPoint(new Vector3(m_box.MinimumX, m_box.MaximumY, m_box.MaximumZ)));
            cube.ResizeToInclude(this.ToWorldPoint(new Vector3(m_box.MaximumX, m_box.MinimumY, m_box.MinimumZ)));
            cube.ResizeToInclude(this.ToWorldPoint(new Vector3(m_box.MaximumX, m_box.MinimumY, m_box.MaximumZ)));
            cube.ResizeToInclude(this.ToWorldPoint(new Vector3(m_box.MaximumX, m_box.MaximumY, m_box.MinimumZ)));
            cube.ResizeToInclude(this.ToWorldPoint(new Vector3(m_box.MaximumX, m_box.MaximumY, m_box.MaximumZ)));
            return cube;
        }

        internal override Vector3[] GetGeometryPoints()
        {
            // The corner index bits choose the side: 4 for max X, 2 for max Y, 1 for max Z. Corner
            // 5 is (MaximumX, MinimumY, MaximumZ) mapped to world coordinates.
            Vector3[] vectors;
            Vector3[] vectors2 = new Vector3[8];
            vectors2[0] = ToWorldPoint(new Vector3(m_box.MinimumX, m_box.MinimumY, m_box.MinimumZ));
            vectors2[1] = ToWorldPoint(new Vector3(m_box.MinimumX, m_box.MinimumY, m_box.MaximumZ));
            vectors2[2] = ToWorldPoint(new Vector3(m_box.MinimumX, m_box.MaximumY, m_box.MinimumZ));
            vectors2[3] = ToWorldPoint(new Vector3(m_box.MinimumX, m_box.MaximumY, m_box.MaximumZ));
            vectors2[4] = ToWorldPoint(new Vector3(m_box.MaximumX, m_box.MinimumY, m_box.MinimumZ));
            vectors2[5] = ToWorldPoint(new Vector3(m_box.MaximumX, m_box.MinimumY, m_box.MaximumZ));
            vectors2[6] = ToWorldPoint(new Vector3(m_box.MaximumX, m_box.MaximumY, m_box.MinimumZ));
            vectors2[7] = ToWorldPoint(new Vector3(m_box.MaximumX, m_box.MaximumY, m_box.MaximumZ));
            vectors = vectors2;
            return vectors;
        }

        public Vector3[] GetEightVertices()
        {
            // Public access to the same eight world corners, in the same order.
            return GetGeometryPoints();
        }

        /// <summary>
        /// Create tracking line while box is haveing any movment
        /// </summary>
        /// <param name="viewer">current viewer</param> 
        /// <param name="e">mouse argument</param>
        protected internal void CreateTrackLine(MouseEventArgs e, Viewport viewer)
        {
        }

        /// <summary>
        /// Select plane
        /// </summary>
        /// <param name="viewer">current viewer</param> 
        /// <param name="e">mouse argument</param>
        /// <returns></returns>
        protected internal int SelectPlane(MouseEventArgs e, Viewport viewer)
        {
            return 32;
        }

        /// <summary>
        /// Copy all attributes from source
        /// </summary>
        /// <param name="source">source content</param> 
        public override void Copy(IObject source)
        {
            // The cast expects source to be a ClipBox; any other type throws InvalidCastException.
            base.Copy(source);
            ClipBox clipBox = (ClipBox)source;

            this.m_action = clipBox.m_action;
            this.m_box = clipBox.m_box;
            this.BoxColor = clipBox.BoxColor;
            this.EnabledState = clipBox.EnabledState;

            // Face moves and offsets are copied into this box's own arrays. The snapshot arrays
            // and the last center offset are not copied, because InteractiveStart sets them again
            // at the next drag.
            Array.Copy(clipBox.m_thisMoveAlongAxis, this.m_thisMoveAlongAxis, clipBox.m_thisMoveAlongAxis.Length);
            Array.Copy(clipBox.SideOffsets, this.SideOffsets, clipBox.SideOffsets.Length);
            this.m_thisMoveVectorOfCenter = clipBox.m_thisMoveVectorOfCenter;
            this.AxesVisible = clipBox.AxesVisible;
            this.BoxVisible = clipBox.BoxVisible;
            this.TrackingLineVisible = clipBox.TrackingLineVisible;
            this.TrackingLineAttribute.Copy(clipBox.TrackingLineAttribute);
            this.AxesLineAttribute.Copy(clipBox.AxesLineAttribute);
            this.AxisLabels.TextAttribute.Copy(clipBox.AxisLabels.TextAttribute);
            this.localTransform = clipBox.localTransform;
            this.RotationMatrix = clipBox.RotationMatrix;
            this.m_originalCenter = clipBox.m_originalCenter;
            this.BoxLines.LineAttribute.Copy(clipBox.BoxLines.LineAttribute);
            // Geometry is rebuilt from the copied cube, while localTransform is used as copied
            // rather than rebuilt.
            this.UpdateGeometry();

        }

        /// <summary>
        ///  Save binary stream to file
        /// </summary>
        /// <param name="bw">binary writer instance</param>
        public override void Save(BinaryWriter bw)
        {
            // Base data comes first, then a block tagged with DefaultFlags3 and the resource
            // identifier. Restore reads the fields in exactly this order, so any field added here
            // must be added there in the same place.
            base.Save(bw);
            SaveBlock block = new SaveBlock(bw, DefaultFlags3, Resource.CLIPGIOMID);
            double value;

            // Writes the six face offsets, then the six face moves, each as a double.
            foreach (double valueSideMove in this.SideOffsets)
            {
                value = valueSideMove;
                bw.Write(value);
            }

            foreach (double valueSideMove in this.m_thisMoveAlongAxis)
            {
                value = valueSideMove;
                bw.Write(value);
            }

            // The action is stored as its integer value.
            bw.Write((int)this.m_action);
            this.m_box.Save(bw);
            GBinaryWriter.Write(this.BoxColor, bw);

            bw.Write(this.EnabledState);
            this.m_thisMoveVectorOfCenter.Save(bw);
            bw.Write(this.AxesVisible);
            bw.Write(this.BoxVisible);
            bw.Write(this.TrackingLineVisible);
            this.TrackingLineAttribute.Save(bw);
            this.AxesLineAttribute.Save(bw);
            this.AxisLabels.TextAttribute.Save(bw);
            this.localTransform.Save(bw);
            this.RotationMatrix.Save(bw);
            this.m_originalCenter.Save(bw);
            this.BoxLines.LineAttribute.Save(bw);
            block.SaveFooter(bw);

        }

        /// <summary>
        ///  Restore binary stream from file
        /// </summary>
        /// <param name="br">binary reader instance</param>
        public override void Restore(BinaryReader br)
        {
            // Reads back in Save's order. The two arrays are filled in place with six doubles
            // each, matching the lengths Save wrote.
            base.Restore(br);
            RestoreBlock block = new RestoreBlock(br, DefaultFlags3, Resource.CLIPGIOMID);

            for (int index = 0; index < this.SideOffsets.Length; ++index)
            {
                this.SideOffsets[index] = br.ReadDouble();
            }

            for (int index = 0; index < this.m_thisMoveAlongAxis.Length; ++index)
            {
                this.m_thisMoveAlongAxis[index] = br.ReadDouble();
            }

            this.m_action = (actionType)br.ReadInt32();
            this.m_box.Restore(br);
            this.BoxColor = GBinaryReader.ReadColor(br);

            this.EnabledState = br.ReadBoolean();
            this.m_thisMoveVectorOfCenter.Restore(br);
            // Goes through ShowAxes and ShowBox rather than the fields, so the stub lines, labels,
            // quads and edge lines take the stored visibility. ShowBox leaves the children alone
            // when the stored value equals the current one.
            this.ShowAxes = br.ReadBoolean();
            this.ShowBox = br.ReadBoolean();
            this.TrackingLineVisible = br.ReadBoolean();
            this.TrackingLineAttribute.Restore(br);
            this.AxesLineAttribute.Restore(br);
            this.AxisLabels.TextAttribute.Restore(br);
            this.localTransform.Restore(br);
            this.RotationMatrix.Restore(br);
            this.m_originalCenter.Restore(br);
            this.BoxLines.LineAttribute.Restore(br);

            // Geometry is rebuilt from the restored cube before the block footer is read;
            // localTransform is used as read from the stream.
            this.UpdateGeometry();
            block.RestoreFooter(br);

        }

        /// <summary>
        /// Get or set whether the box clips entities
        /// </summary>
        [Browsable(true)]
        [Description("Determines whether current instance is enabled to clip entity ")]
        public virtual bool Enabled
        {
            get
            {
                return this.EnabledState;
            }
            set
            {
                // Only the field changes; the GL planes follow at the next Enable or Disable call.
                if (this.EnabledState == value)
                {
                    return;
                }
                this.EnabledState = value;
            }
        }

        [Browsable(false)]
        internal LineAttribute TrackingAttribute
        {
            get
            {
                return this.TrackingLineAttribute;
            }
        }

        [Browsable(false)]
        public LineAttribute AxesProperty
        {
            get
            {
                return this.AxesLineAttribute;
            }
        }

        /// <summary>
        /// Get positons of six sides
        /// </summary>
        [Browsable(false)]
        public double[] SidePostions
        {
            get
            {
                // Returns the live array, so a caller's changes reach the next MovePlane call.
                return this.SideOffsets;
            }
        }

        /// <summary>
        /// Get how far six box plane will move along every axis
        /// </summary>
        [Browsable(false)]
        public double[] MovesAlongAxis
        {
            get
            {
                // Also the live array, until ResetState replaces it with a new one.
                return this.m_thisMoveAlongAxis;
            }
        }

        /// <summary>
        /// Get or set action type
        /// </summary>
        [Description("The action type that box can be taken")]
        public ClipBox.actionType Action
        {
            get
            {
                return this.m_action;
            }
            set
            {
                // InteractiveStart and InteractiveMove read this on each event to choose their
                // branch.
                this.m_action = value;
            }
        }

        /// <summary>
        /// Get or set whether axes are shown
        /// </summary>
        [Description("Determines whether axis is shown or not")]
        [Category("Show/Hide")]
        public bool ShowAxes
        {
            get
            {
                return this.AxesVisible;
            }
            set
            {
                // Sets all six stub lines and the label set, with no check for an unchanged value.
                this.AxesVisible = value;
                foreach (Line current in this.AxisLines)
                {
                    current.Visible = value;
                }
                this.AxisLabels.Visible = value;
            }
        }

        /// <summary>
        /// Get or set whether the box is shown
        /// </summary>
        [Description("Determines whether box is shown or not")]
        [Category("Show/Hide")]
        public bool ShowBox
        {
            get
            {
                return this.BoxVisible;
            }
            set
            {
                // An unchanged value returns early. Otherwise only Quad and DisplayLines children
                // change, which covers the six faces and BoxLines.
                if (this.BoxVisible == value)
                {
                    return;
                }
                this.BoxVisible = value;
                EntityBase current;
                foreach (IEntityBase entityBase in this.Children)
                {
                    current = (EntityBase)entityBase;
                    if (current is Quad || current is DisplayLines)
                    {
                        current.Visible = value;
                    }
                }
            }
        }

        /// <summary>
        /// Get or set whether the tracking line is shown
        /// </summary>
        [Category("Show/Hide")]
        [Browsable(false)]
        [Description("Determines whether tracking line is shown or not")]
        internal bool TrackingLineShown
        {
            get
            {
                return this.TrackingLineVisible;
            }
            set
            {
                if (this.TrackingLineVisible == value)
                {
                    return;
                }
                this.TrackingLineVisible = value;
            }
        }


        /// <summary>
        /// Get or set width of current instance
        /// </summary>
        [Category("Size")]
        [Description("The thickness of box in x direction of attached UCS")]
        public virtual double Width
        {
            get
            {
                return this.m_box.Width();
            }
            set
            {
                // An equal width returns early, and a negative width becomes 0.1. The change is
                // split between the two X faces: going from a width of 2 to 3, the half difference
                // 0.5 moves face 0 down and face 1 up, giving -1.5 to 1.5 for the default cube.
                if (this.m_box.Width() == value)
                {
                    return;
                }
                if (value < 0.0)
                {
                    value = 0.1;
                }
                double result = (value - this.m_box.Width()) / 2.0;
                this.m_thisMoveAlongAxis[0] = this.m_thisMoveAlongAxis[0] - result;
                this.m_thisMoveAlongAxis[1] = this.m_thisMoveAlongAxis[1] + result;
                this.MovePlane();
                this.UpdateGeometry();

            }
        }

        /// <summary>
        /// Get or set Depth of current instance
        /// </summary>
        [Category("Size")]
        [Description("The thickness of box in y direction of attached UCS")]
        public virtual double Depth
        {
            get
            {
                return this.m_box.Height();
            }
            set
            {
                // Works on the Y extent, read through m_box.Height(), and moves faces 2 and 3 by
                // half the change each.
                if (this.m_box.Height() == value)
                {
                    return;
                }
                if (value < 0.0)
                {
                    value = 0.1;
                }
                double result = (value - this.m_box.Height()) / 2.0;
                this.m_thisMoveAlongAxis[2] = this.m_thisMoveAlongAxis[2] - result;
                this.m_thisMoveAlongAxis[3] = this.m_thisMoveAlongAxis[3] + result;
                this.MovePlane();
                this.UpdateGeometry();

            }
        }

        /// <summary>
        /// Get or set height of current instance
        /// </summary>
        [Category("Size")]
        [Description("The thickness of box in z direction of attached UCS")]
        public virtual double Height
        {
            get
            {
                return this.m_box.Depth();
            }
            set
            {
                // Works on the Z extent, read through m_box.Depth(), and moves faces 4 and 5 by
                // half the change each.
                if (this.m_box.Depth() == value)
                {
                    return;
                }
                if (value < 0.0)
                {
                    value = 0.1;
                }
                double result = (value - this.m_box.Depth()) / 2.0;
                this.m_thisMoveAlongAxis[4] = this.m_thisMoveAlongAxis[4] - result;
                this.m_thisMoveAlongAxis[5] = this.m_thisMoveAlongAxis[5] + result;
                this.MovePlane();
                this.UpdateGeometry();

            }
        }

        /// <summary>
        /// Get or set color used to color entity
        /// </summary>
        public virtual Color Color
        {
            get
            {
                return this.BoxColor;
            }
            set
            {
                // Tints faces 0, 2 and 4 only, matching the constructor; the edge lines pick up
                // BoxColor when UpdateGeometry next rebuilds them.
                this.BoxColor = value;
                for (int index = 0; index < 6; index += 2)
                {
                    ((Quad)this.Children[index]).Color = this.BoxColor;
                }
                TriggersUpdateViewEvent();
            }
        }
    }
}
