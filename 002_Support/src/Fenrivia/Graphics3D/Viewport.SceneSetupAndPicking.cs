/*
 * Sets up OpenGL state for drawing a Viewport and supports colour-based picking. Bitmaps are
 * resized to power-of-two sizes, flipped and uploaded as BGRA textures, and the background image
 * is uploaded lazily once per SetBackgroundImage call, then drawn behind the scene with depth
 * writes off. ApplyViewTransform builds the projection and modelview either from PlanarState and
 * Orientation or from ActiveCamera, and draws lights, ground and shadow only on the Draw pass.
 * Picking first draws the entities for the Pick pass. ReadPickIds then turns a small block of
 * back-buffer pixels into ids, and each id is matched to the entity whose [FirstPick, LastPick)
 * range holds it and rebased to a local index.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Utilities;
using Graphics3D.OpenGL;
using Support;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Encapsulates a OpenGL view
	/// </summary>
	public partial class Viewport
	{
        /// <summary>
        /// OpenGL enum values kept as plain ints and passed straight to the GlApi calls below.
        /// </summary>
        private const int GL_MODELVIEW          = 0x1700;
        private const int GL_PROJECTION         = 0x1701;
        private const int GL_TEXTURE_2D         = 0x0DE1;
        private const int GL_TEXTURE_MAG_FILTER = 0x2800;
        private const int GL_TEXTURE_MIN_FILTER = 0x2801;
        private const int GL_LINEAR             = 0x2601;
        private const int GL_BGRA               = 0x80E1;
        private const int GL_UNSIGNED_BYTE      = 0x1401;
        private const int GL_LIGHTING           = 0x0B50;
        private const int GL_FRONT_AND_BACK     = 0x0408;
        private const int GL_FILL               = 0x1B02;
        private const int GL_QUADS              = 0x0007;
        private const int GL_BACK               = 0x0405;
        private const int GL_UNPACK_ALIGNMENT   = 0x0CF5;

		#region Static methods

	/// <summary>
	/// Finds the next power of 2 value
	/// </summary>
	/// <param name="value">Value to round to next pot</param>
	/// <returns>Returns the next valid pot</returns>
        internal static int GetPowerOfTwo(int value)
        {
            // Doubles second until it reaches value, keeping the previous power in first, then
            // returns whichever is nearer, with ties going up. For 70 it stops at 64 and 128, and
            // since 6 < 58 it returns 64. For 100 it returns 128 because 36 is not less than 28,
            // and 96 ties and also returns 128. A value of 0 or less returns 0 and 1 returns 1.
            // Value must stay at or below 2^30, because past that the shift overflows and the loop
            // does not end.
            int first  = Consts.ZERO;
            int second = Consts.ONE;
            while (second < value)
            {
                first  = second;
                second = second << Consts.ONE;
            }
            if (value - first < second - value)
            {
                return first;
            }
            else
            {
                return second;
            }
        }

        /// <summary>
        /// Initializes an OpenGL texture with a bitmap image texture
        /// </summary>
        /// <param name="texture">Texture ID to update</param>
        /// <param name="image">Bitmap that contains the texture</param>
        internal static void LoadTexture(uint texture, Bitmap image)
        {
            // GL_TEXTURE_2D is enabled only for the upload and disabled again at the end, so
            // callers find it off afterwards.
            GlApi.Enable(GL_TEXTURE_2D);

            // Each axis is rounded to the nearest power of two and then capped at
            // Consts.EIGHT_HUNDRED_SIXTY_FOUR.
            int width = GetPowerOfTwo(image.Width);
            int height = GetPowerOfTwo(image.Height);

            if (height > Consts.EIGHT_HUNDRED_SIXTY_FOUR)
            {
                height = Consts.EIGHT_HUNDRED_SIXTY_FOUR;
            }
            if (width > Consts.EIGHT_HUNDRED_SIXTY_FOUR)
            {
                width = Consts.EIGHT_HUNDRED_SIXTY_FOUR;
            }

            // A resampled copy is built only when a size differs from the source; otherwise the
            // source bitmap is locked directly.
            Bitmap sizedImage = width == image.Width && height == image.Height ?
                image :
                new Bitmap(image, new Size(width, height));

            // Flip the image on the y axis
            sizedImage.RotateFlip(RotateFlipType.RotateNoneFlipY);

            // Get the pixel data from the image
            Rectangle imageBounds = new Rectangle(Consts.ZERO, Consts.ZERO, sizedImage.Width, sizedImage.Height);
            // Format32bppArgb is stored in memory as B, G, R, A bytes on little-endian systems,
            // which is why the upload declares GL_BGRA, unsigned bytes and four components.
            System.Drawing.Imaging.BitmapData bitmapData = sizedImage.LockBits(imageBounds,
                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Bind the texture object
            GlApi.BindTexture(GL_TEXTURE_2D, texture);

            // Set the texture's stretching properties
            GlApi.TexParameteri(GL_TEXTURE_2D, GL_TEXTURE_MIN_FILTER, GL_LINEAR);
            GlApi.TexParameteri(GL_TEXTURE_2D, GL_TEXTURE_MAG_FILTER, GL_LINEAR);

            // Edit the texture object's image data

            GlApi.TexImage2D(GL_TEXTURE_2D, Consts.ZERO, Consts.FOUR, bitmapData.Width, bitmapData.Height,
                Consts.ZERO, GL_BGRA, GL_UNSIGNED_BYTE, bitmapData.Scan0);

            // The lock is released only after TexImage2D has copied the pixels from Scan0.
            sizedImage.UnlockBits(bitmapData);

            // Unbind the texture
            GlApi.BindTexture(GL_TEXTURE_2D, (uint)Consts.ZERO);

            GlApi.Disable(GL_TEXTURE_2D);
        }

        /// <summary>
        /// Uploads like LoadTexture, but divides the power-of-two size by 2^(Consts.THREE -
        /// (int)resolution), with a floor of Consts.SIXTY_FOUR and no upper cap.
        /// </summary>
        internal void LoadTextureScaled(uint texture, Bitmap image, TextureResolution resolution)
        {
            GlApi.Enable(GL_TEXTURE_2D);

            int width = GetPowerOfTwo(image.Width);
            int height = GetPowerOfTwo(image.Height);

            Bitmap sizedImage;
            // With resolution cast to 1 the reducer is 4. A 1000x300 image rounds to 1024x256 and
            // becomes 256x64. A resolution value above Consts.THREE gives a fractional power that
            // truncates to 0, and the divisions below then throw.
            int resolutionReducer = Consts.THREE - (int)resolution;
            resolutionReducer = (int)Math.Pow(Consts.TWO, resolutionReducer);

            // The floor is applied after dividing, so 128 / 4 = 32 becomes 64. Every result stays
            // a power of two when the inputs were.
            if (width / resolutionReducer < Consts.SIXTY_FOUR)
            {
                width = Consts.SIXTY_FOUR;
            }
            else
            {
                width = width / resolutionReducer;
            }
            if (height / resolutionReducer < Consts.SIXTY_FOUR)
            {
                height = Consts.SIXTY_FOUR;
            }
            else
            {
                height = height / resolutionReducer;
            }

            sizedImage = width == image.Width && height == image.Height ?
            image :
            new Bitmap(image, new Size(width, height));

            // Flip the image on the y axis
            sizedImage.RotateFlip(RotateFlipType.RotateNoneFlipY);

            // Get the pixel data from the image
            Rectangle imageBounds = new Rectangle(Consts.ZERO, Consts.ZERO, sizedImage.Width, sizedImage.Height);
            System.Drawing.Imaging.BitmapData bitmapData = sizedImage.LockBits(imageBounds,
            System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Bind the texture object
            GlApi.BindTexture(GL_TEXTURE_2D, texture);

            // Set the texture's stretching properties
            GlApi.TexParameteri(GL_TEXTURE_2D, GL_TEXTURE_MIN_FILTER, GL_LINEAR);
            GlApi.TexParameteri(GL_TEXTURE_2D, GL_TEXTURE_MAG_FILTER, GL_LINEAR);

            // Edit the texture object's image data

            GlApi.TexImage2D(GL_TEXTURE_2D, Consts.ZERO, Consts.FOUR, bitmapData.Width, bitmapData.Height,
                Consts.ZERO, GL_BGRA, GL_UNSIGNED_BYTE, bitmapData.Scan0);

            sizedImage.UnlockBits(bitmapData);

            // Unbind the texture
            GlApi.BindTexture(GL_TEXTURE_2D, (uint)Consts.ZERO);

            // Only a bitmap created here is disposed; a source bitmap used as-is stays owned by
            // the caller.
            if (sizedImage != image)
            {
                sizedImage.Dispose();
            }

            GlApi.Disable(GL_TEXTURE_2D);
        }

		#endregion

		#region Specific methods

        /// <summary>
        /// Uploads BackgroundImage into BackgroundTextureId at most once per image.
        /// SetBackgroundImage clears the flag to force the next upload, and RenderBackground calls
        /// this on each EnvMap draw after making sure a texture id exists.
        /// </summary>
        internal void UploadBackgroundImage()
        {
            if (BackgroundUploaded)
            {
                return;
            }

            LoadTexture(BackgroundTextureId, BackgroundImage);
            BackgroundUploaded = true;
        }

        /// <summary>
        /// Sets the projection and modelview for the current view mode. The Pick pass gets the same
        /// matrices but skips lights, ground and shadow.
        /// </summary>
        internal virtual void ApplyViewTransform(GraphicsControl.RenderPass pass)
        {
            switch (CurrentViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                {
                    // Planar modes rebuild the projection on every call after PlanarState.Resize,
                    // picking ortho or perspective from the same mode value.
                    GlApi.MatrixMode(GL_PROJECTION);
                    GlApi.LoadIdentity();
                    PlanarState.Resize();
                    if (CurrentViewMode == GraphicsControlViewMode.ParallelView)
                    {
                        SetOrthoProjection();
                    }
                    else
                    {
                        SetPerspectiveProjection();
                    }

                    GlApi.MatrixMode(GL_MODELVIEW);
                    GlApi.LoadIdentity();

                    // Global lights are set up while the modelview is still identity, before the
                    // RotationX translation and the orientation are applied.
                    if (pass == GraphicsControl.RenderPass.Draw)
                    {
                        GlApi.PushMatrix();
                        RenderGlobalLights();
                        GlApi.PopMatrix();
                    }

                    // RotationX is used as the distance the scene is moved along z; ground, shadow
                    // and Orientation all build on this translation.
                    GlApi.Translatef(0, 0, RotationX);

                    if (pass == GraphicsControl.RenderPass.Draw)
                    {
                        // Ground and shadow each get their own push/pop, so their transforms do
                        // not reach the orientation applied after them.
                        GlApi.PushMatrix();
                        if (ShowGround)
                        {
                            RenderGround();
                        }

                        GlApi.PopMatrix();
                        GlApi.PushMatrix();
                        // A shadow needs PerspectiveView, the Plano renderer, AllowShadowOnGround
                        // and a shown ground, all at once.
                        if (CurrentViewMode == GraphicsControlViewMode.PerspectiveView && Renderer == PickState.Plano)
                        {
                            if (AllowShadowOnGround)
                            {
                                if (ShowGround)
                                {
                                    // Render orbital projection shadow onto ground
                                    RenderShadow();
                                }
                            }
                        }

                        GlApi.PopMatrix();
                    }

                    Orientation.Render();
                    GlApi.Rotatef(0, 1, 0, 0);

                    break;
                }

                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                {
                    // Camera modes pass the viewport size to ActiveCamera.Resize and do not touch
                    // GL_PROJECTION here. The modelview is reset and the camera view set, global
                    // lights are placed in that view, and only then is SetupTranformation applied.
                    ActiveCamera.Resize(Width, Height);
                    GlApi.MatrixMode(GL_MODELVIEW);
                    GlApi.LoadIdentity();
                    ActiveCamera.SetupModelView(this);
                    if (pass == GraphicsControl.RenderPass.Draw)
                    {
                        GlApi.PushMatrix();
                        RenderGlobalLights();
                        GlApi.PopMatrix();
                    }

                    ActiveCamera.SetupTranformation();
                    break;
                }
            }
        }

        internal void SetOrthoProjection()
        {
            // The box is centred on the origin using integer halves, so an 801-pixel width spans
            // -400 to 400. OffsetZ and OrthoFar are the near and far values GetNearPlane and
            // GetFarPlane report for ParallelView.
            GlApi.Ortho(-Width / 2, +Width / 2, -Height / 2, +Height / 2, OffsetZ, OrthoFar);
        }

        internal virtual void SetPerspectiveProjection()
        {
            // A zero height would divide by zero in the aspect ratio, so no projection is applied.
            // The double cast keeps the fraction: 800x600 gives 1.333 rather than 1.
            if (Height != Consts.ZERO)
            {
                glu.Perspective(FieldOfView, Width / (double)Height, NearClip, FarClip);
            }
        }

        /// <summary>
        /// Switches on ViewMode and scales only the planar modes. A ModelScale of zero would
        /// flatten all geometry, so it is replaced by Consts.FOUR and stored back before the
        /// uniform scale, and ResetEnvironment runs after it.
        /// </summary>
        internal virtual void ApplyModelScale()
        {
            switch (ViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                {
                    if (ModelScale == Consts.ZERO)
                    {
                        ModelScale = Consts.FOUR;
                    }

                    GlApi.Scalef(ModelScale, ModelScale, ModelScale);

                    ResetEnvironment();
                    break;
                }
            }
        }

        internal float GetDepthOffset()
        {
            return DepthOffset;
        }

        internal void UpdateDepthRange()
        {
            // Splits the far distance into tenths. With far 1000 and near 1 this gives
            // DepthHalfRange 100, GroundDepth -900 (one tenth in front of the far plane) and
            // DepthOffset -101. The results are cached in fields, so this must run again after the
            // clip values or the view mode change.
            DepthHalfRange = GetFarPlane() / Consts.TEN;
            GroundDepth = -GetFarPlane() + DepthHalfRange;
            DepthOffset = -GetNearPlane() - DepthHalfRange;
        }

        internal float GetFarPlane()
        {
            // PerspectiveView clamps FarClip to Consts.TEN_THOUSAND and camera modes use FarClip
            // unclamped. ParallelView uses OrthoFar, and any other mode value falls back to
            // Consts.TWO_HUNDRED_FIFTY.
            float distance = Consts.TWO_HUNDRED_FIFTY;
            switch (CurrentViewMode)
            {
                case GraphicsControlViewMode.PerspectiveView:
                {
                    distance = FarClip;
                    if (distance > Consts.TEN_THOUSAND)
                    {
                        distance = Consts.TEN_THOUSAND;
                    }

                    break;
                }

                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                {
                    distance = FarClip;
                    break;
                }

                case GraphicsControlViewMode.ParallelView:
                {
                    distance = OrthoFar;
                    break;
                }
            }

            return distance;
        }

        internal float GetNearPlane()
        {
            // NearClip is used for every listed mode except ParallelView, which uses its ortho
            // near value OffsetZ; unlisted modes give Consts.ONE.
            float distance = Consts.ONE;
            switch (CurrentViewMode)
            {
                case GraphicsControlViewMode.PerspectiveView:
                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                {
                    distance = NearClip;
                    break;
                }

                case GraphicsControlViewMode.ParallelView:
                {
                    distance = OffsetZ;
                    break;
                }
            }

            return distance;
        }

        internal virtual void RenderBackground(GraphicsControl.RenderPass pass)
        {
            // Draws only on the Draw pass, so pick buffers never contain background colours that
            // could be read as ids.
            if (pass != GraphicsControl.RenderPass.Draw)
            {
                return;
            }

            // BackRefinePos supplies the rectangle whose width and height size the background
            // geometry; every quad starts at 0,0 in its units.
            var rectangle = BackRefinePos();

            // Save attributes
            GLRender.PushAll();

            // Depth writes are off while the background is drawn at GroundDepth, so it cannot hide
            // scene geometry drawn later. They are switched back on before PopAll.
            GlApi.DepthMask(false);

            // The ortho depth range comes from the same near and far planes that UpdateDepthRange
            // used to place GroundDepth.
            GLRender.SetOrthoDepthRange(GetNearPlane(), GetFarPlane());

            switch (BackgroundKind)
            {
                case GraphicsControlBackgroundType.EnvMap:
                {
                    // The image is drawn as a square of side max(width, height), centred on the
                    // rectangle, so it keeps its aspect and overflows the shorter side. For an
                    // 800x600 rectangle the sizes are 802 and 602, the centre is 401,301 and the
                    // side is 802, so x runs 0 to 802 and y runs -100 to 702.
                    var width = (int)rectangle.Width + Consts.TWO;
                    var height = (int)rectangle.Height + Consts.TWO;
                    var left = width / Consts.TWO;
                    var bottom = height / Consts.TWO;
                    var maxSize = Math.Max(width, height);

                    // A texture id is generated only on first use, with zero meaning none has been
                    // made yet.
                    if (BackgroundTextureId == Consts.ZERO)
                    {
                        BackgroundTextureId = GLRender.GenerateTextureIds(Consts.ONE);
                    }

                    UploadBackgroundImage();
                    GLRender.SetCapabilityEnabled(GLRender.Capability.Texture2D, true);
                    GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, false);
                    GLRender.BindTexture(0, BackgroundTextureId);
                    GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Fill);

                    GLRender.BeginPrimitive(GLRender.PrimitiveMode.TriangleFan);

                    GLRender.SetColorWithAlpha(Color.White, 255);

                    // Coordinates 0..1 map the whole image once, starting bottom-left. LoadTexture
                    // flipped the bitmap, so texture row 0 is the image's bottom row.
                    GLRender.SubmitTexCoord2(0, 0);
                    GLRender.SubmitVertex3f(left - maxSize / Consts.TWO, bottom - maxSize / Consts.TWO, GroundDepth);
                    GLRender.SubmitTexCoord2(1, 0);
                    GLRender.SubmitVertex3f(left + maxSize / Consts.TWO, bottom - maxSize / Consts.TWO, GroundDepth);
                    GLRender.SubmitTexCoord2(1, 1);
                    GLRender.SubmitVertex3f(left + maxSize / Consts.TWO, bottom + maxSize / Consts.TWO, GroundDepth);
                    GLRender.SubmitTexCoord2(0, 1);
                    GLRender.SubmitVertex3f(left - maxSize / Consts.TWO, bottom + maxSize / Consts.TWO, GroundDepth);

                    GLRender.EndPrimitive();

                    GLRender.SetCapabilityEnabled(GLRender.Capability.Texture2D, false);
                    break;
                }

                // The default label shares this block, so any background kind not listed draws the
                // gradient. Two quads split at half height blend ColorBottom to ColorMiddle, then
                // ColorMiddle to ColorTop.
                case GraphicsControlBackgroundType.VerticalGradient:
                default:
                {
                    GlApi.Disable(GL_TEXTURE_2D);
                    GlApi.PolygonMode(GL_FRONT_AND_BACK, GL_FILL);

                    GlApi.Begin(GL_QUADS);
                    GlApi.Color3ub(ColorBottom.R, ColorBottom.G, ColorBottom.B);
                    GlApi.Vertex3f(Consts.ZERO, Consts.ZERO, GroundDepth);
                    GlApi.Vertex3f(rectangle.Width, Consts.ZERO, GroundDepth);
                    GlApi.Color3ub(ColorMiddle.R, ColorMiddle.G, ColorMiddle.B);
                    GlApi.Vertex3f(rectangle.Width, rectangle.Height / Consts.TWO, GroundDepth);
                    GlApi.Vertex3f(Consts.ZERO, rectangle.Height / Consts.TWO, GroundDepth);
                    GlApi.Color3ub(ColorMiddle.R, ColorMiddle.G, ColorMiddle.B);
                    GlApi.Vertex3f(Consts.ZERO, rectangle.Height / Consts.TWO, GroundDepth);
                    GlApi.Vertex3f(rectangle.Width, rectangle.Height / Consts.TWO, GroundDepth);
                    GlApi.Color3ub(ColorTop.R, ColorTop.G, ColorTop.B);
                    GlApi.Vertex3f(rectangle.Width, rectangle.Height, GroundDepth);
                    GlApi.Vertex3f(Consts.ZERO, rectangle.Height, GroundDepth);
                    GlApi.End();

                    break;
                }

                case GraphicsControlBackgroundType.SolidColor:
                {
                    // Same layout as the gradient, but a single quad in FrameColor.
                    GlApi.Disable(GL_TEXTURE_2D);
                    GlApi.PolygonMode(GL_FRONT_AND_BACK, GL_FILL);

                    GlApi.Begin(GL_QUADS);
                    GlApi.Color3ub(FrameColor.R, FrameColor.G, FrameColor.B);
                    GlApi.Vertex3f(Consts.ZERO, Consts.ZERO, GroundDepth);
                    GlApi.Vertex3f(rectangle.Width, Consts.ZERO, GroundDepth);
                    GlApi.Color3ub(FrameColor.R, FrameColor.G, FrameColor.B);
                    GlApi.Vertex3f(rectangle.Width, rectangle.Height, GroundDepth);
                    GlApi.Vertex3f(Consts.ZERO, rectangle.Height, GroundDepth);
                    GlApi.End();

                    break;
                }
            }

            GlApi.DepthMask(true);

            // Restore attributes
            GLRender.PopAll();
        }

        /// <summary>
        /// Clearing BackgroundUploaded makes the next RenderBackground re-upload into the existing
        /// texture id, and Invalidate asks the WinForms container to repaint so that happens.
        /// </summary>
        public void SetBackgroundImage(Bitmap image)
        {
            BackgroundImage = image;
            BackgroundUploaded = false;
            this.Container.Invalidate();
        }

        /// <summary>
        /// Makes two passes over Lights. Every global light is set up regardless of Enabled or
        /// Visible. Then lighting is enabled, and only global lights that are both enabled and
        /// visible are rendered, inside PushAll/PopAll. GL_LIGHTING is enabled before PushAll,
        /// outside that bracket.
        /// </summary>
        internal void RenderGlobalLights()
        {
            foreach (var light in Lights)
            {
                if (light.IsGlobalSource)
                {
                    light.Setup();
                }
            }

            GlApi.Enable(GL_LIGHTING);

            GLRender.PushAll();
            foreach (var light in Lights)
            {
                if (!light.IsGlobalSource)
                {
                    continue;
                }

                if (!light.Enabled)
                {
                    continue;
                }

                if (!light.Visible)
                {
                    continue;
                }

                light.Render(this);
            }

            GLRender.PopAll();
        }

        /// <summary>
        /// Same two passes as RenderGlobalLights, for the non-global lights only, and only on the
        /// Draw pass.
        /// </summary>
        internal void RenderLocalLights(GraphicsControl.RenderPass pass)
        {
            if (pass != GraphicsControl.RenderPass.Draw)
            {
                return;
            }

            foreach (var light in Lights)
            {
                if (light.IsGlobalSource)
                {
                    continue;
                }

                light.Setup();
            }

            GlApi.Enable(GL_LIGHTING);

            GLRender.PushAll();

            foreach (var light in Lights)
            {
                if (light.IsGlobalSource)
                {
                    continue;
                }

                if (!light.Enabled)
                {
                    continue;
                }

                if (!light.Visible)
                {
                    continue;
                }

                light.Render(this);
            }

            GLRender.PopAll();
        }

        internal void SetupMaterial()
        {
            DefaultMaterial.Setup();
        }

        /// <summary>
        /// Returns the first queued id inside the entity's range, as an index from
        /// entity.FirstPick. It returns Consts.ZERO both when nothing matches and when the first
        /// match is the entity's first id, unlike GetFirstHitAt, which uses Consts.NEGATIVE for no
        /// hit.
        /// </summary>
        internal int GetFirstHitId(List<uint> queue, IEntity entity)
        {
            List<uint> pickQueue = FilterPicks(queue, entity);
            if (pickQueue.Count < Consts.ONE)
            {
                return Consts.ZERO;
            }

            return (int)pickQueue[Consts.ZERO];
        }

        internal List<uint> FilterPicks(List<uint> queue, IEntity entity)
        {
            // Keeps queue order and rebases each kept id. With FirstPick 100 and LastPick 110, the
            // queue [5, 103, 110, 100] becomes [3, 0]. An empty queue gives an empty list.
            List<uint> retValue = new List<uint>();

            for (int index = Consts.ZERO; index < queue.Count; index += Consts.ONE)
            {
                uint value = queue[index];
                if (IsInPickRange(value, entity))
                {
                    retValue.Add(value - entity.FirstPick);
                }
            }

            return retValue;
        }

        internal bool IsInPickRange(uint value, IEntity entity)
        {
            // The range is half-open: FirstPick belongs to the entity and LastPick does not.
            if (value < entity.FirstPick)
            {
                return false;
            }

            if (value >= entity.LastPick)
            {
                return false;
            }

            return true;
        }

        internal List<uint> GetPickHits(IEntity entity, Point point, int amplitude)
        {
            // Reads ids around point from the back buffer, then keeps only this entity's ids,
            // rebased.
            List<uint> retValue = this.ReadPickIds(point, amplitude);
            List<uint> range = FilterPicks(retValue, entity);
            return range;
        }

        internal int GetFirstHitAt(IEntity entity, Point point, int amplitude)
        {
            List<uint> range = this.GetPickHits(entity, point, amplitude);
            // No hit gives Consts.NEGATIVE, which keeps it apart from a hit at local index 0.
            if (range.Count <= Consts.ZERO)
            {
                return Consts.NEGATIVE;
            }

            return (int)range[Consts.ZERO];
        }

        internal int GetHitAt(IEntity entity, Point point)
        {
            // ReadPickIds turns an amplitude of 2 into a 7 by 7 pixel block around the point.
            return GetFirstHitAt(entity, point, Consts.TWO);
        }

        internal virtual void ClearPickedEntities(List<IEntity> entityList)
        {
            foreach (IEntity entity in entityList)
            {
                entity.Picked = false;
            }
        }

        internal bool TryPickWorld(List<IEntity> entityList, Point point, out Vector3[] vertex, out IEntity entity, out uint index)
        {
            // The out values start as no hit: a null entity, two Vector3.NotValid, and index as
            // the unchecked uint of Consts.NEGATIVE. Every early false return leaves them that
            // way.
            entity = null;
            Vector3[] valid = { Vector3.NotValid, Vector3.NotValid };
            vertex = valid;
            index = unchecked((uint)Consts.NEGATIVE);

            // ReadPickIds clamps the amplitude to at most Consts.EIGHT, so this reads the widest
            // block. Only the first id found decides the pick.
            List<uint> queue = this.ReadPickIds(point, Consts.SIXTEEN);
            if (queue.Count == Consts.ZERO)
            {
                return false;
            }

            uint value = queue[Consts.ZERO];
            // The first non-null entity whose [FirstPick, LastPick) range holds the id wins; null
            // entries are skipped.
            foreach (IEntity target in entityList)
            {
                if (target == null)
                {
                    continue;
                }

                if (value < target.FirstPick)
                {
                    continue;
                }

                if (value >= target.LastPick)
                {
                    continue;
                }

                entity = target;
                index = value - target.FirstPick;
                // The world point counts only if its first vector is valid. On an invalid result
                // the method returns false, but entity, index and vertex already hold the match.
                vertex = target.WindowToWorldWithNormal(this, point, (int)index);
                if (vertex[Consts.ZERO].IsValid())
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        internal IEntity PickEntityAt(List<IEntity> entityList, Point point, out uint index)
        {
            // Like TryPickWorld without the world point. Amplitude Consts.ZERO is raised to
            // Consts.ONE by ReadPickIds. With no match it returns null and index keeps the
            // unchecked Consts.NEGATIVE value.
            index = unchecked((uint)Consts.NEGATIVE);
            List<uint> list = this.ReadPickIds(point, Consts.ZERO);
            if (list.Count == Consts.ZERO)
            {
                return null;
            }

            uint value = list[Consts.ZERO];
            foreach (IEntity target in entityList)
            {
                if (target == null)
                {
                    continue;
                }

                if (value < target.FirstPick)
                {
                    continue;
                }

                if (value >= target.LastPick)
                {
                    continue;
                }

                index = value - target.FirstPick;
                return target;
            }

            return null;
        }

        internal Point ClientToViewport(Point point)
        {
            // X is offset by the viewport's X, and y is offset by Height - (Container.Height - Y).
            // With a container 600 high, a viewport at Y 100 and Height 300, y becomes point.Y -
            // 200. ViewportToClient adds the 200 back, so the two functions are inverses.
            return new Point(point.X - X, Height - (Container.Height - Y) + point.Y);
        }

        internal Point ViewportToClient(Point point)
        {
            return new Point(point.X + X, -Height + (Container.Height - Y) + point.Y);
        }

        internal Vector3 ViewportToClient3D(Vector3 point)
        {
            // Same mapping as ViewportToClient, with Z passed through unchanged.
            return new Vector3(point.X + X, -Height + (Container.Height - Y) + point.Y, point.Z);
        }

        internal bool TryPickPoint(Point point, out Vector3 vertex)
        {
            // The context is made current and the entities are drawn for the Pick pass before
            // reading, because ReadPickIds reads pixels from the back buffer of the current
            // context.
            MakeContextCurrent();
            List<IEntity> entityList = RenderEntitiesForPass(GraphicsControl.RenderPass.Pick);
            return TryPickWorld(entityList, point, out vertex, out IEntity entity, out uint index);
        }

        internal Vector3 PickPoint(Point point)
        {
            // Falls back to DefaultPointCalculation when nothing usable is hit, so a point is
            // returned in every case.
            MakeContextCurrent();
            List<IEntity> entityList = RenderEntitiesForPass(GraphicsControl.RenderPass.Pick);
            if (TryPickWorld(entityList, point, out Vector3 vertex, out IEntity entity, out uint index))
            {
                return vertex;
            }

            return DefaultPointCalculation(point);
        }

        internal bool TryPickEntity(Point point, out Vector3 vertex, out IEntity entity, out uint index)
        {
            // On failure vertex is replaced by DefaultPointCalculation. Entity and index keep what
            // TryPickWorld left, which may be a matched entity whose world point was invalid.
            MakeContextCurrent();
            List<IEntity> entityList = RenderEntitiesForPass(GraphicsControl.RenderPass.Pick);
            if (TryPickWorld(entityList, point, out vertex, out entity, out index))
            {
                return true;
            }

            vertex = DefaultPointCalculation(point);
            return false;
        }

        internal void ApplyPickMatrix(Point begin, Point end)
        {
            // Rebuilds the projection and modelview so that only the region from begin to end is
            // drawn. Window y is flipped to OpenGL's bottom-up y using Height before
            // ValidateCoordinateMapping.
            GlApi.MatrixMode(GL_PROJECTION);
            GlApi.LoadIdentity();

            float minPickSize = Consts.FIFTY;
            float x = begin.X;
            float x1 = end.X;
            float y = Height - begin.Y;
            float y1 = Height - end.Y;
            ValidateCoordinateMapping(ref x, ref y, ref x1, ref y1);

            // Sizes are truncated to whole pixels and widened to at least Consts.FIFTY. When a
            // size is widened, the start moves back by half, so the centre x + DX / 2 lands on the
            // original start: begin and end at x 200 give x 175, dx 50 and centre 200.
            float dx = (int)(x1 - x), dy = (int)(y1 - y);
            if (dx < minPickSize)
            {
                x -= minPickSize / Consts.TWO;
                dx = minPickSize;
            }

            if (dy < minPickSize)
            {
                y -= minPickSize / Consts.TWO;
                dy = minPickSize;
            }

            int[] viewport = new int[Consts.FOUR];
            float DX = dx, DY = dy;

            switch (this.CurrentViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                {
                    // Planar modes use NormalizedBounds as the viewport size, scale both sizes by
                    // the ratio of ViewBounds width to NormalizedBounds width, and map x and y
                    // through PlanarState.WorldToScreen. Camera modes use pixel sizes and the
                    // viewport size directly.
                    viewport = new int[] { (int)PlanarState.NormalizedBounds.Width, (int)PlanarState.NormalizedBounds.Height };
                    float factor = PlanarState.ViewBounds.Width / PlanarState.NormalizedBounds.Width;
                    DX = dx * factor;
                    DY = dy * factor;
                    PlanarState.WorldToScreen(ref x, ref y);
                    break;
                }

                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                {
                    viewport = new int[] { Width, Height };
                    DX = dx;
                    DY = dy;
                    break;
                }
            }

            // PickMatrix limits the projection to the region's centre and size. It must follow
            // LoadIdentity and come before the ortho or perspective projection is multiplied in.
            glu.PickMatrix(x + DX / Consts.TWO, y + DY / Consts.TWO, DX, DY, viewport);

            switch (this.CurrentViewMode)
            {
                case GraphicsControlViewMode.ParallelView:
                case GraphicsControlViewMode.PerspectiveView:
                {
                    if (this.CurrentViewMode == GraphicsControlViewMode.ParallelView)
                    {
                        SetOrthoProjection();
                    }
                    else
                    {
                        SetPerspectiveProjection();
                    }

                    GlApi.MatrixMode(GL_MODELVIEW);
                    GlApi.LoadIdentity();

                    // The eye is placed at (0, 0, -RotationX), looking at the origin with y up,
                    // and Orientation is then applied. No lights, ground or shadow are set here.
                    glu.LookAt(0, 0, -RotationX, 0, 0, 0, 0, 1, 0);

                    Orientation.Render();
                    GlApi.Rotatef(0, 1, 0, 0);
                    break;
                }

                case GraphicsControlViewMode.ParallelModel:
                case GraphicsControlViewMode.PerspectiveModel:
                case GraphicsControlViewMode.FirstPerson:
                {
                    // Camera modes reuse the camera's model view and transformation without
                    // calling ActiveCamera.Resize.
                    ActiveCamera.SetupModelView(this);
                    ActiveCamera.SetupTranformation();
                    break;
                }
            }
        }

        internal List<uint> ReadPickIds(Point point, int amplitude)
        {
            Point pt = point;
            List<uint> queue = new List<uint>();
            // Returns an empty list while isReady is false.
            if (!isReady)
            {
                return queue;
            }

            // Amplitude is clamped to Consts.ONE..Consts.EIGHT, and the block side is 3 + 2 ×
            // amplitude. Amplitude 2 gives 7x7 = 49 pixels in a 196-byte buffer; amplitude 8 gives
            // 19x19.
            amplitude = Math.Max(Consts.ONE, amplitude);
            amplitude = Math.Min(Consts.EIGHT, amplitude);
            int length = Consts.THREE + amplitude * Consts.TWO;
            int size = length * length;

            var pixels = new byte[size * Consts.FOUR];

            GlApi.ReadBuffer(GL_BACK);
            GlApi.PixelStorei(GL_UNPACK_ALIGNMENT, Consts.ONE);

            // The block's lower-left corner is amplitude pixels left of and below the point, with
            // y flipped using the container height. It therefore spans from pt.X - amplitude to
            // pt.X + amplitude + 2.
            GLRender.ReadPixelsInto(
              new Point(pt.X - amplitude, Container.Height - pt.Y - amplitude),
                new Size(length, length),
                GLRender.PixelFormat.Bgra,
                GLRender.ScalarType.UnsignedByte,
                pixels);

            // Pixels are sampled every Consts.FIFTEEN - Consts.ELEVEN entries in row order,
            // starting from the block's bottom row, rather than all of them; i is the byte offset
            // of each sampled pixel.
            for (int index = Consts.ZERO; index < size; index += Consts.FIFTEEN - Consts.ELEVEN)
            {
                int i = index * Consts.FOUR;

                // The first three stored bytes of each pixel become the colour channels in that
                // order, and RGBA.ToIndex turns the colour into an id.
                Color color = Color.FromArgb(Consts.FULL_OPAQUE, pixels[i], pixels[i + Consts.ONE], pixels[i + Consts.TWO]);

                RGBA rgba = new RGBA(color);
                uint value = rgba.ToIndex();

                // Id 0 is treated as empty and skipped. Every other id is kept once, in the order
                // first seen, which is the order TryPickWorld and PickEntityAt rely on when they
                // take element 0.
                if (value > Consts.ZERO)
                {
                    if (!queue.Contains(value))
                    {
                        queue.Add(value);
                    }
                }
            }

            return queue;
        }

        #endregion
    }
}
