/*
 * Builds a regular 3D grid of cells along three axes, fills the cells with values derived from
 * scattered sample positions, and shows the result as three movable slicing planes. The planes are
 * polygon children colored through a shared contour. Create sets the axes, spacing and counts and
 * allocates the cells with a one-cell padding ring. The Fill overloads map each sample to a cell
 * through WorldToGrid and ToCellIndex, then fill empty interior cells by searching a growing
 * window of neighbors. BuildPlaneU/V/W read the cell values into quads, and UpdateGeometry
 * rebuilds all three. The plane position setters and mouse dragging share the PlanePositions,
 * PlaneOffsets and PlaneSpacing arrays. The shape setters go through Create, which discards the
 * cell values, so Fill must run again after any of them.
 */
using System;
using System.Collections.Generic;
using Fenrivia.Graphics3D.Base;
using System.ComponentModel;
using System.Windows.Forms;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Operation;
using Fenrivia.Graphics3D.Professional.Reader;
using Fenrivia.Graphics3D.Professional.Writer;
using Fenrivia.Graphics3D.Professional.Data;
using Graphics3D.OpenGL;

namespace Fenrivia.Graphics3D.Professional.Display
{
	public partial class DisplayGrid3d : DisplayEntity, IContourable
	{
		internal const int DefaultIndex = 0;

		/// <summary>
		/// With None, InteractiveStart returns before it saves DragStartOffsets or calls the base
		/// class; any other value lets a plane drag begin.
		/// </summary>
		public enum Action
		{
            None,
            MovePlane
		}

		internal delegate void GridChangedHandler(object sender);
		/// <summary>
		/// Raised through RaiseChanged by the cell count, cell size, origin and direction setters
		/// after they have rebuilt the grid with Create.
		/// </summary>
		internal event GridChangedHandler Changed;

		/// <summary>
		/// The constructor adds the three plane children in U, V, W order, and WindowToWorld and
		/// GetContourValueAt split pick indices in that same order.
		/// </summary>
		internal DisplayPolygonsWithContour PlaneUPolygons = new DisplayPolygonsWithContour();
		internal DisplayPolygonsWithContour PlaneVPolygons = new DisplayPolygonsWithContour();
		internal DisplayPolygonsWithContour PlaneWPolygons = new DisplayPolygonsWithContour();
		internal Contour ActiveContour = new Contour();
		/// <summary>
		/// True while the grid keeps its own contour; SetContour sets it to false, and Copy then
		/// leaves the contour alone instead of copying the source's.
		/// </summary>
		internal bool ContourAttached = true;
		internal PolygonAttribute PolygonStyle = new PolygonAttribute();
		internal LineAttribute LineStyle = new LineAttribute();
		/// <summary>
		/// Sized (CountU+2) x (CountV+2) x (CountW+2) by Create. Indices 1..Count on each axis are
		/// the interior cells that samples land in; indices 0 and Count+1 form a padding ring that
		/// the plane builders read at the grid edges.
		/// </summary>
		internal GridCell[,,] Cells = new GridCell[0, 0, 0];
		/// <summary>
		/// Number of value slots held by each cell; ValueDimension returns it and Create sets it.
		/// </summary>
		internal uint ValueCount = 0;
		internal double CellSpacing = 0;
		internal PlaneAxis DragAxis = PlaneAxis.AlongNone;
		internal System.Drawing.Point PickOffset = System.Drawing.Point.Empty;
		internal Action CurrentAction = Action.None;
		internal bool PlaneUEnabled = false;
		internal bool PlaneVEnabled = false;
		internal bool PlaneWEnabled = false;
		internal bool AutoFit = false;
		internal bool DrawBoundingBox = false;
		/// <summary>
		/// Chooses between per-corner interpolated colors and one averaged color per quad in the
		/// plane builders.
		/// </summary>
		internal bool PreciseMode = false;
		internal Vector3 GridOrigin = Vector3.Zero;
		internal Vector3 AxisU = Vector3.Zero;
		internal Vector3 AxisV = Vector3.Zero;
		internal Vector3 AxisW = Vector3.Zero;
		/// <summary>
		/// Filled by ComputeBasis from the three axes and used by WorldToGrid to map world points
		/// into grid coordinates.
		/// </summary>
		internal Vector3 InverseU = Vector3.Zero;
		internal Vector3 InverseV = Vector3.Zero;
		internal Vector3 InverseW = Vector3.Zero;
		/// <summary>
		/// For each plane p, PlanePositions[p] is kept equal to PlaneSpacing[p] + PlaneOffsets[p]
		/// by both the drag code and the position setters; positions are grid coordinates measured
		/// from LowerCorner.
		/// </summary>
		internal double[] PlaneOffsets = new double[3];
		internal double[] DragStartOffsets = new double[3];
		internal double[] PlanePositions = new double[3];
		internal double[] PlaneSpacing = new double[3];
		internal System.Drawing.Point DragStartPoint = System.Drawing.Point.Empty;
		internal System.Drawing.Point DragCurrentPoint = System.Drawing.Point.Empty;
		/// <summary>
		/// Fixed unit vectors, one per plane, that set the sign of a drag displacement measured in
		/// grid space.
		/// </summary>
		internal Vector3[] AxisDirections = new Vector3[3];
		internal int CountU = 0;
		internal int CountV = 0;
		internal int CountW = 0;
		internal bool IsInitialized = false;
		/// <summary>
		/// GridOrigin moved back half a cell on each world axis; every grid coordinate is measured
		/// from this point.
		/// </summary>
		internal Vector3 LowerCorner = Vector3.Zero;
		internal int ActiveValueIndex = 0;
		internal int ResetCount = 0;

		public DisplayGrid3d()
		{
			// All three planes share one contour and one polygon attribute object, so SetContour
			// and the PolygonAttribute setter must reassign all three.
			PlaneUPolygons.Contour = ActiveContour;
			PlaneWPolygons.Contour = ActiveContour;
			PlaneVPolygons.Contour = ActiveContour;
			PlaneUPolygons.PolygonAttribute = PolygonStyle;
			PlaneVPolygons.PolygonAttribute = PolygonStyle;
			PlaneWPolygons.PolygonAttribute = PolygonStyle;
			AddChild(PlaneUPolygons);
			AddChild(PlaneVPolygons);
			AddChild(PlaneWPolygons);
			// Starts with a 1x1x1 grid of unit spacing at the world origin, with one value slot
			// per cell.
			Create(1);
		}

		/// <summary>
		/// Creates a grid enclosing the given positions when Auto is set.
		/// </summary>
		/// <param name="dim"></param>
		/// <param name="pos"></param>
		public void Create(uint dim, Vector3[] pos)
		{
			// With no positions, the grid is flagged uninitialized, and both Fill overloads return
			// at once until Create runs again.
			if (pos.Length <= 0)
			{
				IsInitialized = false;
				return;
			}

			// When AutoFit is false, nothing changes, and the current grid and IsInitialized stay
			// as they were.
			if (AutoFit == true)
			{
				// Compute the cube
				CubeF box = CubeF.Nothing;
				for (uint i = 0; i < pos.Length; i++)
				{
					box.ResizeToInclude(pos[i].ToFloat());
				}
				// Compute the cell size
				double cellSize = (box.Volume()/pos.Length);
				// The cube root of the box volume per point gives a cell edge. For example, a
				// 10x10x10 box holding 1000 points gives 1000/1000 = 1, and a cube root of 1.
				cellSize = Math.Pow(cellSize, (double)(1.0/3.0));
				// Compute the number of cells
				int nbX = (int)(Math.Ceiling(box.Width()/cellSize));
				int nbY = (int)(Math.Ceiling(box.Height()/cellSize));
				int nbZ = (int)(Math.Ceiling(box.Depth()/cellSize));
				// The box's minimum corner becomes the grid origin, and the axes are the world
				// axes.
				Create(dim, box.CornerMinMinMin().ToDouble(), new Vector3(1, 0, 0), nbX, new Vector3(0, 1, 0), nbY, new Vector3(0, 0, 1), nbZ, cellSize);
			}
		}

		internal void ClearState()
		{
		}

		/// <summary>
		/// Default grid: one cell on each axis, spacing 1, origin at zero, and world-aligned axes.
		/// </summary>
		public void Create(uint dim)
		{
			Create(dim, new Vector3(0, 0, 0), new Vector3(1, 0, 0), 1, new Vector3(0, 1, 0), 1, new Vector3(0, 0, 1), 1, 1);
		}

