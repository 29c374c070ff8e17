/*
 * Static helpers that grow, shrink and edit arrays passed by ref, where the array length is the
 * capacity and a separate count `n`, also passed by ref, tracks the used slots. Add, SetAt and
 * Insert call EnsureCapacity first, and it calls ChangeSize. ChangeSize allocates a larger array,
 * copies the old elements and assigns the new array back through the ref. A reference the caller
 * kept to the old array therefore still sees the old storage.
 */
using System;

namespace Support
{
	internal struct ArrayHelper<T0>
	{
		/// <summary>
		/// The struct holds no instance data; constructing one only overwrites the static default
		/// capacity shared by every ArrayHelper of the same element type.
		/// </summary>
		public ArrayHelper(int capacity)
		{
			s_DefaultCapacity = capacity;
		}

		private static int s_DefaultCapacity = Graphics3DManifestLoader.hyd(96601);

		/// <summary>
		/// Returns early when the array already holds n; an empty array grows to at least the
		/// default capacity, otherwise the old length times a scale factor or n, whichever is
		/// larger.
		/// </summary>
		public static void EnsureCapacity(int n, ref T0[] pt)
		{
			int oldLen = pt != null ? pt.Length : Graphics3DManifestLoader.hyd(96449);
			if (oldLen >= n)
			{
				return;
			}
			if (oldLen == 0)
			{
				ChangeSize(Math.Max(s_DefaultCapacity, n), ref pt);
			}
			else
			{
				ChangeSize(Math.Max((int)(oldLen * Graphics3DManifestLoader.xgh(96453)), n), ref pt);
			}
		}

		/// <summary>
		/// Only grows: a smaller n throws ArgumentOutOfRangeException, an equal one does nothing.
		/// </summary>
		private static void ChangeSize(int n, ref T0[] pt)
		{
			int oldLen = pt != null ? pt.Length : Graphics3DManifestLoader.hyd(96457);
			if (oldLen == n)
			{
				return;
			}
			if (oldLen > n)
			{
				throw new System.ArgumentOutOfRangeException(Graphics3DManifestLoaderAlt.hyh(3853), Graphics3DManifestLoaderAlt.hyh(17539));
			}
			else
			{
				T0[] tmp = new T0[n];
				if (pt != null)
				{
					Array.Copy(pt, Graphics3DManifestLoader.hyd(96461), tmp, Graphics3DManifestLoader.hyd(96465), oldLen);
					pt = null;
				}
				pt = tmp;
			}
		}

		public static void EnsureCapacity2D(int n, ref T0[,] pt)
		{
			int oldLen = pt != null ? pt.GetLength(Graphics3DManifestLoader.hyd(96473)) : Graphics3DManifestLoader.hyd(96469);
			if (oldLen >= n)
			{
				return;
			}
			if (oldLen == 0)
			{
				ChangeSize(Math.Max(s_DefaultCapacity, n), ref pt);
			}
			else
			{
				ChangeSize(Math.Max((int)(oldLen * Graphics3DManifestLoader.xgh(96477)), n), ref pt);
			}
		}

		/// <summary>
		/// Grows only the first dimension and keeps the column count. Array.Copy walks a 2D array
		/// row by row, so a 3x4 array grown to 5x4 copies its 12 elements into the first 3 rows.
		/// </summary>
		private static void ChangeSize(int n, ref T0[,] pt)
		{
			int oldLen = pt != null ? pt.GetLength(Graphics3DManifestLoader.hyd(96485)) : Graphics3DManifestLoader.hyd(96481);
			if (oldLen == n)
			{
				return;
			}
			if (oldLen > n)
			{
				throw new System.ArgumentOutOfRangeException(Graphics3DManifestLoaderAlt.hyh(3853), Graphics3DManifestLoaderAlt.hyh(17539));
			}
			else
			{
				// A null array has no rows and no columns, as oldLen above has no rows.
				int length2 = pt != null ? pt.GetLength(Graphics3DManifestLoader.hyd(96489)) : Graphics3DManifestLoader.hyd(96481);
				T0[,] tmp = new T0[n, length2];
				if (pt != null)
				{
					Array.Copy(pt, Graphics3DManifestLoader.hyd(96493), tmp, Graphics3DManifestLoader.hyd(96497), (oldLen) * (length2));
					pt = null;
				}
				pt = tmp;
			}
		}

