using System;
using System.Drawing;
using System.IO;

using Graphics3D.OpenGL;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// A set of points drawn as dots in the style of its point attribute. Every point is closed
    /// as an object of its own, so object i is point i.
    /// </summary>
    public class DisplayBasePoints : DisplayVertexSet
    {
        internal const uint FormatVersion = 0;

        internal PointAttribute pointSettings;

        public DisplayBasePoints()
        {
            // No attribute array is required per point: colours, when present, are read from the
            // colour list as far as it goes.
            SetFlags((ushort)DisplayVertexSet.NoFlags);
            pointSettings = new PointAttribute();
        }

        #region Points
        /// <summary>
        /// Adds one point and closes it as an object.
        /// </summary>
        public virtual void AddPoint(Vector3 p)
        {
            AddVertex(p);
            int i = MarkObject();
        }

        /// <summary>
        /// Sets the dot size of the point attribute, in pixels.
        /// </summary>
        internal void SetDotSize(ushort size)
        {
            pointSettings.Size = size;
        }

        /// <summary>
        /// Empties the colour list before the colours are written again with WriteColor.
        /// </summary>
        internal void AllocateColorArrays()
        {
            ClearColors();
        }

        /// <summary>
        /// Appends one colour for each of the count vertices of the next object.
        /// </summary>
        internal void WriteColor(Color color, byte alpha, int count)
        {
            AddColors(color, alpha, count);
        }
        #endregion

        #region Drawing
        internal override void InitializeTree(Viewport viewer)
        {
            base.InitializeTree(viewer);
            // The GL context is new, so whatever was compiled for the old one is given up.
            RefreshDisplayList(viewer);
        }

        /// <summary>
        /// Gives up what was prepared for drawing, so that the next draw builds it again.
        /// </summary>
        internal virtual void RefreshDisplayList(Viewport viewer)
        {
            VertBufferValid = false;
        }

        internal override uint DrawSelf(Viewport viewer, byte alpha, uint start, bool picked)
        {
            uint next = base.DrawSelf(viewer, alpha, start, picked);
            return Render(viewer, alpha, start, picked);
        }

        internal override uint DrawPickable(Viewport viewer, uint start)
        {
            base.DrawPickable(viewer, start);
            return RenderSelection(viewer, start);
        }

        /// <summary>
        /// Draws the points. A start above zero is the first pick id: each point then takes its own
        /// id and the next free one is returned. Otherwise the points take their colours, or the
        /// picked colour when picked is set.
        /// </summary>
        internal virtual uint Render(Viewport viewer, byte alpha, uint start, bool picked)
        {
            if (VertexCount == 0)
                return start;

            uint next = start;
            bool highlight = picked && start == 0;

            GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, false);
            GLRender.SetPointSize(pointSettings.Size);

            if (highlight)
                GLRender.SetColorWithAlpha(viewer.Container.PickedIndicator, viewer.Container.PickedIndicator.A);
            else if (start == 0)
                GLRender.SetColorWithAlpha(pointSettings.Color, alpha);

            GLRender.BeginPrimitive(GLRender.PrimitiveMode.Points);
            for (int i = 0; i < VertexCount; i++)
            {
                if (start > 0)
                    GLRender.SetColorPacked(next++);
                else if (!highlight && i < ColorData.Count)
                    GLRender.SetColor(ColorData.Array[i]);

                Vector3f v = VertexData.Array[i];
                GLRender.SubmitVertex3fRef(ref v);
            }
            GLRender.EndPrimitive();
            return next;
        }

        /// <summary>
        /// Draws the points for picking; by default all of them share one pick id.
        /// </summary>
        internal virtual uint RenderSelection(Viewport viewer, uint start)
        {
            return RenderNames(viewer, start);
        }

        /// <summary>
        /// Draws every point in the colour of one pick id and returns the next id.
        /// </summary>
        internal virtual uint RenderNames(Viewport viewer, uint start)
        {
            if (start > 0)
                GLRender.SetColorPacked(start);
            ++start;

            GLRender.SetPointSize(pointSettings.Size);
            GLRender.BeginPrimitive(GLRender.PrimitiveMode.Points);
            for (int i = 0; i < VertexCount; i++)
            {
                Vector3f v = VertexData.Array[i];
                GLRender.SubmitVertex3fRef(ref v);
            }
            GLRender.EndPrimitive();
            return start;
        }
        #endregion

        #region IObject
        public override void Copy(IObject source)
        {
            base.Copy(source);
            DisplayBasePoints src = source as DisplayBasePoints;
            if (src != null)
                pointSettings.Copy(src.pointSettings);
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, FormatVersion, "DisplayBasePoints");
            pointSettings.Save(bw);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, FormatVersion, "DisplayBasePoints");
            pointSettings.Restore(br);
            rb.RestoreFooter(br);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The style of the points
        /// </summary>
        public PointAttribute PointAttribute
        {
            get { return pointSettings; }
            set { pointSettings = value; }
        }

        /// <summary>
        /// Whether the colours have to be written again, as ColorsDirty.
        /// </summary>
        internal bool _isChange
        {
            get { return ColorsDirty; }
            set { ColorsDirty = value; }
        }

        /// <summary>
        /// The point positions, one per object.
        /// </summary>
        internal DArray<Vector3f> _position
        {
            get { return VertexData; }
        }

        /// <summary>
        /// The point colours.
        /// </summary>
        internal DArray<RGBA> _glColor
        {
            get { return ColorData; }
        }

        /// <summary>
        /// The bounding box of the points.
        /// </summary>
        internal ref Cube _boundingBox
        {
            get { return ref BoundingCube; }
        }

        /// <summary>
        /// The transformation from this set to world coordinates.
        /// </summary>
        internal Matrix4 World
        {
            get { return GetWorldTransform(); }
        }
        #endregion
    }
}