		/// <summary>
		/// Rebuilds the whole grid, and any values previously filled are lost because every cell is
		/// replaced with a new GridCell. IsInitialized is false while the rebuild runs.
		/// </summary>
		public void Create(uint dim, Vector3 ori, Vector3 u, int nu, Vector3 v, int nv, Vector3 w, int nw, double cellsize)
		{
			ClearState();
			IsInitialized = false;
			AxisU = u;
			AxisV = v;
			AxisW = w;
			CellSpacing = cellsize;
			CountU = nu;
			CountV = nv;
			CountW = nw;
			GridOrigin = ori;
			LowerCorner = ori - new Vector3(0.5 * cellsize, 0.5 * cellsize, 0.5 * cellsize);

			// Must follow the axis assignments and come before any WorldToGrid call, because the
			// inverse vectors depend on the current axes.
			ComputeBasis();

			// The array has two extra cells on each axis for the padding ring. For example, nu =
			// nv = nw = 1 gives 3x3x3 = 27 cells, each with dim value slots.
			Cells = new GridCell[nu + 2, nv + 2, nw + 2];
			ValueCount = dim;
			for (int i = 0; i < CountU + 2; i++)
			{
				for (int j = 0; j < CountV + 2; j++)
				{
					for (int k = 0; k < CountW + 2; k++)
					{
						Cells[i, j, k] = new GridCell();
						Cells[i, j, k].AllocateValues(dim);
					}
				}
			}

			AxisDirections[0] = new Vector3(1, 0, 0);
			AxisDirections[1] = new Vector3(0, 1, 0);
			AxisDirections[2] = new Vector3(0, 0, 1);

			// Plane state is reset here; Copy overwrites these arrays with the source's values
			// after it calls Create.
			PlaneSpacing[0] = CellSpacing;
			PlaneSpacing[1] = CellSpacing;
			PlaneSpacing[2] = CellSpacing;

			PlaneOffsets[0] = 0.3;
			PlaneOffsets[1] = 0.45;
			PlaneOffsets[2] = 0.7;

			DragStartOffsets[0] = 1;
			DragStartOffsets[1] = 2;
			DragStartOffsets[2] = 3;

			// Each plane starts at grid coordinate CellSpacing. With spacing 1, BuildPlaneU gets i
			// = (1 - 0.5) / 1 = 0 and s = 0.5, halfway between the centers of cells 0 and 1.
			PlanePositions[0] = PlaneSpacing[0];
			PlanePositions[1] = PlaneSpacing[1];
			PlanePositions[2] = PlaneSpacing[2];

			// Set last, so that the Fill overloads accept data only once the cell array matches
			// the new counts.
			IsInitialized = true;
		}

		/// <summary>
		/// Fill the grid value with particular value dimension
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="val"></param>
		public void Fill(uint dimIndex, Vector3[] pos, double[] val)
		{
			// Requires a completed Create.
			if (IsInitialized == false)
			{
				return;
			}

			// dimIndex must be below ValueCount; otherwise nothing is cleared or filled.
			if (dimIndex < 0 || dimIndex > ValueCount-1 )
			{
				return;
			}
            
            // Clears all the values
            for (int k = 0; k < CountW + 2; k++)
            {
                for (int j = 0; j < CountV + 2; j++)
                {
                    for (int i = 0; i < CountU + 2; i++)
						{
						// Every cell, padding included, is reset and has this slot cleared, so
						// weights from an earlier fill do not mix in.
						Cells[i, j, k].Reset();
						Cells[i, j, k].ClearValue((int)dimIndex);
					}
                }
            }

			// First, fills the service grid 
			for (uint n = 0; n < pos.Length; n++)
			{
				// val[n] pairs with pos[n], so val needs at least pos.Length entries or indexing
				// throws. Samples outside the interior are dropped inside AddValueAt.
				AddValueAt(pos[n], val[n], (int)dimIndex);
			}

			// Second, fills the actual grid
			PropagateValue((int)dimIndex);
		}

		/// <summary>
		/// Returns the input positions that land in interior cells, in their input order. As a side
		/// effect, it resets every cell and clears slot dimIndex, so it discards values filled
		/// earlier.
		/// </summary>
		public Vector3[] Test(uint dimIndex, Vector3[] pos)
		{
			List<Vector3> all = new List<Vector3>();
			// Clears all the values
			for (int k = 0; k < CountW + 2; k++)
			{
				for (int j = 0; j < CountV + 2; j++)
				{
					for (int i = 0; i < CountU + 2; i++)
					{
						Cells[i, j, k].Reset();
						Cells[i, j, k].ClearValue((int)dimIndex);
					}
				}
			}

			for (uint n = 0; n < pos.Length; n++)
			{
				Vector3 opos = WorldToGrid(pos[n]);
				int ni, nj, nk;
				ToCellIndex(opos, out ni, out nj, out nk);
				// Index 0 and Count+1 are padding, so only 1..Count on each axis counts as inside.
				if (ni >= 1 && ni <= CountU &&
				    nj >= 1 && nj <= CountV &&
				    nk >= 1 && nk <= CountW)
				{
					all.Add(pos[n]);
				}
			}
			
			return all.ToArray();
		}


		/// <summary>
		/// Fill the grid cells with the pos and val array. All the vals are assigned
		/// to the grid cell even when the ValueDimension is more than 1
		/// The values are interpolated and makes some cubic envelope around this data.
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="val"></param>
		public void Fill(Vector3[] pos, double[] val)
		{
			if (IsInitialized == false)
			{
				return;
			}

			// val holds ValueDimension entries per position, interleaved. For example, with 3
			// positions and 2 slots, val needs 6 entries, and position n uses val[2n] and
			// val[2n+1]; any other length is ignored.
			if (pos.Length * ValueDimension != val.Length)
			{
				return;
			}

			ResetCells();

			int dim = (int)ValueDimension;
			int i = 0;
			// i walks val in step with the positions, dim entries at a time.
			for (uint n = 0; n < pos.Length; n++)
			{
				Vector3 opos = WorldToGrid(pos[n]);
				int ni, nj, nk;

				ToCellIndex(opos, out ni, out nj, out nk);
				if (ni >= 1 && ni <= CountU &&
				    nj >= 1 && nj <= CountV &&
				    nk >= 1 && nk <= CountW)
				{
					for (int x = 0; x < dim; x++)
					{
						Cells[ni, nj, nk].AddValue(x, (float)val[i]);
						i++;
					}
					// One sample is counted per position, however many slots it carries.
					Cells[ni, nj, nk].AddSampleCount(1);
				}
				else
				{
					// Skips the dropped position's values, so the following positions stay aligned
					// with their entries.
					i += dim;
				}
			}

			// Second pass: each empty interior cell borrows the sums and sample counts of its
			// neighbors inside a cube window that grows by one cell per round.
			for (int ix = 1; ix <= CountU; ix++)
			{
				for (int iy = 1; iy <= CountV; iy++)
				{
					for (int iz = 1; iz <= CountW; iz++)
					{
						if (Cells[ix, iy, iz].IsEmpty() == true)
						{
                            int max_dist = 1;
							bool stop = false;
							while (stop == false)
							{
								// The window is clamped to interior indices, so padding cells are
								// never used as sources.
								int i1 = Math.Max(1, ix - max_dist);
								int i2 = Math.Min(CountU, ix + max_dist);
								int j1 = Math.Max(1, iy - max_dist);
								int j2 = Math.Min(CountV, iy + max_dist);
								int k1 = Math.Max(1, iz - max_dist);
								int k2 = Math.Min(CountW, iz + max_dist);

								for (int wi = i1; wi <= i2; wi++)
								{
									for (int wj = j1; wj <= j2; wj++)
									{
										for (int wk = k1; wk <= k2; wk++)
										{
											// The cell itself is skipped.
											if ((wi != ix) || (wj != iy) || (wk != iz))
											{
												// Cells marked by SetFilled in this pass are skipped
												// as sources, so borrowed values do not feed later
												// borrowing.
												if (Cells[wi, wj, wk].IsFilled() == false)
												{
													for (int x = 0; x < dim; x++)
													{
														float v = Cells[wi, wj, wk].GetValue(x);
														Cells[ix, iy, iz].AddValue(x, v);
													}
													// Sample counts are added along with the sums, so
													// the later averaging weighs each borrowed sample
													// like a direct one.
													Cells[ix, iy, iz].AddSampleCount(Cells[wi, wj, wk].GetSampleCount());
												}
											}
										}
									}
								}
								// The search stops at the first radius that produces any data.
								if (Cells[ix, iy, iz].IsEmpty() == false)
								{
									Cells[ix, iy, iz].SetFilled(true);
									stop = true;
								}
								max_dist += 1;
								// If no data is found within the largest cell count, the cell
								// stays empty.
								if (max_dist > Math.Max(CountU, Math.Max(CountV, CountW)))
								{
									break;
								}
							}
						}
					}
				}
			}

			// Final pass over interior cells: AverageValue runs on each slot only after both the
			// direct samples and the borrowed sums have been added.
			for (int ix = 1; ix <= CountU; ix++)
			{
				for (int iy = 1; iy <= CountV; iy++)
				{
					for (int iz = 1; iz <= CountW; iz++)
					{
						for (int dd = 0; dd < dim; dd++)
						{
							Cells[ix, iy, iz].AverageValue(dd);
						}
					}
				}
			}
		}

