using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;

namespace Fenrivia.Graphics3D.Base
{
    /// <summary>
    /// Represents a 2D vector / point with double precision
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(Support.VectorTypeConverter))]
    public struct Vector2
    {

        #region Members
        internal double m_x;
        internal double m_y;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p">Input array of double</param>
        public Vector2(double[] p)
        {
            // The array must hold at least two elements; extra elements are ignored.
            m_x = p[0];
            m_y = p[1];
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="v1">U</param>
        /// <param name="v2">V</param>
        /// <param name="mu">0~1.0</param>
        public Vector2(Vector2 v1, Vector2 v2, double mu)
        {
            m_x = 0;
            m_y = 0;
            // Fields must be assigned before a struct constructor can call an instance method,
            // hence the zeroing.
            OnEdge(v1, v2, mu);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="x">X value</param>
        /// <param name="y">Y value</param>
        public Vector2(double x, double y)
        {
            m_x = x;
            m_y = y;
        }

        #endregion

        #region Static Members
            /// <summary>
            /// A (0.0, 0.0) vector
            /// </summary>
            public static readonly Vector2 Zero = new Vector2(0.0, 0.0);
            /// <summary>
            /// A (0.0, 0.0) vector
            /// </summary>
            public static readonly Vector2 Origin = new Vector2(0.0, 0.0);
            /// <summary>
            /// A (1.0, 0.0) vector
            /// </summary>
            public static readonly Vector2 XAxis = new Vector2(1.0, 0.0);
            /// <summary>
            /// A (0.0, 1.0) vector
            /// </summary>
            public static readonly Vector2 YAxis = new Vector2(0.0, 1.0);
            /// <summary>
            /// An invalid vector
            /// </summary>
            public static readonly Vector2 NotValid = new Vector2(0.0, 1.7976931348623157E+308);
        #endregion

        #region Member Methods (Operators)
        /// <summary>
        /// Vector algebra: On edge
        /// </summary>
        /// <param name="v1">V1</param>
        /// <param name="v2">V2</param>
        /// <param name="mu">μ= 0~1.0</param>
        /// <remarks>
        /// <para>On edge</para>
        /// </remarks>
        public void OnEdge(Vector2 v1, Vector2 v2, double mu)
        {
            // Linear interpolation: mu 0 gives v1 and mu 1 gives v2. (0,0) to (10,4) at mu 0.25
            // gives (2.5,1). Mu is not clamped.
            Vector2 tmp = v1 + ((v2 - v1) * mu);
            this.m_x = tmp.X;
            this.m_y = tmp.Y;
        }

        /// <summary>
        ///  Operator +
        /// </summary>
        /// <param name="v1">A</param>
        /// <param name="v2">B</param>
        /// <returns>Return A+B</returns>
        public static Vector2 operator +(Vector2 v1, Vector2 v2)
        {
            return new Vector2(v1.X + v2.X, v1.Y + v2.Y);
        }

        /// <summary>
        /// Convert this vector into a <see cref="Vector2f"/>
        /// </summary>
        /// <returns></returns>
        public Vector2f ToFloat()
        {
            return new Vector2f((float)m_x, (float)m_y);
        }
        /// <summary>
        /// Operator -
        /// </summary>
        /// <param name="v1">A</param>
        /// <param name="v2">B</param>
        /// <returns>Return A-B</returns>
        public static Vector2 operator -(Vector2 v1, Vector2 v2)
        {
            return new Vector2(v1.X - v2.X, v1.Y - v2.Y);
        }
        /// <summary>
        /// Operator +
        /// </summary>
        /// <param name="vec">The vector</param>
        /// <returns>Return itself</returns>
        public static Vector2 operator +(Vector2 vec)
        {
            return new Vector2(vec.X, vec.Y);
        }
        /// <summary>
        /// Operator -
        /// </summary>
        /// <param name="vec">The vector</param>
        /// <returns>Return opposite vector</returns>
        public static Vector2 operator -(Vector2 vec)
        {
            return new Vector2(-vec.X, -vec.Y);
        }
        /// <summary>
        ///  Operator *
        /// </summary>
        /// <param name="v">A vector</param>
        /// <param name="m">A magnitude</param>
        /// <returns>the enlarged or shrinked vector</returns>
        public static Vector2 operator *(Vector2 v, double m)
        {
            return new Vector2(v.X*m,v.Y*m);
        }
        /// <summary>
        ///  Operator *
        /// </summary>
        /// <param name="m">A magnitude</param>
        /// <param name="v">A vector</param>        
        /// <returns>the enlarged or shrinked vector</returns>
        public static Vector2 operator *(double m, Vector2 v)
        {
            return new Vector2(v.X * m, v.Y * m);
        }

        /// <summary>
        ///  Operator *  (vector multiplys vector -- parallel)
        /// </summary>
        /// <param name="v1">A vector</param>
        /// <param name="v2">The other vector</param>
        /// <returns>Product</returns>
        public static Vector2 operator *(Vector2 v1, Vector2 v2)
        {
            // Multiplies component by component, not a dot product: (2,3)*(4,5) = (8,15).
            return new Vector2(v1.X * v2.X, v1.Y * v2.Y);
        }

        /// <summary>
        ///  Operator / 
        /// </summary>
        /// <param name="v1">A vector</param>
        /// <param name="v2">The other vector</param>
        /// <returns>Product</returns>
        public static Vector2 operator /(Vector2 v1, Vector2 v2)
        {
            // Divides component by component. A zero component in v2 gives infinity or NaN, not an
            // exception.
            return new Vector2(v1.X / v2.X, v1.Y / v2.Y);
        }
        /// <summary>
        /// Operator /
        /// </summary>
        /// <param name="v">Vector</param>
        /// <param name="m">Scalar</param>
        /// <returns></returns>
        public static Vector2 operator /(Vector2 v, double m)
        {
            return new Vector2(v.X / m, v.Y / m);
        }
        /// <summary>
        /// Operator |
        /// </summary>
        /// <param name="v1">Vector 1</param>
        /// <param name="v2">Vector 2</param>
        /// <returns>Return product</returns>
        public static double operator |(Vector2 v1, Vector2 v2)
        {
            // The dot product as an operator; same result as Dot.
            return v1.X*v2.X+v1.Y*v2.Y;
        }
        /// <summary>
        /// Vector algebra: Dot product 
        /// </summary>
        /// <param name="v">Vector</param>
        /// <returns>Dot product</returns>
        public double Dot(Vector2 v)
        {
            return m_x * v.X + m_y * v.Y ;
        }
        /// <summary>
        /// Operator ==
        /// </summary>
        /// <param name="v1">Vector 1</param>
        /// <param name="v2">Vector 2</param>
        /// <returns></returns>
        public static bool operator ==(Vector2 v1, Vector2 v2)
        {
            // Exact floating-point comparison with no tolerance.
            if (v1.X == v2.X)
                if (v1.Y == v2.Y)
                    return true;
            return false;
        }
        /// <summary>
        /// Operator !=
        /// </summary>
        /// <param name="v1">Vector 1</param>
        /// <param name="v2">Vector 2</param>
        /// <returns></returns>
        public static bool operator !=(Vector2 v1, Vector2 v2)
        {
            if (v1.X == v2.X)
                if (v1.Y == v2.Y)
                    return false;
            return true;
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
            // XOR of the component hashes, so (a,b) and (b,a) hash the same.
            return this.m_x.GetHashCode() ^ this.m_y.GetHashCode() ;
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
            if (obj is Vector2)
            {
                Vector2 cp=(Vector2)obj;
                if (m_x == cp.X)
                    if (m_y == cp.Y)
                        return true;
                    else
                        return false;
                else
                    return false;
            }
            else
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
            // The closing parenthesis is not appended.
            return "(" + m_x.ToString() + ", " + m_y.ToString();
        }
        /// <summary>
        /// Vector algebra: unit
        /// </summary>
        /// <returns>Unit vector</returns>
        public Vector2 Unit()
        {
            double m = Mag();
            if (m == 0.0)
                return Zero;
            else
                return new Vector2(m_x /m, m_y /m);
        }
         /// <summary>
        /// Vector algebra: magnitude
        /// </summary>
        /// <returns>Magnitude of the vector</returns>
        public double Mag()
        {
            return (double)Math.Sqrt(Mag2());  // could use Length()
        }
        /// <summary>
        /// Vector algebra: squared magnitude
        /// </summary>
        /// <returns>Magnitude square</returns>
        public double Mag2()
        {
            return m_x * m_x + m_y * m_y ;
        }

        /// <summary>
        /// Vector algebra: length
        /// </summary>
        /// <returns>Length of the vector</returns>
        public double Length()
        {
            return (double)Math.Sqrt(Mag2());
        }

        /// <summary>
        /// Vector algebra: squared length
        /// </summary>
        /// <returns>The squared length</returns>
        public double Length2()
        {
            return m_x*m_x+m_y*m_y;
        }

        /// <summary>
        /// Vector algebra: |x|+|y|
        /// </summary>
        /// <returns></returns>
        public double Fsum()
        {
            return Math.Abs( m_x) + Math.Abs(m_y);
        }
        
        /// <summary>
        /// Determine the angle between two vectors
        /// </summary>
        /// <param name="a">The first vector</param>
        /// <param name="b">The scond vector</param>
        /// <returns></returns>
        public static double AngleBetweenTwoVectors(Vector2 a, Vector2 b)
        {
            // Both inputs are normalized so the dot product is the cosine.
            a = a.IsUnit() ? a : a.Unit();
            b = b.IsUnit() ? b : b.Unit();
            // The dot product is clamped to ±1, so rounding cannot make Acos give NaN; NaN from
            // NaN components reports 0.
            double angle = (double)Math.Acos(Math.Max(-1.0, Math.Min(1.0, a | b)));
            if (double.IsNaN(angle))
                angle = 0;
            return angle;
        }
        /// <summary>
        /// Determine if this vectior is a unit vector
        /// </summary>
        /// <returns></returns>
        public bool IsUnit()
        {
            // Exact test; a vector with length that is only nearly 1 is normalized again, which is
            // harmless.
            if (Mag2() == 1)
                return true;
            else
                return false;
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

        #endregion

        #region Member Members
        /// <summary>
        /// Save this object from a binary stream which is suitable for load 
        /// </summary>
        /// <param name="bw">A BinaryWriter binary stream of save</param>
        public void Save(BinaryWriter bw)
        {
            // Writes 16 bytes: X then Y. Restore reads in the same order.
            bw.Write(m_x);
            bw.Write(m_y);
        }
        /// <summary>
        /// Load this object from a binary stream generated in UI module
        /// </summary>
        /// <param name="br">A BinaryReader binary stream to load</param>
        public void Restore(BinaryReader br)
        {
            m_x = br.ReadDouble();
            m_y = br.ReadDouble();
        }
        #endregion
    }
}
