using System;
using System.Drawing;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;

namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Full circle in the XY plane, used by the viewport as the preview of the circle drawing
    /// action.
    /// </summary>
    public class Circle : Ellipse
    {
        /// <summary>
        /// Default circle of the Ellipse base.
        /// </summary>
        public Circle()
            : base()
        {
        }

        /// <summary>
        /// Circle around center that starts at the direction of start. A radius of zero or less
        /// takes the distance from center to start instead.
        /// </summary>
        public Circle(Vector3 start, float radius, Vector3 center, Color color)
            : base(center, RadiusFrom(start, radius, center), RadiusFrom(start, radius, center),
                   StartAngleFrom(start, center), StartAngleFrom(start, center) + 360.0, color)
        {
        }

        private static double RadiusFrom(Vector3 start, float radius, Vector3 center)
        {
            if (radius > 0f)
            {
                return radius;
            }
            return (start - center).Mag();
        }

        /// <summary>
        /// Angle in degrees of start seen from center in the XY plane.
        /// </summary>
        private static double StartAngleFrom(Vector3 start, Vector3 center)
        {
            return Math.Atan2(start.Y - center.Y, start.X - center.X) * 180.0 / Math.PI;
        }
    }
}
