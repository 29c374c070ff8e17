/*
 * Extends the line display with one scalar value per vertex, which is mapped through a Contour's
 * range into normalized scalars used with the contour's bound 1D texture. Values, colors and the
 * contour range grow together as vertices are added. Scalars are rebuilt lazily: contourValid is
 * cleared by initialization, contour changes and Clear, and RebuildContourColors recomputes them
 * on the next DrawSelf. Alpha comes from the layer byte passed to DrawSelf and is written into
 * every color only when it changes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms;
using Float32 = System.Single;
using System.Drawing;
using System.Xml.Serialization;
using Graphics3D.OpenGL;
namespace Fenrivia.Graphics3D.Professional.Display {  
    using Base;
    using Interfaces;
    using GLRender = global::Graphics3D.OpenGL.GLRender;
    public class DisplayLinesWithContour :
        DisplayBaseLines, IContourable {
        #region Fields (6) 

        internal static int ContourCounter;

        /// <summary>
        /// Contour that supplies the value range, interval count, colors and the texture bound
        /// while drawing.
        /// </summary>
        internal Contour activeContour;
        /// <summary>
        /// Holds one value per vertex, in vertex order.
        /// </summary>
        internal DArray<float> contourValues;
        /// <summary>
        /// True while the scalars match contourValues and the current contour range.
        /// </summary>
        internal bool contourValid;
        internal byte alphaLevel;
        /// <summary>
        /// Only an owned contour is cleared by Clear; a contour passed to SetContour is left
        /// intact.
        /// </summary>
        internal bool ownsContour;


        #endregion Fields 

        #region Constructors (1) 

        public DisplayLinesWithContour() {
            activeContour = new Contour();
            activeContour.PropertyValueChanged += this.OnContourPropertyChanged;
            ownsContour = true;

            contourValues = new DArray<float>();
            
            ColorsDirty = false;
            alphaLevel = 255;
            contourValid = false;
            this.LineAttribute.UseLineColor = false;

            SetFlags((ushort)ColorMapping.DiscreteContourColors);

        }

        #endregion Constructors 

        #region Methods (12) 

        // Public Methods (5) 

        public override void Initialize(Viewport viewer) {
            base.Initialize(viewer);
            // Forces the scalars to be rebuilt on the next draw.
            contourValid = false;
        }
        internal override void InitializeTree(Viewport viewer) {
            base.InitializeTree(viewer);
            contourValid = false;
        }
        /// <summary>
        /// Adding Vertex with Colorvalue
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="value"></param>
        public virtual void AddVertex(Vector3 pos,double value) {
            // Each vertex also adds a white color and widens the contour range to include its
            // value.
            base.AddVertex(pos);
            contourValues.Add((float)value);
            AddColor(Color.White);
            activeContour.UpdateRange(value);
        }
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames")]
        public override void AddVertex(Vector3 vertex) {
            // A vertex without a value is stored with 0.0, which also widens the range to include
            // 0.
            AddVertex(vertex,0.0);
        }
        public virtual int MarkLine() {
            // Calls DisplayBaseLines.MarkObject, so closing a line also switches drawing to one
            // primitive per line.
            return base.MarkObject();
        }
        /// <summary>
        /// Attaches a shared contour, which must not be null; it is marked as not owned so Clear
        /// will not wipe it, and the old contour stops notifying this object.
        /// </summary>
        public void SetContour(Contour contour) {
            if (activeContour == contour)
                return;

            if (activeContour != null) {
                activeContour.PropertyValueChanged -= OnContourPropertyChanged;
            }

            // now set the contour fields
            activeContour = contour;
            activeContour.PropertyValueChanged += this.OnContourPropertyChanged;
            ownsContour = false;
            ResetColorState();
        }
        public Contour GetContour() {
            return activeContour;
        }


        // Internal Methods (5) 

        internal void OnContourPropertyChanged(object sender, EventArgs e) {
            ResetColorState();
        }
        /// <summary>
        /// Both flags false makes the next DrawSelf reapply alpha and rebuild scalars.
        /// </summary>
        internal void ResetColorState() {
            ColorsDirty = false;
            contourValid = false;
        }
        internal void ApplyAlpha(byte alpha) {
            // ColorsDirty true here means the current alpha is already applied, so the same alpha
            // on later draws returns early.
            if (alpha != alphaLevel)
                ColorsDirty = false;

            if (ColorsDirty)
                return;
            alphaLevel = alpha;

            for (int i = 0; i < ColorData.Count; i++) {
                    ColorData.Array[i].A = alpha;
            }
            
            ColorsDirty = true;
            // Clearing BufferValid makes the changed colors be sent again.
            BufferValid = false;
        }

        // Private Methods (1) 

        internal double NormalizeContourValue(double val_) {
            // Maps a value to [0, 1] over the contour range, then scales and offsets it. With
            // range (0, 10), value 5, GetIntervals 5 and ColorCount 10, this gives
            // 0.5*0.5+0.0001=0.2501. A flat range maps values below it to 0, above it to 1 and
            // inside it to 0.5; without a contour the result is 0.
            if (activeContour != null) {

                Vector2 range = activeContour.GetRangeBounds();
                double deltaVal = range.Y - range.X;

                double fDepth;
                if (deltaVal > 0.0) {
                    fDepth = (val_ - range.X) / deltaVal;
                } else {
                    if (val_ < range.X) {
                        fDepth = 0.0;
                    } else if (val_ > range.Y) {
                        fDepth = 1.0;
                    } else {
                        fDepth = 0.5;
                    }
                }

                // Make the depth CoordinateRange sufficiently high for higher numbers of contour bands.
                fDepth *= activeContour.GetIntervals() / (double)activeContour.ColorCount;
                // Ensure all values have SOME depth
                fDepth += 0.001 / activeContour.ColorCount;


                return fDepth;
            }
            return 0.0;
        }

        internal void RebuildContourColors() {
            if (contourValid)
                return;

            // Rebuilds one scalar per stored value, in vertex order; does nothing while
            // contourValid holds.
            ClearScalars();
            for (int i = 0; i < contourValues.Count; i++) {
                AddScalar(NormalizeContourValue(contourValues.Array[i]));
            }
            contourValid = true;
        }


        // Internal Methods (1) 

        internal override UInt32 DrawSelf(Viewport viewer, byte layer, uint objectName, bool highlight) {

            // The layer byte is used as the alpha, and colors and scalars are brought up to date
            // before the base draw.
            ApplyAlpha(layer);
            RebuildContourColors();

            // The contour texture is bound only in the objectName 0 pass.
            if (objectName == 0)
                GLRender.BindTexture(1, activeContour.GlListValue);

            return base.DrawSelf(viewer, layer, objectName, highlight);
        }


        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public double GetContourValue(Vector3 pos, int localObj) {
            // Returns 1e32 when the line index is past the last line or the line has fewer than
            // two vertices.
            return InterpolateContourValue(localObj, contourValues, pos);
        }
        /// <summary>
        /// Also drops the values and forces a rebuild; an owned contour is cleared as well.
        /// </summary>
        public override void Clear() {
            base.Clear();
            contourValues.Clear();

            ColorsDirty = false;
            contourValid = false;

            if (activeContour != null) {
                if (ownsContour) {
                    activeContour.Clear();
                }
            }
        }


        // Public Properties (2) 

        public Contour Contour {
            get {
                return activeContour;
            }
            set {
                // Unlike SetContour, this marks the new contour as owned, so Clear will clear it.
                if (activeContour == value)
                    return;


                activeContour = value;
                activeContour.PropertyValueChanged += this.OnContourPropertyChanged;
                ownsContour = true;
                ResetColorState();
            }
        }
        internal bool OwnsContour {
            get {
                return ownsContour;
            }
        }
        public bool ShowContour {
            get {
                return false;
            }
            set {
            }
        }
        #endregion Methods 
    }
}
