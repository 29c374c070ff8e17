/*
 * Displays a structured 3D grid of cell values as three cutting slices, one per grid axis, each
 * built as a child polygon display and colored through one shared contour. Create fixes the grid
 * geometry (origin, unit axes, cell counts, cell sizes), computes the inverse basis that maps
 * world points to grid-local distances, allocates the value arrays and puts every slice back at
 * its base position. UpdateGeometry first rebuilds node values from cell values in precise mode
 * when the cell values were replaced, then regenerates all three slices, one quad per cell,
 * flat-colored by the cell value or colored by node values interpolated across the cell. Dragging
 * runs InteractiveStart, which records the picked slice and its offset, and then InteractiveMove,
 * which turns the mouse delta into a clamped local offset and rebuilds only that slice. The
 * geometry setters call Create again and raise RenderRequested.
 */
using System;
using System.Windows.Forms;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using GLRender  = global::Graphics3D.OpenGL.GLRender;
using GlApi     = global::Graphics3D.OpenGL.GlApi;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// Structured voxet display with three cutting planes.
	/// </summary>
	public class DisplayVoxet : DisplayEntity, IContourable 
	{
		#region Type Definitions -------------------------------------------------------------------------------------------------
		// Interaction mode
		public enum Action { None, MovePlane };												

		// Direction along which the cutting plane moves: u, v, and w directions of the box
		internal enum PlaneAxis	{ PlaneU2, PlaneV2, PlaneW2, NoPlane };

		internal delegate void RenderEventHandler(object sender);

		// The render request event.
		internal event RenderEventHandler RenderRequested;
		
		// Raises the render request event.
		internal void RaiseRenderEvent()
		{
			// The event is null when no handler is attached, so it is invoked only when
			// subscribers exist; calling a null delegate would throw.
			if( RenderRequested!=null )
				RenderRequested( this );
		}


		#endregion

		#region Constants --------------------------------------------------------------------------------------------------------
		internal const int DefaultPart = 0;

		#endregion

		#region Data Members -----------------------------------------------------------------------------------------------------
		
		/// <summary>
		/// Slice at a constant local X (u) position. Its polygons come first in the combined pick
		/// numbering that WindowToWorld and GetContourValueAt split up.
		/// </summary>
		internal DisplayPolygonsWithContour		PlaneUPolygons;			// Display object of U planar section
		internal DisplayPolygonsWithContour		PlaneVPolygons;			// Display object of V planar section
		internal DisplayPolygonsWithContour		PlaneWPolygons;			// Display object of W planar section
		/// <summary>
		/// One contour instance shared by all three slice displays, so changing it recolors every
		/// slice.
		/// </summary>
		internal Contour							contourObject;			// Contour
		/// <summary>
		/// True while the contour is the one this object created. SetContour clears it, and Copy
		/// deep-copies the source contour only while it is true.
		/// </summary>
		internal bool							contourAttached;		// Is this our contour?
		internal PolygonAttribute					polygonStyle;				// Display structure for polygons
		internal LineAttribute						lineStyle;				// Line attribute for planes

		/// <summary>
		/// Cell edge lengths along u, v and w. Local coordinates are distances along the unit axes,
		/// so the grid spans 0 to count * size on each axis.
		/// </summary>
		internal double[]						cellSizes;	// Cell dimension in U, V, and W directions
		/// <summary>
		/// Set from the pick index in InteractiveStart, so PlaneU2, PlaneV2 and PlaneW2 (0, 1, 2)
		/// also index planeOffsets, planePositions and planeThicknesses. NoPlane stops
		/// InteractiveMove from doing anything.
		/// </summary>
		internal PlaneAxis						interactionPart;		// Plane under interaction
		internal System.Drawing.Point						pickPoint;
		internal Action							currentAction;			// Action type (none or move plane)					  

		/// <summary>
		/// While true, the cell count, cell size, origin and axis setters ignore new values.
		/// </summary>
		internal bool							autoUpdate;				// Set cell size with respect to selection.
		internal bool							precise;			// We are doing a precise graph
		internal bool							planeUEnabled;			// Draw plane u
		internal bool							planeVEnabled;			// Draw plane v
		internal bool							planeWEnabled;			// Draw plane w
		internal bool							showBoundingBox;	// Show bounding box
		/// <summary>
		/// Set by the Values setter and cleared by VoxelValueToNodeValue and Clear. UpdateGeometry
		/// rebuilds node values in precise mode only while it is set.
		/// </summary>
		internal bool							nodeValuesStale;

		/// <summary>
		/// Displacement of each slice from its base position: planePositions[i] =
		/// planeThicknesses[i] + planeOffsets[i].
		/// </summary>
		internal double[]						planeOffsets;	// Distance of moving plane
		/// <summary>
		/// Snapshot taken in InteractiveStart. Each InteractiveMove measures the drag from the
		/// mouse-down point and adds it to this snapshot, so moves do not pile up on each other.
		/// </summary>
		internal double[]						savedPlaneOffsets;	// Plane offsets when the interaction started
		/// <summary>
		/// Local coordinate of each slice along its own axis, passed to UpdatePlaneU, UpdatePlaneV
		/// and UpdatePlaneW.
		/// </summary>
		internal double[]						planePositions;	// Cutting plane positions
		/// <summary>
		/// Create sets these to a tenth of the cell size, and they act as the base slice positions.
		/// For example, a cell size of 2.0 gives 0.2, so a new slice sits 0.2 inside the first
		/// cell.
		/// </summary>
		internal double[]						planeThicknesses;	// Base positions of the planes
		internal System.Drawing.Point							startMouse;		// Mouse is first down (x,y) here
		internal System.Drawing.Point							currentMouse;				// Present position
		/// <summary>
		/// Dotted with the local drag vector in InteractiveMove. Only the sign of the result is
		/// used, to choose the sign of the offset.
		/// </summary>
		internal Vector3[]						planeNormals;	// Vectors to find the direction of the mouse movement
		internal int							uCellCount;				// Number of voxels in U direction
		internal int							vCellCount;				// Number of voxels in V direction
		internal int							wCellCount;				// Number of voxels in W direction
		/// <summary>
		/// Values at cell corners, sized count + 1 on each axis. Only the precise slice builders
		/// read it.
		/// </summary>
		internal double[,,]						nodeValueGrid;		// Array of values at each node
		/// <summary>
		/// One value per cell, sized uCellCount by vCellCount by wCellCount. The fast slice
		/// builders read it directly.
		/// </summary>
		internal double[,,]						voxelValueGrid;		// Array of values at each voxel

		// Physical size of the grid: Here, origin is the location of the point (i=j=k=0); directU, directV, and directW are unit
		// vectors in the u, v, and w directions.
		internal Vector3						origin;		// Origin of grid
		/// <summary>
		/// Create stores unit-length versions of the axes it is given.
		/// </summary>
		internal Vector3						directU;			// Unit vector in i direction
		internal Vector3						directV;			// Unit vector in j direction
		internal Vector3						directW;			// Unit vector in k direction

		// Inverse of the physical grid transformation, used to convert world to voxel coordinates.
		internal Vector3						localBasisU;
		/// <summary>
		/// Columns of the inverse of the matrix whose columns are directU, directV and directW.
		/// ComputeBasisInverse fills them and ToLocalCoordinates applies them.
		/// </summary>
		internal Vector3						localBasisV;
		internal Vector3						localBasisW;
		
		#endregion

		#region Constructors -----------------------------------------------------------------------------------------------------

		/// <summary>
		/// Create a new cube structured voxet object.
		/// </summary>
		public DisplayVoxet()
		{
			// Variable Initializations

			PlaneUPolygons				= new DisplayPolygonsWithContour();
			PlaneVPolygons				= new DisplayPolygonsWithContour();
			PlaneWPolygons				= new DisplayPolygonsWithContour();
			contourObject				= new Contour();
			contourAttached			= true;
			polygonStyle					= new PolygonAttribute();
			lineStyle					= new LineAttribute();

			cellSizes				= new double[3]{0.0, 0.0, 0.0};
			interactionPart			= PlaneAxis.PlaneU2;
			pickPoint				= System.Drawing.Point.Empty;
			planeUEnabled				= true;
			planeVEnabled				= true;
			planeWEnabled				= true;
			autoUpdate					= false;
			showBoundingBox		= false;
			nodeValuesStale			= false;

			// Physical size of the grid
			origin				= Vector3.Zero;
			directU				= Vector3.Zero;
			directV				= Vector3.Zero;
			directW				= Vector3.Zero;

			// Grid transformation
			localBasisU			= Vector3.Zero;
			localBasisV			= Vector3.Zero;
			localBasisW			= Vector3.Zero;

			planeOffsets			= new double[3];
			savedPlaneOffsets		= new double[3];
			planePositions			= new double[3];
			planeThicknesses		= new double[3];
			startMouse				= System.Drawing.Point.Empty;
			currentMouse			= System.Drawing.Point.Empty;
			planeNormals			= new Vector3[3];

			uCellCount=0;
			vCellCount=0;
			wCellCount=0;

			// Array grid
			nodeValueGrid			= new double[0, 0, 0];
			voxelValueGrid			= new double[0, 0, 0];

			// All three slices share one contour and one polygon attribute, so a change made
			// through either reaches every slice.
			PlaneUPolygons.Contour		= contourObject;
			PlaneWPolygons.Contour		= contourObject;
			PlaneVPolygons.Contour		= contourObject;

			PlaneUPolygons.PolygonAttribute	= polygonStyle;
			PlaneVPolygons.PolygonAttribute	= polygonStyle;
			PlaneWPolygons.PolygonAttribute	= polygonStyle;

			// The slices are added in U, V, W order. WindowToWorld and GetContourValueAt count
			// slice polygons in the same order.
			AddChild( PlaneUPolygons );
			AddChild( PlaneVPolygons );
			AddChild( PlaneWPolygons );
		}
	
		#endregion

		#region Method(s) --------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Rebuilds the grid geometry. It normalizes the axes, copies three cell sizes, recomputes
		/// the inverse basis, reallocates the value arrays (discarding all stored values) and
		/// resets every slice to its base position a tenth of a cell from the low face. cellsize
		/// needs at least three entries, and the axes must not be coplanar, or the inverse basis
		/// becomes non-finite.
		/// </summary>
		public void Create(Vector3 ori, Vector3 u, int nu, Vector3 v, int nv, Vector3 w, int nw, double[] cellsize)
		{
			directU   = u.Unit();
			directV   = v.Unit();
			directW   = w.Unit();
			uCellCount = nu;
			vCellCount = nv;
			wCellCount = nw;

			origin = ori;

			// Copies into the existing array. The setters pass cellSizes itself, and the copy
			// leaves it unchanged in that case.
			Array.Copy(cellsize, cellSizes, 3);
			origin = ori;

			// Must run after the axes are normalized, because the inverse is computed from the
			// stored unit vectors.
			ComputeBasisInverse();

			// The node grid is resized here only in precise mode. Otherwise it keeps its previous
			// size.
			if (precise)
				nodeValueGrid	= new double[nu + 1, nv + 1, nw + 1];

			// The new cell grid is zero-filled, so values must be supplied again after any
			// geometry change.
			voxelValueGrid = new double[nu, nv, nw];

			planeNormals[0] = new Vector3(0, 0.5, 0.5);
			planeNormals[1] = new Vector3(0.5, 0, 0.5);
			planeNormals[2] = new Vector3(0.5, 0.5, 0);

			// The base positions scale with the cells. For example, cell sizes (2, 4, 1) give
			// (0.2, 0.4, 0.1).
			planeThicknesses[0] = cellsize[0] / 10;
			planeThicknesses[1] = cellsize[1] / 10;
			planeThicknesses[2] = cellsize[2] / 10;

			planeOffsets[0] = 0.0;
			planeOffsets[1] = 0.0;
			planeOffsets[2] = 0.0;

			savedPlaneOffsets[0] = 0.0;
			savedPlaneOffsets[1] = 0.0;
			savedPlaneOffsets[2] = 0.0;

			// The offsets are zero here, so each position equals its base thickness.
			planePositions[0] = planeThicknesses[0];
			planePositions[1] = planeThicknesses[1];
			planePositions[2] = planeThicknesses[2];
		}

		/// <summary>
		/// Extends the children's box by two opposite corners of the grid: the origin and the far
		/// corner at count * size on every axis, mapped to world. With sizes (2, 2, 2) and counts
		/// (4, 3, 5), the far local corner is (8, 6, 10).
		/// </summary>
		public override Cube GetBoundingBox()
		{
			Cube vb = base.GetBoundingBox();

			vb.ResizeToInclude(origin);

			Vector3 vBox = new Vector3(uCellCount * cellSizes[0], vCellCount * cellSizes[1], wCellCount * cellSizes[2]);

			Vector3 m = ToWorldCoordinates(vBox);
			vb.ResizeToInclude(m);

			return vb;
		}

		/// <summary>
		/// Maps a world point to local distances and floors each distance divided by the cell size.
		/// For example, a local X of 5.3 with a cell size of 2 gives 2. Floor makes a local X of
		/// -0.5 give -1. Points outside the grid give indices outside 0 to count - 1, and nothing
		/// clamps them.
		/// </summary>
		public void GetVoxelFromLocation(Vector3 pos, out int u, out int v, out int w)
		{
			Vector3 o = ToLocalCoordinates(pos);
			u = (int)Math.Floor( o.X / cellSizes[0]);
			v = (int)Math.Floor( o.Y / cellSizes[1]);
			w = (int)Math.Floor( o.Z / cellSizes[2]);
		}

		/// <summary>
		/// Applies the inverse basis as a sum of its columns, so the result holds the distances
		/// along directU, directV and directW even when the axes are not orthogonal.
		/// </summary>
		internal Vector3	ToLocalCoordinates(Vector3 a)
		{
			// converts world coordinate point, a, to a vector in voxel coordinates
			Vector3 x = a - origin;

			Vector3 y = localBasisU * x.X + localBasisV * x.Y + localBasisW * x.Z;

			return y;
		}

		// Compute the inverse transformation for non-orthogonal grids.
		internal void ComputeBasisInverse() 
		{
			// det is the triple product of the three unit axes, that is, the determinant of the
			// matrix with them as columns. Each localBasis vector is one column of the adjugate
			// divided by det. For example, with axes along world X, Y and Z, det is 1 and the
			// three vectors come out as those same axes. Coplanar axes give det 0 and an infinite
			// factor.
			double det = directU.X * (directV.Y * directW.Z - directV.Z * directW.Y) -
				directV.X * (directU.Y * directW.Z - directW.Y * directU.Z) +
				directW.X * (directU.Y * directV.Z - directV.Y * directU.Z);

			double factor = 1 / det ;
			localBasisU = new Vector3((directV.Y *  directW.Z -  directV.Z * directW.Y) * factor,
				- (directU.Y *  directW.Z -  directW.Y * directU.Z) * factor,
				(directU.Y *  directV.Z -  directU.Z * directV.Y) * factor);

			localBasisV = new Vector3(-(directV.X *  directW.Z -  directW.X * directV.Z) * factor,
				(directU.X *  directW.Z -  directW.X * directU.Z) * factor,
				-(directU.X *  directV.Z -  directU.Z * directV.X) * factor);

			localBasisW = new Vector3((directV.X *  directW.Y -  directW.X * directV.Y) * factor,
				-(directU.X *  directW.Y -  directU.Y * directW.X) * factor,
				(directU.X *  directV.Y -  directU.Y * directV.X) * factor);
		}
		
		/// <summary>
		/// Inverse of ToLocalCoordinates. For example, origin (10, 0, 0) and directU (1, 0, 0) map
		/// local (2, 0, 0) to world (12, 0, 0).
		/// </summary>
		internal Vector3 ToWorldCoordinates(Vector3 a)
		{
			return origin + directU * a.X + directV * a.Y + directW * a.Z;
		}

		internal Vector3 GetPointFromParameters(double a, double b, double c)
		{
			return origin + directU * a + directV * b + directW * c;
		}
		//#####################################################################################
		internal void UpdatePlaneU(double u)
		//#####################################################################################
		//
		// Purpose:  Compute the cutting plane.
		// Input:  u = cutting plane position.
		// Output:  Individual polygons are computed to show the data values.
		{
            PlaneUPolygons.Clear();
            // Cell layer that the slice passes through. For example, u = 5 with a cell size of 2
            // gives index 2.
            int indexOfColor = (int)Math.Floor(u / cellSizes[0]);
			// At the far face, u = uCellCount * size gives index uCellCount, one past the last
			// cell. Stepping back keeps the array reads in range.
			if (indexOfColor == uCellCount)
				indexOfColor--;

			// Fraction of the way through the cell, from 0 to 1. For example, u = 5 with a size of
			// 2 and index 2 gives 0.5. At the far face the step-back makes it exactly 1.
			double a = u / cellSizes[0] - indexOfColor; // How much are we between i-values of polygon.

			// Half sizes of a cell in W (e) and V (f). Each quad spans one cell around its center
			// within the slice.
			double e = cellSizes[2] * 0.5;
			double f = cellSizes[1] * 0.5;

			// The precise path needs nodeValueGrid sized count + 1 on each axis, because it reads
			// the corners at index + 1.
			if (precise == true)
			{
				for (int c = 0; c < wCellCount; c += 1)
				{
					for (int b = 0; b < vCellCount; b += 1)
					{
						// This section is for an exact representation of grid
						Vector3 p = GetCellCenterLocal(indexOfColor, b, c);

						// Get the value of the different corners
						double valueDD  = GetNodeValue(indexOfColor, b, c);
						double valueUD  = GetNodeValue(indexOfColor + 1, b, c);
						double valueDU  = GetNodeValue(indexOfColor, b + 1, c);
						double valueUU  = GetNodeValue(indexOfColor + 1, b + 1, c);
						double valueDDU = GetNodeValue(indexOfColor, b, c + 1);
						double valueUDU = GetNodeValue(indexOfColor + 1, b, c + 1);
						double valueDUU = GetNodeValue(indexOfColor, b + 1, c + 1);
						double valueUUU = GetNodeValue(indexOfColor + 1, b + 1, c + 1);

						// Interpolate the corner values onto the plane.
						double v11D = valueDD  + a * (valueUD  - valueDD);
						double v11U = valueDU  + a * (valueUU  - valueDU);
						double v12D = valueDDU + a * (valueUDU - valueDDU);
						double v12U = valueDUU + a * (valueUUU - valueDUU);
			
						// The four vertices go around the quad in order: (low V, low W), (high V,
						// low W), (high V, high W), (low V, high W). Each carries its own
						// interpolated value.
						PlaneUPolygons.AddVertex(ToWorldCoordinates(new Vector3(u, p.Y - f, p.Z - e)), v11D);
						PlaneUPolygons.AddVertex(ToWorldCoordinates(new Vector3(u, p.Y + f, p.Z - e)), v11U);
						PlaneUPolygons.AddVertex(ToWorldCoordinates(new Vector3(u, p.Y + f, p.Z + e)), v12U);
						PlaneUPolygons.AddVertex(ToWorldCoordinates(new Vector3(u, p.Y - f, p.Z + e)), v12D);

						// Closes one four-vertex polygon per cell. The loops run W outer and V
						// inner.
						int d = PlaneUPolygons.MarkObject();
					}
				}

			}
			else // Faster rendering, though Z Buffered.
			{
				// Each quad carries its cell's value at all four vertices, so this path reads only
				// voxelValueGrid.
				for (int c = 0; c < wCellCount; c += 1)
				{
					for (int b = 0; b < vCellCount; b += 1)
					{
						Vector3 p = GetCellCenterLocal(indexOfColor,b,c);
						double v = GetVoxelValue(indexOfColor,b,c);
						PlaneUPolygons.AddVertex(ToWorldCoordinates(new Vector3(u, p.Y - f, p.Z - e)), v);
						PlaneUPolygons.AddVertex(ToWorldCoordinates(new Vector3(u, p.Y + f, p.Z - e)), v);
						PlaneUPolygons.AddVertex(ToWorldCoordinates(new Vector3(u, p.Y + f, p.Z + e)), v);
						PlaneUPolygons.AddVertex(ToWorldCoordinates(new Vector3(u, p.Y - f, p.Z + e)), v);

						int c1 = PlaneUPolygons.MarkObject();
					}
				}
			}
		}

		/// <summary>
		/// Same construction as UpdatePlaneU with the roles rotated: interpolation runs along V,
		/// the quads span U (f) and W (e), and the loops run W outer and U inner.
		/// </summary>
		internal void UpdatePlaneV(double v)
		//#####################################################################################
		//
		// Purpose:  Compute the cutting plane.
		// Input:  v = cutting plane position.
		// Output:  Individual polygons are computed to show the data values.
		{
            PlaneVPolygons.Clear();
            // Same cell selection and far-face step-back as the U slice, using the V size and
            // count.
            int indexOfColor = (int)Math.Floor(v / cellSizes[1]);
			if (indexOfColor == vCellCount)
				indexOfColor--;

			double a = v / cellSizes[1] - indexOfColor; // How much are we between j-values of polygon.

			double e = cellSizes[2] * 0.5;
			double f = cellSizes[0] * 0.5;

			if (precise == true)
			{
				for (int c = 0; c < wCellCount; c += 1)
				{
					for (int b = 0; b < uCellCount; b += 1)
					{
						// This section is for an exact representation of grid
						Vector3 p = GetCellCenterLocal(b, indexOfColor, c);

						// Get the value of the different corners
						double valueDD  = GetNodeValue(b, indexOfColor    , c);
						double valueUD  = GetNodeValue(b, indexOfColor + 1, c);
						double valueDU  = GetNodeValue(b + 1, indexOfColor, c);
						double valueUU  = GetNodeValue(b + 1, indexOfColor + 1, c);
						double valueDDU = GetNodeValue(b, indexOfColor, c + 1);
						double valueUDU = GetNodeValue(b, indexOfColor + 1, c + 1);
						double valueDUU = GetNodeValue(b + 1, indexOfColor, c + 1);
						double valueUUU = GetNodeValue(b + 1, indexOfColor + 1, c + 1);

						// Interpolate the corner values onto the plane.
						double v11D = valueDD  + a * (valueUD  - valueDD);
						double v11U = valueDU  + a * (valueUU  - valueDU);
						double v12D = valueDDU + a * (valueUDU - valueDDU);
						double v12U = valueDUU + a * (valueUUU - valueDUU);
			
						PlaneVPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X - f, v, p.Z - e)), v11D);
						PlaneVPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X + f, v, p.Z - e)), v11U);
						PlaneVPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X + f, v, p.Z + e)), v12U);
						PlaneVPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X - f, v, p.Z + e)), v12D);

						int d = PlaneVPolygons.MarkObject();
					}
				}

			}
			else // Faster rendering, though Z Buffered.
			{
				for (int c = 0; c < wCellCount; c += 1)
				{
					for (int b = 0; b < uCellCount; b += 1)
					{
						Vector3 p = GetCellCenterLocal(b,indexOfColor,c);
						// In this branch v is the slice position and w holds the cell value.
						double w = GetVoxelValue(b,indexOfColor,c);
						PlaneVPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X - f, v, p.Z - e)), w);
						PlaneVPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X + f, v, p.Z - e)), w);
						PlaneVPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X + f, v, p.Z + e)), w);
						PlaneVPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X - f, v, p.Z + e)), w);

						int id = PlaneVPolygons.MarkObject();
					}
				}
			}
		}

		/// <summary>
		/// Builds the W slice. Interpolation runs along W, the quads span U (e) and V (f), and the
		/// loops run V outer and U inner.
		/// </summary>
		private void UpdatePlaneW(double w)
		//#####################################################################################
		//
		// Purpose:  Compute the cutting plane.
		// Input:  w = cutting plane position.
		// Output:  Individual polygons are computed to show the data values.
		{
            PlaneWPolygons.Clear();
            // Same cell selection and far-face step-back as the other slices, using the W size and
            // count.
            int indexOfColor = (int)Math.Floor(w / cellSizes[2]);
			if (indexOfColor == wCellCount)
				indexOfColor--;

			double a = w / cellSizes[2] - indexOfColor; // How much are we between k-values of polygon.

			double e = cellSizes[0] * 0.5;
			double f = cellSizes[1] * 0.5;

			if (precise == true)
			{
				for (int c = 0; c < vCellCount; c += 1)
				{
					for (int b = 0; b < uCellCount; b += 1)
					{
						// This section is for an exact representation of grid
						Vector3 p = GetCellCenterLocal(b, c, indexOfColor);

						// Get the value of the different corners
						double valueDD  = GetNodeValue(b, c  , indexOfColor);
						double valueUD  = GetNodeValue(b, c  , indexOfColor + 1);
						double valueDU  = GetNodeValue(b + 1, c, indexOfColor);
						double valueUU  = GetNodeValue(b + 1, c, indexOfColor + 1);
						double valueDDU = GetNodeValue(b, c + 1, indexOfColor);
						double valueUDU = GetNodeValue(b, c + 1, indexOfColor + 1);
						double valueDUU = GetNodeValue(b + 1, c + 1, indexOfColor);
						double valueUUU = GetNodeValue(b + 1, c + 1, indexOfColor + 1);

						// Interpolate the corner values onto the plane.
						double v11D = valueDD  + a * (valueUD  - valueDD);
						double v11U = valueDU  + a * (valueUU  - valueDU);
						double v12D = valueDDU + a * (valueUDU - valueDDU);
						double v12U = valueDUU + a * (valueUUU - valueDUU);
			
						PlaneWPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X - e, p.Y - f, w)), v11D);
						PlaneWPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X + e, p.Y - f, w)), v11U);
						PlaneWPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X + e, p.Y + f, w)), v12U);
						PlaneWPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X - e, p.Y + f, w)), v12D);

						int tc = PlaneWPolygons.MarkObject();
					}
				}

			}
			else // Faster rendering, though Z Buffered.
			{
				for (int c = 0; c < vCellCount; c += 1)
				{
					for (int b = 0; b < uCellCount; b += 1)
					{
						Vector3 p = GetCellCenterLocal(b, c, indexOfColor);
						// In this branch w is the slice position and v holds the cell value.
						double v = GetVoxelValue(b, c, indexOfColor);
						PlaneWPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X - e, p.Y - f, w)), v);
						PlaneWPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X + e, p.Y - f, w)), v);
						PlaneWPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X + e, p.Y + f, w)), v);
						PlaneWPolygons.AddVertex(ToWorldCoordinates(new Vector3(p.X - e, p.Y + f, w)), v);

						int ent = PlaneWPolygons.MarkObject();
					}
				}
			}
		}
		//#####################################################################################
		internal Vector3 GetCellCenterLocal(int a, int b, int c)
		//#####################################################################################
		//
		// Purpose: Center of a cell in local coordinates
		// Input: a,b,c, cell index
		{
			// For example, cell (1, 0, 2) with sizes (2, 2, 2) has its center at local (3, 1, 5).
			double x = a * cellSizes[0] + cellSizes[0] / 2;
			double y = b * cellSizes[1] + cellSizes[1] / 2;
			double z = c * cellSizes[2] + cellSizes[2] / 2;
			return new Vector3(x, y, z);
		}

		/// <summary>
		/// Node indices run from 0 to count inclusive, so node (count, count, count) is the far
		/// grid corner.
		/// </summary>
		public Vector3 GetNode(int i, int j, int k) 
		{
			//Returns a vector in world coordinates of the point at location i,j,k
			return ToWorldCoordinates(new Vector3(i * cellSizes[0], j * cellSizes[1], k * cellSizes[2]));
		}

		public Vector3 GetVoxelCentroid(int u, int v, int w) 
		{
			//Returns a vector in world coordinates of the center of voxel u,v,w
			return ToWorldCoordinates( GetCellCenterLocal(u, v, w) );
		}

		//#####################################################################################
		internal double GetNodeValue(int u, int v, int w)
		//#####################################################################################
		// Allows "simple" access to the  node point array for other subroutines.
		{
			// An index outside the node grid throws IndexOutOfRangeException. The precise slice
			// builders read index + 1, which is why the grid has count + 1 entries per axis.
			return nodeValueGrid[u, v, w];
		}

		internal double GetVoxelValue(int u, int v, int w)
		{ 
			return voxelValueGrid[u,v,w]; 
		}

		/// <summary>
		/// Sets each cell to the mean of its eight corner nodes. For example, four corners at 0 and
		/// four at 8 give 4. The node grid must be at least count + 1 on each axis.
		/// </summary>
		public void NodeValueToVoxelValue()
		{
			for (int u = 0; u < nUCells; ++u)
			{

				for (int v = 0; v < nVCells; ++v)
				{ //this method takes the average of the 8 surrounding nodes

					for (int w = 0; w < nWCells; ++w)
					{
						voxelValueGrid[u, v, w] = ( nodeValueGrid[u, v, w]
											 + nodeValueGrid[u, v, w + 1]
											 + nodeValueGrid[u, v + 1, w + 1]
											 + nodeValueGrid[u, v + 1, w]
											 + nodeValueGrid[u + 1, v, w]
											 + nodeValueGrid[u + 1, v, w + 1]
											 + nodeValueGrid[u + 1, v + 1, w + 1]
											 + nodeValueGrid[u + 1, v + 1, w]) / 8;
					}
				}
			}
		}

		/// <summary>
		/// Clearing the stale flag lets later UpdateGeometry calls in precise mode reuse these
		/// nodes until new voxel values are set.
		/// </summary>
		public void VoxelValueToNodeValue()
		{
			nodeValuesStale = false;

			// A fresh zeroed node grid replaces the old one, so every value below is derived from
			// voxelValueGrid.
			nodeValueGrid = new double[nUCells + 1, nVCells + 1, nWCells + 1];

			// This loop sets the general case that considered the problem of accuracy with the edges of the model
			for (int u = 1; u < nUCells; ++u)
			{
				for (int v = 1; v < nVCells; ++v)
				{ //this method takes the average of the 8 surrounding voxels
					for (int w = 1; w < nWCells; ++w)
					{
						nodeValueGrid[u, v, w] = (voxelValueGrid[u - 1, v - 1, w - 1]
												+ voxelValueGrid[u - 1, v - 1, w]
												+ voxelValueGrid[u - 1, v, w]
												+ voxelValueGrid[u - 1, v, w - 1]
												+ voxelValueGrid[u, v - 1, w - 1]
												+ voxelValueGrid[u, v - 1, w]
												+ voxelValueGrid[u, v, w]
												+ voxelValueGrid[u, v, w - 1]) / 8;
					}
				}
			}

			// The next section of code is to check the edges of the model.
			for (int v = 0; v < nVCells; ++v)
			{
				for (int w = 0; w < nWCells; ++w)
				{ // Extrapolate linearly from the two known nodes next to the edge
					nodeValueGrid[0, v, w] = 2 * nodeValueGrid[1, v, w] - nodeValueGrid[2, v, w];
					nodeValueGrid[nUCells, v, w] = 2 * nodeValueGrid[nUCells - 1, v, w] - nodeValueGrid[nUCells - 2, v, w];
				}
			}
			for (int u = 0; u < nUCells; ++u)
			{
				for (int w = 0; w < nWCells; ++w)
				{
					nodeValueGrid[u, 0, w] = 2 * nodeValueGrid[u, 1, w] - nodeValueGrid[u, 2, w];
					nodeValueGrid[u, nVCells, w] = 2 * nodeValueGrid[u, nVCells - 1, w] - nodeValueGrid[u, nVCells - 2, w];
				}
			}
			for (int u = 0; u < nUCells; ++u)
			{
				for (int v = 0; v < nVCells; ++v)
				{
					nodeValueGrid[u, v, 0] = 2 * nodeValueGrid[u, v, 1] - nodeValueGrid[u, v, 2];
					nodeValueGrid[u, v, nWCells] = 2 * nodeValueGrid[u, v, nWCells - 1] - nodeValueGrid[u, v, nWCells - 2];
				}
			}

			//Now do the special cases .....
			for (int u = 0; u < nUCells; ++u)
			{
				nodeValueGrid[u, 0, 0] = nodeValueGrid[u, 1, 1] - 2 * nodeValueGrid[u, 2, 2] + nodeValueGrid[u, 3, 3];
				nodeValueGrid[u, 0, nWCells] = nodeValueGrid[u, 1, nWCells - 1] - 2 * nodeValueGrid[u, 2, nWCells - 2] + nodeValueGrid[u, 3, nWCells - 3];
				nodeValueGrid[u, nVCells, nWCells] = nodeValueGrid[u, nVCells - 1, nWCells - 1] - 2 * nodeValueGrid[u, nVCells - 2, nWCells - 2] + nodeValueGrid[u, nVCells - 3, nWCells - 3];
				nodeValueGrid[u, nVCells, 0] = nodeValueGrid[u, nVCells - 1, 1] - 2 * nodeValueGrid[u, nVCells - 2, 2] + nodeValueGrid[u, nVCells - 3, 3];
			}
			for (int v = 0; v < nVCells; ++v)
			{
				nodeValueGrid[0, v, 0] = nodeValueGrid[1, v, 1] - 2 * nodeValueGrid[2, v, 2] + nodeValueGrid[3, v, 3];
				nodeValueGrid[nUCells, v, 0] = nodeValueGrid[nUCells, v, 1] - 2 * nodeValueGrid[nUCells - 1, v, 2] + nodeValueGrid[nUCells - 2, v, 3];
				nodeValueGrid[nUCells, v, nWCells] = nodeValueGrid[nUCells, v, nWCells - 1] - 2 * nodeValueGrid[nUCells - 1, v, nWCells - 2] + nodeValueGrid[nUCells - 2, v, nWCells - 3];
				nodeValueGrid[0, v, nWCells] = nodeValueGrid[0, v, nWCells - 1] - 2 * nodeValueGrid[1, v, nWCells - 2] + nodeValueGrid[2, v, nWCells - 3];
			}
			for (int w = 0; w < nWCells; ++w)
			{
				nodeValueGrid[0, 0, w] = nodeValueGrid[0, 1, w] - 2 * nodeValueGrid[0, 2, w] + nodeValueGrid[0, 3, w];
				nodeValueGrid[nUCells, 0, w] = nodeValueGrid[nUCells, 1, w] - 2 * nodeValueGrid[nUCells, 2, w] + nodeValueGrid[nUCells - 1, 3, w];
				nodeValueGrid[nUCells, nVCells, w] = nodeValueGrid[nUCells - 1, nVCells, w] - 2 * nodeValueGrid[nUCells, nVCells - 2, w] + nodeValueGrid[nUCells - 1, nVCells - 1, w];
				nodeValueGrid[0, nVCells, w] = nodeValueGrid[0, nVCells, w] - 2 * nodeValueGrid[1, nVCells, w] + nodeValueGrid[2, nVCells - 1, w];
			}

			//... and the final corners.
			nodeValueGrid[0, 0, 0] = (2 * nodeValueGrid[0, 0, 1] - nodeValueGrid[0, 0, 2] + 2 * nodeValueGrid[0, 1, 0] - nodeValueGrid[0, 2, 0] + 2 * nodeValueGrid[1, 0, 0] - nodeValueGrid[2, 0, 0]) / 3;
			nodeValueGrid[nUCells, 0, 0] = (2 * nodeValueGrid[nUCells, 0, 1] - nodeValueGrid[nUCells, 0, 2] + 2 * nodeValueGrid[nUCells, 1, 0] - nodeValueGrid[nUCells, 2, 0] + 2 * nodeValueGrid[nUCells - 1, 0, 0] - nodeValueGrid[nUCells - 2, 0, 0]) / 3;
			nodeValueGrid[nUCells, nVCells, 0] = (2 * nodeValueGrid[nUCells, nVCells, 1] - nodeValueGrid[nUCells, nVCells, 2] + 2 * nodeValueGrid[nUCells, nVCells - 1, 0] - nodeValueGrid[nUCells, nVCells - 2, 0] + 2 * nodeValueGrid[nUCells - 1, nVCells, 0] - nodeValueGrid[nUCells - 2, nVCells, 0]) / 3;
			nodeValueGrid[0, nVCells, 0] = (2 * nodeValueGrid[0, nVCells, 1] - nodeValueGrid[0, nVCells, 2] + 2 * nodeValueGrid[0, nVCells - 1, 0] - nodeValueGrid[0, nVCells - 2, 0] + 2 * nodeValueGrid[1, nVCells, 0] - nodeValueGrid[2, nVCells, 0]) / 3;
			nodeValueGrid[0, 0, nWCells] = (2 * nodeValueGrid[0, 0, nWCells - 1] - nodeValueGrid[0, 0, nWCells - 2] + 2 * nodeValueGrid[0, 1, nWCells] - nodeValueGrid[0, 2, nWCells] + 2 * nodeValueGrid[1, 0, nWCells] - nodeValueGrid[2, 0, nWCells]) / 3;
			nodeValueGrid[nUCells, 0, nWCells] = (2 * nodeValueGrid[nUCells, 0, nWCells - 1] - nodeValueGrid[nUCells, 0, nWCells - 2] + 2 * nodeValueGrid[nUCells, 1, nWCells] - nodeValueGrid[nUCells, 2, nWCells] + 2 * nodeValueGrid[nUCells - 1, 0, nWCells] - nodeValueGrid[nUCells - 2, 0, nWCells]) / 3;
			nodeValueGrid[nUCells, nVCells, nWCells] = (2 * nodeValueGrid[nUCells, nVCells, nWCells - 1] - nodeValueGrid[nUCells, nVCells, nWCells - 2] + 2 * nodeValueGrid[nUCells, nVCells - 1, nWCells] - nodeValueGrid[nUCells, nVCells - 2, nWCells] + 2 * nodeValueGrid[nUCells - 1, nVCells, nWCells] - nodeValueGrid[nUCells - 2, nVCells, nWCells]) / 3;
			nodeValueGrid[0, nVCells, nWCells] = (2 * nodeValueGrid[0, nVCells, nWCells - 1] - nodeValueGrid[0, nVCells, nWCells - 2] + 2 * nodeValueGrid[0, nVCells - 1, nWCells] - nodeValueGrid[0, nVCells - 2, nWCells] + 2 * nodeValueGrid[1, nVCells, nWCells] - nodeValueGrid[2, nVCells, nWCells]) / 3;
		}


		//======================================================================
		// 	Draws the bounding cube for the data.
		//  The cube can be toggled on and off with ShowBoundingBox.  This setting
		//  is stored in the Boolean variable showBoundingBox.
		internal void DrawBoundingBox(Viewport viewer)
		//======================================================================
		{
			// The line attribute is applied before any vertices are sent.
			lineStyle.ApplyAttributes(viewer, 0, 0);
			GlApi.Disable(0x0B50);

			// o and z are both zero; e, f and g are the full grid extents along u, v and w.
			double o = 0.0;
			double z = 0.0;
			double e = cellSizes[0] * uCellCount;
			double f = cellSizes[1] * vCellCount;
			double g = cellSizes[2] * wCellCount;

			// Twelve vertex pairs form the box edges in local coordinates. Three edges start at
			// the near corner (0, 0, 0), three meet at the far corner (e, f, g), and the last six
			// link the remaining corners. GetPointFromParameters maps each one to world.
			GLRender.BeginPrimitive(GLRender.PrimitiveMode.Lines);
			{
				GLRender.SubmitVertex3(GetPointFromParameters(o, z, z));
				GLRender.SubmitVertex3(GetPointFromParameters(o, z, g));

				GLRender.SubmitVertex3(GetPointFromParameters(o, z, z));
				GLRender.SubmitVertex3(GetPointFromParameters(o, f, z));

				GLRender.SubmitVertex3(GetPointFromParameters(o, z, z));
				GLRender.SubmitVertex3(GetPointFromParameters(e, z, z));

				GLRender.SubmitVertex3(GetPointFromParameters(e, f, g));
				GLRender.SubmitVertex3(GetPointFromParameters(e, f, z));

				GLRender.SubmitVertex3(GetPointFromParameters(e, f, g));
				GLRender.SubmitVertex3(GetPointFromParameters(o, f, g));

				GLRender.SubmitVertex3(GetPointFromParameters(e, f, g));
				GLRender.SubmitVertex3(GetPointFromParameters(e, z, g));

				GLRender.SubmitVertex3(GetPointFromParameters(e, z, z));
				GLRender.SubmitVertex3(GetPointFromParameters(e, f, z));

				GLRender.SubmitVertex3(GetPointFromParameters(e, z, z));
				GLRender.SubmitVertex3(GetPointFromParameters(e, z, g));

				GLRender.SubmitVertex3(GetPointFromParameters(o, z, g));
				GLRender.SubmitVertex3(GetPointFromParameters(e, z, g));

				GLRender.SubmitVertex3(GetPointFromParameters(o, z, g));
				GLRender.SubmitVertex3(GetPointFromParameters(o, f, g));

				GLRender.SubmitVertex3(GetPointFromParameters(o, f, z));
				GLRender.SubmitVertex3(GetPointFromParameters(o, f, g));

				GLRender.SubmitVertex3(GetPointFromParameters(o, f, z));
				GLRender.SubmitVertex3(GetPointFromParameters(e, f, z));
			}
			GLRender.EndPrimitive();
		}
		/// <summary>
		/// Resets the values and the slice geometry but keeps the grid geometry. The cell grid is
		/// reallocated zero-filled at the current counts.
		/// </summary>
		public override void Clear()
		{
			base.Clear();

			voxelValueGrid = new double[nUCells, nVCells, nWCells];
			contourObject.Clear();
			polygonStyle.Clear();
			lineStyle.Clear();
			PlaneUPolygons.Clear();
			PlaneVPolygons.Clear();
			PlaneWPolygons.Clear();

			nodeValuesStale			= false;
		}

		/// <summary>
		/// The cast throws InvalidCastException when source is not a DisplayVoxet. Clear runs
		/// first, the scalars are copied, and Create rebuilds the arrays and resets the slices.
		/// Only after that are the value grids and slice positions copied over, so Create's reset
		/// cannot overwrite them.
		/// </summary>
		public override void Copy(IObject source)
		{
			base.Copy(source);

			DisplayVoxet a = (DisplayVoxet)source;

			Clear();

			// If we have a contour and it is ours
			if (contourObject != null)			// Deep copy contour if it is ours and a new one.
				if (contourAttached && a.contourObject != null)
					contourObject.Copy(a.contourObject);

			if (lineStyle != null)
				lineStyle.Copy(a.lineStyle);
			if (polygonStyle != null)
				polygonStyle.Copy(a.polygonStyle);

			autoUpdate			= a.autoUpdate;
			precise			= a.precise;
			showBoundingBox	= a.showBoundingBox;
			currentAction			= a.currentAction;
			directU			= a.directU;
			directV			= a.directV;
			directW			= a.directW;
			uCellCount				= a.uCellCount;
			vCellCount				= a.vCellCount;
			wCellCount				= a.wCellCount;
			cellSizes			= a.cellSizes;
			origin			= a.origin;

			// Resets planeOffsets, planeThicknesses and planePositions, and reallocates the grids.
			// For that reason the clones and the plane copies below must come after this call.
			Create(origin, directU,uCellCount, directV,vCellCount, directW,wCellCount, cellSizes);

			voxelValueGrid	= (double[,,])a.voxelValueGrid.Clone();
			nodeValueGrid	= (double[,,])a.nodeValueGrid.Clone();
			nodeValuesStale	= a.nodeValuesStale;

			planeUEnabled			= a.planeUEnabled;
			planeVEnabled			= a.planeVEnabled;
			planeWEnabled			= a.planeWEnabled;

			planeOffsets[0]	= a.planeOffsets[0];
			planeOffsets[1]	= a.planeOffsets[1];
			planeOffsets[2]	= a.planeOffsets[2];

			planeThicknesses[0]		= a.planeThicknesses[0];
			planeThicknesses[1]		= a.planeThicknesses[1];
			planeThicknesses[2]		= a.planeThicknesses[2];

			planePositions[0]	= a.planePositions[0];
			planePositions[1]	= a.planePositions[1];
			planePositions[2]	= a.planePositions[2];

			// Regenerates all three slices from the copied values and positions.
			UpdateGeometry();
		}


		/// <summary>
		/// In precise mode, node values are rebuilt only when new cell values were set since the
		/// last rebuild. All three slices are then regenerated, whether enabled or not.
		/// </summary>
		public override void UpdateGeometry()
		{
			if (precise)
			{
				if (nodeValuesStale)
				{
					VoxelValueToNodeValue();
				}
			}

			UpdatePlaneU(planePositions[0]);
			UpdatePlaneV(planePositions[1]);
			UpdatePlaneW(planePositions[2]);
		}
	
		internal override uint DrawSelf(Viewport viewer, byte mask, uint includedMethods, bool alreadyPushed)
		{
			// The box lines are sent before the base class draws.
			if (showBoundingBox == true)
				DrawBoundingBox(viewer);

			return base.DrawSelf(viewer, mask, includedMethods, alreadyPushed);
		}

		internal void SetFlipWinding(bool val)
		{
			PlaneUPolygons.FlipWinding = val;
			PlaneVPolygons.FlipWinding = val;
			PlaneWPolygons.FlipWinding = val;

			// Requests a redraw through the base class notification, not RenderRequested.
			TriggersRenderEvent(this, null);
		}

		internal bool HasPlaneSelection()
		{
			if (interactionPart != PlaneAxis.NoPlane)
				return true;
			
			return false;
		}

		/// <summary>
		/// Resolves which slice was picked and starts a drag only when an action is set and a slice
		/// was hit. Otherwise it returns before snapshotting the offsets and before the base start
		/// runs.
		/// </summary>
		public override void InteractiveStart(Viewport viewer, MouseEventArgs e, uint localPick)
		{
			interactionPart = PlaneAxis.NoPlane;
			startMouse = new System.Drawing.Point(e.X, e.Y);

			int pickIndex = 0;
			int childIndex = 0;

			// Find out which plane we picked
			if (null != GetPickedChildObject((int)localPick, out childIndex, out pickIndex))
			{
				// The pick index within the child display is cast directly to PlaneAxis, so
				// indices 0, 1 and 2 select the U, V and W slices.
				interactionPart = (PlaneAxis)pickIndex;
			}
			else
				interactionPart = PlaneAxis.NoPlane;


			if (currentAction == Action.None || !HasPlaneSelection())
				return;

			// The drag in InteractiveMove is measured from here, so this snapshot must be taken
			// before any move.
			savedPlaneOffsets[0] = planeOffsets[0];
			savedPlaneOffsets[1] = planeOffsets[1];
			savedPlaneOffsets[2] = planeOffsets[2];

			base.InteractiveStart(viewer, e, localPick);
		}
		public override void InteractiveMove(Viewport viewer, MouseEventArgs e)
		{
			if (interactionPart == PlaneAxis.NoPlane)
				return;

			int d = (int) interactionPart;

			currentMouse = new System.Drawing.Point(e.X, e.Y);

			// The point at the base positions of all three slices supplies a window depth. Both
			// mouse points are unprojected at that depth, so the screen drag becomes a distance in
			// the grid's local units.
			Vector3 posIndicator = new Vector3(planeThicknesses[0], planeThicknesses[1], planeThicknesses[2]);

			posIndicator = ToWorldCoordinates(posIndicator);
			Vector3 proVec = GLRender.ProjectToWindow(viewer, posIndicator);
			Vector3 up1    = ToLocalCoordinates(GLRender.ProjectPointWithDepth(viewer, startMouse, proVec.Z));
			Vector3 up2    = ToLocalCoordinates(GLRender.ProjectPointWithDepth(viewer, currentMouse, proVec.Z));
			Vector3 upAll  = up2 - up1;

			// Which direction is the mouse moving in.
			float b = (float)(upAll | planeNormals[d]);
			planeOffsets[d] = (float)upAll.Mag();

			if (b < 0)
				planeOffsets[d] = -planeOffsets[d];

			// The slice position this drag would produce.
			double varying = (planeThicknesses[d] + savedPlaneOffsets[d] + planeOffsets[d]);

			double maxX = uCellCount * cellSizes[0];
			double maxY = vCellCount * cellSizes[1];
			double maxZ = wCellCount * cellSizes[2];

			switch (interactionPart)
			{
				case PlaneAxis.PlaneU2:
					// This prevents the cell from leaving the grid.
					if (varying >= maxX)
						planeOffsets[d] = maxX - planeThicknesses[d] - savedPlaneOffsets[d];

					if (varying <= 0.0)
						planeOffsets[d] = -planeThicknesses[d] - savedPlaneOffsets[d];
					break;
				case PlaneAxis.PlaneV2:
				    if (varying >= maxY)
						planeOffsets[d] = maxY - planeThicknesses[d] - savedPlaneOffsets[d];
					if (varying <= 0.0)
						planeOffsets[d] = - planeThicknesses[d] - savedPlaneOffsets[d];
					break;
				case PlaneAxis.PlaneW2:
					if (varying >= maxZ)
						planeOffsets[d] = maxZ - planeThicknesses[d] - savedPlaneOffsets[d];
					if (varying <= 0.0)
						planeOffsets[d] = -planeThicknesses[d] - savedPlaneOffsets[d];
					break;
			}


			// From here on, planeOffsets holds the total offset from the base position, not only
			// this drag.
			planeOffsets[d] = savedPlaneOffsets[d] + planeOffsets[d];
			planePositions[d] = planeThicknesses[d] + planeOffsets[d];

			// A final floor at 0 in case rounding leaves a small negative position.
			if (planePositions[d] < 0.0)
				planePositions[d] = 0.0;

			// Only the slice being dragged is rebuilt.
			if (interactionPart == PlaneAxis.PlaneU2)
			{
				UpdatePlaneU(planePositions[d]);
			}
			if (interactionPart == PlaneAxis.PlaneV2)
			{
				UpdatePlaneV(planePositions[d]);
			}

			if (interactionPart == PlaneAxis.PlaneW2)
			{
				UpdatePlaneW(planePositions[d]);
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

		/// <summary>
		/// Nothing extra is drawn during a drag, because InteractiveMove rebuilds the slice
		/// geometry directly.
		/// </summary>
		public override void InteractiveDraw(Viewport viewer)
		{
		}
		//#############################################################################
		internal bool IntersectSegmentWithPlane(UInt32 direction, Vector3 from, Vector3 to, out Vector3 intersection)
		//#############################################################################
		//
		// Purpose: To find the point on the cutting plane
		// Input: - direction, which dimension plane will cut
		//        - from, start point of plane
		//        - to, end point of plane
		// Ouput: - the point where the mouse click intersects the box coordinates.
		{ 
			Vector3 thePoint = Vector3.Zero;
			Vector3 normal   = Vector3.Zero;
			intersection     = Vector3.Zero;

			if (direction == 0)
			{
				//direction is U
				thePoint = new Vector3(planePositions[direction],1,1);
				// The normal is built from the two axes that lie in the slice, then normalized.
				normal   = directV & directW;
				normal   = normal.Unit();  
			}
			if (direction == 1)
			{
				//direction is V
				thePoint = new Vector3(1,planePositions[direction],1);
				normal   = directU & directW;
				normal   = normal.Unit();  
			}
			if (direction == 2)
			{
				//direction is W
				thePoint = new Vector3(1,1,planePositions[direction]);
				normal = directU & directV;
				normal = normal.Unit();  
			}
			thePoint = ToWorldCoordinates(thePoint);

			double dd = normal | thePoint;

			// `-` binds tighter than `|`, so the denominator is the normal against the segment
			// direction. A segment parallel to the slice makes it zero. t = 0 gives from and t = 1
			// gives to.
			double t = (dd - (normal | from)) / (normal | to - from);

			Vector3 xi = from + (to - from) * t;

			intersection.X = xi.X; 
			intersection.Y = xi.Y;
			intersection.Z = xi.Z;

			// The hit is converted to local distances so it can be tested against the face
			// extents.
			xi = ToLocalCoordinates(xi);

			if (direction == 0)
			{ 
				// On the U slice the Z lower bound is strict, so a hit with local Z exactly 0 is
				// rejected.
				if ((xi.Y >= 0) && (xi.Y <= vCellCount * cellSizes[1]) && (xi.Z > 0) && (xi.Z <= wCellCount * cellSizes[2]))
					return  true;
			}
			if (direction == 1)
			{ 
				if ((xi.X >= 0) && (xi.X <= uCellCount * cellSizes[0]) && (xi.Z >= 0) && (xi.Z <= wCellCount * cellSizes[2]))
					return  true;
			}

			if (direction == 2)
			{ 
				if ((xi.X >= 0) && (xi.X <= uCellCount * cellSizes[0]) && (xi.Y >= 0) && (xi.Y <= vCellCount * cellSizes[1]))
					return  true;
			}

			return false;
		}

		//#####################################################################################
		public override Vector3 WindowToWorld(Viewport viewer, System.Drawing.Point win, int localPick)
		//#####################################################################################
		//
		// Purpose: compute world coords of the data at the window position
		// Input: win.X, win.Y
		// Output: world coordinates x, y, z
		{
			int countA = PlaneUPolygons.nObject;
			int countB = PlaneVPolygons.nObject;
			int countC = PlaneWPolygons.nObject;

			if (PlaneUPolygons.SkipOperation(Operations.StateText))
				countA = 0;

			if (PlaneVPolygons.SkipOperation(Operations.StateText))
				countB = 0;

			if (PlaneWPolygons.SkipOperation(Operations.StateText))
				countC = 0;

			Matrix4 mat = GetWorldTransform();
			if (localPick < countA)
				return mat.TransformCoordinate(PlaneUPolygons.WindowToWorld(viewer, win, localPick));

			if (localPick >= countA && localPick < countA + countB)
				return mat.TransformCoordinate(PlaneVPolygons.WindowToWorld(viewer, win, localPick - countA));

			if (localPick >= countA + countB && localPick < countA + countB + countC)
				return mat.TransformCoordinate(PlaneWPolygons.WindowToWorld(viewer, win, localPick - countA - countB));

			// Returned when the pick index falls beyond all three slices.
			return Vector3.Zero;
		}

		/// <summary>
		/// Uses the same pick split as WindowToWorld and returns double.MinValue when the index
		/// matches no slice.
		/// </summary>
		internal double GetContourValueAt(int localPick, Vector3 worldPosition)
		{
			int countA = PlaneUPolygons.nObject;
			int countB = PlaneVPolygons.nObject;
			int countC = PlaneWPolygons.nObject;

			if (PlaneUPolygons.SkipOperation(Operations.StateText))
				countA = 0;

			if (PlaneVPolygons.SkipOperation(Operations.StateText))
				countB = 0;

			if (PlaneWPolygons.SkipOperation(Operations.StateText))
				countC = 0;

			if (localPick < countA)
				return PlaneUPolygons.GetContourValue(worldPosition, localPick);
			
			if (localPick >= countA && localPick < countA + countB)
				return PlaneVPolygons.GetContourValue(worldPosition, localPick - countA);
			
			if (localPick >= countA + countB && localPick < countA + countB + countC)
				return PlaneWPolygons.GetContourValue(worldPosition, localPick - countA - countB);
		
			return double.MinValue;
		}

		/// <summary>
		/// Installs an external contour on all three slices and marks it as not owned, so Copy no
		/// longer deep-copies into it. Assigning the current instance again does nothing.
		/// </summary>
		public void SetContour(Contour contour)
		{
			if (contourObject == contour ) return;

			contourObject = contour;

			PlaneUPolygons.Contour = contourObject;
			PlaneWPolygons.Contour = contourObject;
			PlaneVPolygons.Contour = contourObject;

			contourAttached = false;
		}

		public Contour GetContour()
		{
			return contourObject;
		}

		/// <summary>
		/// Always reports false, and assignments are ignored.
		/// </summary>
		public bool ShowContour
		{
			set
			{
			}
			get {return false;}
		}

		internal bool ContourAttached
		{
			get {return contourAttached;}
		}

		/// <summary>
		/// Only stores the flag. While it is true, the geometry setters reject changes.
		/// </summary>
		public bool Auto
		{
			get	{ return autoUpdate; }
			set
			{
				if (autoUpdate == value)
					return;

				autoUpdate = value;
			}
		}



		/// <summary>
		/// A redraw is requested only when the value changes.
		/// </summary>
		public bool ShowBoundingBox
		{
			get { return showBoundingBox; }
			set
			{
				if (showBoundingBox != value)
				{
					showBoundingBox = value;
					TriggersRenderEvent(this,null);
				}
			}
		}

		/// <summary>
		/// A change rebuilds every slice. Turning precise on rebuilds node values only if new cell
		/// values are pending.
		/// </summary>
		public bool Precise
		{
			set
			{
				if (precise == value)
					return;

				precise = value;
				UpdateGeometry();
			}
			get {return precise;}
		}

		/// <summary>
		/// Values outside 0 to uCellCount * cellSizes[0] are ignored. The offset is stored relative
		/// to the base position, so a later drag starts from here. For example, base 0.2 and value
		/// 3 give an offset of 2.8. Only the U slice is rebuilt.
		/// </summary>
		public double PlaneUPosition
		{
			set
			{
				if (value == planePositions[0]) return;

				if (value < 0 || value > uCellCount * cellSizes[0])
					return;

				planeOffsets[0] = value - planeThicknesses[0];
				planePositions[0] = value;

				UpdatePlaneU(value);
				TriggersRenderEvent(this, null);
			}
			get {return planePositions[0];}
		}
		
		/// <summary>
		/// Same rules as PlaneUPosition, applied to the V axis, its count and its cell size.
		/// </summary>
		public double PlaneVPosition
		{
			set
			{
				if (value == planePositions[1]) return;

				if (value < 0 || value > vCellCount * cellSizes[1])
					return;

				planeOffsets[1] = value - planeThicknesses[1];
				planePositions[1] = value;

				UpdatePlaneV(value);
				TriggersRenderEvent(this, null);
			}
			get {return planePositions[1];}
		}

		/// <summary>
		/// Same rules as PlaneUPosition, applied to the W axis, its count and its cell size.
		/// </summary>
		public double PlaneWPosition
		{
			set
			{
				if (value == planePositions[2]) return;
				
				if (value < 0 || value > wCellCount * cellSizes[2])
					return;

				planeOffsets[2] = value - planeThicknesses[2];
				planePositions[2] = value;

				UpdatePlaneW(value);

				TriggersRenderEvent(this, null);
			}
			get {return planePositions[2];}
		}

		/// <summary>
		/// Toggling sets the slice's StateText skip flag. Besides hiding the slice, this removes
		/// its polygons from the pick numbering used by WindowToWorld and GetContourValueAt.
		/// </summary>
		public bool PlaneUOn
		{
			get	{ return planeUEnabled; }
			set
			{
				if (planeUEnabled == value)
					return;

				planeUEnabled = value;
				PlaneUPolygons.SetSkipOperation(Operations.StateText, value == false);
				TriggersRenderEvent(this, null);
			}
		}
		/// <summary>
		/// Same as PlaneUOn for the V slice.
		/// </summary>
		public bool PlaneVOn
		{
			get	{ return planeVEnabled; }
			set
			{
				if (planeVEnabled == value)
					return;

				planeVEnabled = value;
				PlaneVPolygons.SetSkipOperation(Operations.StateText, value == false);
				TriggersRenderEvent(this, null);
			}
		}
		
		/// <summary>
		/// Same as PlaneUOn for the W slice.
		/// </summary>
		public bool PlaneWOn
		{
			get	{ return planeWEnabled; }
			set
			{
				if (planeWEnabled == value)
					return;

				planeWEnabled = value;
				PlaneWPolygons.SetSkipOperation(Operations.StateText, value == false);
				TriggersRenderEvent(this, null);
			}
		}

		/// <summary>
		/// Rejected while Auto is on or below 1. Create then reallocates both value grids,
		/// discarding their values, and resets all slice positions before RenderRequested is
		/// raised.
		/// </summary>
		public int nUCells
		{
			get { return uCellCount; }
			set
			{
				if (autoUpdate)
					return;

				if (value < 1)
					return;

				if (value != uCellCount)
				{
					uCellCount = value;

					Create(origin, directU, uCellCount, directV, vCellCount, directW, wCellCount, cellSizes);

					RaiseRenderEvent();
				}
			}
		}

		/// <summary>
		/// Same rules and effects as nUCells, applied to the V count.
		/// </summary>
		public int nVCells
		{
			get { return vCellCount; }
			set
			{
				if (autoUpdate)
					return;

				if (value < 1)
					return;

				if (value != vCellCount)
				{
					vCellCount = value;

					Create(origin, directU, uCellCount, directV, vCellCount, directW, wCellCount, cellSizes);

					RaiseRenderEvent();
				}
			}
		}

		/// <summary>
		/// Same rules and effects as nUCells, applied to the W count.
		/// </summary>
		public int nWCells
		{
			get { return wCellCount; }
			set
			{
				if (autoUpdate)
					return;

				if (value < 1)
					return;

				if (value != wCellCount)
				{
					wCellCount = value;

					Create(origin, directU, uCellCount, directV, vCellCount, directW, wCellCount, cellSizes);

					RaiseRenderEvent();
				}
			}
		}

		/// <summary>
		/// Needs three positive entries. The comparison is by array reference, so passing the
		/// current array back, even with edited entries, does nothing. A new array is kept by
		/// reference and reallocates the grids through Create.
		/// </summary>
		public double[] CellSize
		{
			get{ return cellSizes; }
			set
			{
				if (autoUpdate)
					return;

				if (value[0] <= 0 || value[1] <= 0 || value[2] <= 0)
					return;

				if (value != cellSizes)
				{
					cellSizes = value;

					Create(origin, directU, uCellCount, directV, vCellCount, directW, wCellCount, cellSizes);

					RaiseRenderEvent();
				}
			}
		}

		/// <summary>
		/// Rejected while Auto is on. A new origin runs Create, which clears the stored values and
		/// resets the slices.
		/// </summary>
		public Vector3 Origin
		{
			get{ return origin; }
			set
			{
				if (autoUpdate)
					return;

				if (value != origin)
				{
					origin = value;

					Create(origin, directU, uCellCount, directV, vCellCount, directW, wCellCount, cellSizes);

					RaiseRenderEvent();
				}
			}
		}

		/// <summary>
		/// Rejects a zero vector, and a direction that matches another axis after normalization.
		/// Create stores the accepted axis at unit length.
		/// </summary>
		public Vector3 DirectU
		{
			get{ return directU; }
			set
			{
				if (autoUpdate)
					return;

				if (value.LengthSq() <= 0)
					return;

				if (value.Unit() == directV.Unit() || value.Unit() == directW.Unit())
					return;

				if (value != directU)
				{
					directU = value;

					Create(origin, directU, uCellCount, directV, vCellCount, directW, wCellCount, cellSizes);

					RaiseRenderEvent();
				}
			}
		}

		/// <summary>
		/// Same checks and effects as DirectU, applied to the V axis.
		/// </summary>
		public Vector3 DirectV
		{
			get{ return directV; }
			set
			{
				if (autoUpdate)
					return;

				if (value.LengthSq() <= 0)
					return;

				if (value.Unit() == directU.Unit() || value.Unit() == directW.Unit())
					return;

				if (value != directV)
				{
					directV = value;

					Create(origin, directU, uCellCount, directV, vCellCount, directW, wCellCount, cellSizes);

					RaiseRenderEvent();
				}
			}
		}

		/// <summary>
		/// Same checks and effects as DirectU, applied to the W axis.
		/// </summary>
		public Vector3 DirectW
		{
			get{ return directW; }
			set
			{
				if (autoUpdate)
					return;

				if (value.LengthSq() <= 0)
					return;

				if (value.Unit() == directV.Unit() || value.Unit() == directU.Unit())
					return;

				if (value != directW)
				{
					directW = value;

					Create(origin, directU, uCellCount, directV, vCellCount, directW, wCellCount, cellSizes);

					RaiseRenderEvent();
				}
			}
		}

		public Contour Contour
		{
			get { return contourObject; }
			set
			{
				SetContour(value);
			}
		}


		/// <summary>
		/// Assigned as given, with no size check and no change to the stale flag. The precise slice
		/// builders expect count + 1 entries on each axis.
		/// </summary>
		public double[,,] NodeValues
		{
			set
			{
				nodeValueGrid = value;
			}
			get { return nodeValueGrid; }
		}

		/// <summary>
		/// Marks node values as stale, so the next UpdateGeometry in precise mode derives them from
		/// these cells. The slices themselves are not rebuilt here.
		/// </summary>
		public double[,,] Values
		{
			set
			{
				voxelValueGrid = value;
				nodeValuesStale = true;
			}
			get { return voxelValueGrid; }
		}

		/// <summary>
		/// There is one more node than cells along each axis.
		/// </summary>
		public int nUNodes { get { return uCellCount + 1; } }
		public int nVNodes { get { return vCellCount + 1; } }
		public int nWNodes { get { return wCellCount + 1; } }

		/// <summary>
		/// Must be something other than None for InteractiveStart to begin a drag.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Action ActionType
		{
			get { return currentAction;  }
			set { currentAction = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public DisplayPolygonsWithContour PlaneU
		{
			get {return PlaneUPolygons;}
		}
		
		[System.ComponentModel.Browsable(false)]
		public DisplayPolygonsWithContour PlaneV
		{
			get {return PlaneVPolygons;}
		}
		
		[System.ComponentModel.Browsable(false)]
		public DisplayPolygonsWithContour PlaneW
		{
			get {return PlaneWPolygons;}
		}

		/// <summary>
		/// The new attribute is assigned to all three slices, keeping them styled alike.
		/// </summary>
		public PolygonAttribute PolygonAttribute
		{
			get { return polygonStyle;  }
			set
			{
				polygonStyle = value;
				PlaneUPolygons.PolygonAttribute	= polygonStyle;
				PlaneVPolygons.PolygonAttribute	= polygonStyle;
				PlaneWPolygons.PolygonAttribute	= polygonStyle;
			}
		}
		#endregion 
	}
}
