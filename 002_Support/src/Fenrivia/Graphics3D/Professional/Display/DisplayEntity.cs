using System;
using Fenrivia.Graphics3D.Base;
using System.Collections.Generic;
using Fenrivia.Graphics3D.Entities;
using Graphics3D.OpenGL;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace Fenrivia.Graphics3D.Professional.Display
{
    public class DisplayEntity : EntityBase
    {
        #region Member Variables

        internal Cube BoundingCube;
        internal bool triggersRender;
        internal Texture sphereEnvironmentTexture;
        internal System.Drawing.Color backgroundTint = System.Drawing.Color.White;

        #endregion

        /// <summary>
        /// Creates a new instance of this entity
        /// </summary>
        public DisplayEntity()
            : base()
        {
            // Cube.Nothing marks an empty bounding box until a value is assigned. Clear resets it
            // to the same state after the base fields.
            this.BoundingCube = Cube.Nothing;
        }


        /// <summary>
        /// Clears this object and reinits all fields and properties
        /// </summary>
        public override void Clear()
        {
            base.Clear();

            this.BoundingCube = Cube.Nothing;
        }

        /// <summary>
        /// Gets the bounding box of this primitive
        /// </summary>
        /// <returns>A cube as bounding box</returns>
        public override Cube GetBoundingBox()
        {
            return this.BoundingCube;
        }

        /// <summary>
        /// Updates the local geometry of this primitive
        /// </summary>
        public override void UpdateGeometry()
        {
            base.UpdateGeometry();
        }

        /// <summary>
        /// Gets the coordinates in the world and the surface normal at it
        /// </summary>
        /// <param name="viewer">The viewport</param>
        /// <param name="win">Points on the display screen</param>
        /// <param name="localPick">If the point implements the GeometryCapturing- PickingMode the pick count has to be indicated</param>
        public override Vector3[] WindowToWorldWithNormal(Viewport viewer, System.Drawing.Point win, int localPick)
        {
            // Only the first two entries are filled in: the world point, and an invalid normal
            // because this entity has no surface of its own.
            Vector3[] ret = new Vector3[5];

            ret[0] = this.WindowToWorld(viewer, win, localPick);
            ret[1] = Vector3.NotValid;

            return ret;
        }

        /// <summary>
        /// Creates a simple texture
        /// </summary>
        /// <param name="col">Color of texture</param>
        /// <returns>Bitmap</returns>
        internal Bitmap CreateSolidBitmap(Color col)
        {
            // A 1x1 bitmap, so the loops set a single pixel. Sampling such a texture gives the
            // same color everywhere on the sphere map.
            Bitmap ret = new Bitmap(1, 1);

            for (int x = 0; x < ret.Width; x += 1)
            {
                for (int y = 0; y < ret.Height; y += 1)
                {
                    ret.SetPixel(x, y, col);
                }
            }

            return ret;
        }

        /// <summary>
        /// Draws this display
        /// </summary>
        /// <param name="alpha">Current alpha code</param>
        /// <param name="start">Starting pick value</param>
        /// <returns>pick count</returns>
        internal virtual uint DrawSelf(Viewport viewer, byte alpha, uint start, bool markPicked)
        {
            return start;
        }

        /// <summary>
        /// Draws this display for picking
        /// </summary>
        /// <param name="start">Starting pick value</param>
        /// <returns>pick count</returns>
        internal virtual uint DrawPickable(Viewport viewer, uint start)
        {
            // The pick color is only set for values above PICK_INCREASE, so a start value of zero
            // or of exactly PICK_INCREASE draws with whatever color is already current.
            if (start > GLRender.PICK_INCREASE)
            {
                GLRender.SetColorPacked(start);
            }

            // Each call reserves one PICK_INCREASE step. With a start of 0 the returned value is
            // PICK_INCREASE, and DrawForPicking stores that value as LastPick.
            start += GLRender.PICK_INCREASE;

            return start;
        }

        /// <summary>
        /// Draws this display only for shadows
        /// </summary>
        internal virtual void DrawShadowMapPass(Viewport viewer)
        {
            // The shadow-map pass reuses the picking path with a fixed start value. The returned
            // count is not used.
            uint b = this.DrawPickable(viewer, 0x010000u);
        }

        /// <summary>
        /// Draws this display only for shadows
        /// </summary>
        internal virtual void DrawShadowVolumePass(Viewport viewer)
        {
            // The shadow-volume pass starts at NONPICK_INCREASE, so any color it sets comes from
            // outside the range handed out by DrawForPicking.
            uint b = this.DrawPickable(viewer, GLRender.NONPICK_INCREASE);
        }

        /// <summary>
        /// Draws this primitive (rendering)
        /// </summary>
        /// <param name="alpha">byte code for child render (alpha)</param>
        /// <param name="start">Starting pick value</param>
        /// <returns>End value</returns>
        public override uint Draw(Viewport viewer, byte alpha, uint start, bool markPicked, bool drawOpaqueOnly)
        {
            // The base class runs first and may advance the pick counter, so FirstPick records the
            // value after that call.
            start = base.Draw(viewer, alpha, start, markPicked, drawOpaqueOnly);

            // Every draw path pushes all GL state and pops it again, so the texture-unit and
            // texgen changes made here stay inside this entity.
            GLRender.PushAll();

            this.FirstPick = start;

            if (this.SphereEnvironmentEnabled == true)
            {
                // The environment texture is only applied when the viewport enables the global
                // sphere map and this entity is drawn with a start value of zero. Any other start
                // value falls through to a plain DrawSelf call.
                if (viewer.EnableGlobalSphereEnvironmentMap == true &&
                    start == 0)
                {
                    // The texture is built once, from the background in effect at that moment, and
                    // then reused. Later background changes do not reach it while a texture is
                    // set.
                    if (this.SphereEnvironmentTexture == null)
                    {
                        this.SphereEnvironmentTexture = new Texture();

                        // A background type other than the three handled here leaves the new
                        // texture without an assigned bitmap.
                        switch (viewer.BackgroundType)
                        {
                            case GraphicsControlBackgroundType.Gradient:
                                {
                                    // A gradient background is reduced to its middle color,
                                    // stretched over a one-pixel texture.
                                    this.sphereEnvironmentTexture.Bitmap =this.CreateSolidBitmap(viewer.BackgroundMiddleColor);
                                    break;
                                }
                            case GraphicsControlBackgroundType.Solid:
                                {
                                    this.sphereEnvironmentTexture.Bitmap =this.CreateSolidBitmap(viewer.BackgroundSolidColor);
                                    break;
                                }
                            case GraphicsControlBackgroundType.Image:
                                {
                                    if (viewer.Container.BackgroundImage != null)
                                    {
                                        // The bitmap here comes from the viewport's
                                        // BackgroundImage, while the test above checks the
                                        // container's image.
                                        this.sphereEnvironmentTexture.Bitmap = viewer.BackgroundImage;
                                    }
                                    else
                                    {
                                        this.sphereEnvironmentTexture.Bitmap =this.CreateSolidBitmap(System.Drawing.Color.White);
                                    }

                                    break;
                                }
                        }
                    }

                    // Unit 1 holds the sphere-mapped environment texture. Texture generation for S
                    // and T is switched on so the fixed pipeline computes the coordinates, and
                    // unit 0 is made active again before DrawSelf so its own texturing uses the
                    // base unit.
                    if (this.SphereEnvironmentTexture != null)
                    {
                        GlApi.ActiveTextureARB(GlApi.TEXTURE1_ARB);
                        GlApi.Enable(GlApi.TEXTURE_2D);

                        bool ok = this.SphereEnvironmentTexture.Validate();

                        GlApi.BindTexture(GlApi.TEXTURE_2D, this.SphereEnvironmentTexture.ID);

                        // Set up sphere mapping
                        GlApi.TexGeni(GlApi.S, GlApi.TEXTURE_GEN_MODE, GlApi.SPHERE_MAP);
                        GlApi.TexGeni(GlApi.T, GlApi.TEXTURE_GEN_MODE, GlApi.SPHERE_MAP);
                        GlApi.Enable(GlApi.TEXTURE_GEN_S);
                        GlApi.Enable(GlApi.TEXTURE_GEN_T);
                        GlApi.ActiveTextureARB(GlApi.TEXTURE0_ARB);

                        start = this.DrawSelf(viewer, alpha, start, markPicked);

                        // Unit 2 receives the viewport's surface texture with the same sphere
                        // mapping when texturing is on. Otherwise unit 2 is switched off so a
                        // previous state does not carry over into this draw.
                        if (viewer.IsTextureEnabled == true)
                        {
                            GlApi.ActiveTextureARB(GlApi.TEXTURE2_ARB);
                            GlApi.Enable(GlApi.TEXTURE_2D);

                            ok = viewer.SurfaceTexture.Validate();

                            GlApi.BindTexture(GlApi.TEXTURE_2D, viewer.SurfaceTexture.ID);

                            // Set up sphere mapping
                            GlApi.TexGeni(GlApi.S, GlApi.TEXTURE_GEN_MODE, GlApi.SPHERE_MAP);
                            GlApi.TexGeni(GlApi.T, GlApi.TEXTURE_GEN_MODE, GlApi.SPHERE_MAP);
                            GlApi.Enable(GlApi.TEXTURE_GEN_S);
                            GlApi.Enable(GlApi.TEXTURE_GEN_T);
                            GlApi.ActiveTextureARB(GlApi.TEXTURE0_ARB);
                        }
                        else
                        {
                            GlApi.ActiveTextureARB(GlApi.TEXTURE2_ARB);
                            GlApi.Disable(GlApi.TEXTURE_2D);
                            GlApi.Disable(GlApi.TEXTURE_GEN_S);
                            GlApi.Disable(GlApi.TEXTURE_GEN_T);
                        }

                        // Unit 1 is left active after this block. PopAll below is what restores
                        // the surrounding state.
                        GlApi.ActiveTextureARB(GlApi.TEXTURE1_ARB);
                    }
                }
                else
                {
                    start = this.DrawSelf(viewer, alpha, start, markPicked);
                }
            }
            else
            {
                start = this.DrawSelf(viewer, alpha, start, markPicked);
            }

            this.LastPick = start;


            GLRender.PopAll();

            return start;
        }

        /// <summary>
        /// Draws this primitive only for shadows
        /// </summary>
        /// <param name="viewer">The viewport</param>
        public override void DrawForShadowSimple(Viewport viewer)
        {
            base.DrawForShadowSimple(viewer);

            GLRender.PushAll();

            uint result = this.DrawPickable(viewer, 0x010000u);

            GLRender.PopAll();
        }

        /// <summary>
        /// Draws this primitive for the shadow map
        /// </summary>
        /// <param name="viewer">The viewport</param>
        public override void DrawForShadowMap(Viewport viewer)
        {
            base.DrawForShadowMap(viewer);

            GLRender.PushAll();

            this.DrawShadowMapPass(viewer);

            GLRender.PopAll();
        }

        /// <summary>
        /// Draws this primitive for picking
        /// </summary>
        /// <param name="pickingStart">First free pick value</param>
        /// <returns>Last occupied pick value</returns>
        public override uint DrawForPicking(Viewport viewer, uint pickingStart)
        {
            pickingStart = base.DrawForPicking(viewer, pickingStart);

            GLRender.PushAll();

            this.FirstPick = pickingStart;

            pickingStart = this.DrawPickable(viewer, pickingStart);

            this.LastPick = pickingStart;

            GLRender.PopAll();

            return pickingStart;
        }

        /// <summary>
        /// Draws this primitive for shadow volumes
        /// </summary>
        internal override void DrawForShadowRecursive(Viewport viewer)
        {
            base.DrawForShadowRecursive(viewer);

            GLRender.PushAll();

            this.DrawShadowVolumePass(viewer);

            GLRender.PopAll();
        }

        /// <summary>
        /// This primitive does not collect child items
        /// </summary>
        /// <returns>An empty list</returns>
        internal override List<Entity> CollectEntities(Vector3 origin, Vector3 direction, Vector3 up, bool recursive, Matrix4 transform)
        {
            // Ray-based collection never returns children of this entity, regardless of the
            // recursive flag.
            return new List<Entity>();
        }

        /// <summary>
        /// Returns all points of this primitive (without indices)
        /// </summary>
        /// <returns>Array of all points owned by this primitive</returns>
        internal override Vector3[] GetGeometryPoints()
        {
            // The result stays null when there are no children. The first child's points are
            // copied, and later children are appended in child order.
            Vector3[] ret = null;

            foreach (EntityBase node in this.Children)
            {
                Vector3[] pts = node.GetGeometryPoints();

                if (ret == null)
                {
                    ret = new Vector3[pts.Length];

                    Array.Copy(pts, ret, pts.Length);
                }
                else
                {
                    ret = this.ConcatPoints(ret, pts);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns all points of this primitive as double vectors
        /// </summary>
        internal virtual Vector3[] ToDoubleArray()
        {
            return GetGeometryPoints();
        }

        #region Properties

        #region Rendering

        /// <summary>
        /// Gets and sets whether sphere environment mapping is enabled for this primitive
        /// </summary>
        internal bool SphereEnvironmentEnabled
        {
            get { return this.triggersRender; }
            set
            {
                // Assigning the current value again is a no-op, so the render event fires only on
                // a real change.
                if (this.triggersRender == value)
                {
                    return;
                }
                else
                {
                    this.triggersRender = value;
                    
                    this.TriggersRenderEvent(this, null);
                }
            }
        }

        /// <summary>
        /// Gets and sets the environment texture 
        /// </summary>
        internal Texture SphereEnvironmentTexture
        {
            get { return this.sphereEnvironmentTexture; }
            set
            {
                this.sphereEnvironmentTexture = value;
            }
        }

        #endregion     

        #endregion
    }
}