		/// <summary>
		/// Extends the base box with two opposite grid corners: half a cell from LowerCorner and
		/// Count * CellSpacing plus half a cell, both mapped to world space.
		/// </summary>
		public override Cube GetBoundingBox()
		{
			Cube box = base.GetBoundingBox();

			double s = CellSpacing * 0.5;
			Vector3 v = GridPointToWorld(s, s, s);
			box.ResizeToInclude(v);
			v = LocalToWorld(new Vector3(CountU * CellSpacing + s, CountV * CellSpacing + s, CountW * CellSpacing + s));
			box.ResizeToInclude(v);

			return box;
		}

		/// <summary>
		/// Adds value b for slot c to the interior cell containing world point a, with weight 1 /
		/// squared distance to the cell center in grid units. For example, with spacing 1 and the
		/// point 0.5 off center along one axis, d = 0.25, the weight is 4, and b * 4 is added.
		/// </summary>
		internal void AddValueAt(Vector3 a, double b, int c)
		{
			Vector3 wpos = WorldToGrid(a);

			int ni, nj, nk;
			ToCellIndex(wpos, out ni, out nj, out nk);
			// Points in padding or outside the array are ignored.
			if (ni < 1 || ni > CountU ||
			    nj < 1 || nj > CountV ||
			    nk < 1 || nk > CountW)
			{
				// We are outside the geometry
				return;
			}

			Vector3 vertpos = CellCenter(ni, nj, nk);
			double d = (wpos - vertpos).LengthSq();
			// Very close to the center, the inverse would blow up, so the cell is flagged with
			// MarkOnCenter, and b is added unscaled with the small squared distance as weight.
			if (d > 0.001)
			{
				d = 1 / d;
				b *= d;
			}
			else
			{
				Cells[ni, nj, nk].MarkOnCenter();
			}
			Cells[ni, nj, nk].AddWeightedValue(c, (float)b, (float)d);
		}

