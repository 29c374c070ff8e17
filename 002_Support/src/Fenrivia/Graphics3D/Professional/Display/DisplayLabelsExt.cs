/*
 * Stores 3D text labels and draws them through OpenGL. Each label's position, text and transform
 * sit at one index in three shared arrays. Four group lists of attributes and indices sort labels
 * into front-most, bitmap, transformed-bitmap and polygon groups. AddText must be called before
 * drawing; DrawSelf then draws the front-most, bitmap and polygon groups, and
 * RenderTransformedLabels draws the transformed-bitmap group. In a pick pass, AssignPickColors
 * fills Colors in a fixed group order, and every drawing method reads its own slice by an offset.
 * RenderLabel draws outline-glyph or raster-font text, RenderBitmapLabel and RenderTexturedLabel
 * draw GDI+ bitmaps as textured quads, and WrapLines breaks long lines first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using System.Drawing.Text;

using Graphics3D.OpenGL;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.IO;
using Support;

namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// A label is stored once, across Positions, LabelTexts and Transforms at the same index. Each
    /// group keeps a pair of lists whose entry i holds the attribute and that shared index. nObject
    /// counts the shared arrays, so a label whose font mode joins no group still counts as an
    /// object.
    /// </summary>
    public class DisplayLabelsExt : DisplayEntity
    {
        /// <summary>
        /// Entry i here pairs with entry i of FrontMostIndices. The two lists are only appended
        /// together in AddText and cleared together in Clear, so their counts stay equal. The same
        /// pairing holds for the bitmap, polygon and transformed-bitmap lists below.
        /// </summary>
        internal System.Collections.Generic.List<TextAttribute> FrontMostAttributes;
        internal System.Collections.Generic.List<int> FrontMostIndices;
        internal System.Collections.Generic.List<TextAttribute> BitmapAttributes;
        internal System.Collections.Generic.List<int> BitmapIndices;
        internal System.Collections.Generic.List<TextAttribute> PolygonAttributes;
        internal System.Collections.Generic.List<int> PolygonIndices;
        internal System.Collections.Generic.List<TextAttribute> TransformedBitmapAttributes;
        internal System.Collections.Generic.List<int> TransformedBitmapIndices;
        /// <summary>
        /// One style shared by every polygon-mode label. It controls fill, wireframe, vertex
        /// points, lighting, two-sidedness and the depth offset. Copy, Save and Restore carry it,
        /// and the Polygon property exposes it.
        /// </summary>
        internal PolygonAttribute PolygonStyle;
        /// <summary>
        /// Read only to choose the front-face winding of polygon labels, in both DrawSelf and
        /// DrawPickable. The constructor sets it to false.
        /// </summary>
        internal bool DepthTestEnabled;
        /// <summary>
        /// Pick colours, one per grouped label, laid out front-most, then bitmap, then
        /// transformed-bitmap, then polygon. The array stays null until the first pick pass.
        /// AssignPickColors replaces it on every pass where the pick id is nonzero.
        /// </summary>
        internal RGBA[] Colors;
        internal uint SelectionMask;
        internal bool IsSelected;
        /// <summary>
        /// The label count above which DrawSelf and RenderTransformedLabels skip labels while the
        /// model view is changing. It is public, so a caller can raise or lower the threshold per
        /// instance.
        /// </summary>
        public int LargeNumber;
        /// <summary>
        /// One matrix per label, Identity when the three-argument AddText is used. RenderLabelGroup
        /// applies it to the anchor for its visibility test. The polygon and textured paths
        /// multiply it onto the modelview before drawing.
        /// </summary>
        internal List<Matrix4> Transforms;
        /// <summary>
        /// When true, text is split on '\n' and each piece is laid out as its own line. When false,
        /// the whole string is treated as one line, newlines included.
        /// </summary>
        internal bool SplitLines;
        internal const uint ZeroValue = 0x00000000;

        /// <summary>
        /// Positions are stored as single-precision vectors and converted back to double wherever
        /// they are projected. Their count is the object count reported by nObject.
        /// </summary>
        internal DArray<Vector3f> Positions;
        internal DArray<string> LabelTexts;
        internal bool IsEnabled;

        /// <summary>
        /// Every list starts empty, so nObject is 0 and both DrawSelf and DrawPickable return at
        /// once until AddText is called.
        /// </summary>
        public DisplayLabelsExt()
        {
            this.IsEnabled = false;
            this.FrontMostAttributes = new List<TextAttribute>();
            this.FrontMostIndices = new List<int>();
            this.BitmapAttributes = new List<TextAttribute>();
            this.BitmapIndices = new List<int>();
            this.PolygonAttributes = new List<TextAttribute>();
            this.PolygonIndices = new List<int>();
            this.TransformedBitmapAttributes = new List<TextAttribute>();
            this.TransformedBitmapIndices = new List<int>();
            this.LargeNumber = 25000;
            this.SplitLines = true;
            this.LabelTexts = new DArray<string>();
            this.Positions = new DArray<Vector3f>();
            this.IsEnabled = false;
            // The style object must exist before the two flags below are set on it. Those lines
            // turn off back-face culling and lighting for polygon labels by default.
            this.PolygonStyle = new PolygonAttribute();
            this.DepthTestEnabled = false;
            this.PolygonStyle.BackFaceCulling = false;
            this.PolygonStyle.Lighting = false;
            this.Transforms = new List<Matrix4>();
        }

        /// <summary>
        /// The position is stored as a float vector, while the bounding cube grows with the
        /// double-precision value that was passed in.
        /// </summary>
        public void AddText(string text, Vector3 pos, TextAttribute textAttribute, Matrix4 transform)
        {
            // Each label is filed into exactly one group: front-most first, otherwise by font
            // mode. The group index list stores the label's position in the shared Positions,
            // LabelTexts and Transforms arrays. A font mode outside the three cases joins no
            // group, but its position, text and transform are still stored.
            if (textAttribute.FrontMost)
            {
                this.FrontMostAttributes.Add(textAttribute);
                this.FrontMostIndices.Add(this.Positions.Count);
            }
            else
            {
                switch (textAttribute.FontMode)
                {
                    case TextAttributeFontMode.Bitmap:
                        this.BitmapAttributes.Add(textAttribute);
                        this.BitmapIndices.Add(this.Positions.Count);
                        break;

                    case TextAttributeFontMode.Polygon:
                        this.PolygonAttributes.Add(textAttribute);
                        this.PolygonIndices.Add(this.Positions.Count);
                        break;
                    case TextAttributeFontMode.TransformedBitmap:
                        this.TransformedBitmapAttributes.Add(textAttribute);
                        this.TransformedBitmapIndices.Add(this.Positions.Count);
                        break;
                }
            }
            // These three appends must stay together and in this order after the index was
            // recorded, because the index saved above is Positions.Count taken before the append.
            this.Positions.Add(pos.ToFloat());
            this.LabelTexts.Add(text);
            this.Transforms.Add(transform);
            // AddText only ever grows the bounding cube. Moving a label later with SetPosition
            // leaves the cube as it was.
            this.BoundingCube.ResizeToInclude(pos);
        }

        public void AddText(string text, Vector3 pos, TextAttribute textAttribute)
        {
            // With Identity the label draws at its stored position, and RenderLabelGroup's
            // visibility test projects that position unchanged.
            this.AddText(text, pos, textAttribute, Matrix4.Identity);
        }

        /// <summary>
        /// Only the stored position changes. The bounding cube is not resized.
        /// </summary>
        public void SetPosition(int index, Vector3 pos)
        {
            // The index must be below Positions.Count. The label keeps its group, text and
            // transform; only the stored anchor changes.
            this.Positions.Value[index] = pos.ToFloat();
        }

        /// <summary>
        /// With a single label the box is widened around its position so that it has extent.
        /// </summary>
        public override Cube GetBoundingBox()
        {
            // Each bound is scaled from the position itself. For example, a label at (10, 20, 30)
            // adds (9, 18, 27) and (11, 22, 33). A label at the origin adds the origin twice,
            // which gives no extra extent.
            if (this.nObject == 1)
            {
                Vector3 center = this.Positions.Array[0].ToDouble();
                Vector3 lower = center - (center / 10f);
                Vector3 upper = center + (center / 10f);
                this.BoundingCube.ResizeToInclude(lower);
                this.BoundingCube.ResizeToInclude(upper);
            }

            return this.BoundingCube;
        }
        internal enum LabelStage : int
        {
            StageOne = 0,
            StageTwo = 1,
            StageThree = 2,
        }
        /// <summary>
        /// Returns true as soon as one character passes IsSingleByteChar, and stops scanning there.
        /// An empty string returns false.
        /// </summary>
        internal bool IsSingleByteText(string text)
        {
            char[] chars = (text.ToCharArray());
            bool result = false;
            for (int i = 0; i < chars.Length; i++)
            {
                if (IsSingleByteChar(chars[i]))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        internal bool IsSingleByteChar(char value)
        {
            // Encodes the single character with Encoding.Default and returns true when it takes
            // other than exactly one byte. The answer therefore depends on the process's default
            // encoding.
            return (System.Text.Encoding.Default.GetBytes(value.ToString()).Length != 1);
        }
        /// <summary>
        /// The new point size is the bounds width times the font size over 10, clamped to at least
        /// 1. For example, width 50 at 12 pt gives 60.
        /// </summary>
        internal Font ScaleFont(RectangleF bounds, Font font)
        {
            // The width is truncated to an integer before scaling. A width below 1 becomes 0, and
            // the clamp then lifts the size to 1. System.Drawing.Font does not accept a size of 0.
            int width = (int)bounds.Width;
            int size = (int)(width * font.SizeInPoints / 10f);
            size = Math.Max(1, size);
            Font scaled = new Font(font.FontFamily, size, font.Style);
            return scaled;
        }
        /// <summary>
        /// Drawing order is fixed: the base entity first, then the front-most labels, then bitmap,
        /// then polygon. The transformed-bitmap group is left to RenderTransformedLabels. The
        /// return value is the next free pick id after this entity and its labels.
        /// </summary>
        internal override uint DrawSelf(Viewport viewport, byte alpha, uint pickId, bool highlight)
        {
            if (this.nObject == 0)
            {
                return pickId;
            }
            uint result;
            // The id the base drawing returns is where label ids begin, so label ids follow the
            // base's own ids without overlap.
            result = base.DrawSelf(viewport, alpha, pickId, highlight);

            // Colors must be filled before any group draws, because each group reads Colors at its
            // own offset. In a normal pass the id passes through unchanged.
            result = this.AssignPickColors(viewport, result);

            // With more labels than LargeNumber (25000 by default), labels are skipped while the
            // view is moving so that interaction stays responsive. They are also skipped whenever
            // the viewport hides labels. Base drawing and AssignPickColors have already run by this point.
            if ((this.nObject > this.LargeNumber && viewport.ModelViewChanging) || !viewport.ShowLabels)
            {
                return result;
            }
            // Colors are laid out as the front-most group, then bitmap, then transformed-bitmap,
            // then polygon. The offset tracks where each group starts. For example, 3 front-most,
            // 2 bitmap and 4 transformed labels put the first polygon colour at 9.
            int offset = this.FrontMostAttributes.Count;
            if (offset > 0)
            {
                // The array is sized for every label, even though only front-most anchors are read
                // from it. That lets each entry be indexed by the shared label index.
                Vector2f[] screenPoints = new Vector2f[this.Positions.Count];
                // Fills screenPoints with window coordinates for every stored position. The
                // orthographic pass below uses these as anchors. Per-label Transforms play no part
                // in this projection.
                GLRender.ProjectPointsToScreen(viewport, this.Positions, ref screenPoints);
                int[] pixelHeights = new int[offset];
                for (int i = 0; i < offset; i++)
                {
                    int index = this.FrontMostIndices[i];
                    // The label's anchor is projected to window coordinates. These coordinates are
                    // tested against the viewport size and used as the base point for measuring
                    // the label's height.
                    Vector3 windowPoint = GLRender.ProjectToWindow(viewport, this.Positions.Array[index].ToDouble());
                    Vector2 viewportPoint = GLRender.ScreenToViewportPoint(viewport, new Point((int)windowPoint.X, (int)windowPoint.Y));
                    // A pixel height of 0 tells RenderLabel to skip the label. That happens when
                    // the anchor is off screen, or when its projected height falls outside the
                    // viewport's minimum and maximum label height.
                    if (windowPoint.X < 0 || windowPoint.X > viewport.Width || windowPoint.Y < 0 || windowPoint.Y > viewport.Height)
                    {
                        pixelHeights[i] = 0;
                    }
                    else
                    {
                        // The world-space direction of one pixel up on screen at the label's depth
                        // is found by unprojecting. The label height is then measured along it, so
                        // the on-screen size follows perspective.
                        Vector3 up = GLRender.UnprojectPoint(viewport, windowPoint + new Vector3(0, 1, 0)) - this.Positions.Array[index].ToDouble();
                        Vector3 upUnit = up.Unit();
                        // The label's world Height is stepped along the screen-up direction and
                        // projected, so the distance from the anchor is the label's height in
                        // pixels at its depth.
                        Vector3 top = GLRender.ProjectToWindow(viewport, this.Positions.Array[index].ToDouble() + (upUnit * (double)this.FrontMostAttributes[i].Height));
                        // For example, if the top projects 12.4 px from the anchor, the height
                        // rounds to 12.
                        pixelHeights[i] = (int)Math.Round((top - windowPoint).Mag(), 0);
                        // Heights below the minimum or above the maximum are both turned into 0,
                        // so RenderLabel skips labels that would be unreadably small or too large.
                        if (pixelHeights[i] < viewport.MinLabelHeight)
                        {
                            pixelHeights[i] = 0;
                        }
                        if (pixelHeights[i] > viewport.MaxLabelHeight)
                        {
                            pixelHeights[i] = 0;
                        }
                    }
                }

                // PushAll saves the projection and attribute state that SetOrthoForViewport and
                // the colour calls change. The matching PopAll after the loop restores it, so
                // later groups draw with the normal perspective.
                GLRender.PushAll();
                GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, true);
                // The orthographic projection maps vertex coordinates to window pixels. That is
                // why screenPoints can be passed directly as anchors.
                GLRender.SetOrthoForViewport(viewport);
                // Front-most labels are drawn in an orthographic screen pass at a fixed depth
                // offset rather than at their own depth.
                float depth = (float)viewport.GetDepthOffset();
                bool useHighlight = false;
                // Highlight colouring applies only when not picking, because the pick pass must
                // write each label's Colors id untouched.
                if (highlight && pickId == 0)
                {
                    // The highlight colour is set once for the whole group. The loop below then
                    // sets no colour of its own, so every front-most label draws in that colour.
                    GLRender.SetColorWithAlpha(viewport.Container.PickedIndicator, viewport.Container.PickedIndicator.A);
                    useHighlight = true;
                }

                for (int i = 0; i < offset; i++)
                {
                    // The front-most group starts at slot 0 of Colors, so label i of this group
                    // uses Colors[i] directly.
                    if (pickId > 0)
                    {
                        GLRender.SetColor(this.Colors[i]);
                    }
                    else if (!useHighlight)
                    {
                        Color color = this.FrontMostAttributes[i].Color;
                        // Only the alpha is replaced by the pass alpha. Red, green and blue come
                        // from the label's own colour.
                        GlApi.Color4ub(color.R, this.FrontMostAttributes[i].Color.G, this.FrontMostAttributes[i].Color.B, alpha);
                    }
                    int index = this.FrontMostIndices[i];
                    // The anchor is the precomputed screen point at the shared depth, and
                    // pixelHeights[i] may be 0 to skip the label. RenderLabel uses front-most
                    // bitmap anchors without projecting them again.
                    this.RenderLabel(viewport, this.LabelTexts.Array[index], new Vector3f(screenPoints[index].X, screenPoints[index].Y, depth), pixelHeights[i], this.FrontMostAttributes[i], this.Transforms[index]);
                }
                GLRender.PopAll();
            }

            // The bitmap group's slice of Colors begins right after the front-most group, so
            // offset still equals the front-most count here.
            int groupCount = this.BitmapAttributes.Count;
            if (groupCount > 0)
            {
                GLRender.PushAll();
                GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, true);
                bool useHighlight = false;
                if (highlight && pickId == 0)
                {
                    GLRender.SetColorWithAlpha(viewport.Container.PickedIndicator, viewport.Container.PickedIndicator.A);
                    useHighlight = true;
                }
                // RenderLabelGroup sets each label's own colour when its last argument is true.
                // Passing the negated highlight flag means labels use their own colours normally,
                // and keep the highlight colour set above when highlighted.
                this.RenderLabelGroup(viewport, pickId, alpha, offset, this.BitmapAttributes, this.BitmapIndices, !useHighlight);
                GLRender.PopAll();
            }
            offset += groupCount;
            groupCount = this.TransformedBitmapAttributes.Count;
            // Transformed-bitmap labels are drawn by RenderTransformedLabels, not here. Their
            // count is still added so that the polygon group reads the right slice of Colors.
            offset += groupCount;
            groupCount = this.PolygonAttributes.Count;
            if (groupCount > 0)
            {
                GLRender.PushAll();
                GLRender.SetShadeModel(false);
                // The front-face winding follows DepthTestEnabled, which also sets which faces
                // CullFace removes below.
                GLRender.SetFrontFaceWinding(this.DepthTestEnabled == true);
                // Records that a fill was drawn. The wireframe pass then blends its outlines at
                // reduced alpha over the fill.
                bool filled = false;
                if (this.PolygonStyle.Filled)
                {
                    filled = true;
                    // Filled faces are pushed back by DepthOffset. The wireframe and vertex passes
                    // below use the negated offset, so lines and points win the depth test over
                    // the fill.
                    GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetFill, true);
                    GLRender.SetPolygonOffset(this.PolygonStyle.DepthOffset.X, this.PolygonStyle.DepthOffset.Y);
                    GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Fill);
                    if (this.PolygonStyle.Lighting)
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, true);
                        GLRender.SetCullFace(false, false);
                        GLRender.SetTwoSidedLighting(true);
                    }
                    else
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.ColorMaterial, true);
                        GLRender.SetTwoSidedLighting(false);
                    }
                    // Face culling is turned on only for a one-sided style; a two-sided style
                    // leaves both faces visible.
                    if (!this.PolygonStyle.TwoSided)
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, true);
                    }
                    bool useHighlight = false;
                    if (highlight && pickId == 0)
                    {
                        GLRender.SetColorWithAlpha(viewport.Container.PickedIndicator, viewport.Container.PickedIndicator.A);
                        useHighlight = true;
                    }
                    // This is the fill pass. It runs only when the style is filled, and it is the
                    // only polygon pass here that may set per-label colours.
                    this.RenderLabelGroup(viewport, pickId, alpha, offset, this.PolygonAttributes, this.PolygonIndices, !useHighlight);
                }
                if (this.PolygonStyle.ShowWireframe)
                {
                    // Outlines are drawn after the fill with the opposite polygon offset, so lines
                    // sit in front of the filled faces. During picking they are drawn only when
                    // there is no fill.
                    if (pickId == 0 || !this.PolygonStyle.Filled)
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetLine, true);
                        GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetPoint, true);
                        GLRender.SetPolygonOffset(-this.PolygonStyle.DepthOffset.X, -this.PolygonStyle.DepthOffset.Y);
                        GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Line);
                        if (this.PolygonStyle.Lighting)
                        {
                            GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, true);
                            GLRender.SetCullFace(false, false);
                        }
                        else
                        {
                            GLRender.SetCapabilityEnabled(GLRender.Capability.ColorMaterial, true);
                        }
                        // Without a fill, outlines use the pass alpha unchanged.
                        byte wireAlpha = alpha;
                        if (filled)
                        {
                            // With a fill, outline alpha is reduced by the percentage in lwv. For
                            // example, alpha 200 with lwv 25 gives 150.
                            wireAlpha = (byte)(alpha * (float)(100 - this.PolygonStyle.Transparency) / 100.0);
                            // The colour-buffer attributes are saved before blending is turned on.
                            // They are restored by the PopAttributes at the end of this branch,
                            // which also runs only when filled.
                            GLRender.PushAttributes(GLRender.AttributeMask.ColorBuffer);
                            GLRender.SetBlendFunction(GLRender.BlendSource.SrcAlpha, GLRender.BlendDestination.OneMinusSrcAlpha);
                            GLRender.SetCapabilityEnabled(GLRender.Capability.Blend, true);
                            // Translucent outlines stop writing depth so they do not hide geometry
                            // drawn after them.
                            if (wireAlpha < 255)
                            {
                                GLRender.SetDepthMask(false);
                            }
                        }
                        GLRender.SetCapabilityEnabled(GLRender.Capability.LineSmooth, true);
                        uint wireframeResult = this.PolygonStyle.Wireframe.Apply(viewport, wireAlpha, result);
                        if (highlight && pickId == 0)
                        {
                            GLRender.SetColorWithAlpha(viewport.Container.PickedIndicator, viewport.Container.PickedIndicator.A);
                        }
                        // The last argument false means labels are not recoloured one by one
                        // outside picking. The colour current at this point is kept for every
                        // outline. In a pick pass each label still writes its Colors entry.
                        this.RenderLabelGroup(viewport, pickId, alpha, offset, this.PolygonAttributes, this.PolygonIndices, false);
                        if (filled)
                        {
                            GLRender.PopAttributes();
                        }
                    }
                }
                // The vertex pass follows the same rules as the wireframe pass but draws polygon
                // vertices as points. During picking it is skipped when the style is filled.
                if (this.PolygonStyle.ShowVertex)
                {
                    if (pickId == 0 || !this.PolygonStyle.Filled)
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetLine, true);
                        GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetPoint, true);
                        GLRender.SetPolygonOffset(-this.PolygonStyle.DepthOffset.X, -this.PolygonStyle.DepthOffset.Y);
                        GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Point);
                        if (this.PolygonStyle.Lighting)
                        {
                            GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, true);
                            GLRender.SetCullFace(false, false);
                        }
                        else
                        {
                            GLRender.SetCapabilityEnabled(GLRender.Capability.ColorMaterial, true);
                        }
                        // Point attributes are saved before Vertex.Apply runs and restored by the
                        // PopAttributes after the group draws.
                        GLRender.PushAttributes(GLRender.AttributeMask.Point);
                        GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, true);
                        uint vertexResult = this.PolygonStyle.Vertex.Apply(viewport, alpha, result);
                        if (highlight && pickId == 0)
                        {
                            GLRender.SetColorWithAlpha(viewport.Container.PickedIndicator, viewport.Container.PickedIndicator.A);
                        }
                        this.RenderLabelGroup(viewport, pickId, alpha, offset, this.PolygonAttributes, this.PolygonIndices, false);
                        GLRender.PopAttributes();
                    }
                }
                GLRender.PopAll();
            }
            // The returned id covers the base entity and every label, whichever groups were
            // skipped or drawn.
            return result;
        }

        /// <summary>
        /// Draws one group of labels. The offset is the group's start in Colors, so entry i uses
        /// colour i + offset in the pick pass. Labels whose anchor falls outside the viewport are
        /// skipped, and they keep their slot in Colors.
        /// </summary>
        internal void RenderLabelGroup(Viewport viewport, uint pickId, byte alpha, int offset, List<TextAttribute> attributes, List<int> indices, bool useHighlight)
        {
            // Every entry of the group is visited, and i always advances, so Colors[i + offset]
            // stays aligned with the label even when a label is skipped.
            int i = 0;
            while (i < attributes.Count)
            {
                Matrix4 transform = this.Transforms[indices[i]];
                // Only this visibility test applies the label's transform to its position. The
                // untransformed position and the matrix are passed on separately for drawing.
                Vector3 world = transform.TransformCoordinate(this.Positions.Array[indices[i]].ToDouble());
                Vector3 windowPoint = GLRender.ProjectToWindow(viewport, world);
                // The window point is converted to viewport coordinates before the bounds test.
                // The test is inclusive, so a point exactly on the right or bottom edge still
                // draws.
                Point point = viewport.ClientToViewport(new Point((int)windowPoint.X, (int)windowPoint.Y));
                if (point.X >= 0 && point.X <= viewport.Width && point.Y >= 0 && point.Y <= viewport.Height)
                {
                    if (pickId > 0)
                    {
                        // In a pick pass the id colour always wins, whatever the highlight
                        // argument says.
                        GLRender.SetColor(this.Colors[i + offset]);
                    }
                    else if (useHighlight)
                    {
                        Color color = attributes[i].Color;
                        GlApi.Color4ub(color.R, attributes[i].Color.G, attributes[i].Color.B, alpha);
                    }
                    int index = indices[i];
                    // Transformed-bitmap labels are drawn as textured quads. The others go through
                    // RenderLabel with a pixel height of 1, which is a non-skip value and makes
                    // RenderLabel measure the height itself.
                    if (attributes[i].FontMode != TextAttributeFontMode.TransformedBitmap)
                    {
                        this.RenderLabel(viewport, this.LabelTexts.Array[index], this.Positions.Array[index], 1, attributes[i], this.Transforms[index]);
                    }
                    else
                    {
                        this.RenderBitmapLabel(viewport, this.LabelTexts.Array[index], this.Positions.Array[index], attributes[i], this.Transforms[index]);
                    }
                }
                i += 1;
            }
        }

        /// <summary>
        /// Draws only the transformed-bitmap group. Its colours start after the front-most and
        /// bitmap groups, and the same large-count and ShowLabels guard as DrawSelf applies.
        /// </summary>
        internal void RenderTransformedLabels(Viewport viewport, byte alpha, uint pickId, bool highlight)
        {
            // Nothing is drawn, and no state is pushed, when the guard applies or labels are
            // hidden.
            if ((this.nObject > this.LargeNumber && viewport.ModelViewChanging) || !viewport.ShowLabels)
            {
                return;
            }
            // The transformed-bitmap slice starts after the front-most and bitmap slices, matching
            // the order AssignPickColors uses. This method does not build Colors; in a pick pass
            // it reads the array left by the latest AssignPickColors call.
            int offset = this.FrontMostAttributes.Count + this.BitmapAttributes.Count;
            GLRender.PushAll();
            GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, true);
            bool useHighlight = false;
            if (highlight && pickId == 0)
            {
                GLRender.SetColorWithAlpha(viewport.Container.PickedIndicator, viewport.Container.PickedIndicator.A);
                useHighlight = true;
            }
            this.RenderLabelGroup(viewport, pickId, alpha, offset, this.TransformedBitmapAttributes, this.TransformedBitmapIndices, !useHighlight);
            GLRender.PopAll();
        }

        /// <summary>
        /// Reads the viewport's renderer kind and draws nothing for the shadow-map pass.
        /// </summary>
        internal override void DrawShadowMapPass(Viewport viewport)
        {
            PickState pickState = viewport.RendererKind;
        }

        /// <summary>
        /// Pick pass. It repeats the DrawSelf grouping without setting colours per label, and
        /// returns the next pick id from the base class.
        /// </summary>
        internal override uint DrawPickable(Viewport viewport, uint pickId)
        {
            if (this.nObject == 0)
            {
                return pickId;
            }
            // The base entity draws first, and its returned id is what this method returns at the
            // end. No id is reserved here for the labels themselves.
            pickId = base.DrawPickable(viewport, pickId);

            int count = this.FrontMostAttributes.Count;
            if (count > 0)
            {
                Vector2f[] screenPoints = new Vector2f[this.Positions.Count];
                GLRender.ProjectPointsToScreen(viewport, this.Positions, ref screenPoints);
                int[] pixelHeights = new int[count];
                for (int i = 0; i < count; i++)
                {
                    int index = this.FrontMostIndices[i];
                    Vector3 windowPoint = GLRender.ProjectToWindow(viewport, this.Positions.Array[index].ToDouble());
                    // Unlike DrawSelf's front-most test, this one converts the window point to
                    // viewport coordinates before comparing it with the viewport size.
                    Point point = viewport.ClientToViewport(new Point((int)windowPoint.X, (int)windowPoint.Y));
                    if (point.X < 0 || point.X > viewport.Width || point.Y < 0 || point.Y > viewport.Height)
                    {
                        pixelHeights[i] = 0;
                    }
                    else
                    {
                        Vector3 up = GLRender.UnprojectPoint(viewport, windowPoint + new Vector3(0, 1, 0)) - this.Positions.Array[index].ToDouble();
                        Vector3 upUnit = up.Unit();
                        Vector3 top = GLRender.ProjectToWindow(viewport, this.Positions.Array[index].ToDouble() + (upUnit * (double)this.FrontMostAttributes[i].Height));
                        pixelHeights[i] = (int)Math.Round((top - windowPoint).Mag(), 0);
                        if (pixelHeights[i] < viewport.MinLabelHeight)
                        {
                            pixelHeights[i] = 0;
                        }
                        if (pixelHeights[i] > viewport.MaxLabelHeight)
                        {
                            pixelHeights[i] = 0;
                        }
                    }
                }

                GLRender.PushAll();
                GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, true);
                GLRender.SetOrthoForViewport(viewport);
                float depth = (float)viewport.GetDepthOffset();

                // No colour is set in this loop, so each front-most label draws in whatever colour
                // is current when DrawPickable runs.
                for (int i = 0; i < count; i++)
                {
                    int index = this.FrontMostIndices[i];
                    this.RenderLabel(viewport, this.LabelTexts.Array[index], new Vector3f(screenPoints[index].X, screenPoints[index].Y, depth), pixelHeights[i], this.FrontMostAttributes[i], this.Transforms[index]);
                }
                GLRender.PopAll();
            }

            // The bitmap group is drawn inline here rather than through RenderLabelGroup. Its
            // visibility test projects the stored position without the label's transform.
            count = this.BitmapAttributes.Count;

            if (count > 0)
            {
                GLRender.PushAll();
                GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, true);
                int i = 0;
                while (i < count)
                {
                    int index = this.BitmapIndices[i];
                    Vector3 windowPoint = GLRender.ProjectToWindow(viewport, this.Positions.Array[index].ToDouble());
                    Point point = viewport.ClientToViewport(new Point((int)windowPoint.X, (int)windowPoint.Y));
                    if (point.X >= 0 && point.X <= viewport.Width && point.Y >= 0 && point.Y <= viewport.Height)
                    {
                        this.RenderLabel(viewport, this.LabelTexts.Array[index], this.Positions.Array[index], 1, this.BitmapAttributes[i], this.Transforms[index]);
                    }
                    i += 1;
                }
                GLRender.PopAll();
            }

            count = this.PolygonAttributes.Count;
            if (count > 0)
            {
                GLRender.PushAll();
                GLRender.SetShadeModel(false);
                GLRender.SetFrontFaceWinding(this.DepthTestEnabled == true);
                if (this.PolygonStyle.Filled)
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetFill, true);
                    GLRender.SetPolygonOffset(this.PolygonStyle.DepthOffset.X, this.PolygonStyle.DepthOffset.Y);
                    GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Fill);
                    if (this.PolygonStyle.Lighting)
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, true);
                        GLRender.SetCullFace(false, false);
                        GLRender.SetTwoSidedLighting(true);
                    }
                    else
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.ColorMaterial, true);
                        GLRender.SetTwoSidedLighting(false);
                    }
                    // Face culling is enabled here without checking TwoSided, unlike the fill
                    // setup in DrawSelf.
                    GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, true);
                    int i = 0;
                    while (i < count)
                    {
                        int index = PolygonIndices[i];
                        Vector3 windowPoint = GLRender.ProjectToWindow(viewport, this.Positions.Array[index].ToDouble());
                        Point point = viewport.ClientToViewport(new Point((int)windowPoint.X, (int)windowPoint.Y));
                        if (point.X >= 0 && point.X <= viewport.Width && point.Y >= 0 && point.Y <= viewport.Height)
                        {
                            this.RenderLabel(viewport, this.LabelTexts.Array[index], this.Positions.Array[index], 1, this.PolygonAttributes[i], this.Transforms[index]);
                        }
                        i += 1;
                    }
                }
                // Outlines and vertex points are drawn in the pick pass only when the style has no
                // fill, matching DrawSelf's rule for picking.
                if (this.PolygonStyle.ShowWireframe && !this.PolygonStyle.Filled)
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetLine, true);
                    GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetPoint, true);
                    GLRender.SetPolygonOffset(-this.PolygonStyle.DepthOffset.X, -this.PolygonStyle.DepthOffset.Y);
                    GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Line);
                    if (this.PolygonStyle.Lighting)
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, true);
                        GLRender.SetCullFace(false, false);
                    }
                    else
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.ColorMaterial, true);
                    }
                    GLRender.SetCapabilityEnabled(GLRender.Capability.LineSmooth, true);
                    uint wireframeResult = this.PolygonStyle.Wireframe.Apply(viewport, 1, pickId, false);
                    int i = 0;
                    while (i < count)
                    {
                        int index = PolygonIndices[i];
                        Vector3 windowPoint = GLRender.ProjectToWindow(viewport, this.Positions.Array[index].ToDouble());
                        Point point = viewport.ClientToViewport(new Point((int)windowPoint.X, (int)windowPoint.Y));
                        if (point.X >= 0 && point.X <= viewport.Width && point.Y >= 0 && point.Y <= viewport.Height)
                        {
                            this.RenderLabel(viewport, this.LabelTexts.Array[index], this.Positions.Array[index], 1, this.PolygonAttributes[i], this.Transforms[index]);
                        }
                        i += 1;
                    }
                }
                if (this.PolygonStyle.ShowVertex && !this.PolygonStyle.Filled)
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetLine, true);
                    GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetPoint, true);
                    GLRender.SetPolygonOffset(-this.PolygonStyle.DepthOffset.X, -this.PolygonStyle.DepthOffset.Y);
                    GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Point);
                    if (this.PolygonStyle.Lighting)
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, true);
                        GLRender.SetCullFace(false, false);
                    }
                    else
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.ColorMaterial, true);
                    }
                    GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, true);
                    // The vertex pass uses a pixel height of 2, which RenderLabel treats as skip.
                    // Polygon labels therefore add no points in the pick pass.
                    uint vertexResult = this.PolygonStyle.Vertex.Apply(viewport, 2, pickId, false);
                    int i = 0;
                    while (i < count)
                    {
                        int index = PolygonIndices[i];
                        // Every polygon label is passed here without a visibility test, because
                        // the pixel height of 2 makes RenderLabel return before drawing.
                        this.RenderLabel(viewport, this.LabelTexts.Array[index], this.Positions.Array[index], 2, this.PolygonAttributes[i], this.Transforms[index]);
                        i += 1;
                    }
                }
                GLRender.PopAll();
            }
            // The id from the base call is returned unchanged, so labels add no ids in this pass.
            return pickId;
        }

        /// <summary>
        /// Pixel height 0 or 2 means skip. For labels that are not front-most, any other value is
        /// replaced by a height measured from the projection. Polygon labels return from inside the
        /// polygon branch, so the bitmap path below never runs for them.
        /// </summary>
        internal virtual void RenderLabel(Viewport viewport, string text, Vector3f position, int pixelHeight, TextAttribute attribute, Matrix4 transform)
        {
            if (pixelHeight == 0 || pixelHeight == 2)
            {
                return;
            }
            // Splitting keeps empty entries, so text ending in '\n' gets a trailing empty line
            // that still counts in the layout.
            string[] lines;
            if (this.SplitLines)
            {
                // Splitting keeps empty entries, so a blank line still takes vertical space.
                lines = text.Split(new char[] { '\n' }, StringSplitOptions.None);
            }
            else
            {
                lines = new string[] { text };
            }
            int lineCount = lines.Length;
            // Polygon text is built from outline glyphs in world units. This branch always
            // returns, so the raster-font path below never runs for it.
            if (attribute.FontMode == TextAttributeFontMode.Polygon)
            {
                Transformer3 orientation;
                if (attribute.FacingFront)
                {
                    float[] values = new float[16];
                    // The current modelview matrix is read to find the camera-facing axes. Its
                    // inverse is applied later so that the text faces the viewer.
                    GlApi.PushMatrix();
                    // The modelview is read as 16 floats in OpenGL's column order. The push and
                    // pop around the read leave the matrix stack exactly as it was.
                    GlApi.GetFloatv(GlApi.MODELVIEW_MATRIX, values);
                    GlApi.PopMatrix();
                    Matrix4f modelView = new Matrix4f(values);
                    Vector3f origin = new Vector3f(0, 0, 0);
                    Vector3f transformedOrigin = Matrix4f.Transform(modelView, origin);
                    Vector3f xAxis = new Vector3f(1, 0, 0);
                    xAxis = Matrix4f.Transform(modelView, xAxis);
                    Vector3f yAxis = new Vector3f(0, 1, 0);
                    yAxis = Matrix4f.Transform(modelView, yAxis);
                    // Subtracting the transformed origin removes the translation, leaving only
                    // where the camera's rotation sends the world X and Y axes. Both are
                    // normalised before they build the orientation.
                    xAxis -= transformedOrigin;
                    yAxis -= transformedOrigin;
                    xAxis = xAxis.Unit();
                    yAxis = yAxis.Unit();
                    orientation = new Transformer3(new Vector3(0, 0, 0), xAxis.ToDouble(), yAxis.ToDouble());
                }
                else
                {
                    // Without facing front, the text plane is fixed by the attribute's own X and Y
                    // axes.
                    orientation = new Transformer3(new Vector3(0, 0, 0), attribute.XAxis.ToDouble(), attribute.YAxis.ToDouble());
                }

                // Each line gets its own glyph metrics and its own display-list base. The lists
                // are freed as soon as that line has been drawn.
                GLYPHMETRICSFLOAT[][] glyphs = new GLYPHMETRICSFLOAT[lineCount][];
                uint[] lists = new uint[lineCount];
                float[] lineHeights = new float[lineCount];
                float maxWidth = 0f;
                float totalHeight = 0f;
                float lineWidth = 0f;
                float lineHeight = 0f;
                float heightSum = 0f;
                for (int line = 0; line < lineCount; line++)
                {
                    // Each line gets its own display lists, one per character, which are deleted
                    // after the line is drawn.
                    lists[line] = GlyphLoader.CreateOutlineLists(attribute.Font, attribute.GlyphDeviation, attribute.Thickness, viewport.Container.GetDeviceContext(), lines[line], false, out glyphs[line]);
                    lineHeight = 0;
                    lineWidth = 0;
                    for (int ch = 0; ch < lines[line].Length; ch++)
                    {
                        // A line's width is the sum of its glyphs' black-box widths, and its
                        // height is the tallest glyph. For example, glyph widths 3, 4 and 5 give a
                        // width of 12.
                        lineWidth = lineWidth + glyphs[line][ch].gmfBlackBoxX;
                        lineHeight = Math.Max(lineHeight, glyphs[line][ch].gmfBlackBoxY);
                    }
                    lineHeights[line] = lineHeight;
                    heightSum += lineHeight;
                    maxWidth = Math.Max(maxWidth, lineWidth);
                    // mpv is line spacing as a fraction of line height. The last line's extra gap
                    // is subtracted afterwards. For example, two lines 10 high with mpv 0.5 give
                    // 30 - 5 = 25.
                    totalHeight += lineHeight * (1 + attribute.LineSpacing);
                }
                totalHeight -= lineHeight * attribute.LineSpacing;
                // The glyph heights are averaged across lines, and the scale maps that average to
                // attribute.Height. An all-empty text gives a zero average, which makes the scale
                // infinite.
                heightSum /= lineCount;
                float scale = attribute.Height / heightSum;
                // totalHeight is converted to the same scaled units as the translations below, so
                // alignment uses final sizes.
                totalHeight *= scale;
                GlApi.PushMatrix();
                // OpenGL post-multiplies, so the glyphs are first rotated into the text plane,
                // then moved to the anchor, then put through the label's own transform.
                GlApi.MultMatrixd(transform.ToArray());
                GlApi.Translatef(position.X, position.Y, position.Z);
                Matrix4 rotation = orientation.ToMatrix4();
                if (attribute.FacingFront)
                {
                    rotation = rotation.Inverse();
                }
                GlApi.MultMatrixd(rotation.ToArray());
                switch (attribute.HorizontalAlignment)
                {
                    case TextHorizontalAlignment.Right:
                        // Right alignment shifts left by the full scaled width, and centre by half
                        // of it. For example, a width of 12 at scale 0.5 and WidthFactor 1 shifts
                        // by -6 or -3.
                        GlApi.Translatef(-maxWidth * scale * attribute.WidthFactor, 0f, 0f);
                        break;

                    case TextHorizontalAlignment.Center:
                        GlApi.Translatef((-maxWidth * 0.5f) * scale * attribute.WidthFactor, 0f, 0f);
                        break;

                    case TextHorizontalAlignment.Left:
                        break;
                }
                switch (attribute.VerticalAlignment)
                {
                    case TextVerticalAlignment.Top:
                        // Glyphs are drawn from their baseline, so each alignment moves down by
                        // the first line's height.
                        GlApi.Translatef(0f, (-lineHeights[0] * scale), 0f);
                        break;

                    case TextVerticalAlignment.Middle:
                        // For example, a totalHeight of 25 and a first-line height of 10 at scale
                        // 1 move up by 12.5 - 10 = 2.5.
                        GlApi.Translatef(0f, ((totalHeight * 0.5f) - (lineHeights[0] * scale)), 0f);
                        break;
                    case TextVerticalAlignment.Bottom:
                        GlApi.Translatef(0f, (totalHeight - (lineHeights[0] * scale)), 0f);
                        break;
                }
                // The depth shift applies only to solid text. Thickness 0 leaves the glyphs at z =
                // 0 for any depth alignment.
                if (attribute.Thickness > 0)
                {
                    switch (attribute.DepthAlignment)
                    {
                        case TextDepthAlignment.Middle:
                            GlApi.Translatef(0f, 0f, attribute.Thickness * 0.5f);
                            break;

                        case TextDepthAlignment.Back:
                            GlApi.Translatef(0f, 0f, attribute.Thickness);
                            break;
                    }
                }
                for (int line = 0; line < lineCount; line++)
                {
                    if (line > 0)
                    {
                        // Each line moves down by the previous line's gap plus its own height, in
                        // scaled units.
                        GlApi.Translatef(0f, (-scale * (lineHeights[line - 1] * attribute.LineSpacing + lineHeights[line])), 0f);
                    }
                    GlApi.PushMatrix();
                    // The scale sits inside this line's push and pop, so it never builds up across
                    // lines. WidthFactor stretches only X.
                    GlApi.Scalef(scale * attribute.WidthFactor, scale, 1f);
                    GlApi.RasterPos3f(0f, 0f, 0f);
                    GlApi.ListBase((int)lists[line]);
                    for (int ch = 0; ch < lines[line].Length; ch++)
                    {
                        GlApi.CallList((uint)(lists[line] + ch));
                    }
                    // The line's display lists are deleted right after they are called, so no
                    // glyph lists remain once this branch returns.
                    GlApi.DeleteLists(lists[line], lines[line].Length);
                    GlApi.PopMatrix();
                }
                GlApi.PopMatrix();
                return;
            }
            // Only labels that are not front-most have their height measured again here.
            // Front-most labels keep the height DrawSelf or DrawPickable worked out.
            if (!attribute.FrontMost)
            {
                Vector3 windowPoint = GLRender.ProjectToWindow(viewport, position.ToDouble());
                Vector3 upUnit = (GLRender.UnprojectPoint(viewport, windowPoint + new Vector3(0, 1, 0)) - position.ToDouble()).Unit();
                Vector3 top = GLRender.ProjectToWindow(viewport, position.ToDouble() + (upUnit * (double)attribute.Height));
                // The passed height is replaced, so a caller's value of 1 only serves to pass the
                // skip check at the top.
                pixelHeight = (int)Math.Round((top - windowPoint).Mag(), 0);
                if (pixelHeight < viewport.MinLabelHeight)
                {
                    return;
                }
                if (pixelHeight > viewport.MaxLabelHeight)
                {
                    return;
                }
            }
            // Bitmap text is drawn without depth testing so that the raster glyphs are not clipped
            // by geometry.
            GlApi.Disable(GlApi.DEPTH_TEST);
            // The pixel height is passed as the font's size, which this constructor reads in
            // points.
            Font font = new Font(attribute.Font.FontFamily, pixelHeight, attribute.Font.Style);
            IntPtr fontHandle = font.ToHfont();
            // The temporary GDI font is selected into the window's device context so
            // wglUseFontBitmaps builds glyphs from it. The previous font is kept so it can be
            // restored after drawing.
            IntPtr previousFont = windows.GDI32_SelectObject(viewport.Container.GetDeviceContext(), fontHandle);
            // One display list is generated and reused for every character. It is rebuilt for each
            // character before it is called.
            uint listId = GlApi.GenLists(1);
            TextMeasure measure = new TextMeasure(viewport, font);
            // Starting at 1 keeps box widths above zero when every line measures empty.
            float maxLineWidth = 1f;
            float lineHeightPixels = measure.LineHeight;
            // Block height counts a gap after every line but the last. For example, 3 lines of 14
            // px with mpv 0.2 give 14*3*1.2 - 2.8 = 47.6 px.
            float blockHeight = lineHeightPixels * lineCount * (1f + attribute.LineSpacing) - lineHeightPixels * attribute.LineSpacing;
            float currentWidth = 0f;
            for (int line = 0; line < lineCount; line++)
            {
                currentWidth = measure.GetStringWidth(lines[line]);
                // The widest line sets the width used for horizontal alignment of every line and
                // for the background box.
                maxLineWidth = Math.Max(maxLineWidth, currentWidth);
            }
            // direction stays 1 on both branches below, so every vertical offset is added toward
            // increasing Y.
            int direction = 1;
            Vector3f anchor;
            // Front-most bitmap anchors are already in screen space. All other anchors are
            // projected here and mapped back at the anchor's depth for each line.
            if (attribute.FrontMost && attribute.FontMode == TextAttributeFontMode.Bitmap)
            {
                anchor = position;
                direction = 1;
            }
            else
            {
                anchor = GLRender.ProjectToWindow(viewport, position.ToDouble()).ToFloat();
            }
            // Each line's raster position starts from the anchor. X is reset per line by the
            // alignment, and Z comes from the anchor.
            Vector3f rasterPosition = anchor;
            for (int line = 0; line < lineCount; line++)
            {
                switch (attribute.HorizontalAlignment)
                {
                    case TextHorizontalAlignment.Left:
                        rasterPosition.X = anchor.X;
                        break;
                    case TextHorizontalAlignment.Right:
                        rasterPosition.X = anchor.X - maxLineWidth;
                        break;
                    case TextHorizontalAlignment.Center:
                        rasterPosition.X = anchor.X - maxLineWidth * 0.5f;
                        break;
                }
                // For example, a line height of 14 with spacing 0.2 gives offsets of 14 for the
                // first line and 28 + 2.8 = 30.8 for the second.
                float lineOffset = direction * ((line + 1) * lineHeightPixels + lineHeightPixels * attribute.LineSpacing * line);
                switch (attribute.VerticalAlignment)
                {
                    case TextVerticalAlignment.Top:
                        rasterPosition.Y = anchor.Y + lineOffset;
                        break;

                    case TextVerticalAlignment.Middle:
                        rasterPosition.Y = (anchor.Y - direction * blockHeight * 0.5f) + lineOffset;
                        break;
                    case TextVerticalAlignment.Bottom:
                        rasterPosition.Y = (anchor.Y - direction * blockHeight) + lineOffset;
                        break;
                }
                if (!attribute.FrontMost || attribute.FontMode != TextAttributeFontMode.Bitmap)
                {
                    // For every label except front-most bitmap ones, the window position is passed
                    // with the anchor's depth through ProjectPointWithDepth before it becomes the
                    // raster position. Front-most bitmap anchors are used as they are, in the
                    // orthographic pass's pixel space.
                    rasterPosition = GLRender.ProjectPointWithDepth(viewport, new Point((int)rasterPosition.X, (int)rasterPosition.Y), anchor.Z).ToFloat();
                }
                GlApi.RasterPos3f(rasterPosition.X, rasterPosition.Y, rasterPosition.Z);
                for (int ch = 0; ch < lines[line].Length; ch++)
                {
                    // Each character's bitmap is built into the shared list and called only when
                    // building reports success. The bitmap advances the raster position, so
                    // characters follow one another along the line.
                    if (wgl.UseFontBitmapsW(viewport.Container.GetDeviceContext(), lines[line][ch], 1, (int)listId) == 1)
                    {
                        GlApi.CallList(listId);
                    }
                }
            }
            // Reselects the previous font, then deletes the temporary one.
            windows.GDI32_SelectObject(viewport.Container.GetDeviceContext(), previousFont);
            int deletedFont = windows.GDI32_DeleteObject(fontHandle);
            // The shared glyph list is freed once all lines are drawn.
            GlApi.DeleteLists(listId, 1);
            // Everything below draws an optional background box, along with an outline and a
            // frame.
            if (!attribute.ShowBackground)
            {
                return;
            }
            // The box corners are laid out in the same window coordinates as the text anchor, and
            // are mapped through ProjectPointWithDepth only afterwards.
            Vector3f lowerCorner = new Vector3f();
            Vector3f upperCorner = new Vector3f();
            switch (attribute.HorizontalAlignment)
            {
                case TextHorizontalAlignment.Left:
                    lowerCorner.X = anchor.X;
                    break;
                case TextHorizontalAlignment.Right:
                    lowerCorner.X = anchor.X - maxLineWidth;
                    break;
                case TextHorizontalAlignment.Center:
                    lowerCorner.X = anchor.X - maxLineWidth * 0.5f;
                    break;
            }
            upperCorner.X = lowerCorner.X + maxLineWidth;
            switch (attribute.VerticalAlignment)
            {
                case TextVerticalAlignment.Top:
                    lowerCorner.Y = anchor.Y;
                    break;
                case TextVerticalAlignment.Middle:
                    lowerCorner.Y = anchor.Y - direction * blockHeight * 0.5f;
                    break;
                case TextVerticalAlignment.Bottom:
                    lowerCorner.Y = anchor.Y - direction * blockHeight;
                    break;
            }
            // The top edge adds one more spacing gap above blockHeight. For example, 3 lines of 14
            // px with spacing 0.2 give 47.6 + 2.8 = 50.4 px.
            upperCorner.Y = lowerCorner.Y + direction * (blockHeight + lineHeightPixels * attribute.LineSpacing);
            Vector3f upperLeft = new Vector3f(lowerCorner.X, upperCorner.Y, lowerCorner.Z);
            Vector3f lowerRight = new Vector3f(lowerCorner.X + maxLineWidth, lowerCorner.Y, lowerCorner.Z);
            // The box is placed slightly further back than the frame (0.001 against 0.0005) so
            // that the frame is drawn over it.
            double depthOffset = 0.001;
            Vector3f boxLowerLeft = GLRender.ProjectPointWithDepth(viewport, new Point((int)lowerCorner.X, (int)lowerCorner.Y), anchor.Z + depthOffset).ToFloat();
            Vector3f boxUpperRight = GLRender.ProjectPointWithDepth(viewport, new Point((int)upperCorner.X, (int)upperCorner.Y), anchor.Z + depthOffset).ToFloat();
            Vector3f boxUpperLeft = GLRender.ProjectPointWithDepth(viewport, new Point((int)upperLeft.X, (int)upperLeft.Y), anchor.Z + depthOffset).ToFloat();
            Vector3f boxLowerRight = GLRender.ProjectPointWithDepth(viewport, new Point((int)lowerRight.X, (int)lowerRight.Y), anchor.Z + depthOffset).ToFloat();
            GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Fill);
            // The background is drawn fully opaque, whatever alpha the pass uses.
            GLRender.SetColorWithAlpha(attribute.BackgroundColor, 255);
            GLRender.BeginPrimitive(GLRender.PrimitiveMode.Quads);
            GLRender.SubmitVertex3fRef(ref boxLowerLeft);
            GLRender.SubmitVertex3fRef(ref boxUpperLeft);
            GLRender.SubmitVertex3fRef(ref boxUpperRight);
            GLRender.SubmitVertex3fRef(ref boxLowerRight);
            GLRender.EndPrimitive();
            // The border reuses the box's four corners in line mode and is drawn in the background
            // colour, at the same depth as the box.
            if (attribute.ShowBorder)
            {
                GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Line);
                GLRender.SetColorWithAlpha(attribute.BackgroundColor, 255);
                GLRender.BeginPrimitive(GLRender.PrimitiveMode.Quads);
                GLRender.SubmitVertex3fRef(ref boxLowerLeft);
                GLRender.SubmitVertex3fRef(ref boxUpperLeft);
                GLRender.SubmitVertex3fRef(ref boxUpperRight);
                GLRender.SubmitVertex3fRef(ref boxLowerRight);
                GLRender.EndPrimitive();
            }
            depthOffset = 0.0005;
            Vector3f frameLowerLeft = GLRender.ProjectPointWithDepth(viewport, new Point((int)lowerCorner.X, (int)lowerCorner.Y), anchor.Z + depthOffset).ToFloat();
            Vector3f frameUpperRight = GLRender.ProjectPointWithDepth(viewport, new Point((int)upperCorner.X, (int)upperCorner.Y), anchor.Z + depthOffset).ToFloat();
            Vector3f frameUpperLeft = GLRender.ProjectPointWithDepth(viewport, new Point((int)upperLeft.X, (int)upperLeft.Y), anchor.Z + depthOffset).ToFloat();
            Vector3f frameLowerRight = GLRender.ProjectPointWithDepth(viewport, new Point((int)lowerRight.X, (int)lowerRight.Y), anchor.Z + depthOffset).ToFloat();
            // BorderLine.Apply runs before the frame quad, which goes through the same four window
            // corners at the nearer depth offset.
            uint frameResult = attribute.BorderLine.Apply(viewport, 0, 0, false);
            GLRender.BeginPrimitive(GLRender.PrimitiveMode.Quads);
            GLRender.SubmitVertex3fRef(ref frameLowerLeft);
            GLRender.SubmitVertex3fRef(ref frameUpperLeft);
            GLRender.SubmitVertex3fRef(ref frameUpperRight);
            GLRender.SubmitVertex3fRef(ref frameLowerRight);
            GLRender.EndPrimitive();
        }

        /// <summary>
        /// The world width of a line's quad. The measured box is widened by 2 px and shortened by
        /// 1 px. The quad's width follows the bitmap's aspect ratio at the label's world height. For
        /// example, height 1 with a 40x10 box gives width 4.
        /// </summary>
        private static double QuadWidth(TextMeasure measure, string text, float height)
        {
            RectangleF bounds = measure.GetTextSize(text);
            bounds.Size = bounds.Size + new Size(2, -1);
            return ((double)height / (double)(bounds.Height) * (double)(bounds.Width));
        }

        /// <summary>
        /// Renders each line into a GDI+ bitmap and draws it as a textured quad in world units. The
        /// pass is skipped on null text or an off-range pixel height. A texture and a bitmap are
        /// created and disposed per line and per call.
        /// </summary>
        internal void RenderTexturedLabel(Viewport viewport, string text, Vector3f position, TextAttribute attribute, Matrix4 transform)
        {
            if (text == null)
            {
                return;
            }
            float height = attribute.Height;
            Font baseFont = attribute.Font;
            Vector3 windowPoint = GLRender.ProjectToWindow(viewport, position.ToDouble());
            // Unprojecting one pixel up from the anchor gives the world direction of screen-up at
            // the label's depth. The label's height is measured along that direction.
            Vector3 up = GLRender.UnprojectPoint(viewport, windowPoint + new Vector3(0, 1, 0)) - position.ToDouble();
            Vector3 upUnit = up.Unit();
            Vector3 right = GLRender.UnprojectPoint(viewport, windowPoint + new Vector3(1, 0, 0)) - position.ToDouble();
            Vector3 rightUnit = right.Unit();
            Vector3 normal = upUnit & rightUnit;
            Vector3 normalUnit = normal.Unit();
            Vector3 top = GLRender.ProjectToWindow(viewport, position.ToDouble() + (upUnit * (double)height));
            // For example, a top that projects 18.6 px from the anchor gives a pixel height of 19,
            // which is then checked against the viewport limits.
            int pixelHeight = (int)Math.Round((top - windowPoint).Mag(), 0);
            if (pixelHeight < viewport.MinLabelHeight)
            {
                return;
            }
            if (pixelHeight > viewport.MaxLabelHeight)
            {
                return;
            }
            string[] lines;
            if (this.SplitLines)
            {
                lines = text.Split(new char[] { '\n' }, StringSplitOptions.None);
            }
            else
            {
                lines = new string[] { text };
            }
            int lineCount = lines.Length;
            // The font used for the bitmaps is sized to the measured pixel height, so text is
            // rasterised at about the size it will appear on screen.
            Font font = new Font(baseFont.FontFamily, pixelHeight, baseFont.Style);
            TextMeasure measure = new TextMeasure(viewport, font);
            // The state saved here is restored by the PopAttributesAndMatrix at the end, which
            // undoes the capability changes made for each line.
            GLRender.PushAttributesAndMatrix();
            Transformer3 orientation;
            if (attribute.FacingFront)
            {
                float[] values = new float[16];
                GlApi.PushMatrix();
                GlApi.GetFloatv(GlApi.MODELVIEW_MATRIX, values);
                GlApi.PopMatrix();
                Matrix4f modelView = new Matrix4f(values);
                Vector3f origin = new Vector3f(0, 0, 0);
                Vector3f transformedOrigin = Matrix4f.Transform(modelView, origin);
                Vector3f xAxis = new Vector3f(1, 0, 0);
                xAxis = Matrix4f.Transform(modelView, xAxis);
                Vector3f yAxis = new Vector3f(0, 1, 0);
                yAxis = Matrix4f.Transform(modelView, yAxis);
                xAxis -= transformedOrigin;
                yAxis -= transformedOrigin;
                xAxis = xAxis.Unit();
                yAxis = yAxis.Unit();
                orientation = new Transformer3(new Vector3(0, 0, 0), xAxis.ToDouble(), yAxis.ToDouble());
            }
            else
            {
                orientation = new Transformer3(new Vector3(0, 0, 0), attribute.XAxis.ToDouble(), attribute.YAxis.ToDouble());
            }
            // Quads are laid out in world units, with each line exactly the attribute's Height
            // tall whatever its pixel size.
            float lineHeight = height;
            // For example, Height 2 with 3 lines and spacing 0.5 gives 2 * 3 * 1.5 - 1 = 8 world
            // units.
            float blockHeight = (lineHeight * lineCount) * (1 + attribute.LineSpacing) - lineHeight * attribute.LineSpacing;
            float maxWidth = 0f;
            float lineWidth = 0f;
            for (int line = 0; line < lineCount; line++)
            {
                lineWidth = (float)QuadWidth(measure, lines[line], height);
                maxWidth = Math.Max(maxWidth, lineWidth);
            }
            GlApi.PushMatrix();
            GlApi.MultMatrixd(transform.ToArray());
            // The anchor is applied after the label's transform, so the position is expressed in
            // the transform's coordinate space.
            GlApi.Translated(position.X, position.Y, position.Z);
            Matrix4 rotation = orientation.ToMatrix4();
            if (attribute.FacingFront)
            {
                rotation = rotation.Inverse();
            }
            GlApi.MultMatrixd(rotation.ToArray());

            switch (attribute.HorizontalAlignment)
            {
                case TextHorizontalAlignment.Right:
                    // The shift is scaled by WidthFactor, the same factor the quads are stretched
                    // by below, so right-aligned text ends at the anchor.
                    GlApi.Translatef(-(float)maxWidth * attribute.WidthFactor, 0f, 0f);
                    break;
                case TextHorizontalAlignment.Center:
                    GlApi.Translatef(-(float)(maxWidth * attribute.WidthFactor * 0.5f), 0f, 0f);
                    break;
                case TextHorizontalAlignment.Left:
                    break;
            }
            switch (attribute.VerticalAlignment)
            {
                case TextVerticalAlignment.Top:
                    GlApi.Translatef(0f, -lineHeight, 0f);
                    break;
                case TextVerticalAlignment.Middle:
                    GlApi.Translatef(0f, (blockHeight * 0.5f) - lineHeight, 0f);
                    break;
                case TextVerticalAlignment.Bottom:
                    GlApi.Translatef(0f, blockHeight - lineHeight, 0f);
                    break;
            }
            for (int line = 0; line < lineCount; line++)
            {
                text = lines[line];
                double quadWidth = QuadWidth(measure, text, height);
                Vector3 corner0 = Vector3.Zero;
                Vector3 corner1 = new Vector3(quadWidth, 0, 0);
                Vector3 corner2 = new Vector3(quadWidth, height, 0);
                Vector3 corner3 = new Vector3(0, height, 0);
                // The quad is lifted a small distance off its plane, with half the thickness
                // added, so that it is not coplanar with surfaces at the anchor.
                corner0.Z = corner1.Z = corner2.Z = corner3.Z = 0.0001f;

                // The bitmap is a third taller than the line height so that descenders fit. Its
                // width is the measured string width.
                Bitmap bitmap = new System.Drawing.Bitmap((int)measure.GetStringWidth(text), measure.LineHeight + measure.LineHeight / 3, PixelFormat.Format32bppArgb);
                SolidBrush brush = new SolidBrush(attribute.Color);
                Graphics graphics = Graphics.FromImage(bitmap);
                try
                {
                    // A fully transparent clear lets alpha blending show only the glyph pixels.
                    graphics.Clear(Color.FromArgb(0, Color.White));
                    graphics.DrawString(text, font, brush, new PointF(0f, 0f));
                }
                finally
                {
                    if (graphics != null)
                    {
                        graphics.Dispose();
                    }
                }
                brush.Dispose();
                Texture texture = new Texture();
                bool updated = texture.UpdatePixels(bitmap);
                // Culling is turned off so the quad shows from behind as well as in front.
                GlApi.Disable(GlApi.CULL_FACE);
                GlApi.Enable(GlApi.TEXTURE_2D);
                // The texture is validated before being bound to unit 0, so the quad samples this
                // line's bitmap.
                bool valid = texture.Validate();
                GLRender.BindTexture(0, texture.ID);
                GlApi.Enable(GlApi.BLEND);
                GlApi.BlendFunc(GlApi.SRC_ALPHA, GlApi.ONE_MINUS_SRC_ALPHA);
                GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetFill, true);
                if (line > 0)
                {
                    // Lines step down by a world-unit height plus the mpv gap, and the
                    // translations accumulate across iterations.
                    GlApi.Translatef(0f, -(lineHeight * attribute.LineSpacing + lineHeight), 0f);
                }
                GlApi.PushMatrix();
                GlApi.Scalef(attribute.WidthFactor, 1f, 1f);
                // The quad sits at half the thickness in Z. Together with the small lift set
                // earlier, this keeps it off the anchor's plane.
                double depth = ((double)attribute.Thickness / 2.0);
                GlApi.Begin(GlApi.QUADS);
                // Each vertex is white and opaque, so when the texture is modulated by the vertex
                // colour the bitmap's own colour and alpha come through.
                GlApi.Color4f(1f, 1f, 1f, 1f);
                GlApi.TexCoord2d(0, 0);
                GlApi.Vertex3d(corner0.X, corner0.Y, corner0.Z + depth);
                GlApi.Color4f(1f, 1f, 1f, 1f);
                GlApi.TexCoord2d(1, 0);
                GlApi.Vertex3d(corner1.X, corner1.Y, corner1.Z + depth);
                GlApi.Color4f(1f, 1f, 1f, 1f);
                GlApi.TexCoord2d(1, 1);
                GlApi.Vertex3d(corner2.X, corner2.Y, corner2.Z + depth);
                GlApi.Color4f(1f, 1f, 1f, 1f);
                GlApi.TexCoord2d(0, 1);
                GlApi.Vertex3d(corner3.X, corner3.Y, corner3.Z + depth);
                GlApi.End();
                GlApi.PopMatrix();
                GlApi.Disable(GlApi.TEXTURE_2D);
                GlApi.Disable(GlApi.BLEND);
                GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, true);
                // The texture and bitmap exist for one line only and are released before the next
                // line is built.
                texture.Dispose();
                texture = null;
                bitmap.Dispose();
            }
            GLRender.PopMatrixState();
            GLRender.PopAttributesAndMatrix();
        }

        /// <summary>
        /// Same as RenderTexturedLabel, except that lines are wrapped to attribute.MaxLineWidth first. Line
        /// count and block height therefore reflect the wrapped lines.
        /// </summary>
        internal void RenderBitmapLabel(Viewport viewport, string text, Vector3f position, TextAttribute attribute, Matrix4 transform)
        {
            // A null text returns before any state is pushed, so nothing needs to be restored.
            if (text == null)
            {
                return;
            }
            float height = attribute.Height;
            Font baseFont = attribute.Font;
            Vector3 windowPoint = GLRender.ProjectToWindow(viewport, position.ToDouble());
            Vector3 up = GLRender.UnprojectPoint(viewport, windowPoint + new Vector3(0, 1, 0)) - position.ToDouble();
            Vector3 upUnit = up.Unit();
            Vector3 right = GLRender.UnprojectPoint(viewport, windowPoint + new Vector3(1, 0, 0)) - position.ToDouble();
            Vector3 rightUnit = right.Unit();
            Vector3 normal = upUnit & rightUnit;
            Vector3 normalUnit = normal.Unit();
            Vector3 top = GLRender.ProjectToWindow(viewport, position.ToDouble() + (upUnit * (double)height));
            // The pixel height found here decides whether the label is drawn, and it also sets the
            // font size used both for wrapping and for drawing.
            int pixelHeight = (int)Math.Round((top - windowPoint).Mag(), 0);
            if (pixelHeight < viewport.MinLabelHeight)
            {
                return;
            }
            if (pixelHeight > viewport.MaxLabelHeight)
            {
                return;
            }
            string[] lines;
            if (this.SplitLines)
            {
                lines = text.Split(new char[] { '\n' }, StringSplitOptions.None);
            }
            else
            {
                lines = new string[] { text };
            }
            // Wrapping runs after the newline split, so each source line is wrapped on its own.
            // Blank lines are dropped by WrapLines here.
            lines = this.WrapLines(lines, viewport, attribute, pixelHeight);
            int lineCount = lines.Length;
            Font font = new Font(baseFont.FontFamily, pixelHeight, baseFont.Style);
            TextMeasure measure = new TextMeasure(viewport, font);
            GLRender.PushAttributesAndMatrix();
            Transformer3 orientation;
            if (attribute.FacingFront)
            {
                float[] values = new float[16];
                GlApi.PushMatrix();
                GlApi.GetFloatv(GlApi.MODELVIEW_MATRIX, values);
                GlApi.PopMatrix();
                Matrix4f modelView = new Matrix4f(values);
                Vector3f origin = new Vector3f(0, 0, 0);
                Vector3f transformedOrigin = Matrix4f.Transform(modelView, origin);
                Vector3f xAxis = new Vector3f(1, 0, 0);
                xAxis = Matrix4f.Transform(modelView, xAxis);
                Vector3f yAxis = new Vector3f(0, 1, 0);
                yAxis = Matrix4f.Transform(modelView, yAxis);
                xAxis -= transformedOrigin;
                yAxis -= transformedOrigin;
                xAxis = xAxis.Unit();
                yAxis = yAxis.Unit();
                orientation = new Transformer3(new Vector3(0, 0, 0), xAxis.ToDouble(), yAxis.ToDouble());
            }
            else
            {
                orientation = new Transformer3(new Vector3(0, 0, 0), attribute.XAxis.ToDouble(), attribute.YAxis.ToDouble());
            }

            float lineHeight = height;
            // Block height follows the wrapped line count. For example, text that wraps from 2
            // lines into 4 at Height 1 and spacing 0.5 gives 4 * 1.5 - 0.5 = 5.5 world units.
            float blockHeight = (lineHeight * lineCount) * (1 + attribute.LineSpacing) - lineHeight * attribute.LineSpacing;
            float maxWidth = 0f;
            float lineWidth = 0f;
            for (int line = 0; line < lineCount; line++)
            {
                lineWidth = (float)QuadWidth(measure, lines[line], height);
                maxWidth = Math.Max(maxWidth, lineWidth);
            }
            GlApi.PushMatrix();
            GlApi.MultMatrixd(transform.ToArray());
            GlApi.Translated(position.X, position.Y, position.Z);
            Matrix4 rotation = orientation.ToMatrix4();
            if (attribute.FacingFront)
            {
                rotation = rotation.Inverse();
            }
            GlApi.MultMatrixd(rotation.ToArray());

            switch (attribute.HorizontalAlignment)
            {
                case TextHorizontalAlignment.Right:
                    GlApi.Translatef(-(float)maxWidth * attribute.WidthFactor, 0f, 0f);
                    break;
                case TextHorizontalAlignment.Center:
                    GlApi.Translatef(-(float)(maxWidth * attribute.WidthFactor * 0.5f), 0f, 0f);
                    break;
                case TextHorizontalAlignment.Left:
                    break;
            }
            switch (attribute.VerticalAlignment)
            {
                case TextVerticalAlignment.Top:
                    GlApi.Translatef(0f, -lineHeight, 0f);
                    break;
                case TextVerticalAlignment.Middle:
                    GlApi.Translatef(0f, (blockHeight * 0.5f) - lineHeight, 0f);
                    break;
                case TextVerticalAlignment.Bottom:
                    GlApi.Translatef(0f, blockHeight - lineHeight, 0f);
                    break;
            }
            for (int line = 0; line < lineCount; line++)
            {
                text = lines[line];
                double quadWidth = QuadWidth(measure, text, height);
                Vector3 corner0 = Vector3.Zero;
                Vector3 corner1 = new Vector3(quadWidth, 0, 0);
                Vector3 corner2 = new Vector3(quadWidth, height, 0);
                Vector3 corner3 = new Vector3(0, height, 0);
                corner0.Z = corner1.Z = corner2.Z = corner3.Z = 0.0001f;

                // The bitmap width comes from this wrapped piece alone, so a short piece gets a
                // narrow bitmap and a narrow quad.
                Bitmap bitmap = new System.Drawing.Bitmap((int)measure.GetStringWidth(text), measure.LineHeight + measure.LineHeight / 3, PixelFormat.Format32bppArgb);
                SolidBrush brush = new SolidBrush(attribute.Color);
                Graphics graphics = Graphics.FromImage(bitmap);
                try
                {
                    graphics.Clear(Color.FromArgb(0, Color.White));
                    graphics.DrawString(text, font, brush, new PointF(0f, 0f));
                }
                finally
                {
                    if (graphics != null)
                    {
                        graphics.Dispose();
                    }
                }
                brush.Dispose();
                Texture texture = new Texture();
                bool updated = texture.UpdatePixels(bitmap);
                GlApi.Disable(GlApi.CULL_FACE);
                GlApi.Enable(GlApi.TEXTURE_2D);
                bool valid = texture.Validate();
                GLRender.BindTexture(0, texture.ID);
                GlApi.Enable(GlApi.BLEND);
                GlApi.BlendFunc(GlApi.SRC_ALPHA, GlApi.ONE_MINUS_SRC_ALPHA);
                GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetFill, true);
                if (line > 0)
                {
                    // Wrapped pieces step down exactly like source lines, since after wrapping
                    // they are no longer told apart.
                    GlApi.Translatef(0f, -(lineHeight * attribute.LineSpacing + lineHeight), 0f);
                }
                GlApi.PushMatrix();
                GlApi.Scalef(attribute.WidthFactor, 1f, 1f);
                double depth = ((double)attribute.Thickness / 2.0);
                GlApi.Begin(GlApi.QUADS);
                GlApi.Color4f(1f, 1f, 1f, 1f);
                GlApi.TexCoord2d(0, 0);
                GlApi.Vertex3d(corner0.X, corner0.Y, corner0.Z + depth);
                GlApi.Color4f(1f, 1f, 1f, 1f);
                GlApi.TexCoord2d(1, 0);
                GlApi.Vertex3d(corner1.X, corner1.Y, corner1.Z + depth);
                GlApi.Color4f(1f, 1f, 1f, 1f);
                GlApi.TexCoord2d(1, 1);
                GlApi.Vertex3d(corner2.X, corner2.Y, corner2.Z + depth);
                GlApi.Color4f(1f, 1f, 1f, 1f);
                GlApi.TexCoord2d(0, 1);
                GlApi.Vertex3d(corner3.X, corner3.Y, corner3.Z + depth);
                GlApi.End();
                GlApi.PopMatrix();
                GlApi.Disable(GlApi.TEXTURE_2D);
                GlApi.Disable(GlApi.BLEND);
                GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, true);
                texture.Dispose();
                texture = null;
                bitmap.Dispose();
            }
            GLRender.PopMatrixState();
            GLRender.PopAttributesAndMatrix();
        }
        /// <summary>
        /// Splits lines greedily so that no emitted piece is wider than attribute.MaxLineWidth, measured at
        /// the font's pixel size and scaled back to label units by Height / line height *
        /// WidthFactor. Pieces are broken between characters, not at word boundaries. A source line
        /// with no characters adds no entry, so blank lines between paragraphs are dropped.
        /// </summary>
        internal string[] WrapLines(String[] lines, Viewport viewport, TextAttribute attribute, float size)
        {
            List<string> result = new List<string>();
            // The font is built at the caller's size, which RenderBitmapLabel passes as the
            // measured pixel height.
            Font font = new Font(attribute.Font.FontFamily, size, attribute.Font.Style);
            TextMeasure measure = new TextMeasure(viewport, font);
            float width = 0f;
            // This converts measured pixel widths into the same units as attribute.MaxLineWidth. For
            // example, Height 2, line height 20 px and WidthFactor 1 give a factor of 0.1, so a
            // 150 px run counts as 15 units.
            float factor = attribute.Height / measure.LineHeight * attribute.WidthFactor;
            // current is reset to empty at the end of each source line, so a piece never runs on
            // into the next line.
            string current = "";
            for (int line = 0; line < lines.Length; line++)
            {
                for (int ch = 0; ch < lines[line].Length; ch++)
                {
                    string character = lines[line][ch].ToString();
                    current = current + character;
                    // The whole piece is measured again after each character, so measuring cost
                    // grows with piece length. For example, with a limit of 10, a factor of 0.1
                    // and characters 40 px wide, "abc" measures 12. That emits "ab" and starts the
                    // next piece with "c", and "cd" is emitted when the line ends.
                    width = measure.GetStringWidth(current) * factor;
                    // When the new character pushes the width over the limit, the text before it
                    // is emitted and that character starts the next piece. A single character
                    // wider than the limit therefore still gets a line of its own.
                    if (width > attribute.MaxLineWidth && current.Length > 1)
                    {
                        result.Add(current.Remove(current.Length - 1));
                        current = character;
                    }
                    // The last character of a source line always ends the current piece, so
                    // wrapping never joins text across a line break.
                    if (ch == lines[line].Length - 1)
                    {
                        result.Add(current);
                        current = "";
                    }
                }
            }
            // An input of only empty lines returns an empty array, which gives a line count of
            // zero in the caller.
            return result.ToArray();
        }
        /// <summary>
        /// Clears every group list along with the shared arrays, which keeps the stored indices
        /// consistent.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            // The polygon style is reset along with the labels, so a cleared instance also loses
            // its fill and wireframe settings.
            this.PolygonStyle.Clear();
            // Colors is not cleared here. The next pick pass rebuilds it from the now empty
            // groups.
            this.FrontMostAttributes.Clear();
            this.FrontMostIndices.Clear();
            this.PolygonAttributes.Clear();
            this.PolygonIndices.Clear();
            this.BitmapAttributes.Clear();
            this.BitmapIndices.Clear();
            this.TransformedBitmapAttributes.Clear();
            this.TransformedBitmapIndices.Clear();
            this.Positions.Clear();
            this.LabelTexts.Clear();
            this.Transforms.Clear();
        }
        public override void Copy(Interfaces.IObject source)
        {
            // This override copies only the polygon style. Labels, groups and transforms are left
            // as they are.
            base.Copy(source);
            // The source is expected to be a DisplayLabelsExt or a DisplayLabels. Any other type
            // leaves labels null.
            DisplayLabelsExt extLabels = source as DisplayLabelsExt;
            if (extLabels != null)
            {
                this.PolygonStyle.Copy(extLabels.PolygonStyle);
                return;
            }
            // A DisplayLabels source supplies its own PolygonStyle, which is copied into this
            // instance's style object.
            DisplayLabels labels = source as DisplayLabels;
            this.PolygonStyle.Copy(labels.PolygonStyle);
        }
        /// <summary>
        /// Only the base data and the polygon style are written. Save and Restore must use the same
        /// block id and tag, and read in the same order.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock block = new SaveBlock(bw, 3025, "Label.N:heur");
            // The style is written between the block header and its footer. Restore reads it back
            // at the same point, so the two must change together.
            this.PolygonStyle.Save(bw);
            block.SaveFooter(bw);
        }
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock block = new RestoreBlock(br, 3025, "Label.N:heur");
            this.PolygonStyle.Restore(br);
            block.RestoreFooter(br);
        }
        internal override Vector3[] GetGeometryPoints()
        {
            // Positions come back as double-precision copies in storage order, with neither
            // per-label Transforms nor the world transform applied.
            Vector3[] points = new Vector3[Positions.Count];
            int i = 0;
            while (i < Positions.Count)
            {
                points[i] = Positions.Array[i].ToDouble();
                i = i + 1;
            }
            return points;
        }
        /// <summary>
        /// For a pick pass, gives every label the pick id pickId plus its index, stored in Colors
        /// in group order: front-most, bitmap, transformed-bitmap, then polygon. Returns the next
        /// free id; a normal pass, with pickId 0, is returned unchanged.
        /// </summary>
        internal uint AssignPickColors(Viewport viewport, uint pickId)
        {
            if (pickId == 0)
            {
                return pickId;
            }
            // The group order here must match the offsets DrawSelf and RenderTransformedLabels
            // compute: front-most, bitmap, transformed-bitmap, polygon.
            List<int>[] groups = { this.FrontMostIndices, this.BitmapIndices, this.TransformedBitmapIndices, this.PolygonIndices };
            int count = 0;
            foreach (List<int> group in groups)
            {
                count += group.Count;
            }
            // A new array is built on every pick pass, sized to the labels that belong to a group.
            this.Colors = new RGBA[count];
            int slot = 0;
            foreach (List<int> group in groups)
            {
                foreach (int index in group)
                {
                    // The id is based on the label's storage index, not its slot. For example, if
                    // a bitmap label was added first and a front-most one second, slot 0 gets
                    // pickId + 1 and slot 1 gets pickId + 0.
                    this.Colors[slot++] = new RGBA(pickId + (uint)index);
                }
            }
            // The next id skips nObject ids, which covers every storage index, including labels in
            // no group.
            return pickId + (uint)this.nObject;
        }

        /// <summary>
        /// The object count is the number of stored labels. DrawSelf and DrawPickable return at
        /// once when it is zero.
        /// </summary>
        public override int nObject
        {
            get
            {
                // Positions gains exactly one entry per AddText call, so this count equals the
                // number of labels added since the last Clear.
                return Positions.Count;
            }
        }
        internal PolygonAttribute Polygon
        {
            get
            {
                return PolygonStyle;
            }
            set
            {
                // The setter stores the given object itself, so later changes a caller makes to it
                // affect how polygon labels draw.
                PolygonStyle = value;
            }
        }
        internal string[] Texts
        {
            get
            {
                return LabelTexts.Value;
            }
        }
        /// <summary>
        /// Writes each front-most, bitmap and polygon label as a DXF text entity at its world
        /// position. Transformed-bitmap labels are not written.
        /// </summary>
        public override void WriteDXF(System.IO.TextWriter tw)
        {
            // Positions go through the entity's world transform. Per-label Transforms are not
            // applied to the exported points.
            Matrix4 worldTransform = this.GetWorldTransform();
            int i = 0;
            int index;
            while (i < this.FrontMostAttributes.Count)
            {
                index = this.FrontMostIndices[i];
                // The text size written is the attribute font's Size, in that font's own unit,
                // rather than the label's world Height.
                DXFExporter.WriteTextEntity(this.LabelTexts.Array[index], worldTransform.TransformCoordinate(this.Positions.Array[index].ToDouble()).ToFloat(), this.FrontMostAttributes[i].Color, this.FrontMostAttributes[i].Font.Size, Name, tw);
                i = i + 1;
            }
            int j = 0;
            int bitmapIndex;
            while (j < this.BitmapAttributes.Count)
            {
                bitmapIndex = this.BitmapIndices[j];
                DXFExporter.WriteTextEntity(this.LabelTexts.Array[bitmapIndex], worldTransform.TransformCoordinate(this.Positions.Array[bitmapIndex].ToDouble()).ToFloat(), this.BitmapAttributes[j].Color, this.BitmapAttributes[j].Font.Size, Name, tw);
                j = j + 1;
            }
            int k = 0;
            int polygonIndex;
            while (k < this.PolygonAttributes.Count)
            {
                polygonIndex = this.PolygonIndices[k];
                // Polygon labels are exported as plain text entities at their anchors, the same
                // way as the front-most and bitmap groups.
                DXFExporter.WriteTextEntity(this.LabelTexts.Array[polygonIndex], worldTransform.TransformCoordinate(this.Positions.Array[polygonIndex].ToDouble()).ToFloat(), this.PolygonAttributes[k].Color, this.PolygonAttributes[k].Font.Size, Name, tw);
                k = k + 1;
            }
        }
    }
}
