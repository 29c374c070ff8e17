using System;
using System.Drawing;
using System.Windows.Forms;

using Graphics3D.OpenGL;
using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Orbiting camera of the model view modes (parallel model, perspective model and first
    /// person). It looks at LookAt from ViewRadius away; Orientation holds, in degrees, the
    /// azimuth about the world Z axis, the angle from the Z axis (90 looks horizontally) and the
    /// roll about the line of sight.
    /// </summary>
    internal class Camera
    {
        private const int GL_PROJECTION = 0x1701;
        private const int GL_MODELVIEW = 0x1700;

        /// <summary>
        /// Field of view of the camera, in degrees.
        /// </summary>
        internal const float FieldOfView = 35f;

        /// <summary>
        /// What a mouse drag does with the camera.
        /// </summary>
        internal enum actionType
        {
            Rotate,
            Pan,
            Zoom,
            ZoomWindow,
            zoom = Zoom,
            zoomWindow = ZoomWindow
        }

        private Vector3 lookAt;
        private Vector3 orientation;
        private double viewRadius;
        private int width;
        private int height;
        private Point pressPoint;
        private Point lastPoint;
        private actionType action;
        private EventHandler coordinateChanged;

        public Camera()
        {
            lookAt = new Vector3(0.0, 0.0, 0.0);
            orientation = new Vector3(0.0, 90.0, 0.0);
            viewRadius = 10.0;
            action = actionType.Rotate;
        }

        /// <summary>
        /// Raised after the camera moved or turned.
        /// </summary>
        public event EventHandler CoordinateChanged
        {
            add { coordinateChanged += value; }
            remove { coordinateChanged -= value; }
        }

        /// <summary>
        /// Point the camera looks at and orbits around.
        /// </summary>
        public Vector3 LookAt
        {
            get { return lookAt; }
            set
            {
                lookAt = new Vector3(value.X, value.Y, value.Z);
                OnCoordinateChanged();
            }
        }

        /// <summary>
        /// Azimuth, angle from the Z axis and roll, in degrees.
        /// </summary>
        public Vector3 Orientation
        {
            get { return orientation; }
            set
            {
                orientation = new Vector3(value.X, value.Y, value.Z);
                OnCoordinateChanged();
            }
        }

        /// <summary>
        /// Distance from the camera to LookAt.
        /// </summary>
        public double ViewRadius
        {
            get { return viewRadius; }
            internal set
            {
                if (value > 0.0)
                {
                    viewRadius = value;
                    OnCoordinateChanged();
                }
            }
        }

        /// <summary>
        /// What the next mouse drag does; a release returns it to Rotate.
        /// </summary>
        public actionType Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// Turns the camera by the given azimuth, polar and roll steps in degrees.
        /// </summary>
        public void RotateWith(Vector3 step)
        {
            orientation = new Vector3(orientation.X + step.X, orientation.Y + step.Y, orientation.Z + step.Z);
            OnCoordinateChanged();
        }

        /// <summary>
        /// Moves the camera and its LookAt together: X along the line of sight, Y to the right
        /// and Z upward on the screen.
        /// </summary>
        public void Move(Vector3 step)
        {
            Vector3 forward, right, up;
            GetAxes(out forward, out right, out up);
            lookAt = lookAt + forward * step.X + right * step.Y + up * step.Z;
            OnCoordinateChanged();
        }

        /// <summary>
        /// Keeps the viewport size and resets the projection matrix, which SetupModelView then
        /// builds.
        /// </summary>
        public void Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
            GlApi.MatrixMode(GL_PROJECTION);
            GlApi.LoadIdentity();
            GlApi.MatrixMode(GL_MODELVIEW);
        }

        /// <summary>
        /// Multiplies the camera projection onto the projection matrix (the parallel model mode
        /// projects orthographically, the others in perspective), then resets the modelview
        /// matrix.
        /// </summary>
        public void SetupModelView(Viewport viewport)
        {
            double aspect = height > 0 ? (double)width / height : 1.0;
            double far = viewRadius * 100.0;
            GlApi.MatrixMode(GL_PROJECTION);
            if (viewport.CurrentViewMode == GraphicsControlViewMode.ParallelModel)
            {
                double halfHeight = viewRadius * Math.Tan(FieldOfView * Math.PI / 360.0);
                GlApi.Ortho(-halfHeight * aspect, halfHeight * aspect, -halfHeight, halfHeight, -far, far);
            }
            else
            {
                glu.Perspective(FieldOfView, aspect, viewRadius / 100.0, far);
            }
            GlApi.MatrixMode(GL_MODELVIEW);
            GlApi.LoadIdentity();
        }

        /// <summary>
        /// Multiplies the viewing transformation (eye, LookAt and up direction) onto the
        /// modelview matrix.
        /// </summary>
        public void SetupTranformation()
        {
            Vector3 forward, right, up;
            GetAxes(out forward, out right, out up);
            Vector3 eye = lookAt - forward * viewRadius;
            glu.LookAt(eye.X, eye.Y, eye.Z, lookAt.X, lookAt.Y, lookAt.Z, up.X, up.Y, up.Z);
        }

        /// <summary>
        /// The rotation from world to camera axes, as 16 values in OpenGL column order.
        /// </summary>
        public double[] GetRotateMatrix()
        {
            Vector3 forward, right, up;
            GetAxes(out forward, out right, out up);
            return new double[]
            {
                right.X, up.X, -forward.X, 0.0,
                right.Y, up.Y, -forward.Y, 0.0,
                right.Z, up.Z, -forward.Z, 0.0,
                0.0, 0.0, 0.0, 1.0
            };
        }

        public void MouseDown(MouseEventArgs e)
        {
            pressPoint = e.Location;
            lastPoint = e.Location;
        }

        /// <summary>
        /// Applies the drag step since the last point according to Action: half a degree per
        /// pixel when rotating, the scene follows the mouse when panning, and moving down 100
        /// pixels doubles the distance when zooming.
        /// </summary>
        public void MouseMove(MouseEventArgs e)
        {
            int dx = e.X - lastPoint.X;
            int dy = e.Y - lastPoint.Y;
            lastPoint = e.Location;
            switch (action)
            {
                case actionType.Rotate:
                    RotateWith(new Vector3(-0.5 * dx, -0.5 * dy, 0.0));
                    break;
                case actionType.Pan:
                    {
                        double unit = PixelSize();
                        Move(new Vector3(0.0, -dx * unit, dy * unit));
                    }
                    break;
                case actionType.Zoom:
                    ViewRadius = viewRadius * Math.Pow(2.0, dy / 100.0);
                    break;
            }
        }

        /// <summary>
        /// Ends a drag. A zoom window centres the dragged box and zooms until it fills the view.
        /// </summary>
        public void MouseUp()
        {
            if (action == actionType.ZoomWindow && width > 0 && height > 0)
            {
                int boxWidth = Math.Abs(lastPoint.X - pressPoint.X);
                int boxHeight = Math.Abs(lastPoint.Y - pressPoint.Y);
                if (boxWidth > 2 && boxHeight > 2)
                {
                    double unit = PixelSize();
                    double cx = (pressPoint.X + lastPoint.X) / 2.0 - width / 2.0;
                    double cy = (pressPoint.Y + lastPoint.Y) / 2.0 - height / 2.0;
                    Move(new Vector3(0.0, cx * unit, -cy * unit));
                    ViewRadius = viewRadius * Math.Max((double)boxWidth / width, (double)boxHeight / height);
                }
            }
            action = actionType.Rotate;
        }

        /// <summary>
        /// Zooms by the wheel: each notch of 120 brings the camera 10 percent closer; a negative
        /// delta moves it away.
        /// </summary>
        public void MouseWheel(int delta)
        {
            MouseWheel(delta, 1);
        }

        /// <summary>
        /// Zooms by the wheel, with scale notches for each notch turned.
        /// </summary>
        public void MouseWheel(int delta, int scale)
        {
            ViewRadius = viewRadius * Math.Pow(0.9, delta / 120.0 * scale);
        }

        /// <summary>
        /// Copies the position, orientation, distance and viewport size of source.
        /// </summary>
        public void Copy(Camera source)
        {
            lookAt = new Vector3(source.lookAt.X, source.lookAt.Y, source.lookAt.Z);
            orientation = new Vector3(source.orientation.X, source.orientation.Y, source.orientation.Z);
            viewRadius = source.viewRadius;
            width = source.width;
            height = source.height;
            OnCoordinateChanged();
        }

        /// <summary>
        /// World length of one pixel at the distance of LookAt.
        /// </summary>
        private double PixelSize()
        {
            if (height <= 0)
                return 0.0;
            return 2.0 * viewRadius * Math.Tan(FieldOfView * Math.PI / 360.0) / height;
        }

        /// <summary>
        /// Line of sight, screen right and screen up in world coordinates.
        /// </summary>
        private void GetAxes(out Vector3 forward, out Vector3 right, out Vector3 up)
        {
            const double toRadians = Math.PI / 180.0;
            double azimuth = orientation.X * toRadians;
            double polar = orientation.Y * toRadians;
            double roll = orientation.Z * toRadians;
            Vector3 back = new Vector3(Math.Sin(polar) * Math.Sin(azimuth), -Math.Sin(polar) * Math.Cos(azimuth), Math.Cos(polar));
            Vector3 upright = new Vector3(-Math.Cos(polar) * Math.Sin(azimuth), Math.Cos(polar) * Math.Cos(azimuth), Math.Sin(polar));
            forward = back * -1.0;
            up = upright * Math.Cos(roll) + (back & upright) * Math.Sin(roll);
            right = forward & up;
        }

        private void OnCoordinateChanged()
        {
            EventHandler handler = coordinateChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