		/// <summary>
		/// Does nothing for a null array or an n that is not smaller; an exception while copying,
		/// such as from a negative n, is swallowed and pt stays unchanged.
		/// </summary>
		public static void TrimArray(ref T0[] pt, int n)
		{
			if (pt == null)
			{
				return;
			}
			if (n >= pt.Length)
			{
				return;
			}
			try
			{
				T0[] tmp = new T0[n];
				Array.Copy(pt, Graphics3DManifestLoader.hyd(96501), tmp, Graphics3DManifestLoader.hyd(96505), n);
				pt = null;
				pt = tmp;
			}
			catch (Exception)
			{
			}
		}

		public static void TrimArray2D(ref T0[,] pt, int n)
		{
			if (pt == null)
			{
				return;
			}
			if (n >= pt.GetLength(Graphics3DManifestLoader.hyd(96509)))
			{
				return;
			}
			int length2 = pt.GetLength(Graphics3DManifestLoader.hyd(96513));
			T0[,] tmp = new T0[n, length2];
			Array.Copy(pt, Graphics3DManifestLoader.hyd(96517), tmp, Graphics3DManifestLoader.hyd(96521), n * length2);
			pt = null;
			pt = tmp;
		}

		/// <summary>
		/// Writes at the count index, after making room, then raises the caller's count.
		/// </summary>
		public static void Add(T0 val, ref T0[] pt, ref int n)
		{
			ArrayHelper<T0>.EnsureCapacity(n + Graphics3DManifestLoader.hyd(96525), ref pt);
			pt[n] = val;
			n = n + Graphics3DManifestLoader.hyd(96529);
		}

		/// <summary>
		/// Grows as needed but leaves any count untouched.
		/// </summary>
		public static void SetAt(T0 val, ref T0[] pt, int n)
		{
			ArrayHelper<T0>.EnsureCapacity(n + Graphics3DManifestLoader.hyd(96533), ref pt);
			pt[n] = val;
		}

		public static void AddRange(T0[] val, ref T0[] pt, ref int n)
		{
			for (int ii = Graphics3DManifestLoader.hyd(96537); ii < val.Length; ii += Graphics3DManifestLoader.hyd(96541))
			{
				ArrayHelper<T0>.Add(val[ii], ref pt, ref n);
			}
		}

		/// <summary>
		/// Copies the elements after i into a temporary array and back over position i, then lowers
		/// the count.
		/// </summary>
		public static void RemoveAt(int i, ref T0[] pt, ref int n)
		{
			if (i < Graphics3DManifestLoader.hyd(96545) || i >= n)
			{
				throw new System.ArgumentOutOfRangeException(Graphics3DManifestLoaderAlt.hyh(3473));
			}
			else
			{
				T0[] tmp = new T0[n - i];
				System.Array.Copy(pt, i + Graphics3DManifestLoader.hyd(96549), tmp, Graphics3DManifestLoader.hyd(96553), n - i - Graphics3DManifestLoader.hyd(96557));
				System.Array.Copy(tmp, Graphics3DManifestLoader.hyd(96561), pt, i, n - i - Graphics3DManifestLoader.hyd(96565));
				tmp = null;
				n = n - Graphics3DManifestLoader.hyd(96569);
			}
		}

		/// <summary>
		/// Inserting at the count appends through Add; otherwise the tail from i is saved, val is
		/// written at i and the tail is copied back behind it.
		/// </summary>
		public static void Insert(int i, T0 val, ref T0[] pt, ref int n)
		{
			if (i > n)
			{
				throw new System.ArgumentOutOfRangeException(Graphics3DManifestLoaderAlt.hyh(3473));
			}
			else
			{
				ArrayHelper<T0>.EnsureCapacity(n + Graphics3DManifestLoader.hyd(96573), ref pt);
				if (i == n)
				{
					ArrayHelper<T0>.Add(val, ref pt, ref n);
					return;
				}

				T0[] tmp = new T0[n - i];
				Array.Copy(pt, i, tmp, Graphics3DManifestLoader.hyd(96577), n - i);
				pt[i] = val;
				Array.Copy(tmp, Graphics3DManifestLoader.hyd(96581), pt, i + Graphics3DManifestLoader.hyd(96585), n - i);
				tmp = null;
				n = n + Graphics3DManifestLoader.hyd(96589);
			}
		}

		/// <summary>
		/// Builds an array shorter by len that keeps the elements before i and the used elements
		/// from i + len up to n.
		/// </summary>
		public static void RemoveRange(int i, int len, ref T0[] pt, int n)
		{
			int end = i + len;
			T0[] tmp = new T0[pt.Length - len];
			Array.Copy(pt, Graphics3DManifestLoader.hyd(96593), tmp, Graphics3DManifestLoader.hyd(96597), i);
			Array.Copy(pt, end, tmp, i, n - end);
			pt = null;
			pt = tmp;
		}
	}
}
