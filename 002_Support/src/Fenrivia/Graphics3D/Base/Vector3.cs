using System;
using System.IO;

namespace Fenrivia.Graphics3D.Base
{
    /// <summary>
    /// Represents a 3D vector / point with double precision
    /// </summary>
    /// <remarks>
    /// A value type holding exactly three doubles in X, Y, Z order, so an element can be handed to
    /// OpenGL by reference (glNormal3dv) and arrays of it can be written element by element.
    /// </remarks>
    [Serializable()]
    public struct Vector3
    {

        #region Members
        internal double m_x;
        internal double m_y;
        internal double m_z;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="x">X value</param>
        /// <param name="y">Y value</param>
        /// <param name="z">Z value</param>
        public Vector3(double x, double y, double z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }
        /// <summary>
        /// The point at mu along the edge from v1 (mu = 0) to v2 (mu = 1)
        /// </summary>
        /// <param name="v1">left vector</param>
        /// <param name="v2">right vector</param>
        /// <param name="mu">the link</param>
        public Vector3(Vector3 v1, Vector3 v2, double mu)
        {
            m_x = v1.m_x + (v2.m_x - v1.m_x) * mu;
            m_y = v1.m_y + (v2.m_y - v1.m_y) * mu;
            m_z = v1.m_z + (v2.m_z - v1.m_z) * mu;
        }
        #endregion

        #region Static Members
        /// <summary>
        /// A (0.0, 0.0, 0.0) vector
        /// </summary>
        public static readonly Vector3 Zero = new Vector3(0.0, 0.0, 0.0);
        /// <summary>
        /// An invalid vector, returned where no point could be found; test it with IsValid
        /// </summary>
        public static readonly Vector3 NotValid = new Vector3(double.MaxValue, double.MaxValue, double.MaxValue);
        #endregion

