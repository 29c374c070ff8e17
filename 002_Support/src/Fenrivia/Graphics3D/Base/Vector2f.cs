using System;
using System.IO;
using System.ComponentModel;

namespace Fenrivia.Graphics3D.Base
{
	/// <summary>
	/// Represents a 2D Vector.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(Vector2FConverter))]
	public struct Vector2f
	{
		/// <summary>
		/// X element.
		/// </summary>
		internal float m_x;
		/// <summary>
		/// Y element.
		/// </summary>
		internal float m_y;

		/// <summary>
		/// The constructor from the element array.
		/// </summary>
		/// <param name="p">The element array of size 2.</param>
		public Vector2f(float[] p)
		{
			// The array must hold at least two elements; extra elements are ignored and a shorter
			// array throws IndexOutOfRangeException.
			m_x = p[0];
			m_y = p[1];
		}
        /// <summary>
        /// The constructor base on two vector and a link to them
        /// </summary>
        /// <param name="v1">left vector</param>
        /// <param name="v2">right vector</param>
        /// <param name="mu">the link</param>
        public Vector2f(Vector2f v1, Vector2f v2, float mu)
        {
            // A struct constructor must assign every field before calling an instance method, so
            // both are zeroed before OnEdge overwrites them.
            m_x = 0;
            m_y = 0;
            OnEdge(v1, v2, mu);
        }

		/// <summary>
		/// Construct from two element.
		/// </summary>
		/// <param name="x">X element.</param>
		/// <param name="y">Y element.</param>
		public Vector2f(float x, float y)
		{
			m_x = x;
			m_y = y;
		}

		/// <summary>
		/// [Read Only]Vector = [0,0]
		/// </summary>
		public static readonly Vector2f Zero = new Vector2f(0f, 0f);
		/// <summary>
		/// [Read Only] Vector = [0,0]
		/// </summary>
		public static readonly Vector2f Origin = new Vector2f(0f, 0f);
		/// <summary>
		/// [Read Only] Vector = [1,0]
		/// </summary>
		public static readonly Vector2f XAxis = new Vector2f(1f, 0f);
		/// <summary>
		/// [Read Only] Vector = [0,1]
		/// </summary>
		public static readonly Vector2f YAxis = new Vector2f(0f, 1f);
		/// <summary>
		/// [Read Only] Vector = [1.2e16f, 1.2e16f];
		/// </summary>
		public static readonly Vector2f NotValid = new Vector2f(1.2e16f, 1.2e16f);

        /// <summary>
        /// Set this vector to be a co-linear with v1, v2 and the linking constant mu
        /// </summary>
        /// <param name="v1">vector left</param>
        /// <param name="v2">vector right</param>
        /// <param name="mu">the linking constant</param>
        public void OnEdge(Vector2f v1, Vector2f v2, float mu)
        {
            // Linear interpolation: mu = 0 gives v1, mu = 1 gives v2, mu = 0.5 gives the midpoint.
            // Values outside 0..1 extrapolate past the ends, e.g. v1 = (0,0), v2 = (2,4), mu = 1.5
            // gives (3,6).
            Vector2f vec = v1 + (v2 - v1) * mu;
            m_x = vec.X;
            m_y = vec.Y;
        }

		/// <summary>
		/// Sum of two vector2f object
		/// </summary>
		/// <param name="v1">Vector 1</param>
		/// <param name="v2">Vector 2</param>
		/// <returns>New vector that is the sum of the 2 vectors</returns>
		public static Vector2f operator +(Vector2f v1, Vector2f v2)
		{
			return new Vector2f(v1.X + v2.X, v1.Y + v2.Y);
		}

		/// <summary>
		/// Differenciate two vector2f object
		/// </summary>
		/// <param name="v1">Vector 1</param>
		/// <param name="v2">Vector 2</param>
		/// <returns>New vector that is the differences of the 2 vectors</returns>
		public static Vector2f operator -(Vector2f v1, Vector2f v2)
		{
			return new Vector2f(v1.X - v2.X, v1.Y - v2.Y);
		}

