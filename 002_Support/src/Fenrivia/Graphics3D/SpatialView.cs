using System;
using System.Drawing;

using Graphics3D.OpenGL;
using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Rotation of the model in the parallel and perspective view modes. It is set from angles,
    /// from a matrix, by turns about an axis, or by orbiting with the mouse (a virtual trackball
    /// over the viewport), and it is applied to the OpenGL modelview matrix by Render.
    /// </summary>
    internal class SpatialView : ParallelViewSettings
    {
        private Matrix4 rotation;
        private int width;
        private int height;
        private Vector3 orbitStart;
        private EventHandler coordinateChanged;

        public SpatialView()
        {
            rotation = new Matrix4(Matrix4.Identity.ToArray());
            orbitStart = new Vector3(0.0, 0.0, 1.0);
        }

        /// <summary>
        /// Raised after the rotation changed.
        /// </summary>
        public event EventHandler CoordinateChanged
        {
            add { coordinateChanged += value; }
            remove { coordinateChanged -= value; }
        }

        /// <summary>
        /// The current rotation.
        /// </summary>
        public Matrix4 Rotate_
        {
            get { return rotation; }
        }

        /// <summary>
        /// Turn about the viewing axis, in degrees; the same angle as RotationZ.
        /// </summary>
        public double Roll
        {
            get { return RotationZ; }
            set { RotationZ = value; }
        }

        /// <summary>
        /// Turn about the vertical axis, in degrees; the same angle as RotationY.
        /// </summary>
        public double Yaw
        {
            get { return RotationY; }
            set { RotationY = value; }
        }

        /// <summary>
        /// Turn about the horizontal axis, in degrees; the same angle as RotationX.
        /// </summary>
        public double Pitch
        {
            get { return RotationX; }
            set { RotationX = value; }
        }

        /// <summary>
        /// Replaces the rotation by the given matrix.
        /// </summary>
        public void Set_Rotate(Matrix4 matrix)
        {
            rotation = new Matrix4(matrix.ToArray());
            OnCoordinateChanged();
        }

        /// <summary>
        /// Turns the view by angle degrees about axis, given in view coordinates, on top of the
        /// current rotation.
        /// </summary>
        public void Rotate(double angle, Vector3 axis)
        {
            rotation = Matrix4.MakeRotationAroundVector(angle * Math.PI / 180.0, axis) * rotation;
            OnCoordinateChanged();
        }

        /// <summary>
        /// Multiplies the rotation onto the current OpenGL matrix.
        /// </summary>
        public void Render()
        {
            GlApi.MultMatrixd(rotation.ToArray());
        }

        /// <summary>
        /// Keeps the viewport size, which sets the size of the orbit sphere.
        /// </summary>
        public void Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Starts an orbit at a point in viewport pixels, Y counted downward.
        /// </summary>
        public void BeginOrbit(Point point)
        {
            orbitStart = ToSphere(point);
        }

        /// <summary>
        /// Turns the view so the sphere point under the orbit start follows the mouse to point.
        /// </summary>
        public void ContinueOrbit(Point point)
        {
            Vector3 current = ToSphere(point);
            Vector3 axis = orbitStart & current;
            double cos = orbitStart | current;
            if (cos > 1.0)
                cos = 1.0;
            if (cos < -1.0)
                cos = -1.0;
            if (axis.Mag() > 1e-9)
            {
                rotation = Matrix4.MakeRotationAroundVector(Math.Acos(cos), axis.Unit()) * rotation;
                OnCoordinateChanged();
            }
            orbitStart = current;
        }

        /// <summary>
        /// Copies the rotation, the angles and the viewport size of source.
        /// </summary>
        public void Copy(SpatialView source)
        {
            CopyAngles(source);
            rotation = new Matrix4(source.rotation.ToArray());
            width = source.width;
            height = source.height;
            OnCoordinateChanged();
        }

        /// <summary>
        /// Builds the rotation from the angles: first about X, then Y, then Z.
        /// </summary>
        protected override void ApplyRotation()
        {
            const double toRadians = Math.PI / 180.0;
            Matrix4 rx = Matrix4.MakeRotationAroundVector(RotationX * toRadians, new Vector3(1.0, 0.0, 0.0));
            Matrix4 ry = Matrix4.MakeRotationAroundVector(RotationY * toRadians, new Vector3(0.0, 1.0, 0.0));
            Matrix4 rz = Matrix4.MakeRotationAroundVector(RotationZ * toRadians, new Vector3(0.0, 0.0, 1.0));
            rotation = rz * ry * rx;
            OnCoordinateChanged();
        }

        /// <summary>
        /// Maps a viewport point onto the unit sphere whose outline fills the smaller side of the
        /// viewport; points outside the outline go to its rim.
        /// </summary>
        private Vector3 ToSphere(Point point)
        {
            double radius = Math.Min(width, height) / 2.0;
            if (radius <= 0.0)
                radius = 1.0;
            double x = (point.X - width / 2.0) / radius;
            double y = (height / 2.0 - point.Y) / radius;
            double d2 = x * x + y * y;
            if (d2 >= 1.0)
            {
                double d = Math.Sqrt(d2);
                return new Vector3(x / d, y / d, 0.0);
            }
            return new Vector3(x, y, Math.Sqrt(1.0 - d2));
        }

        private void OnCoordinateChanged()
        {
            EventHandler handler = coordinateChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
