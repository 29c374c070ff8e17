using System;

namespace Support
{
    /// <summary>
    /// Represents a two-dimensional Cartesian coordinate.
    /// </summary>
    internal partial struct Vector22
    {
        #region private fields

        private double x;
        private double y;

        #endregion

        #region constructor

        /// <summary>
        /// Represents a two-dimensional vector.
        /// </summary>
        /// <param name="x">Vector x coordinate.</param>
        /// <param name="y">Vector y coordinate.</param>
        public Vector22(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Represents a two-dimensional vector.
        /// </summary>
        /// <param name="values">Vector array.</param>
        /// <remarks>
        /// values[0] = x coordinate,<br />
        /// values[1] = y coordinate.
        /// </remarks>
        public Vector22(double[] values)
        {
            // A null array throws NullReferenceException here rather than an argument exception;
            // any length other than 2 is rejected.
            if (values.Length != 2)
                throw new ArgumentOutOfRangeException(nameof(values), values.Length, "The values array must have a size of 2, {x, y}.");
            x = values[0];
            y = values[1];
        }

        #endregion

        #region static methods

        /// <summary>
        /// Gets a vector with zero length.
        /// </summary>
        public static Vector22 Zero => new Vector22(0, 0);

        /// <summary>
        /// Gets a unit vector in the x-axis direction: {1, 0}.
        /// </summary>
        public static Vector22 UnitX => new Vector22(1, 0);

        /// <summary>
        /// Gets a unit vector in the y-axis direction: {0, 1}.
        /// </summary>
        public static Vector22 UnitY => new Vector22(0, 1);

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the vector x coordinate.
        /// </summary>
        public double X
        {
            get => x;
            set => x = value;
        }

        /// <summary>
        /// Gets or sets the vector y coordinate.
        /// </summary>
        public double Y
        {
            get => y;
            set => y = value;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Gets or sets a specific vector element.
        /// </summary>
        /// <param name="index">Element index: [0] = x, [1] = y.</param>
        /// <returns>The vector element defined by its index.</returns>
        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return x;
                    case 1:
                        return y;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(index));
                }
            }

            set
            {
                switch (index)
                {
                    case 0:
                        x = value;
                        break;
                    case 1:
                        y = value;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(index));
                }
            }
        }

        /// <summary>
        /// Determines whether the specified object instances are considered equal.
        /// </summary>
        /// <returns>
        /// <b>true</b> if the objects are considered equal; otherwise, <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is Vector22 && Equals((Vector22) obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode();
        }

        /// <summary>
        /// Represents a two-dimensional vector in the form X = {x}, Y = {Y}.
        /// </summary>
        /// <returns>
        /// A that represents the current vector.
        /// </returns>
        public override string ToString()
        {
            return string.Format("X = {0}, Y = {1}", x, y);
        }

        #endregion
    }
}
