/*
 * Routes mouse gestures on a GraphicsControl to the camera objects of its current viewer, with
 * pan, rotate, wheel zoom, fine zoom, window zoom and entity selection each kept in a nested
 * helper class. Every helper holds a reference to the same control and, on each call, switches on
 * the current viewer's view mode: ParallelView and PerspectiveView go to cameraView (after setting
 * its AnchorMode) or cameraOrbit, while the model and first-person modes go to cameraModel, often
 * after setting its Action. A gesture is driven as MouseDown, then MouseMove calls, then MouseUp,
 * and the down call sets up state (anchor mode, zoom box corners, orbit start) that the later
 * calls continue. Rotate.MouseDown is the only method here that picks currentViewer from the
 * cursor; the others act on whichever viewer is already current. Selection renders the entity list
 * through HighPerformanceOpenGL and returns the entities hit, either by a z-buffer pick over a
 * pixel box or through the OpenGL selection buffer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Graphics3D.OpenGL;
using Support;
using Fenrivia.Graphics3D.Utilities;
using Fenrivia.Graphics3D.Generic;
using Fenrivia.Graphics3D.Interfaces;


namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Holds one instance of each gesture helper, all bound to the same control, so input handlers
    /// can call for example Pan.MouseMove without passing the control each time.
    /// </summary>
    public class GraphicsControlInteraction
    {
        /// <summary>
        /// The control whose currentViewer, Invalidate and drawing flags every helper works on; it
        /// is set once by the constructor.
        /// </summary>
        internal GraphicsControl viewer;

        /// <summary>
        /// Interaction for rotating
        /// </summary>
        public InteractionRotate Rotate;

        /// <summary>
        /// Interaction for panning
        /// </summary>
        public InteractionPan Pan;

        /// <summary>
        /// Interaction for zooming using MouseWheel
        /// </summary>
        public InteractionWheelZoom ZoomMouseWheel;

        /// <summary>
        /// Interaction for fine zooming
        /// </summary>
        public InteractionZoomFine ZoomFine;

        /// <summary>
        /// Interaction for zooming a window
        /// </summary>
        public InteractionZoomWindow ZoomWindow;


        /// <summary>
        /// Creates the pan, rotate, wheel-zoom, fine-zoom and window-zoom helpers and gives each
        /// the same control. InteractionSelection is not created here, so its viewer field has to
        /// be assigned elsewhere before its methods are used.
        /// </summary>
        public GraphicsControlInteraction(GraphicsControl viewer)
        {
            this.viewer = viewer;
            Pan = new InteractionPan();
            Rotate = new InteractionRotate();
            ZoomMouseWheel = new InteractionWheelZoom();
            ZoomFine = new InteractionZoomFine();
            ZoomWindow = new InteractionZoomWindow();

            // The helpers' own constructors leave viewer unset, and every helper method
            // dereferences it, so these assignments must happen before any mouse event reaches a
            // helper.
            Pan.viewer = viewer;
            Rotate.viewer = viewer;
            ZoomMouseWheel.viewer = viewer;
            ZoomWindow.viewer = viewer;
            ZoomFine.viewer = viewer;
        }



        /// <summary>
        /// The class for interaction for userpanning
        /// </summary>
        public class InteractionPan
        {
            /// <summary>
            /// Set by the outer constructor. The methods below read viewer.currentViewer without a
            /// null check, so a current viewer must exist before they are called.
            /// </summary>
            internal GraphicsControl viewer;

            public InteractionPan()
            {

            }

           
            /// <summary>
            /// Starts a pan. In the view modes the anchor is reset to None for the press and
            /// becomes Pan only on the first move. In the model and first-person modes the press
            /// goes straight to cameraModel, and its Action is set later in MouseMove.
            /// </summary>
            public void MouseDown(MouseEventArgs e)
            {
                switch (viewer.currentViewer.ViewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraView.AnchorMode = ViewportState.ViewportAnchor.None;
                            viewer.currentViewer.cameraView.MouseDown(e);
                        }
                        break;

                    case GraphicsControlViewMode.ParallelModel:
                    case GraphicsControlViewMode.PerspectiveModel:
                    case GraphicsControlViewMode.FirstPerson:
                        {
                            viewer.currentViewer.cameraModel.MouseDown(e);
                        }
                        break;
                }

            }


            /// <summary>
            /// The anchor and Action are set again on every move rather than once at the press, so
            /// a drag keeps panning even if another interaction changed them in between. The
            /// control is repainted after each move in every mode.
            /// </summary>
            public void MouseMove(MouseEventArgs e)
            {
                switch (viewer.currentViewer.ViewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraView.AnchorMode = ViewportState.ViewportAnchor.Pan;
                            viewer.currentViewer.cameraView.MouseMove(e);
                        }
                        break;

                    case GraphicsControlViewMode.ParallelModel:
                    case GraphicsControlViewMode.PerspectiveModel:
                    case GraphicsControlViewMode.FirstPerson:
                        {
                            viewer.currentViewer.cameraModel.Action = Camera.actionType.Pan;
                            viewer.currentViewer.cameraModel.MouseMove(e);
                        }
                        break;
                }
                viewer.Invalidate();
            }

            /// <summary>
            /// Only the view-mode camera is told the button was released; in the model and
            /// first-person modes nothing is forwarded and nothing is repainted here.
            /// </summary>
            public void MouseUp(MouseEventArgs e)
            {
                switch (viewer.currentViewer.ViewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraView.MouseUp();
                        }
                        break;
                }
            }
        }



        /// <summary>
        /// The class for interaction for rotating
        /// </summary>
        public class InteractionRotate
        {
            /// <summary>
            /// Set by the outer constructor and used both to find the viewer under the cursor and
            /// to repaint.
            /// </summary>
            internal GraphicsControl viewer;


            public InteractionRotate()
            {

            }

            /// <summary>
            /// Chooses the target viewer from the press location and stores it as currentViewer,
            /// which later pan and zoom calls also use. If the press is over no viewer, nothing
            /// else happens and no repaint is requested.
            /// </summary>
            public void MouseDown(MouseEventArgs e)
            {
                viewer.currentViewer = viewer.PointToViewer(e);

                if (viewer.currentViewer != null)
                {
                    switch (viewer.currentViewer.ViewMode)
                    {
                        case GraphicsControlViewMode.ParallelView:
                        case GraphicsControlViewMode.PerspectiveView:
                            {
                                // In the view modes the orbit starts from the press location
                                // converted through PointToViewer for the chosen viewer;
                                // ContinueOrbit in MouseMove uses the same conversion, so start
                                // and later points are measured the same way.
                                viewer.currentViewer.cameraOrbit.BeginOrbit(viewer.PointToViewer(e.Location, viewer.currentViewer));
                            }
                            break;

                        case GraphicsControlViewMode.ParallelModel:
                        case GraphicsControlViewMode.PerspectiveModel:
                        case GraphicsControlViewMode.FirstPerson:
                            {
                                viewer.currentViewer.cameraModel.MouseDown(e);
                            }
                            break;
                    }
                    viewer.Invalidate();
                }
            }

            /// <summary>
            /// Ignores moves while the control reports the button as up, and moves when no viewer
            /// was found at the press.
            /// </summary>
            public void MouseMove(MouseEventArgs e)
            {
                if (viewer.isMouseUp)
                {
                    return;
                }
                if (viewer.currentViewer == null)
                {
                    return;
                }

                // Only the view modes orbit on a move; for the model and first-person modes this
                // method does nothing and does not repaint.
                switch (viewer.currentViewer.viewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraOrbit.ContinueOrbit(viewer.PointToViewer(e.Location, viewer.currentViewer));
                            viewer.Invalidate();
                        }
                        break;
                }
            }

            /// <summary>
            /// Work is done only when the control draws its view axis; then the last press location
            /// is passed to PointToViewer with the current viewer's AscendSorting flag, and the
            /// control is repainted.
            /// </summary>
            public void MouseUp(MouseEventArgs e)
            {
                if (viewer.DrawViewAxis)
                {
                    if (viewer.currentViewer != null)
                    {
                        viewer.PointToViewer(viewer.defLastMouseDownLocation, viewer.currentViewer.AscendSorting == true);
                    }
                    viewer.Invalidate();
                }
            }


        }



        /// <summary>
        /// The class for interaction for zoomwindow
        /// </summary>
        public class InteractionZoomWindow
        {
            /// <summary>
            /// Set by the outer constructor; the zoom box corners and DrawBox flag live on this
            /// control, not on the helper.
            /// </summary>
            internal GraphicsControl viewer;

            public InteractionZoomWindow()
            {
            }

            /// <summary>
            /// Begins a window zoom. Both box corners are set to the press point, so the box is
            /// empty until the first move, and boxVisible decides whether the rubber band is drawn.
            /// FirstPerson has no case here, so in that mode only the box fields change.
            /// </summary>
            public void MouseDown(MouseEventArgs e, bool boxVisible)
            {
                viewer.DrawBox = boxVisible;
                viewer.zoomBoxFirst = e.Location;
                viewer.zoomBoxLast = e.Location;

                switch (viewer.currentViewer.viewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraView.AnchorMode = ViewportState.ViewportAnchor.ZoomWindow;
                            viewer.currentViewer.cameraView.MouseDown(e);
                        }
                        break;

                    case GraphicsControlViewMode.ParallelModel:
                    case GraphicsControlViewMode.PerspectiveModel:
                        viewer.currentViewer.cameraModel.Action = Camera.actionType.ZoomWindow;
                        viewer.currentViewer.cameraModel.MouseDown(e);
                        break;
                }
            }
            /// <summary>
            /// Moves the second box corner to the cursor, so the box always runs from the press
            /// point to the latest position. While dragging, the anchor or Action is Zoom rather
            /// than the ZoomWindow value set at the press.
            /// </summary>
            public void MouseMove(MouseEventArgs e)
            {
                viewer.zoomBoxLast = e.Location;

                switch (viewer.currentViewer.viewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraView.AnchorMode = ViewportState.ViewportAnchor.Zoom;
                            viewer.currentViewer.cameraView.MouseMove(e);
                        }
                        break;

                    case GraphicsControlViewMode.ParallelModel:
                    case GraphicsControlViewMode.PerspectiveModel:
                        {
                            viewer.currentViewer.cameraModel.Action = Camera.actionType.Zoom;
                            viewer.currentViewer.cameraModel.MouseMove(e);
                        }
                        break;
                }
                viewer.Invalidate();
            }

            /// <summary>
            /// Hides the box before the cameras finish, so the repaint at the end no longer draws
            /// it. FirstPerson again has no case, so in that mode only the box is cleared.
            /// </summary>
            public void MouseUp(MouseEventArgs e)
            {
                viewer.DrawBox = false;
                switch (viewer.currentViewer.viewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraView.MouseUp();
                        }
                        break;

                    case GraphicsControlViewMode.ParallelModel:
                    case GraphicsControlViewMode.PerspectiveModel:
                        {
                            viewer.currentViewer.cameraModel.MouseUp();
                        }
                        break;
                }
                viewer.Invalidate();
            }
        }



        /// <summary>
        /// The class for interaction for fine-zooming
        /// </summary>
        public class InteractionZoomFine
        {
            /// <summary>
            /// Set by the outer constructor and used for mode lookup and repainting.
            /// </summary>
            internal GraphicsControl viewer;

            public InteractionZoomFine()
            {
            }

            /// <summary>
            /// Prepares a fine zoom by putting either camera into zoom mode before handing it the
            /// press point, which the camera can use as the start of the drag.
            /// </summary>
            public void MouseDown(MouseEventArgs e)
            {
                switch (viewer.currentViewer.ViewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraView.AnchorMode = ViewportState.ViewportAnchor.Zoom;
                            viewer.currentViewer.cameraView.MouseDown(e);
                        }
                        break;

                    case GraphicsControlViewMode.ParallelModel:
                    case GraphicsControlViewMode.PerspectiveModel:
                    case GraphicsControlViewMode.FirstPerson:
                        {
                            viewer.currentViewer.cameraModel.Action = Camera.actionType.Zoom;
                            viewer.currentViewer.cameraModel.MouseDown(e);
                        }
                        break;
                }
            }


            /// <summary>
            /// Sets the zoom mode again on each move and forwards the position, then repaints. This
            /// helper has no MouseUp, so the cameras are not told when the drag ends.
            /// </summary>
            public void MouseMove(MouseEventArgs e)
            {
                switch (viewer.currentViewer.viewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraView.AnchorMode = ViewportState.ViewportAnchor.Zoom;
                            viewer.currentViewer.cameraView.MouseMove(e);
                        }
                        break;

                    case GraphicsControlViewMode.ParallelModel:
                    case GraphicsControlViewMode.PerspectiveModel:
                    case GraphicsControlViewMode.FirstPerson:
                        {
                            viewer.currentViewer.cameraModel.Action = Camera.actionType.Zoom;
                            viewer.currentViewer.cameraModel.MouseMove(e);
                        }
                        break;
                }
                viewer.Invalidate();
            }
        }



        /// <summary>
        /// The class for interaction for zoom using MOUSEWHEEL
        /// </summary>
        public class InteractionWheelZoom
        {
            /// <summary>
            /// Set by the outer constructor and used only to reach the current viewer.
            /// </summary>
            internal GraphicsControl viewer;

            public InteractionWheelZoom()
            {
            }

            /// <summary>
            /// Forwards the wheel delta, negated when reversed is true; for example a Delta of 120
            /// becomes -120. No repaint is requested here, so the caller has to invalidate the
            /// control.
            /// </summary>
            public void MouseWheel(MouseEventArgs e, bool reversed)
            {
                int rev = reversed ? -1 : 1;
                switch (viewer.currentViewer.ViewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraView.MouseWheel(rev * e.Delta);
                        }
                        break;

                    case GraphicsControlViewMode.ParallelModel:
                    case GraphicsControlViewMode.PerspectiveModel:
                    case GraphicsControlViewMode.FirstPerson:
                        {
                            viewer.currentViewer.cameraModel.MouseWheel(rev * e.Delta);
                        }
                        break;
                }                    
            }

            /// <summary>
            /// Same as the overload above but also hands scale to the camera's MouseWheel; the sign
            /// flip works the same way and again no repaint is requested.
            /// </summary>
            public void MouseWheel(MouseEventArgs e, bool reversed, int scale)
            {
                int rev = reversed ? -1 : 1;
                switch (viewer.currentViewer.ViewMode)
                {
                    case GraphicsControlViewMode.ParallelView:
                    case GraphicsControlViewMode.PerspectiveView:
                        {
                            viewer.currentViewer.cameraView.MouseWheel(rev * e.Delta, scale);
                        }
                        break;

                    case GraphicsControlViewMode.ParallelModel:
                    case GraphicsControlViewMode.PerspectiveModel:
                    case GraphicsControlViewMode.FirstPerson:
                        {
                            viewer.currentViewer.cameraModel.MouseWheel(rev * e.Delta, scale);
                        }
                        break;
                }
            }
        }




        /// <summary>
        /// The class for selecting entities, by box or point
        /// </summary>
        public class InteractionSelection
        {
            /// <summary>
            /// Never assigned in this class or by the outer constructor, so the code creating the
            /// helper must set it before selecting.
            /// </summary>
            internal GraphicsControl viewer;

            public InteractionSelection()
            {

            }




            /// <summary>
            /// Select entities in a viewport box
            /// </summary>
            /// <param name="eList">the entity list</param>
            /// <param name="firstWinPoint">first point</param>
            /// <param name="secondWinPoint">second point</param>
            /// <param name="pickVisible">if true the zbuffer will be used to get visible elements</param>
            /// <returns></returns>
            public IEntity[] SelectEntityFrom(List<IEntity> eList, Point firstWinPoint, Point secondWinPoint, bool pickVisible)
            {
                // An empty entity list returns an empty array at once, before any OpenGL state is
                // touched.
                List<IEntity> result = new List<IEntity>();
                if (eList.Count == 0)
                {
                    return result.ToArray();
                }

                if (pickVisible)
                {
                    int minSize = 32;
                        // convert to OpenGL window coordinates
                    int pointX1 = firstWinPoint.X;
                    // OpenGL rows count up from the bottom of the window, so for a viewport 400
                    // pixels high a mouse Y of 50 becomes 350.
                    int pointY1 = viewer.Viewport.Height - firstWinPoint.Y;
                    int pointX2 = secondWinPoint.X;
                    int pointY2 = viewer.Viewport.Height - secondWinPoint.Y;
                    viewer.SortCorners(ref pointX1, ref pointY1, ref pointX2, ref pointY2);

                    // Box size in pixels after the corners are passed through SortCorners.
                    int width = pointX2 - pointX1;
                    int height = pointY2 - pointY1;

                    // A box under 32 pixels wide is widened to 32 by moving its left edge 16
                    // pixels left: a box from x 100 to 110 becomes x 84 with width 32, spanning 84
                    // to 116. The height is handled the same way.
                    if (width < minSize)
                    {
                        pointX1 -= minSize / 2;
                        width = minSize;
                    }
                    if (height < minSize)
                    {
                        pointY1 -= minSize / 2;
                        height = minSize;
                    }

                    // Makes the control's rendering context current before the preparation and
                    // picking calls below.
                    viewer.MakeCurrent();

                    // prepare entity's for selecting
                    viewer.HighPerformanceOpenGL[0].PrepareSelection(eList, GraphicsControl.RenderPass.Separate);

                    List<uint> buffer = null;

                    // After the widening above, width and height are both at least 32 whenever
                    // this line is reached.
                    if (width == height && width <= 1)
                    {
                        // one pixel
                        buffer = viewer.HighPerformanceOpenGL[1].Pick(firstWinPoint, 0);
                    }
                    else
                    {
                        // more than one pixel
                        buffer = viewer.HighPerformanceOpenGL[2].Pick(new Point(pointX1, pointY1), width, height);
                    }

                    // An entity is kept when Pick reports at least one hit for it in the buffer;
                    // the Contains check stops an entity that appears twice in eList from being
                    // returned twice.
                    foreach (IEntity entity in eList)
                    {
                        if (viewer.HighPerformanceOpenGL[3].Pick(buffer, entity) >= 1)
                        {
                            if (!result.Contains(entity))
                            {
                                result.Add(entity);
                            }
                        }
                    }

                    return result.ToArray();
                }
                else
                {
                    // The select buffer is pinned while OpenGL may write hit records into it, and
                    // freed only after the render mode is switched back and the hits are final.
                    GCHandle handle = GCHandle.Alloc(viewer.selectBuffer, GCHandleType.Pinned);
                        // init
                    GlApi.SelectBuffer(viewer.selectSize, viewer.selectBuffer);
                    // Switches OpenGL out of normal rendering so that the following draw calls
                    // record hits into the select buffer instead of pixels.
                    int viewportHits = GlApi.RenderMode(0x1C02);
                        // prepare for rendering
                    viewer.HighPerformanceOpenGL[0].SetPickRegion(firstWinPoint, secondWinPoint);
                    viewer.HighPerformanceOpenGL[2].ApplyProjection();

                        // render select
                    GlApi.InitNames();
                    // Pushes a placeholder name onto the name stack so that the picking pass below
                    // can replace it per entity.
                    GlApi.PushName(0);
                    List<int> depth = new List<int>();
                    // Fills depth with entity indices while drawing for selection; a hit record's
                    // name is a position in depth, and depth at that position is the index into
                    // eList.
                    viewer.HighPerformanceOpenGL[4].Pick(eList, depth);
                        // back to render mode, collect the hits
                    int hits = GlApi.RenderMode(0x1C00);
                    handle.Free();
                        // check for objects
                    if (depth.Count > 0)
                    {
                        List<int> position = new List<int>();
                        int pre = -1;
                        for (int c = 0; c < hits; c++)
                        {
                            // Each hit record is read as four entries (name count, minimum depth,
                            // maximum depth, one name), so the fourth entry of record c is its
                            // name.
                            int index = viewer.selectBuffer[c * 4 + 3];
                            // Names outside the range of depth are skipped. pre drops a name
                            // repeated in consecutive records, and the Contains check drops any
                            // other repeat, so each entity appears once in the order of its first
                            // hit.
                            if (index < depth.Count && index != pre)
                            {
                                if (!position.Contains(index))
                                {
                                    position.Add(index);
                                }
                                pre = index;
                            }
                        }
                        foreach (int i in position)
                        {
                            result.Add(eList[depth[i]]);
                        }
                    }
                }
                return result.ToArray();
            }


            /// <summary>
            /// Select entities in a pick box around a viewport point
            /// </summary>
            /// <param name="eList">the entity list</param>
            /// <param name="win">viewport point</param>
            /// <param name="pickBox">the pickbox size</param>
            /// <param name="pickVisible">if true the zbuffer will be used to get visible elements</param>
            /// <returns></returns>
            public IEntity[] SelectEntityFrom(List<IEntity> eList, Point win, Size pickBox, bool pickVisible)
            {
                // Builds a box centred on the point using integer halves: point (200, 150) with a
                // 6 by 4 pick box gives corners (197, 148) and (203, 152). An odd size loses one
                // pixel, so a width of 5 spans only 4.
                var upLeft = new Point(win.X - pickBox.Width / 2, win.Y - pickBox.Height / 2);
                var lowRight = new Point(win.X + pickBox.Width / 2, win.Y + pickBox.Height / 2);

                return SelectEntityFrom(eList, upLeft, lowRight, pickVisible);
            }
        }
    }

}