		/// <summary>
		/// Turns the accumulated weighted sums of slot a into values for every cell, then fills
		/// interior cells that have no weight from weighted neighbors in a growing window.
		/// </summary>
		internal void PropagateValue(int a)
		{
			for (int i = 0; i < CountU + 2; i++)
			{
				for (int j = 0; j < CountV + 2; j++)
				{
					for (int k = 0; k < CountW + 2; k++)
					{
						Cells[i, j, k].AverageWeightedValue(a);
					}
				}
			}

			for (int i = 1; i <= CountU; i++)
			{
				for (int j = 1; j <= CountV; j++)
				{
					for (int k = 1; k <= CountW; k++)
					{
						// Only cells that received no sample, directly or from an earlier round,
						// search for neighbors.
						if (Cells[i, j, k].HasNoWeight() == true)
						{
							Vector3 vertpos = CellCenter(i, j, k);

							int max_dist = 1;
							bool stop = false;
							while (stop == false)
							{
								int i1 = Math.Max(1, i - max_dist);
								int i2 = Math.Min(CountU, i + max_dist);
								int j1 = Math.Max(1, j - max_dist);
								int j2 = Math.Min(CountV, j + max_dist);
								int k1 = Math.Max(1, k - max_dist);
								int k2 = Math.Min(CountW, k + max_dist);

								for (int wi = i1; wi <= i2; wi++)
								{
									for (int wj = j1; wj <= j2; wj++)
									{
										for (int wk = k1; wk <= k2; wk++)
										{
											if ((wi != i) || (wj != j) || (wk != k))
											{
												// Sources must not already be filled by this search
												// and must carry weight.
												if (Cells[wi, wj, wk].IsFilled() == false)
												{
													if (Cells[wi, wj, wk].HasNoWeight() == false)
													{
														float v = Cells[wi, wj, wk].GetValue(a);
														Vector3 winpos = CellCenter(wi, wj, wk);
														// The weight falls off with squared center distance.
														// With spacing 1, a neighbor one cell away gives
														// 0.001, and one two cells away along an axis gives
														// 0.001 / 4 = 0.00025.
														double d = 0.001 / (vertpos - winpos).LengthSq();
														float p = (float)(v * d);
														Cells[i, j, k].AddWeightedValue(a, p, (float)d);
													}
												}
											}
										}
									}
								}
								// The cell is finalized as soon as any radius yields weight;
								// SetFilled keeps it from being used as a source later.
								if (Cells[i, j, k].HasNoWeight() == false)
								{
									Cells[i, j, k].SetFilled(true);
									Cells[i, j, k].AverageWeightedValue(a);
									stop = true;
								}
								max_dist += 1;
								// The search gives up past the largest cell count and leaves the
								// cell without weight.
								if (max_dist > Math.Max(CountU, Math.Max(CountV, CountW)))
								{
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Truncates grid coordinates to cell indices. For example, with spacing 1, grid point
		/// (1.5, 1.5, 1.5) gives cell (1, 1, 1). The int cast truncates toward zero, so -0.5
		/// becomes 0, which is padding and is rejected as outside by the callers.
		/// </summary>
		internal void ToCellIndex(Vector3 pos, out int i, out int j, out int k)
		{
			// Position to cell points
			i = (int)(pos.X / CellSpacing);
			j = (int)(pos.Y / CellSpacing);
			k = (int)(pos.Z / CellSpacing);
		}

		/// <summary>
		/// Subtracts LowerCorner and expresses the rest in the U/V/W basis through the inverse
		/// vectors. With world axes, origin zero and spacing 1, world (1, 1, 1) becomes grid (1.5,
		/// 1.5, 1.5), the center of cell (1, 1, 1).
		/// </summary>
		internal Vector3 WorldToGrid(Vector3 pos)
		{
			Vector3 P = pos - LowerCorner;
			Vector3 R = InverseU * P.X + InverseV * P.Y + InverseW * P.Z;
			return R;
		}

		internal void ComputeBasis()
		{
			// det is the determinant of the matrix whose columns are the three axes; each inverse
			// vector below is built from 2x2 cofactors scaled by 1 / det.
			double det = AxisU.X * (AxisV.Y * AxisW.Z - AxisV.Z * AxisW.Y) - AxisV.X * (AxisU.Y * AxisW.Z - AxisW.Y * AxisU.Z) + AxisW.X * (AxisU.Y * AxisV.Z - AxisV.Y * AxisU.Z);
			det = 1 / det;
			InverseU.X = (AxisV.Y * AxisW.Z - AxisV.Z * AxisW.Y) * det;
			InverseU.Y = -(AxisU.Y * AxisW.Z - AxisW.Y * AxisU.Z) * det;
			InverseU.Z = (AxisU.Y * AxisV.Z - AxisU.Z * AxisV.Y) * det;

			InverseV.X = -(AxisV.X * AxisW.Z - AxisW.X * AxisV.Z) * det;
			InverseV.Y = (AxisU.X * AxisW.Z - AxisW.X * AxisU.Z) * det;
			InverseV.Z = -(AxisU.X * AxisV.Z - AxisU.Z * AxisV.X) * det;

			InverseW.X = (AxisV.X * AxisW.Y - AxisW.X * AxisV.Y) * det;
			InverseW.Y = -(AxisU.X * AxisW.Y - AxisU.Y * AxisW.X) * det;
			InverseW.Z = (AxisU.X * AxisV.Y - AxisU.Y * AxisV.X) * det;
		}

		/// <summary>
		/// Maps grid coordinates back to world space, the reverse direction of WorldToGrid.
		/// </summary>
		internal Vector3 LocalToWorld(Vector3 pos)
		{
			return (LowerCorner + AxisU * pos.X + AxisV * pos.Y + AxisW * pos.Z);
		}

		internal Vector3 GridPointToWorld(double x, double y, double z)
		{
			return (LowerCorner + AxisU * x + AxisV * y + AxisW * z);
		}

		/// <summary>
		/// Generates the contour on the U axis at grid coordinate a
		/// </summary>
		/// <param name="a"></param>
		internal void BuildPlaneU(double a, int c)
		{
			PlaneUPolygons.Clear();

			// compute corresponding grid index
			int i = (int)((a - 0.5 * CellSpacing) / CellSpacing);
			// i is the cell whose center lies at or below a. At the upper limit a = CountU *
			// spacing + spacing / 2, i would be CountU; lowering it keeps s at 1 instead of 0, so
			// the plane takes cell CountU's values.
			if (i == CountU) i -= 1;

			// compute local coordinate
			double s = a / CellSpacing - i - 0.5;

			// Builds CountV * CountW quads, each spanning from one cell center to the next along V
			// and W, with the first row starting at padding index 0.
			for (int k = 0; k < CountW; k++)
			{
				for (int j = 0; j < CountV; j++)
				{
					Vector3 p = CellCenter(i, j, k);
					// interpolate along u

					double a1 = GetCellValue(i, j, k, c);
					// The eight cells around the quad; each pair differs only along U, so the
					// plane lies between them.
					double a2 = GetCellValue(i + 1, j, k, c);
					double a3 = GetCellValue(i, j + 1, k, c);
					double a4 = GetCellValue(i + 1, j + 1, k, c);

					double a5 = GetCellValue(i, j, k + 1, c);
					double a6 = GetCellValue(i + 1, j, k + 1, c);
					double a7 = GetCellValue(i, j + 1, k + 1, c);
					double a8 = GetCellValue(i + 1, j + 1, k + 1, c);

					// Interpolates along U at the quad's four corners: av1 at (j, k), av2 at (j +
					// 1, k), av3 at (j, k + 1) and av4 at (j + 1, k + 1).
					double av1 = (a1 + s * (a2 - a1));
					double av2 = (a3 + s * (a4 - a3));
					double av3 = (a5 + s * (a6 - a5));
					double av4 = (a7 + s * (a8 - a7));

					if (PreciseMode == true)
					{
						// The corners are emitted around the perimeter (av1, av2, av4, av3), so
						// the quad does not cross itself.
						PlaneUPolygons.AddVertex(LocalToWorld(new Vector3(a, p.Y, p.Z)), av1);
						PlaneUPolygons.AddVertex(LocalToWorld(new Vector3(a, p.Y + CellSpacing, p.Z)), av2);
						PlaneUPolygons.AddVertex(LocalToWorld(new Vector3(a, p.Y + CellSpacing, p.Z + CellSpacing)), av4);
						PlaneUPolygons.AddVertex(LocalToWorld(new Vector3(a, p.Y, p.Z + CellSpacing)), av3);
					}
					else
					{
						// Without PreciseMode, the whole quad takes the mean of its four corner
						// values and shows one flat color.
						double avg = (av1 + av2 + av3 + av4)/(4);
						PlaneUPolygons.AddVertex(LocalToWorld(new Vector3(a, p.Y, p.Z)), avg);
						PlaneUPolygons.AddVertex(LocalToWorld(new Vector3(a, p.Y + CellSpacing, p.Z)), avg);
						PlaneUPolygons.AddVertex(LocalToWorld(new Vector3(a, p.Y + CellSpacing, p.Z + CellSpacing)), avg);
						PlaneUPolygons.AddVertex(LocalToWorld(new Vector3(a, p.Y, p.Z + CellSpacing)), avg);
					}
					// Closes the four vertices as one polygon; pick indices in WindowToWorld count
					// these polygons.
					int idx = PlaneUPolygons.MarkObject();
				}
			}
		}

		/// <summary>
		/// Same scheme as BuildPlaneU, with j taken from a, interpolation along V, and quads
		/// spanning U and W.
		/// </summary>
		internal void BuildPlaneV(double a, int c)
		{
			PlaneVPolygons.Clear();

			// compute corresponding grid index
			int j = (int)((a - 0.5 * CellSpacing) / CellSpacing);
			if (j == CountV) j -= 1;

			// compute local coordinate
			double s = a / CellSpacing - j - 0.5;

			for (int k = 0; k < CountW; k++)
			{
				for (int i = 0; i < CountU; i++)
				{
					Vector3 p = CellCenter(i, j, k);
					// interpolate along v

					double a1 = GetCellValue(i, j, k, c);
					double a2 = GetCellValue(i, j + 1, k, c);
					double a3 = GetCellValue(i + 1, j, k, c);
					double a4 = GetCellValue(i + 1, j + 1, k, c);

					double a5 = GetCellValue(i, j, k + 1, c);
					double a6 = GetCellValue(i, j + 1, k + 1, c);
					double a7 = GetCellValue(i + 1, j, k + 1, c);
					double a8 = GetCellValue(i + 1, j + 1, k + 1, c);

					double av1 = (a1 + s * (a2 - a1));
					double av2 = (a3 + s * (a4 - a3));
					double av3 = (a5 + s * (a6 - a5));
					double av4 = (a7 + s * (a8 - a7));

					if (PreciseMode == true)
					{
						PlaneVPolygons.AddVertex(LocalToWorld(new Vector3(p.X, a, p.Z)), av1);
						PlaneVPolygons.AddVertex(LocalToWorld(new Vector3(p.X + CellSpacing, a, p.Z)), av2);
						PlaneVPolygons.AddVertex(LocalToWorld(new Vector3(p.X + CellSpacing, a, p.Z + CellSpacing)), av4);
						PlaneVPolygons.AddVertex(LocalToWorld(new Vector3(p.X, a, p.Z + CellSpacing)), av3);
					}
					else
					{
						double avg = (av1 + av2 + av3 + av4)/(4);
						PlaneVPolygons.AddVertex(LocalToWorld(new Vector3(p.X, a, p.Z)), avg);
						PlaneVPolygons.AddVertex(LocalToWorld(new Vector3(p.X + CellSpacing, a, p.Z)), avg);
						PlaneVPolygons.AddVertex(LocalToWorld(new Vector3(p.X + CellSpacing, a, p.Z + CellSpacing)), avg);
						PlaneVPolygons.AddVertex(LocalToWorld(new Vector3(p.X, a, p.Z + CellSpacing)), avg);
					}
					int idx = PlaneVPolygons.MarkObject();
				}
			}
		}

		/// <summary>
		/// Same scheme as BuildPlaneU, with k taken from a, interpolation along W, and quads
		/// spanning U and V.
		/// </summary>
		private void BuildPlaneW(double a, int c)
		{
			PlaneWPolygons.Clear();

			// compute corresponding grid index
			int k = (int)((a - 0.5 * CellSpacing) / CellSpacing);
			if (k == CountW) k -= 1;

			// compute local coordinate
			double s = a / CellSpacing - k - 0.5;

			for (int j = 0; j < CountV; j++)
			{
				for (int i = 0; i < CountU; i++)
				{
					Vector3 p = CellCenter(i, j, k);
					// interpolate along w

					double a1 = GetCellValue(i, j, k, c);
					double a2 = GetCellValue(i, j, k + 1, c);
					double a3 = GetCellValue(i + 1, j, k, c);
					double a4 = GetCellValue(i + 1, j, k + 1, c);

					double a5 = GetCellValue(i, j + 1, k, c);
					double a6 = GetCellValue(i, j + 1, k + 1, c);
					double a7 = GetCellValue(i + 1, j + 1, k, c);
					double a8 = GetCellValue(i + 1, j + 1, k + 1, c);

					double av1 = (a1 + s * (a2 - a1));
					double av2 = (a3 + s * (a4 - a3));
					double av3 = (a5 + s * (a6 - a5));
					double av4 = (a7 + s * (a8 - a7));

					if (PreciseMode == true)
					{
						PlaneWPolygons.AddVertex(LocalToWorld(new Vector3(p.X, p.Y, a)), av1);
						PlaneWPolygons.AddVertex(LocalToWorld(new Vector3(p.X + CellSpacing, p.Y, a)), av2);
						PlaneWPolygons.AddVertex(LocalToWorld(new Vector3(p.X + CellSpacing, p.Y + CellSpacing, a)), av4);
						PlaneWPolygons.AddVertex(LocalToWorld(new Vector3(p.X, p.Y + CellSpacing, a)), av3);
					}
					else
					{
						double avg = (av1 + av2 + av3 + av4)/(4);
						PlaneWPolygons.AddVertex(LocalToWorld(new Vector3(p.X, p.Y, a)), avg);
						PlaneWPolygons.AddVertex(LocalToWorld(new Vector3(p.X + CellSpacing, p.Y, a)), avg);
						PlaneWPolygons.AddVertex(LocalToWorld(new Vector3(p.X + CellSpacing, p.Y + CellSpacing, a)), avg);
						PlaneWPolygons.AddVertex(LocalToWorld(new Vector3(p.X, p.Y + CellSpacing, a)), avg);
					}
					int idx = PlaneWPolygons.MarkObject();
				}
			}
		}

		/// <summary>
		/// Grid-space center of cell (i, j, k). Cell 1 with spacing 1 is centered at 1.5, which is
		/// GridOrigin in world terms because LowerCorner sits half a cell below it.
		/// </summary>
		internal Vector3 CellCenter(int i, int j, int k)
		{
			double displacement = CellSpacing * 0.5;
			double a = i * CellSpacing + displacement;
			double b = j * CellSpacing + displacement;
			double c = k * CellSpacing + displacement;
			return new Vector3(a, b, c);
		}

		/// <summary>
		/// Returns NaN for a slot outside 0..ValueDimension-1; cell indices are not checked.
		/// </summary>
		private double GetCellValue(int i, int j, int k, int l)
		{
			if (l < 0 || l >= ValueDimension)
			{
				return Double.NaN;
			}
			return ((Cells[i, j, k].GetValue(l)));
		}

		internal void DrawBoundingBox2(Viewport viewer)
		{
			uint idx = LineStyle.Apply(viewer, (byte)'j', 0x7777);
			GlApi.Disable(GlApi.GL_LIGHTING);

			// The box runs from a quarter cell past LowerCorner to Count * spacing plus a quarter
			// cell on each axis.
			double u1 = CellSpacing / 4;
			double u2 = u1;
			double u3 = u1;
			double u4 = u1;
			double u5 = CellSpacing * CountU + u1;
			double u6 = CellSpacing * CountV + u1;
			double u7 = CellSpacing * CountW + u1;

			// Twenty-four vertices drawn as separate lines give twelve segments, the edges of the
			// box: three leaving the near corner, three leaving the far corner, and six joining
			// them.
			GLRender.BeginPrimitive(GLRender.PrimitiveMode.Lines);
			{
				GLRender.SubmitVertex3(GridPointToWorld(u2, u3, u4));	// Start
				GLRender.SubmitVertex3(GridPointToWorld(u2, u3, u7));
				GLRender.SubmitVertex3(GridPointToWorld(u2, u3, u4));	// Start
				GLRender.SubmitVertex3(GridPointToWorld(u2, u6, u4));
				GLRender.SubmitVertex3(GridPointToWorld(u2, u3, u4));	// Start
				GLRender.SubmitVertex3(GridPointToWorld(u5, u3, u4));

				GLRender.SubmitVertex3(GridPointToWorld(u5, u6, u7));
				GLRender.SubmitVertex3(GridPointToWorld(u5, u6, u4));
				GLRender.SubmitVertex3(GridPointToWorld(u5, u6, u7));
				GLRender.SubmitVertex3(GridPointToWorld(u2, u6, u7));
				GLRender.SubmitVertex3(GridPointToWorld(u5, u6, u7));
				GLRender.SubmitVertex3(GridPointToWorld(u5, u3, u7));

				GLRender.SubmitVertex3(GridPointToWorld(u5, u3, u4));
				GLRender.SubmitVertex3(GridPointToWorld(u5, u6, u4));
				GLRender.SubmitVertex3(GridPointToWorld(u5, u3, u4));
				GLRender.SubmitVertex3(GridPointToWorld(u5, u3, u7));
				GLRender.SubmitVertex3(GridPointToWorld(u2, u3, u7));
				GLRender.SubmitVertex3(GridPointToWorld(u5, u3, u7));

				GLRender.SubmitVertex3(GridPointToWorld(u2, u3, u7));
				GLRender.SubmitVertex3(GridPointToWorld(u2, u6, u7));
				GLRender.SubmitVertex3(GridPointToWorld(u2, u6, u4));
				GLRender.SubmitVertex3(GridPointToWorld(u2, u6, u7));
				GLRender.SubmitVertex3(GridPointToWorld(u2, u6, u4));
				GLRender.SubmitVertex3(GridPointToWorld(u5, u6, u4));
			}
			GLRender.EndPrimitive();
		}

		/// <summary>
		/// Resets every cell, padding included, and clears all of its value slots; the array shape
		/// stays the same.
		/// </summary>
		internal void ResetCells()
		{
			if (Cells == null)
			{
				return;
			}

            // Clears all the values
            for (int i = 0; i < CountU + 2; i++)
            {
                for (int j = 0; j < CountV + 2; j++)
                {
                    for (int k = 0; k < CountW + 2; k++)
                    {
						Cells[i, j, k].Reset();
                        for (uint v = 0; v < ValueDimension; v++)
						{
							Cells[i, j, k].ClearValue((int)v);
						}
					}
                }
            }
		}

		/// <summary>
		/// Unlike Create, this keeps the cell array and its shape; only the values, the plane
		/// polygons, the contour and the styles are cleared.
		/// </summary>
		public override void Clear()
		{
			base.Clear();

			ActiveContour.Clear();
			PolygonStyle.Clear();
			LineStyle.Clear();

			PlaneUPolygons.Clear();
			PlaneVPolygons.Clear();
			PlaneWPolygons.Clear();

			ResetCells();

			ResetCount = 0;
		}

		public override void Copy(IObject source)
		{
			base.Copy(source);

			// A source that is not a DisplayGrid3d makes this cast throw InvalidCastException.
			DisplayGrid3d v = (DisplayGrid3d)source;

			Clear();

			// The contour is copied only while the grid still owns its own contour.
			if (ActiveContour != null)
			{
				if (ContourAttached)
				{
					if (v.ActiveContour != null)
					{
						ActiveContour.Copy(v.ActiveContour);
					}
				}
			}
			if (LineStyle != null)
			{
				LineStyle.Copy(v.LineStyle);
			}
			if (PolygonStyle != null)
			{
				PolygonStyle.Copy(v.PolygonStyle);
			}

			AutoFit = v.AutoFit;
			PreciseMode = v.PreciseMode;
			DrawBoundingBox = v.DrawBoundingBox;
			CurrentAction = v.CurrentAction;
			AxisU = v.AxisU;
			AxisV = v.AxisV;
			AxisW = v.AxisW;
			CountU = v.CountU;
			CountV = v.CountV;
			CountW = v.CountW;
			CellSpacing = v.CellSpacing;
			GridOrigin = v.GridOrigin;
			ValueCount = v.ValueCount;
			ActiveValueIndex = v.ActiveValueIndex;
			// Rebuilds the grid from the copied shape; the source's cell values are not carried
			// over.
			Create(ValueCount, GridOrigin, AxisU, CountU, AxisV, CountV, AxisW, CountW, CellSpacing);

			// Plane state is copied after Create, because Create resets these arrays to defaults.
			PlaneUEnabled = v.PlaneUEnabled;
			PlaneVEnabled = v.PlaneVEnabled;
			PlaneWEnabled = v.PlaneWEnabled;

			PlaneOffsets[0] = v.PlaneOffsets[0];
			PlaneOffsets[1] = v.PlaneOffsets[1];
			PlaneOffsets[2] = v.PlaneOffsets[2];
			PlaneSpacing[0] = v.PlaneSpacing[0];
			PlaneSpacing[1] = v.PlaneSpacing[1];
			PlaneSpacing[2] = v.PlaneSpacing[2];
			PlanePositions[0] = v.PlanePositions[0];
			PlanePositions[1] = v.PlanePositions[1];
			PlanePositions[2] = v.PlanePositions[2];

			// The planes are rebuilt from the new, empty cells.
			UpdateGeometry();
		}

		/// <summary>
		/// Rebuilds all three planes at their stored positions for the active slot.
		/// </summary>
		public override void UpdateGeometry()
		{
			BuildPlaneU(PlanePositions[0], ActiveValueIndex);
			BuildPlaneV(PlanePositions[1], ActiveValueIndex);
			BuildPlaneW(PlanePositions[2], ActiveValueIndex);
		}

		internal override uint DrawSelf(Viewport viewer, byte initName, uint idx, bool selection_or_render)
		{
			// The box is drawn before the child planes.
			if (DrawBoundingBox == true)
			{
				DrawBoundingBox2(viewer);
			}
			return base.DrawSelf(viewer, initName, idx, selection_or_render);
		}

		internal void SetFlipWinding(bool value)
		{
			PlaneUPolygons.FlipWinding = value;
			PlaneVPolygons.FlipWinding = value;
			PlaneWPolygons.FlipWinding = value;
			TriggersRenderEvent(this, null);
		}

		/// <summary>
		/// True only while InteractiveStart has found a picked plane.
		/// </summary>
		internal bool HasActiveAxis()
		{
			if (DragAxis == PlaneAxis.AlongNone)
			{
				return false;
			}
			return true;
		}

		public override void InteractiveStart(Viewport viewer, MouseEventArgs e, uint localPick)
		{
			// The picked child's index (0, 1, 2 for the U, V, W planes) selects the drag axis one
			// past AlongNone. With no pick, or with no action set, the drag is not started and the
			// offsets are not saved.
			DragAxis = PlaneAxis.AlongNone;
			// Recorded before any early return, so it is set even when no drag starts.
			DragStartPoint = new System.Drawing.Point(e.X, e.Y);

			Int32 childPicks;
			Int32 blablabla;
			if (GetPickedChildObject((int)localPick, out childPicks, out blablabla) != null)
			{
				// blablabla is the picked child's index: 0, 1 or 2.
				DragAxis = (PlaneAxis)(blablabla + 1);
			}
			else
			{
				DragAxis = PlaneAxis.AlongNone;
			}

			if (CurrentAction == Action.None)
			{
				return;
			}

			if (HasActiveAxis() == false)
			{
				return;
			}

			DragStartOffsets[0] = PlaneOffsets[0];
			DragStartOffsets[1] = PlaneOffsets[1];
			DragStartOffsets[2] = PlaneOffsets[2];

			base.InteractiveStart(viewer, e, localPick);
		}

		public override void InteractiveMove(Viewport viewer, MouseEventArgs e)
		{
			if (DragAxis == PlaneAxis.AlongNone)
			{
				return;
			}
			// The DragAxis value less one indexes the plane arrays. The switch and the rebuild
			// below follow that same value.
			int p = (int)DragAxis - 1;

			DragCurrentPoint = new System.Drawing.Point(e.X, e.Y);
            
            // Offset on plane p
            Vector3 tmp = new Vector3(PlaneSpacing[0], PlaneSpacing[1], PlaneSpacing[2]);
            // The point at the plane spacing is projected to the window only to obtain a depth, so
            // that both mouse points can be unprojected at the same depth.
            tmp = LocalToWorld(tmp);
			Vector3 o = GLRender.ProjectToWindow(viewer, tmp);
			Vector3 o1 = WorldToGrid(GLRender.ProjectPointWithDepth(viewer, DragStartPoint, o.Z));
			Vector3 o2 = WorldToGrid(GLRender.ProjectPointWithDepth(viewer, DragCurrentPoint, o.Z));
			Vector3 r = (o2 - o1);
			// The sign of r | AxisDirections[p] sets the sign of the offset, while its size is the
			// full length of r.
			float s = (float)(r | AxisDirections[p]);
			PlaneOffsets[p] = (float)(r).Mag();
			if (s < 0)
			{
				PlaneOffsets[p] = -PlaneOffsets[p];
			}
            
            // Make sure that we are within the grid
            double v = (PlaneSpacing[p]+ DragStartOffsets[p] + PlaneOffsets[p]);
            // v is the prospective plane position, clamped to the range from half a cell to Count
            // * spacing plus half a cell. For example, with spacing 1 and CountU 4, limit 4.5,
            // PlaneSpacing 1, start offset 0.3 and drag 5, v = 6.3, so the offset becomes 4.5 - 1
            // - 0.3 = 3.2.
            double ext = 0.5*CellSpacing;
            double xmax = CountU*CellSpacing+ext;
            double ymax = CountV*CellSpacing+ext;
            double zmax = CountW*CellSpacing+ext;
            switch (DragAxis)
            {
                case PlaneAxis.AlongU:
                    if (v >= xmax)
                    {
						PlaneOffsets[p] = xmax-PlaneSpacing[p]-DragStartOffsets[p];
                    }
                    if (v <= ext)
                    {
						PlaneOffsets[p] = ext-PlaneSpacing[p]-DragStartOffsets[p];
                    }
                    break;
                case PlaneAxis.AlongV:

                    if (v >= ymax)
                    {
						PlaneOffsets[p] = ymax-PlaneSpacing[p]-DragStartOffsets[p];
                    }
                    if (v <= ext)
                    {
						PlaneOffsets[p] = ext-PlaneSpacing[p]-DragStartOffsets[p];
                    }
                    break;

                case PlaneAxis.AlongW:
                    if (v >= zmax)
                    {
						PlaneOffsets[p] = zmax-PlaneSpacing[p]-DragStartOffsets[p];
                    }
                    if (v <= ext)
                    {
						PlaneOffsets[p] = ext-PlaneSpacing[p]-DragStartOffsets[p];
					}
                    break;
            }
            // The offset becomes cumulative. In the example above, 0.3 + 3.2 = 3.5, giving
            // position 1 + 3.5 = 4.5.
            PlaneOffsets[p] = DragStartOffsets[p] + PlaneOffsets[p];

			// Compute the current offset
			PlanePositions[p] = PlaneSpacing[p] + PlaneOffsets[p];

			// Regenerates the geometry
			if (DragAxis == PlaneAxis.AlongU)
			{
				// Only the dragged plane is rebuilt, using the active slot.
				BuildPlaneU(PlanePositions[p], ValueIndex);
			}
			if (DragAxis == PlaneAxis.AlongV)
			{
				BuildPlaneV(PlanePositions[p], ValueIndex);
			}
			if (DragAxis == PlaneAxis.AlongW)
			{
				BuildPlaneW(PlanePositions[p], ValueIndex);
			}
		}

		public override void InteractiveFinish(Viewport viewer, MouseEventArgs e)
		{
			base.InteractiveFinish(viewer, e);
		}

		public override void InteractiveAbort(Viewport viewer, MouseEventArgs e)
		{
			base.InteractiveAbort(viewer, e);
		}

		public override void InteractiveDraw(Viewport viewer)
		{
		}

		/// <summary>
		/// Intersects the world segment line through a and b with plane 0, 1 or 2 and returns the
		/// point in c. The result is true when the point's grid coordinates lie inside that plane's
		/// extent, from half a cell to Count * spacing plus half a cell.
		/// </summary>
		internal bool IntersectPlane(uint plane, Vector3 a, Vector3 b, out Vector3 c)
		{
			Vector3 o = Vector3.Zero;
			Vector3 n = Vector3.Zero;
			c = Vector3.Zero;
			if (plane == 0)
			{
				o = new Vector3(PlanePositions[plane], 0, 0);
				// The normal comes from the other two axes through the & operator and is made unit
				// length.
				n = AxisV & AxisW;
				n = n.Unit();
			}
			if (plane == 1)
			{
				o = new Vector3(0, PlanePositions[plane], 0);
				n = AxisU & AxisW;
				n = n.Unit();
			}
			if (plane == 2)
			{
				o = new Vector3(0, 0, PlanePositions[plane]);
				n = AxisU & AxisV;
				n = n.Unit();
			}

			// Plane origin in a common referential
			o = LocalToWorld(o);
			double det = n | o;
			// e is the line parameter where a + (b - a) * e satisfies n | point = n | o; a line
			// parallel to the plane makes the divisor zero.
			double e = (det - (n | a))/(n | (b-a));
			Vector3 v = a + (b-a) * e;
			// c receives the world point before it is turned into grid coordinates for the range
			// test.
			c.X = v.X;
			c.Y = v.Y;
			c.Z = v.Z;
			v = WorldToGrid(v);
            
            double off = CellSpacing*0.5;
			if (plane == 0)
			{
				if ((v.Y >= off) && (v.Y <= CountV*CellSpacing + off) && (v.Z > off) && (v.Z <= CountW*CellSpacing + off))
				{
					return true;
				}
			}
			if (plane == 1)
			{
				if ((v.X >= off) && (v.X <= CountU*CellSpacing + off) && (v.Z >= off) && (v.Z <= CountW*CellSpacing + off))
				{
					return true;
				}
			}
			if (plane == 2)
			{
				if ((v.X >= off) && (v.X <= CountU*CellSpacing + off) && (v.Y >= off) && (v.Y <= CountV*CellSpacing + off))
				{
					return true;
				}
			}

			return false;
		}

		public override Vector3 WindowToWorld(Viewport viewer, System.Drawing.Point win, int localPick)
		{
			// Pick indices run through the U polygons, then the V polygons, then the W polygons;
			// hidden planes count as zero. For example, with U at 12, V hidden and W at 6, pick 14
			// selects W polygon 2.
			int dopCountU = PlaneUPolygons.nObject;
			int dopCountV = PlaneVPolygons.nObject;
			int dopCountW = PlaneWPolygons.nObject;
			if (PlaneUPolygons.SkipOperation(Operations.AO_GL_TRIANGLE_STRIP2))
			{
				dopCountU = 0;
			}
			if (PlaneVPolygons.SkipOperation(Operations.AO_GL_TRIANGLE_STRIP2))
			{
				dopCountV = 0;
			}
			if (PlaneWPolygons.SkipOperation(Operations.AO_GL_TRIANGLE_STRIP2))
			{
				dopCountW = 0;
			}

            // The child's result is mapped through this object's world transform.
            Matrix4 tri = GetWorldTransform();
			if (localPick < dopCountU)
			{
				return tri.TransformCoordinate(PlaneUPolygons.WindowToWorld(viewer, win, localPick));
			}
			if ((localPick >= dopCountU) && (localPick < dopCountU + dopCountV ))
			{
				return tri.TransformCoordinate(PlaneVPolygons.WindowToWorld(viewer, win, localPick - dopCountU));
			}
			if ((localPick >= dopCountU + dopCountV) && (localPick < dopCountU + dopCountV + dopCountW))
			{
				return tri.TransformCoordinate(PlaneWPolygons.WindowToWorld(viewer, win, localPick - dopCountU - dopCountV));
			}

			// Returns zero when the pick index falls beyond all visible planes.
			return Vector3.Zero;
		}

		/// <summary>
		/// Uses the same U, V, W index ranges as WindowToWorld and returns NaN when index falls
		/// beyond them.
		/// </summary>
		internal double GetContourValueAt(int index, Vector3 pos)
		{
			int dopTotalCountU = PlaneUPolygons.nObject;
			int dopTotalCountV = PlaneVPolygons.nObject;
			int dopTotalCountW = PlaneWPolygons.nObject;
			if (PlaneUPolygons.SkipOperation(Operations.AO_GL_TRIANGLE_STRIP2))
			{
				dopTotalCountU = 0;
			}
			if (PlaneVPolygons.SkipOperation(Operations.AO_GL_TRIANGLE_STRIP2))
			{
				dopTotalCountV = 0;
			}
			if (PlaneWPolygons.SkipOperation(Operations.AO_GL_TRIANGLE_STRIP2))
			{
				dopTotalCountW = 0;
			}

			if (index < dopTotalCountU)
			{
				return PlaneUPolygons.GetContourValue(pos, index);
			}

			if ((index >= dopTotalCountU) && (index < dopTotalCountU + dopTotalCountV ))
			{
				return PlaneVPolygons.GetContourValue(pos, index-dopTotalCountU);
			}

			if ((index >= dopTotalCountU + dopTotalCountV) && (index < dopTotalCountU + dopTotalCountV + dopTotalCountW))
			{
				return PlaneWPolygons.GetContourValue(pos, index-dopTotalCountU-dopTotalCountV);
			}
			
			return Double.NaN;
		}

		public void SetContour(Contour contour)
		{
			// Passing the current contour changes nothing, and ContourAttached stays as it is.
			if (ActiveContour == contour)
			{
				return;
			}

			// Change the contour
			if (contour != null)
			{
				// A null contour keeps the current one, but the planes are still reassigned and
				// ContourAttached is still cleared below.
				ActiveContour = contour;
			}
			// All three planes must point at the same contour object.
			PlaneUPolygons.Contour = ActiveContour;
			PlaneWPolygons.Contour = ActiveContour;
			PlaneVPolygons.Contour = ActiveContour;
			
			// We don't own the contour anymore
			ContourAttached = false;
		}

		public Contour GetContour()
		{
			return ActiveContour;
		}

		/// <summary>
		/// The getter returns false, and the setter discards its value.
		/// </summary>
		public Boolean ShowContour
		{
			get { return false; }
			set
			{
			}
		}

		internal bool IsContourAttached
		{
			get
			{
				return ContourAttached;
			}
		}

		/// <summary>
		/// Description: Property to set and get the number of value dimension
		/// that the grid carries. A dimension is an array of double that will
		/// be currently interpolated.
		/// Precondition:  None
		/// Parameter: None
		/// Return:  None
		/// </summary>
		public uint ValueDimension
		{
			// The slot count changes only through Create; assignments here are discarded.
			set
			{
				// Nothing for now
			}

			get
			{
				return ValueCount;
			}
		}

		/// <summary>
		/// Browsable(false) hides the property from property grids.
		/// </summary>
		[Browsable(false)]
		public Action ActionType
		{
			set
			{
				CurrentAction = value;
			}

			get
			{
				return CurrentAction;
			}
		}

		[Browsable(false)]
		protected DisplayPolygonsWithContour PlaneU
		{
			get
			{
				return PlaneUPolygons;
			}
		}

		[Browsable(false)]
		protected DisplayPolygonsWithContour PlaneV
		{
			get
			{
				return PlaneVPolygons;
			}
		}

		[Browsable(false)]
		protected DisplayPolygonsWithContour PlaneW
		{
			get
			{
				return PlaneWPolygons;
			}
		}

		/// <summary>
		/// The new attribute object is shared by all three planes, so later edits to it affect
		/// every plane.
		/// </summary>
		public PolygonAttribute PolygonAttribute
		{
			set
			{
				PolygonStyle = value;
				PlaneUPolygons.PolygonAttribute = PolygonStyle;
				PlaneVPolygons.PolygonAttribute = PolygonStyle;
				PlaneWPolygons.PolygonAttribute = PolygonStyle;
			}

			get
			{
				return PolygonStyle;
			}
		}

		/// <summary>
		/// Besides blocking the shape setters below, this flag decides whether Create(uint,
		/// Vector3[]) builds a grid.
		/// </summary>
		public bool Auto
		{
			set
			{
				if (AutoFit == value)
				{
					return;
				}

				// Nothing more than change the flag for now
				AutoFit = value;
			}

			get
			{
				return AutoFit;
			}
		}

		public bool ShowBoundingBox
		{
			set
			{
				if (DrawBoundingBox != value)
				{
					DrawBoundingBox = value;
					TriggersRenderEvent(this, null);
				}
			}
			
			get
			{
				return DrawBoundingBox;
			}
		}

		/// <summary>
		/// Rebuilds the planes immediately, because the flag changes how quad colors are computed.
		/// </summary>
		public bool Precise
		{
			set
			{
				if (PreciseMode == value)
				{
					return;
				}
				PreciseMode = value;
				UpdateGeometry();
				TriggersRenderEvent(this, null);
			}

			get
			{
				return PreciseMode;
			}
		}

		/// <summary>
		/// Accepts grid coordinates from half a cell to CountU * spacing plus one cell; values
		/// outside are ignored. For example, spacing 1 with CountU 4 accepts 0.5 to 5. PlaneOffsets
		/// is updated so that the drag code continues from this position.
		/// </summary>
		public double PlaneUPosition
		{
			get
			{
				return PlanePositions[0];
			}
			set
			{
				if (value == PlanePositions[0])
				{
					return;
				}
				
				double off = CellSpacing*0.5;
				if (value < off || value > CountU*CellSpacing + 2*off)
				{
					return;
				}

				// Offset on plane p
				PlaneOffsets[0] = value - PlaneSpacing[0];

				// Regenerates the geometry
				PlanePositions[0] = value;
				BuildPlaneU(value, ValueIndex);
				
				TriggersRenderEvent(this, null);
			}
		}

		/// <summary>
		/// Same rules as PlaneUPosition, using CountV and plane index 1.
		/// </summary>
		public double PlaneVPosition
		{
			get
			{
				return PlanePositions[1];
			}
			set
			{
				if (value == PlanePositions[1])
				{
					return;
				}

				double off = CellSpacing*0.5;
				if (value < off || value > CountV*CellSpacing + 2*off)
				{
					return;
				}

				// Offset on plane p
				PlaneOffsets[1] = value - PlaneSpacing[1];

				// Regenerates the geometry
				PlanePositions[1] = value;
				BuildPlaneV(value, ValueIndex);

				TriggersRenderEvent(this, null);
			}
		}

		/// <summary>
		/// Same rules as PlaneUPosition, using CountW and plane index 2.
		/// </summary>
		public double PlaneWPosition
		{
			get
			{
				return PlanePositions[2];
			}
			set
			{
				if (value == PlanePositions[2])
				{
					return;
				}

				double off = CellSpacing*0.5;
				if (value < off || value > CountW*CellSpacing + 2*off)
				{
					return;
				}

				// Offset on plane p
				PlaneOffsets[2] = value - PlaneSpacing[2];

				// Regenerates the geometry
				PlanePositions[2] = value;
				BuildPlaneW(value, ValueIndex);

				TriggersRenderEvent(this, null);
			}
		}

		public bool PlaneUOn
		{
			set
			{
				if (PlaneUEnabled == value)
				{
					return;
				}

				PlaneUEnabled = value;
				// A hidden plane skips its triangle-strip operation, which also removes its
				// polygons from the pick index ranges in WindowToWorld and GetContourValueAt.
				PlaneUPolygons.SetSkipOperation(Operations.AO_GL_TRIANGLE_STRIP2, (value == true ? false : true));

				TriggersRenderEvent(this, null);
			}
			get
			{
				return PlaneUEnabled;
			}
		}

		public bool PlaneVOn
		{
			set
			{
				if (PlaneVEnabled == value)
				{
					return;
				}

				PlaneVEnabled = value;
				PlaneVPolygons.SetSkipOperation(Operations.AO_GL_TRIANGLE_STRIP2, (value == true ? false : true));

				TriggersRenderEvent(this, null);
			}
			get
			{
				return PlaneVEnabled;
			}
		}

		public bool PlaneWOn
		{
			set
			{
				if (PlaneWEnabled == value)
				{
					return;
				}

				PlaneWEnabled = value;
				PlaneWPolygons.SetSkipOperation(Operations.AO_GL_TRIANGLE_STRIP2, (value == true ? false : true));

				TriggersRenderEvent(this, null);
			}
			get
			{
				return PlaneWEnabled;
			}
		}

		/// <summary>
		/// Ignored under AutoFit or for counts below 1. A change rebuilds the grid through Create,
		/// dropping all filled values, and then raises Changed.
		/// </summary>
		public int nUCells
		{
			set
			{
				if (AutoFit == true)
				{
					return;
				}

				if (value < 1)
				{
					return;
				}

				if (value != CountU)
				{
					ClearState();

					CountU = value;
					Create(ValueCount, GridOrigin, AxisU, CountU, AxisV, CountV, AxisW, CountW, CellSpacing);
					
					RaiseChanged();
				}
			}
			get
			{
				return CountU;
			}
		}

		public int nVCells
		{
			set
			{
				if (AutoFit == true)
				{
					return;
				}

				if (value < 1)
				{
					return;
				}

				if (value != CountV)
				{
					ClearState();

					CountV = value;
					Create(ValueCount, GridOrigin, AxisU, CountU, AxisV, CountV, AxisW, CountW, CellSpacing);
					
					RaiseChanged();
				}
			}
			get
			{
				return CountV;
			}
		}

		public int nWCells
		{
			set
			{
				if (AutoFit == true)
				{
					return;
				}

				if (value < 1)
				{
					return;
				}

				if (value != CountW)
				{
					ClearState();

					CountW = value;
					Create(ValueCount, GridOrigin, AxisU, CountU, AxisV, CountV, AxisW, CountW, CellSpacing);
					
					RaiseChanged();
				}
			}
			get
			{
				return CountW;
			}
		}

		/// <summary>
		/// Ignored under AutoFit or for values of 0 or less; a change rebuilds the grid and drops
		/// its values.
		/// </summary>
		public double CellSize
		{
			set
			{
				if (AutoFit == true)
				{
					return;
				}

				if (value <= 0)
				{
					return;
				}

				if (value != CellSpacing)
				{
					CellSpacing = value;
					Create(ValueCount, GridOrigin, AxisU, CountU, AxisV, CountV, AxisW, CountW, CellSpacing);
					
					RaiseChanged();
				}
			}
			get
			{
				return CellSpacing;
			}
		}

		/// <summary>
		/// Ignored under AutoFit; a change moves LowerCorner through Create and drops the filled
		/// values.
		/// </summary>
		public Vector3 Origin
		{
			set
			{
				if (AutoFit == true)
				{
					return;
				}

				if (value != GridOrigin)
				{
					GridOrigin = value;
					Create(ValueCount, GridOrigin, AxisU, CountU, AxisV, CountV, AxisW, CountW, CellSpacing);
					
					RaiseChanged();
				}
			}
			get
			{
				return GridOrigin;
			}
		}

		/// <summary>
		/// Rejects zero-length vectors and any vector whose unit direction equals that of V or W;
		/// an accepted change rebuilds the grid and the inverse basis.
		/// </summary>
		public Vector3 DirectU
		{
			set
			{
				if (AutoFit == true)
				{
					return;
				}

				if (value.LengthSq() == 0)
				{
					return;
				}

				if ((value.Unit() == AxisV.Unit()) || (value.Unit() == AxisW.Unit()))
				{
					return;
				}

				if (value != AxisU)
				{
					AxisU = value;
					Create(ValueCount, GridOrigin, AxisU, CountU, AxisV, CountV, AxisW, CountW, CellSpacing);
					
					RaiseChanged();
				}
			}
			get
			{
				return AxisU;
			}
		}

		/// <summary>
		/// Same checks as DirectU, against U and W.
		/// </summary>
		public Vector3 DirectV
		{
			set
			{
				if (AutoFit == true)
				{
					return;
				}

				if (value.LengthSq() == 0)
				{
					return;
				}

				if ((value.Unit() == AxisU.Unit()) || (value.Unit() == AxisW.Unit()))
				{
					return;
				}

				if (value != AxisV)
				{
					AxisV = value;
					Create(ValueCount, GridOrigin, AxisU, CountU, AxisV, CountV, AxisW, CountW, CellSpacing);
					
					RaiseChanged();
				}
			}
			get
			{
				return AxisV;
			}
		}

		/// <summary>
		/// Same checks as DirectU, against U and V.
		/// </summary>
		public Vector3 DirectW
		{
			set
			{
				if (AutoFit == true)
				{
					return;
				}

				if (value.LengthSq() == 0)
				{
					return;
				}

				if ((value.Unit() == AxisV.Unit()) || (value.Unit() == AxisU.Unit()))
				{
					return;
				}

				if (value != AxisW)
				{
					AxisW = value;
					Create(ValueCount, GridOrigin, AxisU, CountU, AxisV, CountV, AxisW, CountW, CellSpacing);
					
					RaiseChanged();
				}
			}
			get
			{
				return AxisW;
			}
		}

		/// <summary>
		/// Accepts slots 0 to ValueDimension - 1 and rebuilds all planes to show the chosen slot.
		/// </summary>
		public int ValueIndex
		{
			set
			{
				if (value < 0 || value >= ValueDimension)
				{
					return;
				}
				if (value == ActiveValueIndex)
				{
					return;
				}

				ActiveValueIndex = value;
				UpdateGeometry();
				
				TriggersRenderEvent(this, null);
			}
			
			get
			{
				return ActiveValueIndex;
			}
		}

		internal void RaiseChanged()
		{
			// The null check skips raising the event when no handler is attached.
			if (Changed != null)
			{
				Changed(this);
			}
		}

		public Contour Contour
		{
			set
			{
				SetContour(value);
			}

			get
			{
				return ActiveContour;
			}
		}

		/// <summary>
		/// The order matters: AlongNone is 0, so the U, V and W members map to array index member -
		/// 1, and InteractiveStart maps child index n to member n + 1.
		/// </summary>
		internal enum PlaneAxis
		{
			AlongNone,
			AlongU,
			AlongV,
			AlongW
		}

		internal partial class GridCell
		{
			internal int Index;
			internal float[] Values;
			internal bool IsSet = false;
			internal float Weight = 0f;

			/// <summary>
			/// Calls Reset at construction, the same call that Fill and ResetCells use to clear a
			/// cell before reuse.
			/// </summary>
			public GridCell()
			{
				Reset();
			}
		}
	}
}
