/*
 * Draws a screen-anchored 2D rectangle whose position and size are given as percentages of the
 * viewer. DrawSelf works out a pixel rectangle from the placement, sets the GL viewport to it, and
 * sets up an orthographic projection in that viewport's pixels. It then fills the whole rectangle
 * with a quad colored from objectName when the base draw returns a positive depth value.
 * Window-to-world conversion gives viewport-local coordinates at the entity's layer depth, with a
 * fixed +Z normal.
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
    using GlApi = global::Graphics3D.OpenGL.GlApi;
    public class DisplayEntity2D :
        DisplayEntity {
        #region Fields (3) 

		internal const uint NoFlags = 0;

        /// <summary>
        /// Pixel rectangle of the entity inside the window, recomputed from placement on every
        /// DrawSelf.
        /// </summary>
        internal Rect viewRect;
        /// <summary>
        /// Position and Size are in percent of the viewer's width and height; Layer holds the depth
        /// used for the quad.
        /// </summary>
        internal SizePosition placement = new SizePosition();

        #endregion Fields 

        #region Constructors (1) 

        public DisplayEntity2D() {
        }

        #endregion Constructors 

        #region Methods (10) 

        // Internal Methods (3) 

        internal virtual void ApplyViewport(Viewport viewer) {
            // A zero-sized rectangle defaults to half the viewer's width and height before the GL
            // viewport is set.
            if (viewRect.Width == 0.0 && viewRect.Height == 0.0) {
                viewRect.Width = viewer.Width / 2;
                viewRect.Height = viewer.Height / 2;
            }
            
            GlApi.Viewport((int)viewRect.Left, (int)viewRect.Bottom,
                               (int)viewRect.Width, (int)viewRect.Height);

        }
        /// <summary>
        /// Must run after ApplyViewport: it reads the current GL viewport so that one unit equals
        /// one pixel, with the origin at the rectangle's bottom-left corner.
        /// </summary>
        internal virtual void SetupOrthoProjection(Viewport viewer) {            
            int[] vp = new int[4];
            GlApi.GetIntegerv(GlApi.GL_VIEWPORT, vp);
            
            GlApi.MatrixMode(GlApi.GL_PROJECTION);
            GlApi.LoadIdentity();
            GlApi.Ortho(0, vp[2], 0, vp[3], viewer.GetNearPlane(), viewer.GetFarPlane());
            
            GlApi.MatrixMode(GlApi.GL_MODELVIEW);
            GlApi.LoadIdentity();
        }
        internal Vector2 ToLocalPoint(Viewport viewer, Point win) {
            Vector2 pos = GLRender.ScreenToViewportPoint(viewer, win);
            return pos;
        }
        /// <summary>
        /// Offset of the entity's rectangle from the origin of the current GL viewport.
        /// </summary>
        internal Vector2 GetViewOffset() {
            int[] vp = GLRender.GetViewportRect();
            return new Vector2(viewRect.Left - vp[0], viewRect.Bottom - vp[1]);
        }


        // Public Methods (2) 

        public override Vector3 WindowToWorld(Viewport viewer, Point win,int localPick) {
            // localPick is not used; the z coordinate is the entity's Layer.
            Vector2 pos = ToLocalPoint(viewer, win);

            return new Vector3(pos.X, pos.Y, Layer);
        }
		public override Vector3[] WindowToWorldWithNormal(Viewport viewer, Point win,int localPick) {
			Vector3 pos = WindowToWorld(viewer, win, localPick);
			// The returned pair is the point and then a fixed +Z normal.
			return new Base.Vector3[] { pos , new Vector3(0,0,1)};
		}


        // Internal Overrides (1) 

        internal override UInt32 DrawSelf(Viewport viewer, byte layer, uint objectName, bool highlight) {
            // Lighting is switched off and the viewport and projection are replaced here, after
            // the base draw.
            uint depthValue = base.DrawSelf(viewer, layer, objectName, highlight);

            // 1. Update Size & Position
            placement.Layer = -viewer.GetNearPlane();
            
            // Layer is overwritten on every draw with the negated near distance, which places the
            // quad on the near plane of the ortho projection.
            double ZPos = placement.Layer;
            

            GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, false);

            // With Position (10, 20), Size (30, 40) and an 800x600 viewer at (0, 0), this gives
            // Left 80, Bottom 120, Width 240 and Height 240.
            viewRect.Left = viewer.X + (float)placement.Position.X / 100f * viewer.Width;
            viewRect.Bottom = viewer.Y + (float)placement.Position.Y / 100f * viewer.Height;
            viewRect.Width = (float)placement.Size.Width / 100f * viewer.Width;
            viewRect.Height = (float)placement.Size.Height / 100f * viewer.Height;

            ApplyViewport(viewer);
            SetupOrthoProjection(viewer);
                                    
            // 2. Render De Object
            if (depthValue > 0) {
                // The quad spans the full rectangle in pixel coordinates, colored from objectName,
                // and takes one depth value.
                GLRender.SetColorPacked(objectName);
                GLRender.BeginPrimitive(GLRender.PrimitiveMode.QuadsMode);

                GLRender.SubmitVertexXYZ(0, 0, ZPos);
                GLRender.SubmitVertexXYZ(0, viewRect.Height, ZPos);
                GLRender.SubmitVertexXYZ(viewRect.Width, viewRect.Height, ZPos);
                GLRender.SubmitVertexXYZ(viewRect.Width, 0, ZPos);
                
                GLRender.EndPrimitive();
                depthValue++;
            }
            return depthValue;
        }

        #endregion Methods 

		#region Properties (2) 

        [Browsable(false)]
		public virtual double Layer {
			get {				
                // Reads are current only until the next DrawSelf, which resets the layer from the
                // near plane.
                return placement.Layer;
			}
            set {
                placement.Layer = value;
            }
		}
        [Browsable(false)]
        public Rect Extent {
            get { return viewRect; }
            set { viewRect = value; }
        }   

		/// <summary>
		/// Replacing the placement triggers a redraw; changing Layer or Extent does not.
		/// </summary>
		public SizePosition SizeAndPosition {
			get { return placement; }
			set { 
				placement = value;
                TriggersRenderEvent(this, null);
			}
		}

		#endregion Properties 
    }
}