		/// <summary>
		/// Unary positive of a Vector2f object
		/// </summary>
		/// <param name="vec">Vector to unary positive</param>
		/// <returns>Unary positive vector</returns>
		public static Vector2f operator +(Vector2f vec)
		{
			return new Vector2f(vec.X, vec.Y);
		}

		/// <summary>
		/// Unary negative of a Vector2f object
		/// </summary>
		/// <param name="vec">Vector to unary negative</param>
		/// <returns>Unary negative vector</returns>
		public static Vector2f operator -(Vector2f vec)
		{
			return new Vector2f(-vec.X, -vec.Y);
		}
		/// <summary>
		/// Multiply the vector with a Scalar
		/// </summary>
		/// <param name="v">The vector</param>
		/// <param name="m">The scalar</param>
		/// <returns>the resulting vector</returns>
		public static Vector2f operator *(Vector2f v, float m)
		{
			// Scaling by zero gives Zero, and scaling by a negative number flips the direction.
			return new Vector2f((float)(v.X * m), (float)(v.Y * m));
		}

		/// <summary>
		/// Multiply the vector with a Scalar
		/// </summary>
		/// <param name="v">The vector</param>
		/// <param name="m">The scalar</param>
		/// <returns>the resulting vector</returns>
		public static Vector2f operator *(float m, Vector2f v)
		{
			return new Vector2f((float)(v.X * m), (float)(v.Y * m));
		}

		/// <summary>
		/// Multiply the vector with another vector
		/// </summary>
		/// <param name="v1">The vector on left side</param>
		/// <param name="v2">The vector on right side</param>
		/// <returns>the resulting vector</returns>
		public static Vector2f operator *(Vector2f v1, Vector2f v2)
		{
			// return a list of two scalars. (XmulX, YmulY)
			return new Vector2f(v1.X * v2.X, v1.Y * v2.Y);
		}

		/// <summary>
		/// Divide the vector by another vector, component by component
		/// </summary>
		/// <param name="v1">The vector on left side</param>
		/// <param name="v2">The vector on right side</param>
		/// <returns>The resulting vector</returns>
		public static Vector2f operator /(Vector2f v1, Vector2f v2)
		{
			// return a list of two scalars. (XdevideX, YdevideY)
			return new Vector2f(v1.X / v2.X, v1.Y / v2.Y);
		}