        #region Member Methods (Operators)
        /// <summary>
        ///  Operator +
        /// </summary>
        /// <param name="v1">A</param>
        /// <param name="v2">B</param>
        /// <returns>Return A+B</returns>
        public static Vector3 operator +(Vector3 v1, Vector3 v2)
        {
            return new Vector3(v1.m_x + v2.m_x, v1.m_y + v2.m_y, v1.m_z + v2.m_z);
        }
        /// <summary>
        /// Operator -
        /// </summary>
        /// <param name="v1">A</param>
        /// <param name="v2">B</param>
        /// <returns>Return A-B</returns>
        public static Vector3 operator -(Vector3 v1, Vector3 v2)
        {
            return new Vector3(v1.m_x - v2.m_x, v1.m_y - v2.m_y, v1.m_z - v2.m_z);
        }
        /// <summary>
        /// Operator -
        /// </summary>
        /// <param name="vec">The vector</param>
        /// <returns>Return opposite vector</returns>
        public static Vector3 operator -(Vector3 vec)
        {
            return new Vector3(-vec.m_x, -vec.m_y, -vec.m_z);
        }
        /// <summary>
        ///  Operator *
        /// </summary>
        /// <param name="v">A vector</param>
        /// <param name="m">A magnitude</param>
        /// <returns>the enlarged or shrinked vector</returns>
        public static Vector3 operator *(Vector3 v, double m)
        {
            return new Vector3(v.m_x * m, v.m_y * m, v.m_z * m);
        }
        /// <summary>
        ///  Operator *
        /// </summary>
        /// <param name="m">A magnitude</param>
        /// <param name="v">A vector</param>
        /// <returns>the enlarged or shrinked vector</returns>
        public static Vector3 operator *(double m, Vector3 v)
        {
            return new Vector3(v.m_x * m, v.m_y * m, v.m_z * m);
        }
        /// <summary>
        /// Operator /
        /// </summary>
        /// <param name="v">Vector</param>
        /// <param name="m">Scalar</param>
        /// <returns></returns>
        public static Vector3 operator /(Vector3 v, double m)
        {
            // A zero scalar gives infinity or NaN components, not an exception.
            return new Vector3(v.m_x / m, v.m_y / m, v.m_z / m);
        }
        /// <summary>
        /// Operator | (dot product)
        /// </summary>
        /// <param name="v1">Vector 1</param>
        /// <param name="v2">Vector 2</param>
        /// <returns>Return product</returns>
        public static double operator |(Vector3 v1, Vector3 v2)
        {
            return v1.m_x * v2.m_x + v1.m_y * v2.m_y + v1.m_z * v2.m_z;
        }
        /// <summary>
        /// Operator &amp; (cross product)
        /// </summary>
        /// <param name="v1">Vector 1</param>
        /// <param name="v2">Vector 2</param>
        /// <returns>Return v1 × v2</returns>
        public static Vector3 operator &(Vector3 v1, Vector3 v2)
        {
            // Right-handed: X & Y gives Z. In C# | binds looser than &, so a | b & c is a·(b×c).
            return new Vector3(v1.m_y * v2.m_z - v1.m_z * v2.m_y,
                               v1.m_z * v2.m_x - v1.m_x * v2.m_z,
                               v1.m_x * v2.m_y - v1.m_y * v2.m_x);
        }
        /// <summary>
        /// Vector algebra: cross product
        /// </summary>
        /// <param name="v1">Vector 1</param>
        /// <param name="v2">Vector 2</param>
        /// <returns>Return v1 × v2</returns>
        public static Vector3 Cross(Vector3 v1, Vector3 v2)
        {
            return v1 & v2;
        }
        /// <summary>
        /// Vector algebra: Dot product 
        /// </summary>
        /// <param name="v">Vector</param>
        /// <returns>Dot product</returns>
        public double Dot(Vector3 v)
        {
            return this | v;
        }
        /// <summary>
        /// Operator ==
        /// </summary>
        /// <param name="v1">Vector 1</param>
        /// <param name="v2">Vector 2</param>
        /// <returns></returns>
        public static bool operator ==(Vector3 v1, Vector3 v2)
        {
            // Exact floating-point comparison with no tolerance.
            return v1.m_x == v2.m_x && v1.m_y == v2.m_y && v1.m_z == v2.m_z;
        }
        /// <summary>
        /// Operator !=
        /// </summary>
        /// <param name="v1">Vector 1</param>
        /// <param name="v2">Vector 2</param>
        /// <returns></returns>
        public static bool operator !=(Vector3 v1, Vector3 v2)
        {
            return !(v1 == v2);
        }
        /// <summary>
        /// Calculates a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use 
        /// in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            return m_x.GetHashCode() ^ m_y.GetHashCode() ^ m_z.GetHashCode();
        }
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="T:System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is Vector3)
                return this == (Vector3)obj;
            return false;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return "(" + m_x.ToString() + ", " + m_y.ToString() + ", " + m_z.ToString() + ")";
        }
        /// <summary>
        /// Convert this vector into a <see cref="Vector3f"/>
        /// </summary>
        /// <returns></returns>
        public Vector3f ToFloat()
        {
            return new Vector3f((float)m_x, (float)m_y, (float)m_z);
        }
        /// <summary>
        /// Vector algebra: unit
        /// </summary>
        /// <returns>Unit vector; the zero vector stays zero</returns>
        public Vector3 Unit()
        {
            double m = Mag();
            if (m == 0.0)
                return Zero;
            else
                return new Vector3(m_x / m, m_y / m, m_z / m);
        }
        /// <summary>
        /// Vector algebra: magnitude
        /// </summary>
        /// <returns>Magnitude of the vector</returns>
        public double Mag()
        {
            return Math.Sqrt(Mag2());
        }
        /// <summary>
        /// Vector algebra: squared magnitude
        /// </summary>
        /// <returns>Magnitude square</returns>
        public double Mag2()
        {
            return m_x * m_x + m_y * m_y + m_z * m_z;
        }
        /// <summary>
        /// Vector algebra: length
        /// </summary>
        /// <returns>Length of the vector</returns>
        public double Length()
        {
            return Mag();
        }
        /// <summary>
        /// Vector algebra: squared length
        /// </summary>
        /// <returns>The squared length</returns>
        public double LengthSq()
        {
            return Mag2();
        }
        /// <summary>
        /// The vector of absolute values: (-1, 2, -3) gives (1, 2, 3)
        /// </summary>
        /// <returns></returns>
        public Vector3 Abs()
        {
            return new Vector3(Math.Abs(m_x), Math.Abs(m_y), Math.Abs(m_z));
        }
        /// <summary>
        /// The largest of the three components (signed, not absolute)
        /// </summary>
        /// <returns></returns>
        public double MaxComponent()
        {
            return Math.Max(m_x, Math.Max(m_y, m_z));
        }
        /// <summary>
        /// Determine the angle between two vectors
        /// </summary>
        /// <param name="a">The first vector</param>
        /// <param name="b">The scond vector</param>
        /// <returns>The angle in degrees, 0 to 180</returns>
        public static double AngleBetweenTwoVectors(Vector3 a, Vector3 b)
        {
            // Unlike Vector2, the result is in degrees; callers convert with PI / 180.
            a = a.IsUnit() ? a : a.Unit();
            b = b.IsUnit() ? b : b.Unit();
            // The dot product is clamped to ±1, so rounding cannot give NaN; NaN from NaN
            // components is reported as 0.
            double angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, a | b)));
            if (double.IsNaN(angle))
                angle = 0;
            return angle * 180.0 / Math.PI;
        }
        /// <summary>
        /// Determine if this vectior is a unit vector
        /// </summary>
        /// <returns></returns>
        public bool IsUnit()
        {
            return Mag2() == 1;
        }
        /// <summary>
        /// Determine if all three components are zero
        /// </summary>
        /// <returns></returns>
        public bool IsZero()
        {
            return m_x == 0 && m_y == 0 && m_z == 0;
        }
        /// <summary>
        /// Determine if this vector holds a point, i.e. it is not <see cref="NotValid"/>
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Any component carrying the NotValid marker, or NaN, makes the vector invalid.
            if (m_x == double.MaxValue || m_y == double.MaxValue || m_z == double.MaxValue)
                return false;
            return !(double.IsNaN(m_x) || double.IsNaN(m_y) || double.IsNaN(m_z));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets  the _x
        /// </summary>
        public double X
        {
            get { return m_x; }
            set { m_x = value; }
        }
        /// <summary>
        /// Gets or sets  the _y
        /// </summary>
        public double Y
        {
            get { return m_y; }
            set { m_y = value; }
        }
        /// <summary>
        /// Gets or sets  the _z
        /// </summary>
        public double Z
        {
            get { return m_z; }
            set { m_z = value; }
        }
        #endregion

        #region Member Members
        /// <summary>
        /// Save this object from a binary stream which is suitable for load 
        /// </summary>
        /// <param name="bw">A BinaryWriter binary stream of save</param>
        public void Save(BinaryWriter bw)
        {
            // Writes 24 bytes: X, Y then Z. Restore reads in the same order.
            bw.Write(m_x);
            bw.Write(m_y);
            bw.Write(m_z);
        }
        /// <summary>
        /// Load this object from a binary stream generated in UI module
        /// </summary>
        /// <param name="br">A BinaryReader binary stream to load</param>
        public void Restore(BinaryReader br)
        {
            m_x = br.ReadDouble();
            m_y = br.ReadDouble();
            m_z = br.ReadDouble();
        }
        #endregion
    }
}
