/*
 * Holds one sample: a U,V coordinate pair, a weight and a Point3D, each stored as given and
 * exposed through a read-write property with no checks.
 */
using System;
namespace Support {
	#region Class SurfaceSample

	internal class SurfaceSample {
		private double dblX;
		private double dblY;
		private double dblW;
		private Point3D enGeneric;

		public SurfaceSample() {
		}

		/// <summary>
		/// Arguments come in the order U, V, Point3D, weight, so the weight is last.
		/// </summary>
		public SurfaceSample(double _x, double _y, Point3D _enGeneric, double _w) {
			this.dblX = _x;
			this.dblY = _y;
			this.enGeneric = _enGeneric;
			this.dblW = _w;
		}

		public Point3D Facet {
			get {
				return this.enGeneric;
			}
			set {
				this.enGeneric = value;
			}
		}

		public System.Double Weight {
			get {
				return this.dblW;
			}
			set {
				this.dblW = value;

			}
		}

		public System.Double CoordU {
			get {
				return this.dblX;
			}
			set {
				this.dblX = value;
			}
		}

		public System.Double CoordV {
			get {
				return this.dblY;
			}
			set {
				this.dblY = value;
			}
		}
	}

	#endregion Class SurfaceSample
}