		/// <summary>
		/// Divide the vector by the scalar
		/// </summary>
		/// <param name="v">The vector</param>
		/// <param name="m">The scalar</param>
		/// <returns>The resulting vector</returns>
		public static Vector2f operator /(Vector2f v, float m)
		{
			// Division by zero does not throw for float; it yields Infinity, or NaN for a zero
			// component.
			return new Vector2f((float)(v.X / m), (float)(v.Y / m));
		}
		/// <summary>
		/// Dot product of a vector
		/// </summary>
		/// <param name="v1">The Vector one</param>
		/// <param name="v2">The vector Two</param>
		/// <returns>The resulting dot product</returns>
		public static float operator |(Vector2f v1, Vector2f v2)
		{
			// Dot product: (1,2) | (3,4) = 3 + 8 = 11. It is zero for perpendicular vectors. In
			// C#, | binds looser than + and *, so wrap it in parentheses inside larger
			// expressions.
			return v1.X * v2.X + v1.Y * v2.Y;
		}
		/// <summary>
		/// Compare the two vectors, return true if both elements are the same
		/// </summary>
		/// <param name="v1">Vector One</param>
		/// <param name="v2">Vector Two</param>
		/// <returns>True if both vector elements are the same</returns>
		public static bool operator ==(Vector2f v1, Vector2f v2)
		{
			// Exact float comparison with no tolerance, so results of arithmetic that differ only
			// by rounding compare unequal. A NaN component makes == false and != true.
			if (v1.X == v2.X)
				if (v1.Y == v2.Y)
					return true;
			return false;
		}
		/// <summary>
		/// Compare the two vectors, return false if both elements are the same
		/// </summary>
		/// <param name="v1">Vector One</param>
		/// <param name="v2">Vector Two</param>
		/// <returns>True if both vector elements are the NOT same</returns>
		public static bool operator !=(Vector2f v1, Vector2f v2)
		{
			if (v1.X == v2.X)
				if (v1.Y == v2.Y)
					return false;
			return true;
		}
		/// <summary>
		/// HashCode, just a Xor of this vecotr's component values
		/// </summary>
		/// <returns>HashCode</returns>
		public override int GetHashCode()
		{
			// XOR makes (a,b) and (b,a) hash alike, and (a,a) always hashes to 0. It stays
			// consistent with Equals because equal components give equal hashes.
			return (m_x.GetHashCode() ^ m_y.GetHashCode());
		}
		/// <summary>
		/// Check for equality
		/// </summary>
		/// <param name="obj">The other object</param>
		/// <returns>True if equal</returns>
		public override bool Equals(object obj)
		{
			if (obj is Vector2f)
			{
				Vector2f v = (Vector2f)obj;
				if (m_x == v.X)
					return (m_y == v.Y);
				return false;
			}
			return false;
		}
		/// <summary>
		/// To string usable by parsers
		/// </summary>
		/// <returns>String form of this vector</returns>
		public override string ToString()
		{
			// The output has no closing parenthesis and uses the current culture's number format.
			return "(" + m_x.ToString() + " , " + m_y.ToString();
		}
		/// <summary>
		/// Create a Unit vector from this vector (if this vector is not a zero vector)
		/// </summary>
		/// <returns>Unit vector</returns>
		public Vector2f Unit()
		{
			float m = Mag();
			// A zero vector has no direction, so Zero is returned instead of dividing by zero.
			if (m == 0f)
				return Zero;
			return new Vector2f((float)(m_x / m), (float)(m_y / m));
		}
		/// <summary>
		/// The magnitude of the vector = Square_Root( X*X + Y*Y )
		/// </summary>
		/// <returns>vector's magnitude</returns>
		public float Mag()
		{
			return (float)System.Math.Sqrt(Mag2());
		}

		/// <summary>
		/// The square of the vector's magnitude = X*X + Y*Y.
		/// Faster than Mag's method in some method.
		/// </summary>
		/// <returns>the square of the vector's magnitude</returns>
		public float Mag2()
		{
			return (float)(m_x * m_x + m_y * m_y);
		}

		/// <summary>
		/// Calculate the sum of each component's absolute value
		/// </summary>
		/// <returns>(|x| + |y|)</returns>
		public float Fsum()
		{
			return (float)(System.Math.Abs(m_x) + System.Math.Abs(m_y));
		}

		/// <summary>
		/// The angle between two vectors, computed from the dot product of their
		/// unit vectors.
		/// </summary>
		/// <param name="a">vector a</param>
		/// <param name="b">vector b</param>
		/// <returns>angle in radian</returns>
		public static float AngleBetweenTwoVectors(Vector2f a, Vector2f b)
		{
			// IsUnit is an exact test, so vectors that are nearly unit length are normalized again
			// anyway.
			if (!a.IsUnit())
				a = a.Unit();
			if (!b.IsUnit())
				b = b.Unit();
			// Rounding can push the dot product of unit vectors slightly past +/-1, so it is
			// clamped to -1..1 before Acos. The result is in 0..pi.
			float dprod = (float)System.Math.Acos(System.Math.Max(-1f, System.Math.Min(1f, a | b)));
			// NaN, from NaN components only, is mapped to 0.
			if (float.IsNaN(dprod))
				dprod = 0f;
			return dprod;
		}
		/// <summary>
		/// Return true if the vector is an unit vector
		/// </summary>
		/// <returns>true if the vector is an unit vector.</returns>
		public bool IsUnit()
		{
			// Exact float equality: a vector of length 1 - 1e-7 is not treated as unit.
			if (Mag2() == 1f)
				return true;
			return false;
		}

