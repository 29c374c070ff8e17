/*
 * Draws a set of oriented disks on top of the inherited color-table point set, each with a center,
 * a radius and a dip/dip-direction pair. AddDisk appends per-disk data by the same index the base
 * uses for positions. ApplyColors fills per-disk colors from either the contour values or the
 * color table. Render then draws every disk from one shared OpenGL circle display list, unless a
 * timing estimate taken during the pass switches the object to the inherited point drawing.
 * WindowToWorld turns a picked disk and a screen point into a world point on that disk's plane.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using System.ComponentModel;
using Graphics3D.OpenGL;
using Fenrivia.Graphics3D.Professional.UIControl.PropertyGrid;
using Fenrivia.Graphics3D.Professional.OpenGL;
using Fenrivia.Graphics3D.Professional.UIControl;
using Fenrivia.Graphics3D.Professional.UIControl.TreeAttribute;

namespace Fenrivia.Graphics3D.Professional.Display
{
	public class DisplayDisks : DisplayPointsWithColorTable
	{
		/// <summary>
		/// Per-disk radius stored as float; Render and RenderNames read it by the same index as the
		/// inherited positions.
		/// </summary>
		internal DArray<float> diskRadii;
		/// <summary>
		/// X holds the dip and Y the dip direction, passed straight to DrawAxisMarker and to
		/// Orientation3.GetNormFromDipDD.
		/// </summary>
		internal DArray<Vector2f> diskOrientations;
		/// <summary>
		/// Filled only while useContourValues is true, so it can hold fewer entries than there are
		/// disks; ApplyColors paints the extra disks black.
		/// </summary>
		internal DArray<float> diskValues;
		internal Contour contour;
		
		/// <summary>
		/// Drawing mode: 0 draws disks, 2 hands drawing to the base class, and 1 does so only while
		/// the viewport is in sketch mode. Render sets it to 2 by itself after a slow estimate, and
		/// nothing here sets it back.
		/// </summary>
		internal int contourPhase;
		internal int displayListType;
		/// <summary>
		/// Limit, in seconds, on the estimated time of one full disk pass before Render switches to
		/// point drawing.
		/// </summary>
		internal double renderTimeLimit;
		internal bool showContour;

		/// <summary>
		/// False marks displayList as stale, so the next Render or RenderNames deletes it and
		/// builds a new one.
		/// </summary>
		internal bool listCompiled;
		internal uint displayList;
		internal bool outlineEnabled;
		internal bool useContourValues;

		public DisplayDisks(bool useAliasColor) : base(useAliasColor)
		{
			contour = new Contour();
			colorTable = ColorTable;
			// A contour change only sets the dirty flag; the colors are rebuilt on the next
			// Render.
			contour.PropertyValueChanged += new EventHandler(OnContourChanged);

			contourPhase = 0;
			displayListType = GLRender.QUADRIC_LIST;
			renderTimeLimit = 3.0;
			showContour = false;

			outlineEnabled = false;
			listCompiled = false;
			displayList = 0;

			useContourValues = false;					

			diskRadii = new DArray<float>();
			diskValues = new DArray<float>();

			diskOrientations = new DArray<Vector2f>();
		}

		internal void OnContourChanged(object sender , EventArgs e)
		{
			InvalidateColors();
		}

		/// <summary>
		/// Frees the shared circle list and clears listCompiled, so the next Render or RenderNames
		/// creates it again.
		/// </summary>
		internal override void RefreshDisplayList(Viewport viewer)
		{
			base.RefreshDisplayList(viewer);
			if (displayList > 0)
			{
				GLRender.DeleteDisplayList(displayList);
			}
			displayList = 0;
			listCompiled = false;
		}

		public override void Clear()
		{
			base.Clear();
			this.diskRadii.Clear();
			this.diskValues.Clear();
			this.contour.Clear();
			this.diskOrientations.Clear();
		}

		/// <summary>
		/// b is the alpha level, c the running pick index (0 for normal drawing) and d whether
		/// picking is on. When c starts above 0, the returned value is c advanced by one per drawn
		/// disk.
		/// </summary>
		internal override uint Render(Viewport a , byte b , uint c , bool d)
		{
			if(GetObjectCount() == 0)
			{
				return c;
			}
			// A new alpha level forces ApplyColors, so the stored colors carry that alpha.
			if(currentLevel != b)
			{
				_isChange = true;
			}
			if(_isChange)
			{
				ApplyColors(b);
			}

			// Fallback path: the base class draws the positions using the colors just applied.
			if ((contourPhase == 1 && a.UseSketchMode) || contourPhase == 2)
			{
				c = base.Render(a , b , c , d);
				return c;
			}

			// A list marked stale by RefreshDisplayList is dropped here before one is created
			// again.
			if (!listCompiled && displayList > 0)
			{
				GLRender.DeleteDisplayList(displayList);
				displayList = 0;
			}
			if(displayList == 0)
			{
				displayList = GLRender.CreateCircleList(displayListType);
			}
			listCompiled = true;

			GLRender.SetPolygonMode(GLRender.PolygonFace.GL_FRONT_AND_BACK , GLRender.PolygonFillMode.GL_FILL);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_DEPTH_TEST , true);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_POLYGON_OFFSET_FILL , true);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_TEXTURE_2D , false);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_BLEND , false);
			// Shading and two-sided lighting are set only for normal drawing, where c is 0; during
			// index drawing this state is left as it is.
			if (c == 0)
			{
				GLRender.SetShadeModel(outlineEnabled);
				GLRender.SetTwoSidedLighting(true);
				GLRender.SetCapabilityEnabled(GLRender.Capability.GL_POLYGON_OFFSET_FILL , false);
			}

			// Timing checks run at disks 1, 2, 4, 8 and so on, because pick doubles after each
			// check, so only a few clock reads happen per pass.
			int pick = 1;
			int time = System.Environment.TickCount;

			Cursor cc = a.Container.Cursor;
			a.Container.Cursor = Cursors.Arrow;
			for (int i = 0; i < GetObjectCount(); i ++)
			{
				if (i == pick)
				{
					int pt = System.Environment.TickCount - time;
					// Extrapolates the elapsed milliseconds to all disks, in seconds. For example,
					// 10 ms after 4 of 10000 disks gives 10 * 2500 / 1000 = 25 s, above the
					// default 3 s limit.
					double esti = pt * (GetObjectCount() / (double)pick) / 1000.0;
					// Only at phase 0 in normal drawing: the object switches to point drawing and
					// asks the container to repaint, so the next Render takes the fallback branch.
					if (esti > renderTimeLimit && contourPhase == 0 &&  c == 0)
					{
						contourPhase = 2;
						a.Container.Invalidate();
						return c;
					}
					// An estimate above 0.2 s shows the wait cursor for the rest of the pass.
					if (esti > 0.2)
					{
						a.Container.Cursor = Cursors.WaitCursor;
					}
					pick *= 2;
				}
				c = RenderDisk(a , _position.Array[i].ToDouble() , _glColor.Array[i] , diskRadii.Array[i] , diskOrientations.Array[i].X , diskOrientations.Array[i].Y , c , d);
			}
			a.Container.Cursor = cc;
			return c;
		}

		/// <summary>
		/// Unlike the base version, this always rebuilds without checking the dirty flag, and it
		/// uses contour colors when showContour is on.
		/// </summary>
		internal override void ApplyColors(byte alpha)
		{
			currentLevel = alpha;

			AllocateColorArrays();

			if(showContour)
			{
				int fcount = diskValues.Count;
				for(int i = 0 ; i < GetObjectCount() ; i ++)
				{
					int num = GetObjectSize(i);
					Color color;
					// Disks added while useContourValues was false have no value and are shown
					// black.
					if(i >= fcount)
					{
						color = Color.Black;
					}
					else
					{
						color = contour.GetColor(diskValues.Array[i]);
					}			
					WriteColor(color , alpha , num);
				}
			}
			else
			{
				for (int i = 0 ; i < GetObjectCount() ; i ++)
				{
					int num = GetObjectSize(i);
					int index = colorIndices.Array[i];
					Color color = colorTable.FindOrCreateColor( index );
					WriteColor(color , alpha , num );
				}
			}
			_isChange = false;
		}

		/// <summary>
		/// Chooses the color by mode: the pick highlight color when picking with no index, the
		/// packed index when index is above 0 (then advanced so the next disk gets its own), and
		/// otherwise the disk's own color. It then draws the shared circle list at pos with radius
		/// rad and orientation dip/dd.
		/// </summary>
		internal virtual uint RenderDisk(Viewport wrap , Vector3 pos , RGBA color , double rad , double dip , double dd , uint index , bool picking)
		{
			if (picking && index == 0)
			{
				GLRender.SetColorWithAlpha(wrap.Container.PickedIndicator , wrap.Container.PickedIndicator.A);
			}
			else if (index > 0)
			{
				GLRender.SetColorPacked(index);
				++index;
			}
			else
			{
				GLRender.SetColor(color);
			}
			GLRender.DrawAxisMarker(pos , rad , dip , dd , displayList);
			return index;
		}

		/// <summary>
		/// Draws the whole object with one packed index color, so every disk answers to the same
		/// pick name, and returns index plus one.
		/// </summary>
		internal override uint RenderNames(Viewport wrap , uint index)
		{
			if (index > 0)
			{
				GLRender.SetColorPacked(index);
			}
			++index;

			if (!listCompiled && displayList > 0)
			{
				GLRender.DeleteDisplayList(displayList);
				displayList = 0;
			}
			if(displayList == 0)
			{
				displayList = GLRender.CreateCircleList(displayListType);
			}
			listCompiled = true;

			GLRender.SetPolygonMode(GLRender.PolygonFace.GL_FRONT_AND_BACK , GLRender.PolygonFillMode.GL_FILL);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_DEPTH_TEST , true);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_POLYGON_OFFSET_FILL , true);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_TEXTURE_2D , false);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_BLEND , false);
			if (index == 0)
			{
				GLRender.SetShadeModel(outlineEnabled);
				GLRender.SetTwoSidedLighting(true);
				GLRender.SetCapabilityEnabled(GLRender.Capability.GL_POLYGON_OFFSET_FILL , false);
			}

			for (int i = 0; i < GetObjectCount() ; i ++ )
			{
				GLRender.DrawAxisMarker(_position.Array[i].ToDouble() , diskRadii.Array[i] , diskOrientations.Array[i].X , diskOrientations.Array[i].Y , displayList);
			}
			return index;
		}
		/// <summary>
		/// Stores dip and dip direction as given. The value is stored and widens the contour range
		/// only when UseValue is on. The bounding box grows to a cube of half-side rad around the
		/// center, which encloses the disk in any orientation.
		/// </summary>
		public virtual void AddDisk(Vector3 cent , double rad , double dip  , double dd , int index , double value)
		{
			_isChange = true;
			diskRadii.Add( (float)rad);
			diskOrientations.Add(new Vector2f((float)dip , (float)dd));
			if(useContourValues)
			{
				diskValues.Add((float)value);
				contour.UpdateRange(value);
			}
			AddPoint(cent , index);


			Vector3 deltaRad = new Vector3(rad , rad , rad);			
			
			_boundingBox.ResizeToInclude(cent - deltaRad);
			_boundingBox.ResizeToInclude(cent + deltaRad);
		}
		/// <summary>
		/// Same as the other AddDisk, but dip and dip direction are derived from a normal vector
		/// through Orientation3.
		/// </summary>
		public virtual void AddDisk(Vector3 cent , double rad , Vector3 normal , int index , double value)
		{
			Orientation3 norm = new Orientation3(normal);
			_isChange = true;
			diskRadii.Add( (float)rad);
			diskOrientations.Add(new Vector2f((float)norm.Dip , (float)norm.DD));
			if(useContourValues)
			{
				diskValues.Add((float)value);
				contour.UpdateRange(value);
			}
			AddPoint(cent , index);


			Vector3 deltaRad = new Vector3(rad , rad , rad);			
			
			_boundingBox.ResizeToInclude(cent - deltaRad);
			_boundingBox.ResizeToInclude(cent + deltaRad);
		}

		internal Vector3 GetCenter(int index)
		{
			return _position.Array[index].ToDouble();
		}
		internal double GetRadius(int index)
		{
			return diskRadii.Array[index];
		}
		internal double GetContourValue(int index)
		{
			return diskValues.Array[index];
		}
		internal double GetDip(int index)
		{
			return diskOrientations.Array[index].X;
		}
		internal double GetDipDirection(int index)
		{
			return diskOrientations.Array[index].Y;
		}

		internal Vector3 GetNormal(int index)
		{
			return Orientation3.GetNormFromDipDD(diskOrientations.Array[index].X , diskOrientations.Array[index].Y);
		}

		/// <summary>
		/// Returns Vector3.NotValid for an index outside the disk list.
		/// </summary>
		public override Vector3 WindowToWorld(Viewport viewer , Point win , int localPick)
		{
			Vector3 _world = Vector3.NotValid;
			if (localPick < 0)
			{
				return _world;
			}
			else if (localPick >= GetObjectCount())
			{
				return _world;
			}
			
			Matrix4 M = World;

			Vector3 center = M.TransformCoordinate(this.GetCenter(localPick));
			// The normal is transformed like a point, then the transformed origin is subtracted,
			// so the World translation drops out before normalizing.
			Vector3 normal = M.TransformCoordinate(this.GetNormal(localPick));
			Vector3 zeroPT = M.TransformCoordinate(Vector3.Zero);			
			normal = (normal - zeroPT).Unit();

			// The ray runs from the near plane to the far plane under the window point.
			Vector3 linePnt = GLRender.ProjectPointWithDepth(viewer , win , viewer.GetNearPlane());
			Vector3 linePnt2 = GLRender.ProjectPointWithDepth(viewer , win , viewer.GetFarPlane());
			// Ray-plane intersection: t is the fraction of the near-to-far segment at which the
			// ray meets the plane through center with that normal. The hit is not tested against
			// the disk radius.
			double t = normal.Dot(center - linePnt) / normal.Dot(linePnt2 - linePnt);
			_world = linePnt + t * (linePnt2 - linePnt);
			return _world;
		}

		/// <summary>
		/// Affects only disks added afterwards; values already stored are kept.
		/// </summary>
		public bool UseValue
		{
			get
			{
				return useContourValues;
			}
			set
			{
				useContourValues = value;
			}
		}
	}
}
