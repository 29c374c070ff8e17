/*
 * Sets the viewer to preset directions, reads and writes the look-at point, and runs the OpenGL
 * passes that draw the scene or prepare it for picking. The parallel and perspective view modes
 * act on the viewport's own Orientation and ViewAnchor. The model and first-person modes act on
 * ActiveCamera instead. Each render path first sets the GL viewport from ComputeContextBound, then
 * calls InitializeRendering, the background, the view transform, the model scale and the local
 * lights, and then draws entity lists through DrawListHandler. Picking gives each entity a block
 * of ids [FirstPick, LastPick) in AssignPickIds, and PickEntityAt maps a hit id back to an entity
 * and face. Numeric constants are read from Graphics3DManifestLoader by key rather than written
 * inline.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using global::Graphics3D.OpenGL;

using Support;

using Fenrivia.Graphics3D.Basic;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Carriers;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Utilities;
using Fenrivia.Graphics3D.Resources;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D {
    /// <summary>
    /// Viewport for user to view 3D graphic
    /// </summary>
    public partial class Viewport {
        /// <summary>
        /// 看正下方，垂直照射(俯視圖)
        /// Look vertically downward
        /// </summary>
        public void LookDown() {
            // The two view modes change the viewport's own Orientation, and the three camera modes
            // replace ActiveCamera.Orientation. A mode not listed here matches no case and leaves
            // the orientation as it is. The repaint below still runs in that case.
            switch (this.ViewMode) {
            case GraphicsControlViewMode.ParallelView:
            case GraphicsControlViewMode.PerspectiveView: {
                        // The three rotation angles are assigned one at a time from loader values.
                        // Each Look* method below differs from this one only in the keys it reads.
                        Orientation.RotationX = Graphics3DManifestLoader.GetDouble(34999);
                    this.Orientation.RotationY = Graphics3DManifestLoader.GetDouble(35007);
                        Orientation.RotationZ = Graphics3DManifestLoader.GetDouble(35015);
                } break;

            case GraphicsControlViewMode.ParallelModel:
            case GraphicsControlViewMode.PerspectiveModel:
            case GraphicsControlViewMode.FirstPerson:
                // The camera orientation is replaced by one new Vector3 in a single assignment,
                // rather than changed axis by axis.
                this.ActiveCamera.Orientation = new Vector3(Graphics3DManifestLoader.GetDouble(35023), Graphics3DManifestLoader.GetDouble(35031), Graphics3DManifestLoader.GetDouble(35039));
                break;
            }

            //  Refresh view ...
            this.Container.Invalidate();
        }    //  End of LookDown()

        /// <summary>
        /// 看正上方 ...
        /// Look upward ...
        /// </summary>
        public void LookUp() {
            // Same dispatch as LookDown, using its own set of loader keys for the view angles and
            // the camera vector.
            switch (this.ViewMode) {
            case GraphicsControlViewMode.ParallelView:
            case GraphicsControlViewMode.PerspectiveView: {
                        Orientation.RotationX = Graphics3DManifestLoader.GetDouble(35047);
                    this.Orientation.RotationY = Graphics3DManifestLoader.GetDouble(35055);
                        Orientation.RotationZ = Graphics3DManifestLoader.GetDouble(35063);
                } break;

            case GraphicsControlViewMode.ParallelModel:
            case GraphicsControlViewMode.PerspectiveModel:
            case GraphicsControlViewMode.FirstPerson:
                this.ActiveCamera.Orientation = new Vector3(Graphics3DManifestLoader.GetDouble(35071), Graphics3DManifestLoader.GetDouble(35079), Graphics3DManifestLoader.GetDouble(35087));
                break;
            }

            // Invalidate asks the container to repaint, so the new orientation is seen on the next
            // paint rather than at once.
            this.Container.Invalidate();
        }    //  End of LookUp()

        /// <summary>
        /// 背面看過去 ...
        /// Look backward, do not look at the left and the right ...
        /// </summary>
        public void LookBackward() {
            // Same mode dispatch as the other Look* methods. Only the loaded angles and the camera
            // vector differ.
            switch (this.ViewMode) {
            case GraphicsControlViewMode.ParallelView:
            case GraphicsControlViewMode.PerspectiveView: {
                        Orientation.RotationX = Graphics3DManifestLoader.GetDouble(35095);
                    this.Orientation.RotationY = Graphics3DManifestLoader.GetDouble(35103);
                        Orientation.RotationZ = Graphics3DManifestLoader.GetDouble(35111);
                } break;

            case GraphicsControlViewMode.ParallelModel:
            case GraphicsControlViewMode.PerspectiveModel:
            case GraphicsControlViewMode.FirstPerson:
                this.ActiveCamera.Orientation = new Vector3(Graphics3DManifestLoader.GetDouble(35119), Graphics3DManifestLoader.GetDouble(35127), Graphics3DManifestLoader.GetDouble(35135));
                break;
            }

            // Repaint request, issued whatever the view mode was.
            this.Container.Invalidate();
        }    //  End of LookBackward()

        /// <summary>
        /// 從左前方看過去 ...
        /// Look at the left and forward ...
        /// </summary>
        public void LookIsoLeftForward() {
            // Same mode dispatch. View modes get three separate rotation values, and camera modes
            // get one vector.
            switch (this.ViewMode) {
            case GraphicsControlViewMode.ParallelView:
            case GraphicsControlViewMode.PerspectiveView: {
                        Orientation.RotationX = Graphics3DManifestLoader.GetDouble(35143);
                    this.Orientation.RotationY = Graphics3DManifestLoader.GetDouble(35151);
                        Orientation.RotationZ = Graphics3DManifestLoader.GetDouble(35159);
                } break;

            case GraphicsControlViewMode.ParallelModel:
            case GraphicsControlViewMode.PerspectiveModel:
            case GraphicsControlViewMode.FirstPerson:
                this.ActiveCamera.Orientation = new Vector3(Graphics3DManifestLoader.GetDouble(35167), Graphics3DManifestLoader.GetDouble(35175), Graphics3DManifestLoader.GetDouble(35183));
                break;
            }

            // Repaint request so the preset takes effect.
            this.Container.Invalidate();
        }    //  End of LookIsoLeftForward()

        /// <summary>
        /// 從右前方看過去 ...
        /// Look at the right and forward ...
        /// </summary>
        public void LookIsoRightForward() {
            // Same mode dispatch as LookIsoLeftForward, with a different set of loader keys.
            switch (this.ViewMode) {
            case GraphicsControlViewMode.ParallelView:
            case GraphicsControlViewMode.PerspectiveView: {
                        Orientation.RotationX = Graphics3DManifestLoader.GetDouble(35191);
                    this.Orientation.RotationY = Graphics3DManifestLoader.GetDouble(35199);
                        Orientation.RotationZ = Graphics3DManifestLoader.GetDouble(35207);
                } break;

            case GraphicsControlViewMode.ParallelModel:
            case GraphicsControlViewMode.PerspectiveModel:
            case GraphicsControlViewMode.FirstPerson:
                this.ActiveCamera.Orientation = new Vector3(Graphics3DManifestLoader.GetDouble(35215), Graphics3DManifestLoader.GetDouble(35223), Graphics3DManifestLoader.GetDouble(35231));
                break;
            }

            // Repaint request so the preset takes effect.
            this.Container.Invalidate();
        }    //  End of LookIsoRightForward()

        /// <summary>
        /// Look at the left and backward ...
        /// </summary>
        public void LookIsoLeftBackward() {
            // Same mode dispatch, with the backward-left preset values.
            switch (this.ViewMode) {
            case GraphicsControlViewMode.ParallelView:
            case GraphicsControlViewMode.PerspectiveView: {
                        Orientation.RotationX = Graphics3DManifestLoader.GetDouble(35239);
                    this.Orientation.RotationY = Graphics3DManifestLoader.GetDouble(35247);
                        Orientation.RotationZ = Graphics3DManifestLoader.GetDouble(35255);
                } break;

            case GraphicsControlViewMode.ParallelModel:
            case GraphicsControlViewMode.PerspectiveModel:
            case GraphicsControlViewMode.FirstPerson:
                this.ActiveCamera.Orientation = new Vector3(Graphics3DManifestLoader.GetDouble(35263), Graphics3DManifestLoader.GetDouble(35271), Graphics3DManifestLoader.GetDouble(35279));
                break;
            }

            // Repaint request so the preset takes effect.
            this.Container.Invalidate();
        }    //  End of LookIsoLeftBackward()

        /// <summary>
        /// Look at the right and backward ...
        /// </summary>
        public void LookIsoRightBackward() {
            // Same mode dispatch, with the backward-right preset values.
            switch (this.ViewMode) {
            case GraphicsControlViewMode.ParallelView:
            case GraphicsControlViewMode.PerspectiveView: {
                        Orientation.RotationX = Graphics3DManifestLoader.GetDouble(35287);
                    this.Orientation.RotationY = Graphics3DManifestLoader.GetDouble(35295);
                        Orientation.RotationZ = Graphics3DManifestLoader.GetDouble(35303);
                } break;

            case GraphicsControlViewMode.ParallelModel:
            case GraphicsControlViewMode.PerspectiveModel:
            case GraphicsControlViewMode.FirstPerson:
                this.ActiveCamera.Orientation = new Vector3(Graphics3DManifestLoader.GetDouble(35311), Graphics3DManifestLoader.GetDouble(35319), Graphics3DManifestLoader.GetDouble(35327));
                break;
            }

            // Repaint request so the preset takes effect.
            this.Container.Invalidate();
        }    //  End of LookIsoRightBackward()

        /// <summary>
        /// 當前的 LookAt
        /// The current LookAt ...
        /// </summary>
        /// <returns>
        /// A @Vector3 object includes the current LookAt ...
        /// </returns>
        internal Vector3 GetLookAt() {
            // The fallback vector is built from loader values. It is returned only when
            // CurrentViewMode matches none of the cases below. Note that this getter switches on
            // CurrentViewMode, while the Look* methods switch on ViewMode.
            Vector3 at = new Vector3(Graphics3DManifestLoader.GetDouble(35335), Graphics3DManifestLoader.GetDouble(35343), Graphics3DManifestLoader.GetDouble(35351));
            switch (this.CurrentViewMode) {
            case GraphicsControlViewMode.ParallelView:
            case GraphicsControlViewMode.PerspectiveView:
                // In the view modes, the look-at point is the viewport's ViewAnchor.
                at = this.ViewAnchor;
                break;

            case GraphicsControlViewMode.ParallelModel:
            case GraphicsControlViewMode.PerspectiveModel:
            case GraphicsControlViewMode.FirstPerson:
                // In the camera modes, the look-at point comes from ActiveCamera.
                at = this.ActiveCamera.LookAt;
                break;
            }
            return at;
        }    //  End of GetLookAt()

        /// <summary>
        /// Changes the view LookAt by current view mode.
        /// </summary>
        /// <param name="at">A position of the observer assigned.</param>
        virtual internal void SetLookAt(Vector3 at) {
            // An unlisted mode falls into default and does nothing, so the given point is dropped
            // without error.
            switch (this.CurrentViewMode) {
            default:
                break;

            case GraphicsControlViewMode.ParallelView:
            case GraphicsControlViewMode.PerspectiveView:
                // PlanarState is reset every time the anchor is replaced in the view modes. The
                // camera modes leave PlanarState alone.
                this.PlanarState.Reset();
                this.ViewAnchor = at;
                break;

            case GraphicsControlViewMode.ParallelModel:
            case GraphicsControlViewMode.PerspectiveModel:
            case GraphicsControlViewMode.FirstPerson:
                // In the camera modes, only the camera's LookAt changes.
                this.ActiveCamera.LookAt = at;
                break;
            }
        }    //  End of SetLookAt(Vector3)

        /// <summary>
        /// 以 transparency 傳遞 OpenGL 中 RGB 與 A 之 A 透明度是比較繁複的，
        /// 因此有了本方法傳遞 OpenGL 中 A 透明度較簡便，純計算
        /// 我們的標準是 0 (很透明) ~ 5 (全黑)，然後透過 255 最大色彩密度標度上
        /// 比對我們的透明度標準(更準確來說是色彩的明暗度)
        /// 
        /// To transfer the A alpha(transparency) of RGB and A in OpenGL that is
        /// complicated, we have this method to transfer the A in calculating it,
        /// and our standard is 0 (A lot of transparency) ~ 5 (Pitch black) and
        /// it corresponds our standard transparency through 255 standard scale
        /// of the most color density.
        /// </summary>
        /// <param name="transparency">
        /// 0 (Transparent) ~ 5 (Pitch black)
        /// </param>
        /// <returns>
        /// The corresponding alpha(transparency) value from the input value.
        /// </returns>
        public static byte TransparencyToAlph(int transparency) {
            // The result is a linear map: a base value minus transparency times a step, both
            // loaded by key. With base B and step S, a transparency of 2 gives B − 2S. The double
            // is then cast to byte. The input is not clamped to 0–5, so values outside the
            // documented range can give a result outside 0–255 before the cast.
            return (byte)(Graphics3DManifestLoader.GetDouble(35359) - transparency * Graphics3DManifestLoader.GetDouble(35367));
        }

        /// <summary>
        /// Creates a bitmap filled with a single color.
        /// </summary>
        internal Bitmap CreateSolidBitmap(Color bColor) {
            // The bitmap size comes from the loader, not from any parameter. The returned Bitmap
            // is new, is not stored anywhere here, and is left to the caller to dispose.
            Bitmap bm = new Bitmap(Graphics3DManifestLoader.GetInt32(35375), Graphics3DManifestLoader.GetInt32(35379));
            // The start index and step of both loops are loaded values. Only the pixels the loops
            // visit are set, one SetPixel call each.
            for (int hIdx = Graphics3DManifestLoader.GetInt32(35383); hIdx < bm.Width; hIdx += Graphics3DManifestLoader.GetInt32(35395)) {
                for (int vIdx = Graphics3DManifestLoader.GetInt32(35387); vIdx < bm.Height; vIdx += Graphics3DManifestLoader.GetInt32(35391)) {
                    bm.SetPixel(hIdx, vIdx, bColor);
                }
            }
            return bm;
        }    //  End of CreateSolidBitmap(color)

        /// <summary>
        /// Draws entities for picking, with out loading and cacheing texture ...
        /// </summary>
        /// <param name="detailed">在框選後，詳細填充 ...</param>
        virtual public void DrawForPicking(List<IEntity> eList, bool detailed) {
            // The cursor is forced to Arrow while drawing and restored from oldCursor at the end
            // of the method.
            Cursor oldCursor = this.Container.Cursor;      //  由於必須設定滑鼠遊標為預設(Arrow)，因此完成後要回復 ...
            this.Container.Cursor = Cursors.Arrow;
            int time = Environment.TickCount;

            // The pass is not a parameter. It comes from the loader, and every mode check below
            // compares against that loaded value.
            GraphicsControl.RenderPass mode = (GraphicsControl.RenderPass)Graphics3DManifestLoader.GetInt32(35579);

            // Setup order: GL viewport, per-pass state and identity matrices, background, view
            // transform, model scale, lights.
            GLRender.SetViewport(this.ComputeContextBound());

            this.InitializeRendering(mode);
            this.RenderBackground(mode);
            this.ApplyViewTransform(mode);
            this.ApplyModelScale();
            this.RenderLocalLights(mode);

            // A normal pass enables a capability and any other pass disables one, each chosen by
            // loaded key.
            if (mode == GraphicsControl.RenderPass.Normal) {
                GlApi.Enable(Graphics3DManifestLoader.GetInt32(35583));
            } else {
                GlApi.Disable(Graphics3DManifestLoader.GetInt32(35587));
            }

            // With detailed set, the list is drawn in full through DrawListHandler. Otherwise
            // AssignPickIds only hands out id ranges, which PickEntityAt later uses to resolve a
            // hit.
            if (detailed == true) {
                this.DrawListHandler(eList, mode);
            } else {
                this.AssignPickIds(eList);
            }

            // The cursor saved on entry is restored.
            Container.Cursor = oldCursor;
        }    //  End of DrawForPicking(eList, detailed)

        /// <summary>
        /// Renders the entities of the given pass, it also prepares the entities
        /// for the OpenGL picking when the pass is a picking pass.
        /// </summary>
        /// <returns>
        /// The entities drawn for picking, or null for a normal pass.
        /// </returns>
        internal virtual List<IEntity> RenderEntitiesForPass(GraphicsControl.RenderPass mode) {
            // When LoopDev is false, the method returns null before touching GL state or the
            // cursor.
            if (GraphicsControl.LoopDev == false) return null;
            // A normal pass with this renderer value hands the whole frame to
            // DrawForPickingFlying. It then restores the cursor and returns null, skipping
            // everything below.
            if (mode == GraphicsControl.RenderPass.Normal
                && (int)this.Renderer == Graphics3DManifestLoader.GetInt32(35591)) {
                Cursor cur = this.Container.Cursor;     //  由於必須設定滑鼠遊標為預設(Arrow)，因此完成後要回復 ...
                this.Container.Cursor = Cursors.Arrow;
                this.DrawForPickingFlying(this);
                Container.Cursor = cur;
                return null;
            }
            // The cursor is saved and forced to Arrow, and it is restored just before the final
            // return.
            Cursor oldCursor = this.Container.Cursor;      //  由於必須設定滑鼠遊標為預設(Arrow)，因此完成後要回復 ...
            this.Container.Cursor = Cursors.Arrow;
            // The tick count is taken before setup, so the frame time measured later includes
            // setup, drawing and FinishRendering.
            int time = Environment.TickCount;

            // This stays null for the normal pass and for any pass that no case below handles.
            List<IEntity> eList = null;

            // Unlike DrawForPicking and PickEntityAt, this path applies the view transform before
            // the background.
            GLRender.SetViewport(this.ComputeContextBound());

            this.InitializeRendering(mode);
            this.ApplyViewTransform(mode);
            this.RenderBackground(mode);
            this.ApplyModelScale();
            this.RenderLocalLights(mode);

            // GetDoublev copies two GL state values into ScreenXs and ScreenYs. It runs after the
            // view transform and scale are applied, so the values reflect this frame's setup.
            GlApi.GetDoublev(Graphics3DManifestLoader.GetInt32(35595), this.ScreenXs);
            GlApi.GetDoublev(Graphics3DManifestLoader.GetInt32(35599), this.ScreenYs);

            // A normal pass enables one loaded capability, and picking passes disable one.
            if (mode == GraphicsControl.RenderPass.Normal) {
                GlApi.Enable(Graphics3DManifestLoader.GetInt32(35603));
            } else {
                GlApi.Disable(Graphics3DManifestLoader.GetInt32(35607));
            }

            //  根據傳遞之繪圖後的內容，針對需求功能進行繪圖 ...
            switch (mode) {
            // The normal pass draws the HUD entities, then the 2D entities, then the model labels,
            // in that order.
            case GraphicsControl.RenderPass.Normal:
                this.DrawListHandler(this.HudEntities, mode);
                this.DrawListHandler(this.Entities2D, mode);
                this.DrawModelLabels();

                //  增加進度條 ...
                List<IEntity> pbList = new List<IEntity>(Graphics3DManifestLoader.GetInt32(35611));
                // LoadProgress is wrapped in a one-item list because DrawListHandler takes a list.
                pbList.Add(this.LoadProgress);
                this.DrawListHandler(pbList, mode);

                // For this renderer value, the HUD entities are also drawn with their names.
                if ((int)this.Renderer == Graphics3DManifestLoader.GetInt32(35615)) {
                    this.DrawListEntityWithName(this.HudEntities);
                }

                // At this point LoopDev is already true, so the red label is drawn once UsageCount
                // is above UsageLimit. Its position and text come from the loaders.
                if (GraphicsControl.LoopDev == false || GraphicsControl.UsageCount > GraphicsControl.UsageLimit) {
                    Labels labels = new Labels();
                    labels.AddLabel(new Vector3(Graphics3DManifestLoader.GetDouble(35619), Graphics3DManifestLoader.GetDouble(35627), Graphics3DManifestLoader.GetDouble(35635)),
                        Color.Red, Graphics3DManifestLoaderAlt.GetString(10263));
                    // UpdateView is called on the labels before they are drawn, so they are laid
                    // out for this viewport.
                    labels.UpdateView(this);
                    List<IEntity> labelList = new List<IEntity>();
                    labelList.Add(labels);
                    this.DrawListHandler(labelList, mode);
                }
                break;

            // Picking pass: the interactive entities are drawn and returned, so the caller can
            // match ids against that same list.
            case GraphicsControl.RenderPass.Pickable:
                this.DrawListHandler(this.InteractiveEntities, mode);
                eList = this.InteractiveEntities;
                break;

            // Same as Pickable, but over the HUD entities.
            case GraphicsControl.RenderPass.E_Faces:
                this.DrawListHandler(this.HudEntities, mode);
                eList = this.HudEntities;
                break;

            // Only id ranges are assigned here, with no DrawListHandler call. The list is still
            // returned for lookup.
            case GraphicsControl.RenderPass.P_Wireframe:
                this.AssignPickIds(this.InteractiveEntities);
                eList = this.InteractiveEntities;
                break;

            // Id ranges only, for the HUD entities.
            case GraphicsControl.RenderPass.PE_Edges:
                this.AssignPickIds(this.HudEntities);
                eList = this.HudEntities;
                break;
            }

            //  繪製選取框 ...
            if (mode == GraphicsControl.RenderPass.Normal && this.IsHighlighted == true) {
                // PushAll/PopAll wrap the overlay, so the 2D setup and the capability change do
                // not leak into later drawing.
                GLRender.PushAll();
                GLRender.SetCapabilityEnabled((GLRender.Capability)Graphics3DManifestLoader.GetInt32(35643), Graphics3DManifestLoader.GetInt32(35647) != 0);
                GLRender.SetupTwoDimensionalTransformation(Graphics3DManifestLoader.GetDouble(35651));
                // The RGB passed here is loaded by key. DrawWindowLine may replace it with a
                // colour based on the background.
                this.DrawWindowLine((byte)Graphics3DManifestLoader.GetInt32(35659), (byte)Graphics3DManifestLoader.GetInt32(35663), (byte)Graphics3DManifestLoader.GetInt32(35667));
                GLRender.PopAll();
            }

            if (mode == GraphicsControl.RenderPass.Normal) {
                // All entities are drawn a second time in the normal pass, under a render pass
                // value read from the loader.
                this.DrawListHandler(this.AllEntities, (GraphicsControl.RenderPass)Graphics3DManifestLoader.GetInt32(35671));
            }

            if (mode == GraphicsControl.RenderPass.Normal) {
                GLRender.PushAll();
                // Only entities that are visible, implement IInteractive and have
                // EnableInteraction set get InteractiveDraw.
                foreach (IEntity entity in this.InteractiveEntities) {
                    if (entity.Visible && entity is IInteractive) {
                        IInteractive interactive = entity as IInteractive;
                        if (interactive.EnableInteraction) {
                            interactive.InteractiveDraw(this);
                        }
                    }
                }
                GLRender.PopAll();
            }

            if (mode == GraphicsControl.RenderPass.Normal) {
                GLRender.PushAll();
                // A 2D overlay is set up for the secondary entities. It is drawn under a loaded
                // pass value and wrapped in push/pop.
                GLRender.SetCapabilityEnabled((GLRender.Capability)Graphics3DManifestLoader.GetInt32(35675), Graphics3DManifestLoader.GetInt32(35679) != 0);
                GLRender.SetupTwoDimensionalTransformation(Graphics3DManifestLoader.GetDouble(35683));
                this.DrawListHandler(this.SecondaryEntities, (GraphicsControl.RenderPass)Graphics3DManifestLoader.GetInt32(35691));
                GLRender.PopAll();
            }

            // Called for every pass. DrawRealTimeEntities checks for the normal pass itself.
            this.DrawRealTimeEntities(mode);

            //  繪製邊線(外框) ...
            if (mode == GraphicsControl.RenderPass.Normal) {
                // The outline is drawn only when ShowOutline is set. Width w is loaded, and
                // outboard = w × a loaded factor. The vertex pairs describe two horizontal spans
                // at bottom+outboard and top−outboard, and two vertical spans at left+outboard and
                // right−outboard. This keeps the wide line inside the Width × Height area.
                if (this.ShowOutline == true) {
                    GLRender.PushAll();
                    GLRender.SetCapabilityEnabled((GLRender.Capability)Graphics3DManifestLoader.GetInt32(35695), Graphics3DManifestLoader.GetInt32(35699) != 0);
                    GLRender.SetupTwoDimensionalTransformation(Graphics3DManifestLoader.GetDouble(35703));
                    GLRender.SetCapabilityEnabled((GLRender.Capability)Graphics3DManifestLoader.GetInt32(35711), Graphics3DManifestLoader.GetInt32(35715) != 0);
                    GLRender.SetColorWithAlpha(Color.Black, (byte)Graphics3DManifestLoader.GetInt32(35719));
                    double width = Graphics3DManifestLoader.GetDouble(35723);
                    GLRender.SetLineWidth(width);
                    double outboard = width * Graphics3DManifestLoader.GetDouble(35731);
                    double left = Graphics3DManifestLoader.GetDouble(35739);
                    double right = Width;
                    double bottom = Graphics3DManifestLoader.GetDouble(35747);
                    double top = Height;
                    GLRender.BeginPrimitive((GLRender.PrimitiveMode)Graphics3DManifestLoader.GetInt32(35755));
                    GLRender.SubmitVertex2(left, bottom + outboard);
                    GLRender.SubmitVertex2(right, bottom + outboard);
                    GLRender.SubmitVertex2(left, top - outboard);
                    GLRender.SubmitVertex2(right, top - outboard);
                    GLRender.SubmitVertex2(left + outboard, bottom);
                    GLRender.SubmitVertex2(left + outboard, top);
                    GLRender.SubmitVertex2(right - outboard, bottom);
                    GLRender.SubmitVertex2(right - outboard, top);
                    GLRender.EndPrimitive();
                    GLRender.PopAll();
                }
            }

            // FinishRendering runs for every pass before timing and frame capture.
            GLRender.FinishRendering();

            if (mode == GraphicsControl.RenderPass.Normal) {
                // The elapsed time is in milliseconds from Environment.TickCount.
                time = Environment.TickCount - time;
                // FrameIndex is updated only when the elapsed time is above a loaded threshold, so
                // very short frames do not divide by a tiny or zero time. With a loaded constant K
                // and 40 ms elapsed, FrameIndex becomes K/40, truncated to int.
                if (time > Graphics3DManifestLoader.GetInt32(35759)) {
                    this.FrameIndex = (int)(Graphics3DManifestLoader.GetSingle(35763) / time);
                }
            }

            if (mode == GraphicsControl.RenderPass.Normal && this.IsRedrawPending == true) {
                // When a redraw is pending, each normal frame is captured as an image and appended
                // to Frames.
                this.Frames.Add(this.GetImage());
            }
            // The cursor is restored. eList is the list whose pick ranges match this pass, or
            // null.
            Container.Cursor = oldCursor;
            return eList;
        }    //  End of RenderEntitiesForPass(mode)

        /// <summary>
        /// Draws the window select line between the start point and the current mouse point.
        /// </summary>
        internal void DrawWindowLine(byte red, byte green, byte blue) {
            // Window y grows downward, so both y values are flipped with Height − y into the
            // bottom-up 2D overlay space.
            int x1 = this.ScreenOrigin.X;
            int y1 = this.Height - this.ScreenOrigin.Y;
            int x2 = this.LastMousePoint.X;
            int y2 = this.Height - this.LastMousePoint.Y;
            if (this.AutoSetWindowLine == true) {
                // OrderCorners rewrites the four coordinates by ref, so the rectangle is drawn
                // from ordered corners.
                this.OrderCorners(ref x1, ref y1, ref x2, ref y2);
                if (this.BackgroundKind == GraphicsControlBackgroundType.SolidColor) {
                    //  取背景之補色 ...
                    Color lineColor = Color.FromArgb(Graphics3DManifestLoader.GetInt32(35767) - this.BackgroundSolidColor.R,
                        Graphics3DManifestLoader.GetInt32(35771) - this.BackgroundSolidColor.G,
                        Graphics3DManifestLoader.GetInt32(35775) - this.BackgroundSolidColor.B);
                    GLRender.SetColorWithAlpha(lineColor, (byte)Graphics3DManifestLoader.GetInt32(35779));
                } else {
                    // On a non-solid background, a fixed colour from the loader is used.
                    GlApi.Color3ub((byte)Graphics3DManifestLoader.GetInt32(35783), (byte)Graphics3DManifestLoader.GetInt32(35787), (byte)Graphics3DManifestLoader.GetInt32(35791));
                }
                // The stipple pattern and repeat factor are loaded, and the stipple state is
                // enabled for this rectangle.
                GlApi.LineStipple(Graphics3DManifestLoader.GetInt32(35795), (ushort)Graphics3DManifestLoader.GetInt32(35799));
                GlApi.Enable(Graphics3DManifestLoader.GetInt32(35803));
            } else {
                // When AutoSetWindowLine is off, the line style comes from
                // WindowLineAttribute.Apply. Its returned index is not used here.
                uint index = this.WindowLineAttribute.Apply(this, Graphics3DManifestLoader.GetInt32(35807) != 0);
            }
            // The four corner vertices are submitted between Begin and End, and a loaded
            // capability is disabled afterwards.
            GlApi.Begin(Graphics3DManifestLoader.GetInt32(35811));
            this.DrawRectangleVertices(x1, y1, x2, y2);
            GlApi.End();
            GlApi.Disable(Graphics3DManifestLoader.GetInt32(35815));
        }    //  End of DrawWindowLine(red, green, blue)

        /// <summary>
        /// Submits the four corners of a rectangle.
        /// </summary>
        internal void DrawRectangleVertices(int x1, int y1, int x2, int y2) {
            // The corners go (x1,y1), (x2,y1), (x2,y2), (x1,y2), walking around the rectangle so
            // each vertex follows an adjacent corner. Depth is a loaded constant.
            GlApi.Vertex3f(x1, y1, Graphics3DManifestLoader.GetSingle(35819));
            GlApi.Vertex3f(x2, y1, Graphics3DManifestLoader.GetSingle(35823));
            GlApi.Vertex3f(x2, y2, Graphics3DManifestLoader.GetSingle(35827));
            GlApi.Vertex3f(x1, y2, Graphics3DManifestLoader.GetSingle(35831));
        }    //  End of DrawRectangleVertices(x1, y1, x2, y2)

        /// <summary>
        /// Draws the interactive entities for real time display.
        /// </summary>
        internal virtual void DrawRealTimeEntities(GraphicsControl.RenderPass mode) {
            // Only the normal pass draws. Every interactive entity is drawn here, with no
            // visibility check, inside one push/pop.
            if (mode == GraphicsControl.RenderPass.Normal) {
                GLRender.PushAll();
                foreach (IEntity entity in this.InteractiveEntities) {
                    entity.DrawForRealTimeDisplay(this);
                }
                GLRender.PopAll();
            }
        }    //  End of DrawRealTimeEntities(mode)

        /// <summary>
        /// Draws entities for picking with out loading and cacheing texture,
        /// and assigns the pick range of each entity ...
        /// </summary>
        /// <param name="eList">渲染實體之串列("E"ntity"List")  ...</param>
        internal void AssignPickIds(List<IEntity> eList) {
            // Ids start from a loaded value and increase across the whole list, so ranges never
            // overlap between entities.
            uint first = (uint)Graphics3DManifestLoader.GetInt32(35835);

            for (int idx = Graphics3DManifestLoader.GetInt32(35839); idx < eList.Count; idx += Graphics3DManifestLoader.GetInt32(35851)) {
                IEntity en = eList[idx];
                // Null entries are skipped and get no range.
                if (en == null) continue;

                GLRender.PushAll();

                en.FirstPick = first;
                // DrawForPicking is given the first free id and returns the next free one, so the
                // entity owns [first, last). For example, if first is 10 and it returns 13, then
                // FirstPick is 10, LastPick is 13, and the next entity starts at 13.
                uint last = en.DrawForPicking(this, first);
                // PickValid records whether the entity used any ids. An entity that used none has
                // FirstPick equal to LastPick, an empty range that PickEntityAt can never match.
                if (last != first) {
                    en.PickValid = Graphics3DManifestLoader.GetInt32(35843) != 0;
                } else {
                    en.PickValid = Graphics3DManifestLoader.GetInt32(35847) != 0;
                }
                first = last;
                en.LastPick = first;

                GLRender.PopAll();
            }
        }    //  End of AssignPickIds(eList)

        /// <summary>
        /// Draws entities by specific entity list with their names,
        /// for picking with out loading and caching texture ...
        /// </summary>
        /// <param name="eList">渲染實體之串列("E"ntity"List")  ...</param>
        /// <param name="pList">收集被命名之索引 ...</param>
        internal void RenderPickNames(List<IEntity> eList, List<int> pList) {
            // The index is added to pList before the null check, so null entries still appear in
            // pList.
            for (int idx = Graphics3DManifestLoader.GetInt32(35855); idx < eList.Count; idx += Graphics3DManifestLoader.GetInt32(35863)) {
                pList.Add(idx);
                IEntity en = eList[idx];
                if (en == null) continue;

                GLRender.PushAll();

                // The GL name is the entity's list index, so a hit reports the index rather than a
                // FirstPick range. The id base passed to DrawForPicking is a loaded constant, and
                // its return value is not used.
                GlApi.LoadName((uint)idx);
                uint one = en.DrawForPicking(this, (uint)Graphics3DManifestLoader.GetInt32(35859));

                GLRender.PopAll();
            }
        }    //  End of RenderPickNames(eList, pList)

        /// <summary>
        /// Pick selection alograthm
        /// </summary>
        internal IEntity PickEntityAt(List<IEntity> eList,
            Point mousePosition, out uint faceIndex, Viewport vp) {
            //  設置目前的可視區域，若否則是整個區域 ...
            GLRender.SetViewport(vp.ComputeContextBound());

            this.InitializeRendering((GraphicsControl.RenderPass)Graphics3DManifestLoader.GetInt32(35867));
            this.RenderBackground((GraphicsControl.RenderPass)Graphics3DManifestLoader.GetInt32(35871));
            this.ApplyViewTransform((GraphicsControl.RenderPass)Graphics3DManifestLoader.GetInt32(35875));
            this.ApplyModelScale();
            this.RenderLocalLights((GraphicsControl.RenderPass)Graphics3DManifestLoader.GetInt32(35879));
            Cursor oldCursor = this.Container.Cursor;      //  由於必須設定滑鼠遊標為預設(Arrow)，因此完成後要回復 ...
            this.Container.Cursor = Cursors.Arrow;
            // The list is drawn under a loaded pass value, with the cursor forced to Arrow for the
            // duration of the draw.
            this.DrawListHandler(eList, (GraphicsControl.RenderPass)Graphics3DManifestLoader.GetInt32(35883));
            this.Container.Cursor = oldCursor;

            // faceIndex gets a loaded default first, so the out parameter is set on every return
            // path, including the two null returns.
            faceIndex = (uint)Graphics3DManifestLoader.GetInt32(35887);
            List<uint> hitList = this.ReadPickIds(mousePosition, Graphics3DManifestLoader.GetInt32(35891));
            // No hit under the mouse returns null, with faceIndex left at its default.
            if (hitList.Count == 0) return null;

            // Only one element of the hit list is used. It is read at a loaded position.
            uint entityIndex = hitList[Graphics3DManifestLoader.GetInt32(35895)];   //  唯一值 ...
            IEntity picked = null;
            // A linear search for the entity whose [FirstPick, LastPick) holds the id. The face
            // index is the offset into that range: FirstPick 10 and hit id 12 give face 2. If no
            // range matches, the method returns null.
            foreach (IEntity en in eList) {
                if (en == null) continue;

                if (entityIndex < en.FirstPick) continue;
                if (entityIndex >= en.LastPick) continue;

                faceIndex = entityIndex - en.FirstPick;
                picked = en;
                break;
            }
            return picked;    //  Choosed entity ...
        }    //  End of PickEntityAt(eList, mousePosition, faceIndex ...)

        /// <summary>
        /// Draws the labels of the entities ...
        /// </summary>
        internal void DrawModelLabels() {
            // Labels are not drawn while the model view is changing.
            if (this.ModelViewChanging == true) return;  //  正在移動時不要顯示標題 ...

            if (this.ShowLabels == false) return;

            // Each HUD entity is drawn through DrawEntity, which recurses into its children.
            foreach (IEntity child in this.HudEntities) {
                DrawEntity(child);
            }
        }    //  End of DrawModelLabels

        /// <summary>
        /// 顯示子實體 ...
        /// </summary>
        internal void DrawEntity(IEntity child) {
            // The entity, its clip and its children are all skipped when SkipOperation returns
            // true for the loaded operation.
            if (!child.SkipOperation((Operations)Graphics3DManifestLoader.GetInt32(35899))) {
                // An enabled clip is turned on before drawing and turned off after the matrix pop,
                // under the same null and Enabled checks.
                if (child.Clip != null) {
                    if (child.Clip.Enabled == true) {
                        child.Clip.Enable(this);
                    }
                }

                // The state and matrix are pushed, then the child's transformation is multiplied
                // in. Nested children therefore build up their parents' transforms through the
                // recursion.
                GLRender.PushAttributesAndMatrix();
                GlApi.MultMatrixd(child.Transformation.ToArray());

                for (int idx = Graphics3DManifestLoader.GetInt32(35903); idx < child.ChildCount; idx += Graphics3DManifestLoader.GetInt32(35919)) {
                    IEntityBase cc = child.GetChild(idx);
                    if (!cc.SkipOperation((Operations)Graphics3DManifestLoader.GetInt32(35907))) {
                        // IEntity children recurse. DisplayLabelsExt children draw their labels,
                        // using ShowAxes. Other child types, and children that SkipOperation
                        // rejects, are not drawn.
                        if (cc is IEntity) {
                            DrawEntity((IEntity)cc);
                        } else if (cc is DisplayLabelsExt) {
                            DisplayLabelsExt dt = cc as DisplayLabelsExt;
                            dt.RenderTransformedLabels(this, (byte)Graphics3DManifestLoader.GetInt32(35911), (uint)Graphics3DManifestLoader.GetInt32(35915), this.ShowAxes);
                        }
                    }
                }

                // The pop undoes this entity's transform, so sibling entities start from the
                // parent's matrix.
                GLRender.PopAttributesAndMatrix();

                if (child.Clip != null) {
                    if (child.Clip.Enabled == true) {
                        child.Clip.Disable();
                    }
                }
            }
        }    //  End of DrawEntity(child)

        /// <summary>
        /// 設置目前的可視區域，若否則是整個區域 ...
        /// </summary>
        internal void ApplyViewport() {
            // Sets the GL viewport to ComputeContextBound, the same area the render paths use.
            GLRender.SetViewport(this.ComputeContextBound());
        }    //  End of ApplyViewport()

        /// <summary>
        /// Set the width & height in current viewport.
        /// </summary>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        internal void ResizeViewport(int width, int height) {
            // A zero height is ignored, leaving the GL viewport and Width/Height as they were. The
            // origin is a loaded value.
            if (height != 0) {
                GlApi.Viewport(Graphics3DManifestLoader.GetInt32(35923), Graphics3DManifestLoader.GetInt32(35927), width, height);
                this.Width = width;
                this.Height = height;
            }
        }    //  End of ResizeViewport(width, height)

        /// <summary>
        /// Initializing current manner or physical objects in Viewport ...
        /// </summary>
        /// <param name="_picking">決定是否建立投影的場所 ...</param>
        virtual internal void InitializeRendering(GraphicsControl.RenderPass _picking) {
            // Only non-normal passes clear the colour and buffers here, using loaded clear values
            // and flags. The normal pass does no clearing in this method.
            if (_picking != GraphicsControl.RenderPass.Normal) {
                GlApi.ClearColor(Graphics3DManifestLoader.GetSingle(35931), Graphics3DManifestLoader.GetSingle(35935), Graphics3DManifestLoader.GetSingle(35939), Graphics3DManifestLoader.GetSingle(35943));
                GLRender.ClearRender(Graphics3DManifestLoader.GetInt32(35947) != 0, Graphics3DManifestLoader.GetInt32(35951) != 0, Graphics3DManifestLoader.GetInt32(35955) != 0, Graphics3DManifestLoader.GetInt32(35959) != 0);
            }

            // The enable, depth function and blend function run for every pass.
            GlApi.Enable(Graphics3DManifestLoader.GetInt32(35963));
            GlApi.DepthFunc(Graphics3DManifestLoader.GetInt32(35967));
            GlApi.BlendFunc(Graphics3DManifestLoader.GetInt32(35971), Graphics3DManifestLoader.GetInt32(35975));

            if (_picking == GraphicsControl.RenderPass.Normal) {
                // When smoothing is on, line smoothing is enabled if the context supports it.
                // Otherwise two hints are set instead. The smoothing-off branch mirrors this.
                if (this.IsSmoothing == true) {
                    if (this.Container.RenderContext.SupportsLineSmooth) {
                        GlApi.Enable(Graphics3DManifestLoader.GetInt32(35979));
                    } else {
                        GlApi.Hint(Graphics3DManifestLoader.GetInt32(35983), Graphics3DManifestLoader.GetInt32(35987));
                        GlApi.Hint(Graphics3DManifestLoader.GetInt32(35991), Graphics3DManifestLoader.GetInt32(35995));
                    }
                } else {
                    if (this.Container.RenderContext.SupportsLineSmooth) {
                        GlApi.Disable(Graphics3DManifestLoader.GetInt32(35999));
                    } else {
                        GlApi.Hint(Graphics3DManifestLoader.GetInt32(36003), Graphics3DManifestLoader.GetInt32(36007));
                        GlApi.Hint(Graphics3DManifestLoader.GetInt32(36011), Graphics3DManifestLoader.GetInt32(36015));
                    }
                }

                // The fog colour and mode arrays are sized and filled from the loader. One mode is
                // picked from the array by a loaded index, density comes from PointScale, and
                // start and end depth are loaded.
                if (this.EnableFog == true) {
                    float[] fogColor = new float[Graphics3DManifestLoader.GetInt32(36019)];
                    Graphics3DManifestLoader.FillArray(fogColor, 36023);
                    int[] fogMode = new int[Graphics3DManifestLoader.GetInt32(36040)];
                    Graphics3DManifestLoader.FillArray(fogMode, 36044);
                    float density = this.PointScale;
                    GlApi.Fogi(Graphics3DManifestLoader.GetInt32(36057), fogMode[Graphics3DManifestLoader.GetInt32(36061)]);
                    GlApi.Fogfv(Graphics3DManifestLoader.GetInt32(36065), fogColor);
                    GlApi.Fogf(Graphics3DManifestLoader.GetInt32(36069), density);
                    GlApi.Hint(Graphics3DManifestLoader.GetInt32(36073), Graphics3DManifestLoader.GetInt32(36077));
                    GlApi.Fogf(Graphics3DManifestLoader.GetInt32(36081), Graphics3DManifestLoader.GetSingle(36085));           // Fog Start Depth
                    GlApi.Fogf(Graphics3DManifestLoader.GetInt32(36089), Graphics3DManifestLoader.GetSingle(36093));           // Fog End Depth
                    GlApi.Enable(Graphics3DManifestLoader.GetInt32(36097));
                } else {
                    GlApi.Disable(Graphics3DManifestLoader.GetInt32(36101));
                }
            } else {
                // Picking passes disable one state, set two hints and disable another, so the
                // picking output is drawn without those effects.
                GlApi.Disable(Graphics3DManifestLoader.GetInt32(36105));
                GlApi.Hint(Graphics3DManifestLoader.GetInt32(36109), Graphics3DManifestLoader.GetInt32(36113));
                GlApi.Hint(Graphics3DManifestLoader.GetInt32(36117), Graphics3DManifestLoader.GetInt32(36121));
                GlApi.Disable(Graphics3DManifestLoader.GetInt32(36125));
            }

            // Both matrix stacks are reset to identity, so ApplyViewTransform and ApplyModelScale
            // start from a clean state on every call.
            GlApi.MatrixMode(Graphics3DManifestLoader.GetInt32(36129));
            GlApi.LoadIdentity();
            GlApi.MatrixMode(Graphics3DManifestLoader.GetInt32(36133));
            GlApi.LoadIdentity();

            // Only the normal pass sets the front-face winding and material. Picking passes
            // instead turn one loaded capability on or off.
            if (_picking == GraphicsControl.RenderPass.Normal) {
                GlApi.FrontFace(Graphics3DManifestLoader.GetInt32(36137));
                this.SetupMaterial();
            } else {
                GLRender.SetCapabilityEnabled((GLRender.Capability)Graphics3DManifestLoader.GetInt32(36141), Graphics3DManifestLoader.GetInt32(36145) != 0);
            }
        }    //  End of InitializeRendering(generic)

        /// <summary>
        /// Initializing current manner or physical objects in Viewport,
        /// clearing the color and the buffers on request ...
        /// </summary>
        /// <param name="_picking">決定是否建立投影的場所 ...</param>
        /// <param name="clearColor">Sets the clear color or not.</param>
        /// <param name="clearBuffers">Clears the buffers or not.</param>
        virtual internal void InitializeRenderingWithClear(GraphicsControl.RenderPass _picking, bool clearColor, bool clearBuffers) {
            // Unlike InitializeRendering, clearing here is set by the two flags and not by the
            // pass, so a normal pass can clear and a picking pass can skip clearing.
            if (clearColor) {
                GlApi.ClearColor(Graphics3DManifestLoader.GetSingle(36149), Graphics3DManifestLoader.GetSingle(36153), Graphics3DManifestLoader.GetSingle(36157), Graphics3DManifestLoader.GetSingle(36161));
            }
            if (clearBuffers) {
                GLRender.ClearRender(Graphics3DManifestLoader.GetInt32(36165) != 0, Graphics3DManifestLoader.GetInt32(36169) != 0, Graphics3DManifestLoader.GetInt32(36173) != 0, Graphics3DManifestLoader.GetInt32(36177) != 0);
            }

            // From here on the steps match InitializeRendering, each reading its own set of loader
            // keys.
            GlApi.Enable(Graphics3DManifestLoader.GetInt32(36181));
            GlApi.DepthFunc(Graphics3DManifestLoader.GetInt32(36185));
            GlApi.BlendFunc(Graphics3DManifestLoader.GetInt32(36189), Graphics3DManifestLoader.GetInt32(36193));

            if (_picking == GraphicsControl.RenderPass.Normal) {
                // Line smoothing when supported, otherwise hints. This is the same rule as
                // InitializeRendering.
                if (this.IsSmoothing == true) {
                    if (this.Container.RenderContext.SupportsLineSmooth) {
                        GlApi.Enable(Graphics3DManifestLoader.GetInt32(36197));
                    } else {
                        GlApi.Hint(Graphics3DManifestLoader.GetInt32(36201), Graphics3DManifestLoader.GetInt32(36205));
                        GlApi.Hint(Graphics3DManifestLoader.GetInt32(36209), Graphics3DManifestLoader.GetInt32(36213));
                    }
                } else {
                    if (this.Container.RenderContext.SupportsLineSmooth) {
                        GlApi.Disable(Graphics3DManifestLoader.GetInt32(36217));
                    } else {
                        GlApi.Hint(Graphics3DManifestLoader.GetInt32(36221), Graphics3DManifestLoader.GetInt32(36225));
                        GlApi.Hint(Graphics3DManifestLoader.GetInt32(36229), Graphics3DManifestLoader.GetInt32(36233));
                    }
                }

                // Fog is set up from loaded colour, mode, start and end, with density from
                // PointScale, and only for the normal pass.
                if (this.EnableFog == true) {
                    float[] fogColor = new float[Graphics3DManifestLoader.GetInt32(36237)];
                    Graphics3DManifestLoader.FillArray(fogColor, 36241);
                    int[] fogMode = new int[Graphics3DManifestLoader.GetInt32(36258)];
                    Graphics3DManifestLoader.FillArray(fogMode, 36262);
                    float density = this.PointScale;
                    GlApi.Fogi(Graphics3DManifestLoader.GetInt32(36275), fogMode[Graphics3DManifestLoader.GetInt32(36279)]);
                    GlApi.Fogfv(Graphics3DManifestLoader.GetInt32(36283), fogColor);
                    GlApi.Fogf(Graphics3DManifestLoader.GetInt32(36287), density);
                    GlApi.Hint(Graphics3DManifestLoader.GetInt32(36291), Graphics3DManifestLoader.GetInt32(36295));
                    GlApi.Fogf(Graphics3DManifestLoader.GetInt32(36299), Graphics3DManifestLoader.GetSingle(36303));           // Fog Start Depth
                    GlApi.Fogf(Graphics3DManifestLoader.GetInt32(36307), Graphics3DManifestLoader.GetSingle(36311));           // Fog End Depth
                    GlApi.Enable(Graphics3DManifestLoader.GetInt32(36315));
                } else {
                    GlApi.Disable(Graphics3DManifestLoader.GetInt32(36319));
                }
            } else {
                // Picking passes turn off the smoothing and fog-related states, as in
                // InitializeRendering.
                GlApi.Disable(Graphics3DManifestLoader.GetInt32(36323));
                GlApi.Hint(Graphics3DManifestLoader.GetInt32(36327), Graphics3DManifestLoader.GetInt32(36331));
                GlApi.Hint(Graphics3DManifestLoader.GetInt32(36335), Graphics3DManifestLoader.GetInt32(36339));
                GlApi.Disable(Graphics3DManifestLoader.GetInt32(36343));
            }

            // Both matrix stacks are reset to identity before any view transform is applied.
            GlApi.MatrixMode(Graphics3DManifestLoader.GetInt32(36347));
            GlApi.LoadIdentity();
            GlApi.MatrixMode(Graphics3DManifestLoader.GetInt32(36351));
            GlApi.LoadIdentity();

            // The normal pass sets the winding and material, and picking passes change one
            // capability instead.
            if (_picking == GraphicsControl.RenderPass.Normal) {
                GlApi.FrontFace(Graphics3DManifestLoader.GetInt32(36355));
                this.SetupMaterial();
            } else {
                GLRender.SetCapabilityEnabled((GLRender.Capability)Graphics3DManifestLoader.GetInt32(36359), Graphics3DManifestLoader.GetInt32(36363) != 0);
            }
        }    //  End of InitializeRenderingWithClear(generic, clearColor, clearBuffers)
    }    //  End of Viewport
}    //  End of namespace Fenrivia.Graphics3D
