/*
 * Declares the private cell types and fields of a grid, plus two constructors that both pass a
 * minimum corner, a maximum corner and a number to setUp. The parameterless one uses −1000 to
 * +1000 in X and Y, 0 in Z, and 100.
 */
using System;
using System.Drawing;
using Fenrivia.Graphics3D.Base;
using System.Collections.Generic;

namespace Support {

	#region Class SpatialGrid
	internal partial class SpatialGrid {
		private struct CellEntry {
			public Vector3 position;
			public int vertexIndex;
		}

		private struct GridCell {
			public int index;
			public List<CellEntry> entries;

			/// <summary>
			/// Each cell allocates its own entry list, whereas a default GridCell has a null list.
			/// </summary>
			public GridCell(System.Int32 index) {
				this.index = index;
				this.entries = new List<CellEntry>();
			}
		}

		private struct CellCoordinate {
			public int x;
			public int y;
			public int z;

			public CellCoordinate(System.Int32 x, System.Int32 y, System.Int32 z) {
				this.x = x;
				this.y = y;
				this.z = z;
			}
		}

		private int intIndex;
		private int intEqualCount;
		private int intHull;
		private List<GridCell>[,] tab;
		private List<Point> P;
		private Vector3 vecUp;
		private Vector3 vecDown;
		private Vector3 vecPrime;

		public SpatialGrid() : this(new Vector3(-1000.0f, -1000.0f, 0.0f), new Vector3(+1000.0f, +1000.0f, 0.0f), 100f) {
		}

		public SpatialGrid(Vector3 _min, Vector3 _max, double _fov) {
			this.setUp(_min, _max, _fov);
		}
	}
	#endregion Class SpatialGrid
}
