using System;
using System.IO;

namespace Fenrivia.Graphics3D.Base
{
    /// <summary>
    /// Represents direction calculation tools in 3D space based on set of dip-azimuth
    /// </summary>
    public class Orientation3
    {
        /// <summary>
        /// Degrees-to-radians factor. The normal-based constructor and setters multiply the
        /// computed dip and direction, which are in degrees, by this factor. That stores radians.
        /// </summary>
        internal static double AzimuthScale;
        internal Vector3 NormalVector;
        internal Vector3 DipDDVector;
        internal Vector3 UserNormalVector;
        internal bool IsCached;
        /// <summary>
        /// Static and shared by every instance. Restore overwrites it for all of them.
        /// </summary>
        internal static bool SwapYAndZ;

        /// <summary>
        /// Constructor
        /// </summary>
        public Orientation3()
        {
            NormalVector = new Vector3(0, 0, 1);
            UserNormalVector = NormalVector;
            DipDDVector = new Vector3(0, 0, 0);
            IsCached = false;
        }

        /// <summary>
        /// This version only provides a result of dip and angle
        /// </summary>
        /// <param name="norm">The normal</param>
        public Orientation3(Vector3 norm)
        {
            NormalVector = norm.Unit();
            UserNormalVector = norm;
            Vector3 dd = GetDipDDFromNorm(norm);
            // The dip and direction are converted to radians; Z keeps the hemisphere sign, +1 or
            // -1.
            DipDDVector = new Vector3(dd.X * AzimuthScale, dd.Y * AzimuthScale, dd.Z);
            IsCached = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="o">Another Orientation3</param>
        public Orientation3(Orientation3 o)
        {
            NormalVector = o.NormalVector;
            DipDDVector = o.DipDDVector;
            UserNormalVector = o.UserNormalVector;
            IsCached = o.IsCached;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dip">The dip</param>
        /// <param name="dd">The direction (dip azimuth)</param>
        public Orientation3(double dip, double dd)
        {
            NormalVector = GetNormFromDipDD(dip, dd);
            UserNormalVector = NormalVector;
            // Stored as given, with no conversion; GetNormFromDipDD treats them as radians.
            DipDDVector = new Vector3(dip, dd, 0);
            IsCached = false;
        }

        /// <summary>
        /// Static ctor
        /// </summary>
        static Orientation3()
        {
            AzimuthScale = DegToRad(1.0);
            SwapYAndZ = false;
        }
        /// <summary>
        /// Sets the normal x.
        /// </summary>
        /// <param name="x">The x.</param>
        public void SetNormalX(double x)
        {
            UserNormalVector.X = x;
            // UserNormalVector keeps the raw components as set. NormalVector is its unit form.
            NormalVector = UserNormalVector.Unit();
            Vector3 dd = GetDipDDFromNorm(NormalVector);
            DipDDVector = new Vector3(dd.X * AzimuthScale, dd.Y * AzimuthScale, dd.Z);
            IsCached = false;
        }
        /// <summary>
        /// Sets the normal y.
        /// </summary>
        /// <param name="y">The y.</param>
        public void SetNormalY(double y)
        {
            UserNormalVector.Y = y;
            NormalVector = UserNormalVector.Unit();
            Vector3 dd = GetDipDDFromNorm(NormalVector);
            DipDDVector = new Vector3(dd.X * AzimuthScale, dd.Y * AzimuthScale, dd.Z);
            IsCached = false;
        }
        /// <summary>
        /// Sets the normal z.
        /// </summary>
        /// <param name="z">The z.</param>
        public void SetNormalZ(double z)
        {
            UserNormalVector.Z = z;
            NormalVector = UserNormalVector.Unit();
            Vector3 dd = GetDipDDFromNorm(NormalVector);
            DipDDVector = new Vector3(dd.X * AzimuthScale, dd.Y * AzimuthScale, dd.Z);
            IsCached = false;
        }

        #region Internally used

        internal void SetDirectionFromAngle(double dir)
        {
            // The dir argument is treated as degrees. It is mapped to a plunge on X in a
            // left-handed system and on Y otherwise. 120 gives -30 and 60 gives -60.
            if (IsLeftHandSystem)
            {
                if (dir > 90)
                    DipDDVector.X = 90 - dir;    // negative plunge
                else
                    DipDDVector.X = -dir;        // positive plunge
                DipDDVector.Y = 0;
            }
            else
            {
                DipDDVector.X = 0;
                if (dir > 90)
                    DipDDVector.Y = 90 - dir;    // negative plunge
                else
                    DipDDVector.Y = -dir;        // positive plunge
            }
            // The degree values are converted to radians for GetNormFromDipDD.
            UserNormalVector = NormalVector = GetNormFromDipDD(DegToRad(DipDDVector.X), DegToRad(DipDDVector.Y));
            IsCached =false;
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Orientation3"/> class.
        /// </summary>
        /// <returns>A copy of the <see cref="Orientation3"/></returns>
        public Orientation3 Clone()
        {
            // All instance fields are copied, including DipDDVector.
            Orientation3 o3 = new Orientation3();
            o3.NormalVector = this.NormalVector;
            o3.DipDDVector = this.DipDDVector;
            o3.UserNormalVector = this.UserNormalVector;
            o3.IsCached = this.IsCached;
            return o3;
        }

        /// <summary>
        /// Operator ==
        /// </summary>
        /// <param name="o1">o1</param>
        /// <param name="o2">o2</param>
        /// <returns></returns>
        public static bool operator ==(Orientation3 o1, Orientation3 o2)
        {
            // Compares the unit normals exactly; two nulls are equal, one null is not.
            if (ReferenceEquals(o1, o2)) return true;
            if (ReferenceEquals(o1, null) || ReferenceEquals(o2, null)) return false;
            return o1.NormalVector == o2.NormalVector;
        }
        /// <summary>
        /// Operator !=
        /// </summary>
        /// <param name="o1">o1</param>
        /// <param name="o2">o2</param>
        /// <returns></returns>
        public static bool operator !=(Orientation3 o1, Orientation3 o2)
        {
            if (ReferenceEquals(o1, o2)) return false;
            if (ReferenceEquals(o1, null) || ReferenceEquals(o2, null)) return true;
            return o1.NormalVector != o2.NormalVector;
        }
        /// <summary>
        /// Implement Equals
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>Determine if the object equals to this instance</returns>
        public override bool Equals(object obj)
        {
            if (obj is Orientation3)
            {
                Orientation3 o = (Orientation3)obj;
                return NormalVector == o.NormalVector;
            }
            else
                return false;
        }
        /// <summary>
        /// Retrieves the hash
        /// </summary>
        /// <returns>A hash code of this instance</returns>
        public override int GetHashCode()
        {
            return NormalVector.GetHashCode();
        }
        /// <summary>
        /// Get a normal from dip and plunge down degree
        /// </summary>
        /// <param name="dip">Dip</param>
        /// <param name="dd">Angle between North and plunge</param>
        /// <returns>Normal vector</returns>
        public static Vector3 GetNormFromDipDD(double dip, double dd)
        {
            double rf = Math.Sin(dip);
            // Dip is measured from vertical, in radians. Dip 0 gives (0,0,1), and direction 0
            // tilts toward +Y.
            Vector3 normal = new Vector3(rf * Math.Sin(dd), rf * Math.Cos(dd), Math.Cos(dip));
            if (SwapYAndZ)
            {
                double swap = normal.Y;
                normal.Y = normal.Z;
                normal.Z = swap;
            }
            return normal.Unit();
        }
        internal static double GetAngleFromNorm(Vector3 norm)
        {
            // Measured from +Y toward -X, then shifted into 0..2π.
            double azimuth = Math.Atan2(-norm.X, norm.Y);
            if (azimuth < 0) azimuth += 2 * Math.PI;       // we want 0 - 2 pi
            return (azimuth);
        }
        /// <summary>
        /// Gets the azimuth from norm.
        /// </summary>
        /// <param name="norm">The norm.</param>
        /// <returns></returns>
        public static double GetAzimuthFromNorm(Vector3 norm)
        {
            double x = norm.X;
            double y = IsLeftHandSystem ? norm.Z : norm.Y;
            // Result in radians, -π..π, with no wrap to positive.
            double azimuth = Math.Atan2(x, y);
            return azimuth;
        }
        /// <summary>
        /// Gets the plunge from norm.
        /// </summary>
        /// <param name="norm">The norm.</param>
        /// <returns></returns>
        public static double GetPlungeFromNorm(Vector3 norm)
        {
            double p = norm.Mag();
            double z = norm.Z;
            // A zero vector gives 0/0, which makes the result NaN.
            double result = Math.Asin(-z / p);
            return result;
        }
        /// <summary>
        /// Gets the DIP and dip direction from norm.
        /// </summary>
        /// <param name="normal">The normal.</param>
        /// <returns>A Vector3 represents (DIP DD)</returns>
        public static Vector3 GetDipDDFromNorm(Vector3 normal)
        {
            if (normal.LengthSq() == 0)
            {
                return new Vector3(0, 0, 0);
            }
            normal = normal.Unit();

            Vector3 vect;
            vect = new Vector3();
            double x, y, z;

            // Normals pointing downward are flipped to the upper hemisphere. The returned Z
            // records which hemisphere the input was in.
            if (normal.Z >= 0.0)
            {
                x = normal.X;
                y = normal.Y;
                z = normal.Z;
                vect.Z = 1.0f;
            }
            else
            {
                x = -normal.X;
                y = -normal.Y;
                z = -normal.Z;
                vect.Z = -1.0f;
            }

            double norm = (double)Math.Sqrt((x * x + y * y));

            if (norm != 0.0f)
            {
                // Dip in degrees from horizontal. A vertical normal gives 0, and a horizontal one
                // gives 90.
                vect.X = (double)(90.0 - Math.Atan(z / norm) * 180 / Math.PI);
                // Asin alone covers only -90..90. The two corrections below map the result onto
                // 0..360. x=1,y=-1 gives Asin 45, then 135.
                vect.Y = (double)(Math.Asin(x / norm) * 180 / Math.PI);
                if (y <= 0)
                {
                    vect.Y = (double)(180.0 - vect.Y);
                }
                if (vect.Y < 0)
                {
                    vect.Y = (double)(360.0 + vect.Y);
                }
            }
            else
            {
                // A vertical normal has no dip direction, so 0 is used.
                vect.X = 0;
                vect.Y = 0;
            }

            return vect;
        }
        internal static Vector2 GetSphericalAngles(Vector3 norm)
        {
            // The zero check is made after Unit; this relies on Unit returning zero for a zero
            // vector.
            Vector3 unitNorm = norm.Unit();
            if (unitNorm.LengthSq() == 0)
            {
                return new Vector2(0, 0);
            }
            if (IsLeftHandSystem)
            {
                Math3.Swap(ref unitNorm.m_y, ref unitNorm.m_z);
            }

            double l1 = Math.Sqrt(unitNorm.X * unitNorm.X + unitNorm.Y * unitNorm.Y);
            double x1 = unitNorm.X;
            double y1 = unitNorm.Y;
            if (l1 > 0)
            {
                x1 = x1 / l1;
                y1 = y1 / l1;
            }
            double theta = Math.Atan2(x1, y1);

            double l2 = Math.Sqrt(l1 * l1 + unitNorm.Z * unitNorm.Z);
            double x2 = l1;
            double y2 = unitNorm.Z;
            if (l2 > 0)
            {
                x2 = x2 / l2;
                y2 = y2 / l2;
            }
            // Phi is the angle from the vertical axis and theta is the azimuth, both in radians.
            double phi = Math.Atan2(x2, y2);

            return new Vector2(phi, theta);
        }
        /// <summary>
        /// Convert radians to degrees
        /// </summary>
        /// <param name="angle">Radains</param>
        /// <returns>Degrees</returns>
        public static double RadToDeg(double angle)
        {
            return angle*180/Math.PI;
        }
        /// <summary>
        /// Convert degrees to radians
        /// </summary>
        /// <param name="angle">Degrees</param>
        /// <returns>Radians</returns>
        public static double DegToRad(double angle)
        {
            return angle*Math.PI/180 ;
        }

        /// <summary>
        /// Gets the dip dd from norm.
        /// </summary>
        /// <param name="normal">The normal.</param>
        /// <returns>A double array represents dip and dip direction</returns>
        public static double[] GetDipDDFromNorm(double[] normal)
        {
            Vector3 vn = new Vector3(normal[0], normal[1], normal[2]);
            Vector3 v = GetDipDDFromNorm(vn);
            double[] d = new double[3];
            d[0] = v.X;
            d[1] = v.Y;
            d[2] = v.Z;
            return d;
        }
        /// <summary>
        /// Get a normal from dip and plunge down degree
        /// </summary>
        /// <param name="dip">Dip</param>
        /// <param name="dd">Angle between North and plunge</param>
        /// <param name="direction">-1: Flip normal, +1: use normal</param>
        /// <returns>Normal to the plane</returns>
        public static Vector3 GetNormFromDipDD(double dip, double dd, double direction)
        {
            Vector3 normal;
            normal = new Vector3();
            double x, y, z;
            // This overload takes degrees, unlike the two-argument form.
            double radx = dip * Math.PI / 180;
            double rady = dd * Math.PI / 180;

            // Dip is treated here as an altitude above the horizontal and stored on Y. The
            // horizontal part is written as (x, -y) on X and Z, which matches the OpenGL axis
            // order.
            normal.Y = (double)Math.Sin((Math.PI / 2) - radx);
            z = Math.Cos((Math.PI / 2) - radx);
            x = Math.Sin(rady) * z;
            y = Math.Cos(rady) * z;

            normal.X = (double)x;
            normal.Z = -(double)y;
            if (direction < 0)
            {
                normal.X = -normal.X;
                normal.Y = -normal.Y;
                normal.Z = -normal.Z;
            }

            return normal;
        }

        /// <summary>
        /// Convert a vector from OpenGL's to the well module's rectangular coordiante system
        /// </summary>
        /// <param name="v">Vetor</param>
        /// <returns>The result</returns>
        public static Vector3 OpenGLCSToWCS(Vector3 v)
        {
            // Maps GL (x,y,z) to (x,-z,y); WCSToOpenGLCS is its inverse.
            return new Vector3(v.X, -v.Z, v.Y);
        }
        /// <summary>
        /// Convert a vector from the well module's rectangular coordiante system to OpenGL's
        /// </summary>
        /// <param name="v">The vector3</param>
        /// <returns>Resulting vector</returns>
        public static Vector3 WCSToOpenGLCS(Vector3 v)
        {
            return new Vector3(v.X, v.Z, - v.Y);
        }

        /// <summary>
        /// Returns the Altitude and Azimuth of a vector
        /// </summary>
        /// <param name="v">The vector to resolve</param>
        /// <returns>The result in degree (A.X = Altitude, A.Y = Azimuth)</returns>
        public static Vector2 GetAltitudeAzimuthFromVector(Vector3 v)
        {
            if (v.LengthSq() == 0)
            {
                return new Vector2(0, 0);
            }

            Vector2 a;
            a = new Vector2();
            v = v.Unit();

            // Altitude in degrees, taken from the Y (up) axis.
            a.X = (double)(Math.Asin(v.Y) * 180 / Math.PI);

            double ot_x = Math.Sqrt(v.X * v.X + v.Z * v.Z);

            if (ot_x != 0.0)
            {
                a.Y = (double)(Math.Asin(v.X / ot_x) * 180 / Math.PI);
                if (v.Z >= 0)
                {
                    // Folds the azimuth so north is along -Z. The next branch moves the remaining
                    // negatives into 0..360.
                    a.Y = (double)(180 - a.Y);
                }
                if (v.X <= 0)
                {
                    if (v.Z < 0)
                    {
                        a.Y = (double)(360 + a.Y);
                    }
                }
            }
            else
            {
                a.Y = 0;
            }

            return a;
        }

        /// <summary>
        /// Converts the Altitude and Azimuth of global to a Vector3
        /// </summary>
        /// <param name="altitude">Altitude</param>
        /// <param name="azimuth">Azimuth</param>
        /// <returns>The result vector</returns>
        public static Vector3 GetVectorFromAltitudeAzimuth(double altitude, double azimuth)
        {
            Vector3 n;
            n = new Vector3();
            double a = (double)(altitude * Math.PI / 180);
            double z = (double)(azimuth * Math.PI / 180);
            n.Y = Math.Sin(a);
            double sin_a = Math.Cos(a);

            n.X = (double)(sin_a * Math.Sin(z));
            // The inverse of GetAltitudeAzimuthFromVector: azimuth 0 points along -Z and 90 along
            // +X.
            n.Z = -(double)(sin_a * Math.Cos(z));

            return n;
        }

        #region IO
        /// <summary>
        /// Save the properties of current Orientation3 instance to a binary stream
        /// </summary>
        /// <param name="bw">Binary file writer</param>
        public void Save(BinaryWriter bw)
        {
            // Field order here fixes the stream layout: three vectors, then two booleans. Restore
            // must read in this order.
            NormalVector.Save(bw);
            UserNormalVector.Save(bw);
            DipDDVector.Save(bw);
            bw.Write(IsCached);
            bw.Write(SwapYAndZ);
        }

        /// <summary>
        /// Restore the properties of current Orientation instance to a binary stream
        /// </summary>
        /// <param name="br">Binary file reader</param>
        public void Restore(BinaryReader br)
        {
            NormalVector.Restore(br);
            UserNormalVector.Restore(br);
            DipDDVector.Restore(br);
            IsCached = br.ReadBoolean();
            // Sets the static flag, which changes the axis convention for every instance.
            SwapYAndZ = br.ReadBoolean();
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets  the Normal
        /// </summary>
        public Vector3 Normal
        {
            get { return NormalVector; }
            set
            {
                // The dip and direction are taken from the raw value, which GetDipDDFromNorm
                // normalizes itself.
                NormalVector = value.Unit();
                UserNormalVector = value;
                Vector3 dd = GetDipDDFromNorm(value);
                DipDDVector = new Vector3(dd.X * AzimuthScale, dd.Y * AzimuthScale, dd.Z);
                IsCached = false;
            }
        }
        /// <summary>
        /// Gets or sets  the Dip and Dip Direction
        /// </summary>
        public Vector3 DipDD
        {
            get { return DipDDVector; }
            set
            {
                DipDDVector = value;
                // DipDD is treated as radians here, matching what the normal-based setters store.
                UserNormalVector = NormalVector = GetNormFromDipDD(DipDDVector.X, DipDDVector.Y);
                IsCached =false;
            }
        }

        /// <summary>
        /// Gets or sets  the Dip
        /// </summary>
        public double Dip
        {
            get { return DipDDVector.X; }
            set
            {
                DipDDVector.X = value;
                UserNormalVector = NormalVector = GetNormFromDipDD(DipDDVector.X, DipDDVector.Y);
                IsCached = false;
            }
        }
        /// <summary>
        /// Gets or sets  the Dip Direction
        /// </summary>
        public double DD
        {
            get { return DipDDVector.Y; }
            set
            {
                DipDDVector.Y = value;
                UserNormalVector = NormalVector = GetNormFromDipDD(DipDDVector.X, DipDDVector.Y);
                IsCached=false;
            }
        }

        /// <summary>
        /// Gets or sets  the Direction
        /// </summary>
        public double Direction
        {
            get { return DipDDVector.Z; }
            set
            {
                // Only the stored Z changes; the normal is not recomputed.
                DipDDVector.Z = value;
            }
        }
        /// <summary>
        /// Gets or sets a Boolean value indicating whether to follow a left hand system
        /// </summary>
        public static bool IsLeftHandSystem
        {
            get { return SwapYAndZ; }
            set { SwapYAndZ = value; }
        }
        /// <summary>
        /// Gets the normal which user generated
        /// </summary>
        public Vector3 UserNormal { get { return UserNormalVector; } }

        #endregion
    }
}
