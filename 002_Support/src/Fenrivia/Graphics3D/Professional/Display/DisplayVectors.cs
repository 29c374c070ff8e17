using Fenrivia.Graphics3D.Base;
using Graphics3D.OpenGL;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// Displays one or more vectors with given directions.
	/// </summary>
	public partial class DisplayVectors : DisplayEntity
	{
		internal const uint ZeroIndex = 0;
		internal const double DegreesToRadians = Math.PI / 180.0;

		internal ColorTable ColorTableObject = new ColorTable();

		/// <summary>
		/// Base of the vector, where it starts drawing from.
		/// </summary>
		internal DisplayBaseLines Lines = new DisplayBaseLines();

		/// <summary>
		/// Head of the vector, where it meets the point.
		/// </summary>
		internal DisplayBasePoints Points = new DisplayBasePoints();

		/// <summary>
		/// Values of the vectors at various points.
		/// </summary>
		internal DArray<Vector3f> VectorValues = new DArray<Vector3f>();

		/// <summary>
		/// When there are more than  one vector on the same point, and we need
		/// to know in which direction, this field gives us the direction. True
		/// if this vector is the first on the point.
		/// </summary>
		internal DArray<bool> Reversed = new DArray<bool>();

		/// <summary>
		/// Color of each of the base.
		/// </summary>
		internal DArray<Color> VectorColors = new DArray<Color>();
		internal bool IsTableColored = false;
		internal bool ArrowsUpToDate = false;
		internal bool ColorsUpToDate;
		internal byte ColorLevel;
		internal bool PointToBaseEnabled;
		internal bool ArrowHeadVisible;
		internal bool ReverseFlag = true;
		internal Size ArrowSizeValue;
		internal bool StoreReverse;
		internal bool LegacyFlag;
		private uint arrowList;
		private bool arrowListValid;
		private int arrowBodySize;
		private int arrowQuality;

		internal static int WaitCursorPlainLimit = 10000;
		internal static int WaitCursorArrowLimit = 6200;

        /// <summary>
        /// Initializes a new instance of DisplayVectors
        /// </summary>
        public DisplayVectors () : base ()
        {
            this.LegacyFlag = true;
            this.ArrowsUpToDate = false;
            this.ColorsUpToDate = true;
            this.ReverseFlag = true;
            this.StoreReverse = true;
            this.Points.PropertyValueChanged += new EventHandler(HandleAttributeChanged);
            this.Lines.PropertyValueChanged += new EventHandler (HandleAttributeChanged);
            this.ColorTableObject.PropertyValueChanged += new EventHandler (HandleAttributeChanged);
            this.ColorLevel = 255;
            this.PointToBaseEnabled = false;
            this.ArrowHeadVisible = false;
            this.ArrowSizeValue = new Size (10, 3);
            this.Points.PointAttribute.Size = 3;
            this.Lines.LineAttribute.Width = 1;
            this.arrowList = 0;
            this.arrowListValid = false;
            this.arrowBodySize = 1;
            this.arrowQuality = 8;
        }

		/// <summary>
		/// Initializes the DisplayEntity for the given Viewport.  Typically
		/// this function is called only once for each DisplayEntity-Viewport
		/// combination.
		/// </summary>
		/// <param name="viewer">The Viewport for which the DisplayEntity will
		/// be initialized.</param>
		public override void Initialize (Viewport viewer)
		{
			this.Lines.Initialize (viewer);
			this.Points.Initialize (viewer);
			base.Initialize (viewer);
		}

		internal override void InitializeTree (Viewport viewer)
		{
			this.Points.InitializeTree (viewer);
			this.Lines.InitializeTree (viewer);
			base.InitializeTree (viewer);
			// Display lists belong to the GL context being reinitialised, so the old list is
			// deleted and the handle reset to force a rebuild on the next draw.
			if (this.arrowList > 0)
			{
                GLRender.DeleteDisplayList(this.arrowList);
			}
            this.arrowList = 0;
            this.arrowListValid = false;
		}

		/// <summary>
		/// Removes all DisplayPoints from this instance of DisplayVectors.
		/// </summary>
		public override void Clear ()
		{
			this.Points.Clear ();
			this.Lines.Clear ();
			this.VectorValues.Clear ();
			this.Reversed.Clear ();
			base.Clear ();
			this.ArrowsUpToDate = false;
            this.ColorsUpToDate = true;
			this.VectorColors.Clear ();
		}

		/// <summary>
		/// Returns the axis-aligned 3D box within which DisplayPoints are
		/// contained in world coordinates.
		/// </summary>
		/// <returns>The 3D bounding cube containing all DisplayPoints within
		/// this DisplayEntity instance.</returns>
		public override Cube GetBoundingBox ()
		{
			return this.Points.GetBoundingBox ();
		}

		internal override void TranslateChildren (Vector3 offset)
		{
			base.TranslateChildren(offset);
			this.Points.TranslateChildren(offset);
		}

		/// <summary>
		/// Adds a vector on the given point with given direction.
		/// </summary>
		/// <param name="pos">The location of the point on which the vector
		/// should be drawn.</param>
		/// <param name="val">The direction of the vector with unity length
		/// should be drawn.</param>
		/// <param name="color">The color of the vector.</param>
		public void AddVector (Vector3 pos, Vector3 val, Color color, bool reverse)
		{
			// Points, VectorValues and VectorColors grow together. Reversed grows only while
			// StoreReverse is true, so it can be shorter than the others.
			this.Points.AddPoint (pos);
			this.VectorValues.Add(val.ToFloat());
			this.VectorColors.Add(color);
			if (this.StoreReverse)
			{
				this.Reversed.Add (reverse);
			}
		}

		/// <summary>
		/// Adds a vector on the given point with given direction and color.
		/// </summary>
		/// <param name="pos">The location of the point on which the vector
		/// should be drawn.</param>
		/// <param name="val">The direction of the vector with unity length
		/// should be drawn.</param>
		/// <param name="color">The color of the vector.</param>
		public void AddVector (Vector3 pos, Vector3 val, Color color)
		{
			this.AddVector (
				pos,
				val,
				color,
				false);
		}

		/// <summary>
		/// Adds a vector on the given point with given direction.
		/// </summary>
		/// <param name="pos">The location of the point on which the vector
		/// should be drawn.</param>
		/// <param name="val">The direction of the vector with unity length
		/// should be drawn.</param>
		public void AddVector (Vector3 pos, Vector3 val)
		{
			this.AddVector (pos, val, Color.Black, false);
		}

		/// <summary>
		/// Adds a vector in space with given top and base.
		/// </summary>
		/// <param name="pos">The location of the tail of the vector.</param>
		/// <param name="val">The direction of the vector with unity length
		/// should be drawn.</param>
		public void AddVector (Vector3 pos, Vector3 val, bool reverse)
		{
			this.AddVector (pos, val, Color.Black, reverse);
		}

		/// <summary>
		/// Called when a field of this instance changed, usually when one of
		/// the properties changed.
		/// </summary>
		/// <param name="sender">The object that sends out the event.</param>
		/// <param name="e">Contains data about the event.  Can usually be
		/// discarded.</param>
		internal void HandleAttributeChanged (object sender, EventArgs e)
		{
			this.ColorsUpToDate = false;
			this.TriggersRenderEvent (sender, e);
		}

		internal void HandleGeometryChanged (object sender, EventArgs e)
		{
			this.ArrowsUpToDate = false;
			this.ColorsUpToDate = false;
			this.TriggersRenderEvent (sender, e);
		}

		internal void ApplyColorLevel (byte alpha)
		{
			this.ColorLevel = alpha;
			Color lineColor = this.Lines.LineAttribute.Color;
			Color pointColor = this.Points.PointAttribute.Color;
			this.Lines.ClearColors ();
			this.Points.ClearColors ();
			// When IsTableColored is true no per-vertex colors are added at all, leaving coloring
			// to the color table that TableColorsEnabled enables on both children.
			for (int index = 0; index < this.Points.nObject; index++)
			{
				if (!this.IsTableColored)
				{
					// VectorColors is indexed in parallel with Points, one entry per AddVector
					// call, so both lists must keep equal length.
					pointColor = lineColor = this.VectorColors.Array[index];
					// Each vector has two line vertices and one point.
					this.Lines.AddColors (lineColor, alpha, 2);
					this.Points.AddColors (pointColor, alpha, 1);
				}
			}
			// The current alpha is recorded in ColorLevel here, so DrawSelf only recolors when the
			// alpha changes or an attribute changes.
			this.ColorsUpToDate = true;
		}

		internal float GetVectorLength (int index)
		{
			return this.VectorValues.Array[index].Mag ();
		}

		internal uint DrawArrowHeads (Viewport viewer, byte alpha, uint pickName, bool picked, bool setColor)
		{
			// Head length and radius are fractions of the unit arrow, taken from ArrowSize height
			// and width. With the default size (10, 3), headLength = 3 / (1 + sqrt 5) ≈ 0.927 and
			// headRadius = 10 / (2 sqrt 3) ≈ 2.887.
			double headLength = ArrowSize.Height / (1.0 + Math.Sqrt (5.0));
			double headRadius = ArrowSize.Width / (2.0 * Math.Sqrt(3.0));
			// ArrowBodySize is a percent, so the default of 1 gives a body radius of 0.01.
			double bodyRadius = ArrowBodySize / 100.0;
			double bodyLength = 1.0 - headLength;
			// When the body is thinner than the head, the cylinder is lengthened so that it
			// reaches into the cone up to where the cone narrows to the body radius. With the
			// defaults, bodyLength = 1 - 0.927 * 0.01 / 2.887 ≈ 0.997, which leaves no gap at the
			// joint.
			if (bodyRadius < headRadius)
			{
                bodyLength = 1.0 - headLength * bodyRadius / headRadius;
			}
			// The arrow geometry is compiled once into a unit-length display list along +Z. It is
			// rebuilt only after ArrowSize, ArrowBodySize or ArrowQuality clear arrowListValid, or
			// after InitializeTree resets the list.
			if (!this.arrowListValid)
			{
				if (this.arrowList > 0)
				{
                    GLRender.DeleteDisplayList(this.arrowList);
				}
                this.arrowList = GLRender.CreateDisplayList();
                GLRender.BeginDisplayList(this.arrowList, false);
                IntPtr quadric = GLRender.CreateQuadric();
                GLRender.DrawCylinder(quadric, bodyRadius, bodyRadius, bodyLength, this.ArrowQuality, 1);
				// The translation is recorded inside the list, so the cone always starts at 1 -
				// headLength along the arrow axis.
				GLRender.TranslateBy (
					new Vector3 (0.0, 0.0, 1.0 - headLength));
				GLRender.DrawCylinder (quadric, headRadius, 0.0, headLength, this.ArrowQuality, 1);
				GLRender.DeleteQuadric (quadric);
                GLRender.EndDisplayList();
                this.arrowListValid = true;
			}
			// Each arrow's transform is pushed and popped around the list call, so the model
			// matrix is the one being modified.
			GLRender.SetMatrixMode (GLRender.MatrixModeKind.ModelMatrix);
			GLRender.SetCapabilityEnabled (GLRender.Capability.Lighting, true);
			// Lines stores two vertices per vector, start then end, so this loop steps through
			// them in pairs.
			for (int i = 0; i < this.Lines.VertexCount; i += 2)
			{
				Vector3f startFloat = this.Lines.GetVertexFloat (i);
				Vector3 start = startFloat.ToDouble ();
				Vector3 end = this.Lines.GetVertexFloat (i + 1).ToDouble ();
				Vector3 delta = end - start;
				double length = delta.Mag ();
				// A zero-length vector gives length 0, and this division then yields a non-finite
				// direction.
				Vector3 direction = delta / length;
				// The cross product of +Z and the direction is the rotation axis, and the dot
				// product through Acos gives the angle in degrees. For a direction along -Z or +Z
				// the axis is zero.
				Vector3 axis = new Vector3 (0.0, 0.0, 1.0) & direction;
				if (axis.Mag () == 0.0)
				{
					axis = new Vector3 (1.0, 0.0, 0.0);
				}
				double angle = Math.Acos (new Vector3 (0.0, 0.0, 1.0) | direction) / DegreesToRadians;
				GLRender.PushMatrixState ();
				GLRender.TranslateBy (start);
				GLRender.RotateAround (angle, axis);
				// Scaling is uniform, so the thickness and the head grow with the vector length
				// along with the body.
				GLRender.ScaleBy (new Vector3 (length, length, length));
                if (setColor)
				{
					// In pick mode every arrow gets its own packed color ID, and the counter
					// advances per arrow so the next entity continues after it.
					if (pickName > 0)
					{
                        GLRender.SetColorPacked(pickName);
						pickName += 1;
					}
					else if (picked)
					{
                        GLRender.SetColorWithAlpha(viewer.Container.PickedIndicator, viewer.Container.PickedIndicator.A);
					}
					else
					{
                        GLRender.SetColor(this.Lines.GetRgba (i));
                    }
                }
                GLRender.CallDisplayList(this.arrowList);
                GLRender.PopMatrixState();
			}
			return pickName;
		}

		internal override uint DrawSelf (Viewport viewer, byte alpha, uint pickName, bool picked)
		{
			uint next = base.DrawSelf (viewer, alpha, pickName, picked);
			if (this.Points.nObject == 0)
			{
				return next;
			}
			// The cursor is saved before it may be switched to the wait cursor, and it is restored
			// after drawing. Arrows take more work than plain lines, so they reach their threshold
			// at a smaller count.
			Cursor cursor = viewer.Container.Cursor;
			if (this.ShowArrowHead && ((this.Points.nObject > DisplayVectors.WaitCursorArrowLimit))
				|| (!this.ShowArrowHead && (this.Points.nObject > DisplayVectors.WaitCursorPlainLimit)))
			{
				viewer.Container.Cursor = Cursors.WaitCursor;
			}
			// Arrows are rebuilt before colors are applied, because the color pass walks the
			// current point set.
			if (!this.ArrowsUpToDate)
			{
				this.UpdateArrows (viewer);
			}
			if (alpha != this.ColorLevel)
			{
				this.ColorsUpToDate = false;
			}
			if (!this.ColorsUpToDate)
			{
				this.ApplyColorLevel (alpha);
			}
			this.Points.Draw (viewer, alpha, next, picked, true);
			// Sketch mode always falls back to plain lines, even when ShowArrowHead is true.
			if (this.ShowArrowHead && !viewer.UseSketchMode)
			{
				next = this.DrawArrowHeads (viewer, alpha, next, picked, true);
			}
			else
			{
				next = this.Lines.DrawSelf (viewer, alpha, next, picked);
			}
			viewer.Container.Cursor = cursor;
			return next;
		}

		internal override uint DrawPickable (Viewport viewer, uint pickName)
		{
			pickName = base.DrawPickable (viewer, pickName);
			if (this.Points.nObject == 0)
			{
				return pickName;
			}
			// The point, arrow and line pick IDs start at fixed bases of 1000, 2000 and 3000. The
			// returned pickName does not advance past them.
			this.Points.DrawPickable (viewer, 1000U);
			if (this.ShowArrowHead && !viewer.UseSketchMode)
			{
				this.DrawArrowHeads (viewer, byte.MaxValue, 3000U, false, true);
			}
			else
			{
				this.Lines.DrawPickable (viewer, 2000U);
			}
			return pickName;
		}

		internal Vector3 GetScaledVector (int index)
		{
			return this.GetVectorValue (index) * 1.0;
		}

		internal Vector3 GetVectorValue (int index)
		{
			return this.VectorValues.Array[index].ToDouble ();
		}

		/// <summary>
		/// Converts from window system to world coordinates, as if the user is
		/// picking at the window coordinates given by <c>win</c>.
		/// </summary>
		/// <param name="viewer">The Viewer within which we get the world
		/// coordinates.</param>
		/// <param name="win">The window coordinates to convert to world
		/// coordinates.</param>
		/// <param name="localPick">The pick result on the Entity.</param>
		/// <returns>The world coordinates of the given window coordinates.
		/// </returns>
		public override Vector3 WindowToWorld (Viewport viewer, Point win, int localPick)
		{
			// Any index outside the point range, including a negative one, returns
			// Vector3.NotValid.
			if (localPick >= 0 && (localPick < this.Points.nObject))
			{
				Vector3 vertex = this.Points.GetVertexFloat(localPick).ToDouble();
				return GetWorldTransform().TransformCoordinate(vertex);
			}
			return Vector3.NotValid;
		}

		/// <summary>
		/// Gathers all the defined vertices in one ordered set.
		/// </summary>
		internal override Vector3[] GetGeometryPoints ()
		{
			Vector3[] first = this.Lines.GetGeometryPoints ();
			Vector3[] second = this.Points.GetGeometryPoints ();
			// Line vertices come first, followed by the point vertices, in this order.
			Vector3[] result = new Vector3[first.Length + second.Length];
			System.Array.Copy (first, result, first.Length);
			System.Array.Copy (second, 0, result, first.Length, second.Length);
			return result;
		}

		/// <summary>
		/// Gets or sets a value indicating whether arrow head should be drawn.
		/// </summary>
		public bool ShowArrowHead
		{
			get
			{
				return this.ArrowHeadVisible;
			}
			set
			{
				if (this.ArrowHeadVisible == value)
				{
					return;
				}
				this.ArrowHeadVisible = value;
				this.OnPropertyValueChanged (this, null);
			}
		}

		/// <summary>
		/// Gets or sets the arrow size.  arrow size is not shown
		/// if ShowArrowHead is false.
		/// </summary>
		public Size ArrowSize
		{
			get
			{
				return this.ArrowSizeValue;
			}
			set
			{
				if (this.ArrowSizeValue == value)
				{
					return;
				}
				this.ArrowSizeValue = value;
				// Changing the size invalidates the compiled arrow list, which is rebuilt on the
				// next arrow draw.
				this.arrowListValid = false;
				this.OnPropertyValueChanged (this, null);
			}
		}

		/// <summary>
		/// Gets or sets the percent size that the body of the arrow should
		/// occupy.
		/// </summary>
		public int ArrowBodySize
		{
			get
			{
				return this.arrowBodySize;
			}
			set
			{
				if (this.arrowBodySize == value)
				{
					return;
				}
				this.arrowBodySize = value;
				this.arrowListValid = false;
				this.OnPropertyValueChanged (this, null);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the points are tails of the
		/// vector or its heads.
		/// </summary>
		public bool PointToBase
		{
			get
			{
				return this.PointToBaseEnabled;
			}
			set
			{
				if (this.PointToBaseEnabled == value)
				{
					return;
				}
				this.PointToBaseEnabled = value;
				// Moving the points between tail and head changes the geometry, so both the arrows
				// and the colors must be rebuilt.
				this.HandleGeometryChanged (this, null);
			}
		}

		/// <summary>
		/// Gets or sets the number of edges used to quantize an arrow head.
		/// </summary>
		public int ArrowQuality
		{
			get
			{
				return this.arrowQuality;
			}
			set
			{
				if (arrowQuality == value)
				{
					return;
				}
				arrowQuality = value;
				this.arrowListValid = false;
				this.OnPropertyValueChanged (this, null);
			}
		}

		/// <summary>
		/// Specifies whether color of the base points should be used to draw
		/// the vectors.  Otherwise a color printed along with the vector's
		/// value will be used.
		/// </summary>
		internal bool TableColorsEnabled
		{
			get
			{
				return this.IsTableColored;
			}
			set
			{
				this.IsTableColored = value;
				this.Lines.LineAttribute.UseColorTable = value;
				this.Points.PointAttribute.UseColorTable = value;
			}
		}

		/// <summary>
		/// Specifies whether values should be printed along with vectors'
		/// tails, if this is a GraphData.
		/// </summary>
		internal bool ReverseMode
		{
			get
			{
				return this.ReverseFlag;
			}
			set
			{
				this.ReverseFlag = value;
			}
		}

		/// <summary>
		/// Gets a reference to the ColorTable.
		/// </summary>
		public ColorTable CTable
		{
			get
			{
				return this.ColorTableObject;
			}
		}

		/// <summary>
		/// A reference to the LineAttribute.
		/// </summary>
		public LineAttribute LineAttribute
		{
			get
			{
				return this.Lines.LineAttribute;
			}
		}

		/// <summary>
		/// A reference to the PointAttribute.
		/// </summary>
		public PointAttribute PointAttribute
		{
			get
			{
				return this.Points.PointAttribute;
			}
		}

		/// <summary>
		/// Return the number of DisplayPoints stored in this DisplayPoints.
		/// </summary>
		public override int nObject
		{
			get
			{
				return this.Points.nObject;
			}
		}

        /// <summary>
        /// Get or sets whether the contour should be drawn
        /// </summary>
        public bool ShowContour
        {
            // Contours are not supported, so this property always reads false and ignores
            // assignments.
            get { return false; }

            set { }
        }
    }
}
