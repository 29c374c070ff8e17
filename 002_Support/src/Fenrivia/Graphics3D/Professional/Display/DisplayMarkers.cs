using System;
using System.Drawing;
using Fenrivia.Graphics3D.Base;

// Disable the warning for hiding inherited member since we do it deliberately
#pragma warning disable 0108

namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// Defines the display properties of a set of markers in the 3D space.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Each marker has its own Position, Scaler (Size), Index (Type) and 
    /// Value (Amount). The Scaler is used to scale the entire marker while 
    /// the Size of each marker could vary from other. Where the Index might 
    /// be used as the classification of all markers or used to map the color
    /// of the given marker and the value is the main data associated with it.
    /// The Value could be used to specify contours and to specify the color
    /// of the given marker.
    /// </para>
    /// </remarks>
    public class DisplayMarkers : DisplayPointsWithColorTable
        , Fenrivia.Graphics3D.Interfaces.IContourable
        , System.IDisposable
    {
        internal const uint Revision = 0;
        internal Marker3dAttribute markerAttribute;
        internal ScaleAttribute scaleAttribute;
        internal Contour contour;
        internal bool contourChanged;
        internal bool useContourFlag;
        internal bool useIndexFlag;
        internal bool sketchEnabled;
        internal colorBy colorMode;
        internal sketchMode sketchSetting;
        internal DArray<float> values;
        internal DArray<float> sizes;
        internal DArray<int> indices;
        internal bool scaleByValueFlag;

        public DisplayMarkers(bool useAliasColor)
            : base(useAliasColor)
        {
            this.markerAttribute = new Marker3dAttribute();
            this.scaleAttribute = new ScaleAttribute();
            this.contour = new Contour();
            this.contourChanged = false;
            this.sketchSetting = sketchMode.Normal;
            this.values = new DArray<float>();
            this.sizes = new DArray<float>();
            this.indices = new DArray<int>();
            this.useContourFlag = false;
            this.useIndexFlag = true;
            this.sketchEnabled = true;
            this.colorMode = colorBy.Uniform;

            this.markerAttribute.PropertyValueChanged += TriggersRenderEvent;
            this.scaleAttribute.PropertyValueChanged += TriggersRenderEvent;
            this.contour.PropertyValueChanged += TriggersRenderEvent;
        }

        internal static int sketchThreshold = 50000;
        /// <summary>
        /// Every marker adds one entry to each of sizes, values, indices and colours, so entry i in
        /// each matches vertex i. The contour range is widened by each value added.
        /// </summary>
        public void AddMarker(Vector3 pos, double size, int index, double value, int id, Color color)
        {
            this.AddPoint(pos, index);
            this.contour.UpdateRange(value);
            this.sizes.Add((float)size);
            this.values.Add((float)value);
            indices.Add(id);
            // Color.Empty is stored as it stands for the overloads that take no colour; it is only
            // drawn in MultiColors mode.
            this.ColorData.Add(new RGBA(color));
            this.ColorsDirty = true;
        }

        public void AddMarker(Vector3 pos)
        {
            this.AddMarker(pos, 1.0, 0, 0.0, 0, Color.Empty);
        }

        public void AddMarker(Vector3 pos, double size, int index, double value)
        {
            this.AddMarker(pos, size, index, value, 0, Color.Empty);
        }

        public void AddMarker(Vector3 pos, double size, double value)
        {
            this.AddMarker(pos, size, 0, value, 0, Color.Empty);
        }

        public void AddMarker(Vector3 pos, double size, int index)
        {
            this.AddMarker(pos, size, index, 0.0, 0, Color.Empty);
        }

        public void AddMarker(Vector3 pos, double size)
        {
            this.AddMarker(pos, size, 0, 0.0, 0, Color.Empty);
        }

        public void AddMarker(Vector3 pos, double size, Color color)
        {
            this.AddMarker(pos, size, 0, 0.0, 0, color);
        }

        /// <summary>
        /// MultiColors keeps the colours stored per marker and only sets their alpha. Every other
        /// mode rebuilds the colour list from scratch, one entry per vertex.
        /// </summary>
        internal override void ApplyColors(byte colorIndex)
        {
            if (this.colorMode == colorBy.MultiColors)
            {
                this.SetAlpha(colorIndex);
                this.ColorsPending = true;
            }
            else
            {
                this.ClearColors();
                // Uniform mode keeps this attribute colour for every marker, since its case leaves
                // the colour unchanged.
                Color color = this.markerAttribute.Color;
                for (int i = 0; i < this.VertexCount; i++)
                {
                    switch (this.ColorBy)
                    {
                        case colorBy.Value:
                            color = this.contour.GetColor(this.GetValue(i));
                            break;
                        case colorBy.Index:
                            color = this.ColorTable.FindOrCreateColor(this.GetColorIndex((uint)i));
                            break;
                        case colorBy.Uniform:
                            break;
                        case colorBy.MultiColors:
                            break;
                    }
                    this.AddColors(color, colorIndex);
                }
                this.ColorsPending = true;
            }
        }
        internal double GetValue(int index) { return this.values.Value[index]; }
        internal double GetSize(int index) { return this.sizes.Value[index]; }
        internal Vector3 GetPosition(int index) { return this.GetVertex(index); }
        internal int GetIndex(int index) { return this.indices.Value[index]; }

        /// <summary>
        /// With no vertices nothing is drawn and the display list counter comes back unchanged.
        /// </summary>
        internal override uint Render(Viewport viewer, byte colorIndex, uint nextDisplayList, bool isPicking)
        {
            if (this.VertexCount == 0) { return nextDisplayList; }
            // When scaling by value, the scale is worked out from the contour's largest value, so
            // marker sizes follow the data range.
            if (this.scaleByValueFlag)
            {
                this.scaleAttribute.ApplyScale(this.contour.MaxValue, viewer.ModelReferenceSize);
            }
            else
            {
                this.scaleAttribute.ApplyScale(1.0, viewer.ModelReferenceSize);
            }
            double scale = this.scaleAttribute.Scale;
            // A change of colour level forces the colours to be rebuilt.
            if (this.currentLevel != colorIndex) { this.ColorsPending = false; }
            if (!this.ColorsPending) { this.ApplyColors(colorIndex); }
            bool useSketchMode = viewer.UseSketchMode;
            switch (this.SketchMode)
            {
                case sketchMode.Never: useSketchMode = false; break;
                // Auto only sketches above the shared limit, so with the default of 50000 a set of
                // 50000 markers is still drawn as full shapes.
                case sketchMode.Auto: useSketchMode &= VertexCount > sketchThreshold; break;
                case sketchMode.Normal: break;
            }
            // Point markers always go through the plain point path, whatever the sketch setting.
            if (this.markerAttribute.Type == Marker3dAttribute.markerType.PointMarker)
            {
                useSketchMode = false;
            }

            if (useSketchMode)
            {
                global::Graphics3D.OpenGL.GLRender.SetCapabilityEnabled(global::Graphics3D.OpenGL.GLRender.Capability.PointSmooth, true);
                this.PointAttribute.Size = this.markerAttribute.PointSize;
                return base.Render(viewer, colorIndex, nextDisplayList, isPicking);
            }
            global::Graphics3D.OpenGL.GLRender.SetCapabilityEnabled(global::Graphics3D.OpenGL.GLRender.Capability.Lighting, true);
            for (int m = 0; m < this.VertexCount; m++)
            {
                Vector3 centroid = this.GetVertexFloat(m).ToDouble();
                double size = this.GetSize(m) * scale;
                // While picking, each marker takes the next display list number as its colour, so
                // the count rises by one per marker. Otherwise the marker's own colour is used.
                if (nextDisplayList > 0)
                {
                    global::Graphics3D.OpenGL.GLRender.SetColorPacked(nextDisplayList++);
                }
                else
                {
                    global::Graphics3D.OpenGL.GLRender.SetColor(this.GetRgba(m));
                }
                this.markerAttribute.DrawMarker(viewer, centroid, size);
            }
            return nextDisplayList;
        }

        internal override uint RenderSelection(Viewport viewer, uint nextDisplayList)
        {
            bool nativeDraw = false;
            if (this.markerAttribute.Type == Marker3dAttribute.markerType.PointMarker)
            {
                nativeDraw = true;
            }
            if (nativeDraw)
            {
                global::Graphics3D.OpenGL.GLRender.SetCapabilityEnabled(global::Graphics3D.OpenGL.GLRender.Capability.PointSmooth, true);
                return base.RenderSelection(viewer, nextDisplayList);
            }

            // The whole set shares one pick colour here, so the counter rises by only one whatever
            // the number of markers.
            if (nextDisplayList > 0)
                global::Graphics3D.OpenGL.GLRender.SetColorPacked(nextDisplayList);
            nextDisplayList++;
            if (this.scaleByValueFlag)
            {
                this.scaleAttribute.ApplyScale(this.contour.MaxValue, viewer.ModelReferenceSize);
            }
            else
            {
                this.scaleAttribute.ApplyScale(1.0, viewer.ModelReferenceSize);
            }
            double scale = this.scaleAttribute.Scale;
            global::Graphics3D.OpenGL.GLRender.SetCapabilityEnabled(global::Graphics3D.OpenGL.GLRender.Capability.Lighting, true);
            for (int m = 0; m < this.VertexCount; m++)
            {
                Vector3 centroid = this.GetVertexFloat(m).ToDouble();
                double size = this.GetSize(m) * scale;
                this.markerAttribute.DrawMarker(viewer, centroid, size);
            }
            return nextDisplayList;
        }

        /// <summary>
        /// Unhooks the same three handlers the constructor attached, so the attributes stop raising
        /// render events for this instance.
        /// </summary>
        public virtual void Dispose()
        {
            this.contour.Dispose();
            this.markerAttribute.PropertyValueChanged -= TriggersRenderEvent;
            this.scaleAttribute.PropertyValueChanged -= TriggersRenderEvent;
            this.contour.PropertyValueChanged -= TriggersRenderEvent;
        }

        public override void Clear()
        {
            base.Clear();
            this.contour.Clear();
            this.markerAttribute.Clear();
            this.scaleAttribute.Clear();
            this.sizes.Clear();
            // The values and indices lists are checked for null but sizes is not.
            if (this.values != null)
                this.values.Clear();
            if (this.indices != null)
                this.indices.Clear();
        }

        /// <summary>
        /// The source must be a DisplayMarkers, or the cast throws. Sizes, values and indices are
        /// not copied here.
        /// </summary>
        public override void Copy(Interfaces.IObject source)
        {
            base.Copy(source);
            DisplayMarkers d = (DisplayMarkers)source;
            this.markerAttribute.Copy(d.markerAttribute);
            this.contour.Copy(d.contour);
            this.scaleAttribute.Copy(d.scaleAttribute);
            this.ColorBy = d.ColorBy;
        }

        /// <summary>
        /// The block is written in the order scale, marker, contour, colour mode, and Restore must
        /// read it back in the same order under the same block id 27.
        /// </summary>
        public override void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock h = new SaveBlock(bw, 27, global::Support.Graphics3DManifestLoaderAlt.hyh(96994));
            this.scaleAttribute.Save(bw);
            this.markerAttribute.Save(bw);
            this.contour.Save(bw);
            bw.Write((int)this.ColorBy);
            h.SaveFooter(bw);
        }

        public override void Restore(System.IO.BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock h = new RestoreBlock(br, 27, global::Support.Graphics3DManifestLoaderAlt.hyh(96994));
            this.scaleAttribute.Restore(br);
            this.markerAttribute.Restore(br);
            this.contour.Restore(br);
            // The colour mode is set through the property, which marks the colours dirty and
            // raises a render event when it changes.
            this.ColorBy = (colorBy)br.ReadInt32();
            h.RestoreFooter(br);
        }

        /// <summary>
        /// Gets or sets a flag indicating to use the value to calculate contours.
        /// </summary>
        public bool UseContour
        {
            get { return this.useContourFlag; }
            set
            {
                this.useContourFlag = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating to use the index to map the color table.
        /// </summary>
        public bool UseIndex
        {
            get { return this.useIndexFlag; }
            set
            {
                this.useIndexFlag = value;
            }
        }

        internal bool SketchEnabled
        {
            get { return this.sketchEnabled; }
            set
            {
                this.sketchEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the color type to paint the markers.
        /// </summary>
        public colorBy ColorBy
        {
            get { return this.colorMode; }
            set
            {
                if (this.ColorBy == value) { return; }
                this.colorMode = value;
                this.ColorsDirty = true;
                this.TriggersRenderEvent(this, null);
            }
        }

        /// <summary>
        /// Gets or sets the draw mode of the markers.
        /// </summary>
        /// <remarks>
        /// When sketch mode is not used, markers are drawn as 
        /// three-dimensional native shapes.
        /// </remarks>
        public sketchMode SketchMode
        {
            get { return this.sketchSetting; }
            set
            {
                if (this.SketchMode == value) { return; }
                this.sketchSetting = value;
                this.TriggersRenderEvent(this, null);
            }
        }

        /// <summary>
        /// The handler moves to the new attribute so only the current one raises render events. A
        /// null value throws when it is hooked up.
        /// </summary>
        public Marker3dAttribute MarkerAttribute
        {
            get { return markerAttribute; }
            set
            {
                if (this.markerAttribute == value) { return; }
                this.markerAttribute.PropertyValueChanged -= TriggersRenderEvent;
                this.markerAttribute = value;
                this.markerAttribute.PropertyValueChanged += TriggersRenderEvent;
            }
        }

        public System.Drawing.Color Color
        {
            get { return this.markerAttribute.Color; }
            set
            {
                if (this.markerAttribute.Color == value) { return; }
                this.markerAttribute.Color = value;
                // Only Uniform mode paints with this colour, so the other modes skip the rebuild.
                if (this.colorMode != colorBy.Uniform) { return; }
                this.ColorsDirty = true;
            }
        }

        public Contour Contour
        {
            get { return this.contour; }
            set
            {
                // The old contour is unhooked only if it exists, but the new one must not be null.
                // The change is recorded in contourChanged.
                if (this.contour == value) { return; }
                if (this.contour != null)
                    this.contour.PropertyValueChanged -= TriggersRenderEvent;
                this.contour = value;
                this.contour.PropertyValueChanged += TriggersRenderEvent;
                this.contourChanged = true;
            }
        }

        internal bool ContourChanged
        {
            get { return this.contourChanged; }
        }

        /// <summary>
        /// Turning this off always falls back to Uniform, whatever mode was in use before Value.
        /// </summary>
        public bool ShowContour
        {
            get { return (this.colorMode == colorBy.Value); }
            set
            {
                if (value && this.colorMode == colorBy.Value) { return; }
                if (!value && this.colorMode != colorBy.Value) { return; }
                // Unlike ColorBy, this setter raises no render event.
                if (value) { this.colorMode = colorBy.Value; }
                else { this.colorMode = colorBy.Uniform; }
                this.ColorsDirty = true;
            }
        }

        public ScaleAttribute ScaleAttribute
        {
            get { return scaleAttribute; }
        }

        /// <summary>
        /// The limit is static, so setting it on one instance changes the Auto threshold for every
        /// marker set.
        /// </summary>
        public int SketchLimit
        {
            get { return DisplayMarkers.sketchThreshold; }
            set { sketchThreshold = value; }
        }

        public bool ScaleByValue
        {
            get { return this.scaleByValueFlag; }
            set
            {
                if (this.scaleByValueFlag == value) { return; }
                this.scaleByValueFlag = value;
                this.TriggersRenderEvent(this, null);
            }
        }

        public enum colorBy
        {
            Value, Index, Uniform, MultiColors,
            /// <summary>
            /// Each marker keeps the colour stored with it, as MultiColors.
            /// </summary>
            PER_FACE_COLORING = MultiColors
        }

        public enum sketchMode
        {
            Normal, Auto, Never
        }
    }
}