		/// <summary>
		/// The X component.
		/// </summary>
		/// <remarks>
		/// The member function was wrote because the struct's memdrs are not
		/// accessible. Change the variable type to class if you want to have
		/// a direct access to this vector's members.
		/// </remarks>
		public float X
		{
			get
			{
				return m_x;
			}
			set
			{
				m_x = value;
			}
		}

		/// <summary>
		/// The y component.
		/// </summary>
		/// <remarks>
		/// The member function was wrote because the struct's memdrs are not
		/// accessible. Change the variable type to class if you want to have
		/// a direct access to this vector's members.
		/// </remarks>
		public float Y
		{
			get
			{
				return m_y;
			}
			set
			{
				m_y = value;
			}
		}

		/// <summary>
		/// Save to stream
		/// </summary>
		/// <param name="bw">The output binary stream</param>
		public void Save(BinaryWriter bw)
		{
			// Writes X then Y as 4-byte floats, 8 bytes in all. Restore reads them in the same
			// order.
			bw.Write(m_x);
			bw.Write(m_y);
		}
		/// <summary>
		/// Restore from a stream
		/// </summary>
		/// <param name="br">The input binary stream</param>
		public void Restore(BinaryReader br)
		{
			m_x = br.ReadSingle();
			m_y = br.ReadSingle();
		}
	}

	/// <summary>
	/// The type converter for Vector2f.
	/// </summary>
	public class Vector2FConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Construct a new type-converter
		/// </summary>
		public Vector2FConverter()
		{
		}
		/// <summary>
		/// Check whether can convert
		/// </summary>
		/// <param name="context">Context object</param>
		/// <param name="destinationType">Target type</param>
		/// <returns>True if can convert</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(Vector2f))
				return true;
			return base.CanConvertTo(context, destinationType);
		}
		/// <summary>
		/// Convert
		/// </summary>
		/// <param name="context">Context object</param>
		/// <param name="culture">The target culture</param>
		/// <param name="value">The value to convert</param>
		/// <param name="destinationType">The target data type</param>
		/// <returns>The converted value</returns>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
			object value, Type destinationType)
		{
			// The separator here is ", ", which StringToVec2 splits on ',' and reads back.
			// ToString uses " , " with a leading "(", so that form does not parse.
			if (destinationType == typeof(String))
				if (value is Vector2f)
				{
					Vector2f v = (Vector2f)value;
					return (v.X).ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + v.Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
				}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Check whether the instance can be converted from the source type
		/// </summary>
		/// <param name="context">Context object</param>
		/// <param name="sourceType">Source type</param>
		/// <returns>True if can convert</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;
			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Convert the value given the context
		/// </summary>
		/// <param name="context">Context object</param>
		/// <param name="culture">The source culture</param>
		/// <param name="value">The value to convert</param>
		/// <returns>The converted value</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
				return StringToVec2(value);
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Convert the given string to vector2f
		/// </summary>
		/// <param name="a">The object to be converted (should be string)</param>
		/// <returns>The parsed vector</returns>
		Vector2f StringToVec2(object a)
		{
			string str = (string)a;
			// A locale that writes decimals with a comma, as in "1,5, 2", yields more than two
			// parts and is rejected.
			string[] strvalues = str.Split(new char[] { ',' });
			if (strvalues.Length != 2)
				throw new ArgumentException("Invalid pattern for Vector2F");
			try
			{
				Vector2f v = new Vector2f();
				// Convert.ToSingle uses the invariant culture and tolerates the surrounding spaces
				// left by Split.
				v.X = Convert.ToSingle(strvalues[0], System.Globalization.CultureInfo.InvariantCulture);
				v.Y = Convert.ToSingle(strvalues[1], System.Globalization.CultureInfo.InvariantCulture);
				return v;
			}
			catch (Exception o)
			{
				// Format and overflow errors are rethrown as ArgumentException with the cause only
				// in the message; the inner exception is not kept.
				string s = "Exception occured during conversion: " + o.Message;
				throw new ArgumentException(s);
			}
		}
	}
}
