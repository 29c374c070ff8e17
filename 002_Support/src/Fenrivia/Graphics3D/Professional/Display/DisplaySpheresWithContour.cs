/*
 * Draws a set of spheres on top of the inherited color-table point set, each with a center and a
 * radius. Colors come either from the color table or from per-sphere values mapped through a
 * Contour. AddSphere appends per-sphere data by the same index the base uses for positions, and
 * ApplyColors turns keys or values into colors. Render draws each sphere from one shared OpenGL
 * sphere display list, falling back to point drawing when a timing estimate shows a pass would be
 * too slow. WindowToWorld intersects the screen ray with a picked sphere, and ShowContour switches
 * between the two color sources.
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
	public class DisplaySpheresWithContour : DisplayPointsWithColorTable , IContourable
	{
		/// <summary>
		/// Per-sphere radius, read by the same index as the inherited positions.
		/// </summary>
		internal DArray<float> sphereRadii;
		/// <summary>
		/// Filled only while contourFlagSaved is true, so it may hold fewer entries than there are
		/// spheres; ApplyColors shows the rest black.
		/// </summary>
		internal DArray<float> contourValues;		
		internal TextAttribute textAttribute;

		internal Contour contour;
		/// <summary>
		/// Set once a Contour is assigned through the property; HasContourSource reports it.
		/// </summary>
		internal bool contourAttached = false;

		/// <summary>
		/// 0 draws spheres, 2 hands drawing to the base class, and 1 does so only in sketch mode;
		/// Render sets 2 by itself after a slow estimate.
		/// </summary>
		internal int contourPhase;
		internal int displayListType;
		internal double renderTimeLimit;
		internal bool showContour;

		/// <summary>
		/// False marks displayList as stale, so the next Render or RenderNames replaces it.
		/// </summary>
		internal bool listCompiled;
		internal uint displayList;
		internal bool outlineEnabled;
		/// <summary>
		/// Controls whether AddSphere records values; its property setter also turns contour
		/// coloring on or off.
		/// </summary>
		internal bool contourFlagSaved;

		public DisplaySpheresWithContour(bool useAliasColor) : base(useAliasColor)
		{
			contourAttached = false;
			contour = new Contour();
			colorTable = ColorTable;
			contour.PropertyValueChanged += new EventHandler(OnContourChanged);

			contourPhase = 0;
			displayListType = GLRender.QUADRIC_LIST;			
			renderTimeLimit = 3.0;
			showContour = false;

			outlineEnabled = false;

			listCompiled = false;
			displayList = 0;

			contourFlagSaved = false;

			sphereRadii = new DArray<float>();
			contourValues = new DArray<float>();
			textAttribute = new TextAttribute();
		}

		internal void OnContourChanged(object sender , EventArgs e)
		{
			InvalidateColors();
		}

		/// <summary>
		/// Frees the shared sphere list; the next draw call rebuilds it.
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

			sphereRadii.Clear();
			contourValues.Clear();
			this.contour.Clear();
		}

		/// <summary>
		/// b is the alpha level, c the running pick index (0 for normal drawing) and d whether
		/// picking is on. When c starts above 0, the returned value is c moved past each drawn
		/// sphere.
		/// </summary>
		internal override uint Render(Viewport a , byte b , uint c , bool d)
		{		
			if(GetObjectCount() == 0)
			{
				return c;
			}
			if(currentLevel != b)
			{
				_isChange = true;
			}
			if(_isChange)
			{
				ApplyColors(b);
			}

			// Fallback path drawn by the base class with the colors just applied.
			if ((contourPhase == 1 && a.UseSketchMode) || contourPhase == 2)
			{
				c = base.Render(a , b , c , d);
				return c;
			}

			if (!listCompiled && displayList > 0)
			{
				GLRender.DeleteDisplayList(displayList);
				displayList = 0;
			}
			if(displayList == 0)
			{
				displayList = GLRender.CreateSphereList(displayListType);
			}		
			listCompiled = true;

			GLRender.SetPolygonMode(GLRender.PolygonFace.GL_FRONT_AND_BACK , GLRender.PolygonFillMode.GL_FILL);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_DEPTH_TEST , true);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_POLYGON_OFFSET_FILL , true);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_TEXTURE_2D , false);
			GLRender.SetCapabilityEnabled(GLRender.Capability.GL_BLEND , false);
			// Normal drawing only; lighting here is one-sided, unlike the disk class.
			if (c == 0)
			{
				GLRender.SetShadeModel(outlineEnabled);
				GLRender.SetTwoSidedLighting(false);
				GLRender.SetCapabilityEnabled(GLRender.Capability.GL_POLYGON_OFFSET_FILL , false);
			}

			// Checks run at spheres 1, 2, 4, 8 and so on, because pick doubles after each check.
			int pick = 1;
			int time = System.Environment.TickCount;

			Cursor cc = a.Container.Cursor;
			a.Container.Cursor = Cursors.Arrow;
			for (int i = 0; i < GetObjectCount(); i ++)
			{
				if (i == pick)
				{
					int pt = System.Environment.TickCount - time;
					// Extrapolates to the full set, in seconds. For example, 50 ms after 8 of 2000
					// spheres gives 50 * 250 / 1000 = 12.5 s, above the default 3 s.
					double esti = pt * (GetObjectCount() / (double)pick) / 1000.0;
					// Only at phase 0 in normal drawing: switches to point drawing, asks for a
					// repaint and stops this pass.
					if (esti > renderTimeLimit && contourPhase == 0 &&  c == 0)
					{
						contourPhase = 2;
						a.Container.Invalidate();
						return c;
					}
					if (esti > 0.2)
					{
						a.Container.Cursor = Cursors.WaitCursor;
					}
					pick *= 2;
				}
				c = RenderSphere(a , _position.Array[i].ToDouble() , _glColor.Array[i] , sphereRadii.Array[i] , c , d);
			}
			a.Container.Cursor = cc;
			return c;
		}

		/// <summary>
		/// Always rebuilds without checking the dirty flag, and uses contour colors when
		/// showContour is set.
		/// </summary>
		internal override void ApplyColors(byte alpha)
		{
			currentLevel = alpha;

			AllocateColorArrays();

			if(showContour)
			{
				int fcount = contourValues.Count;
				for(int i = 0 ; i < GetObjectCount() ; i ++)
				{
					int num = GetObjectSize(i);
					Color color;
					if(i >= fcount)
					{
						color = Color.Black;
					}
					else
					{
						color = contour.GetColor(contourValues.Array[i]);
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
		/// Chooses the color by mode: the pick highlight when picking with no index, the packed
		/// index when index is above 0 (then advanced so the next sphere differs), and otherwise
		/// the sphere's own color.
		/// </summary>
		internal virtual uint RenderSphere(Viewport wrap , Vector3 pos , RGBA color , double rad , uint index , bool picking)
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
			GLRender.DrawSphereMarker(pos , rad , displayList);
			return index;
		}

		/// <summary>
		/// Uses one packed color for all spheres, so the whole object answers to a single pick
		/// name, and returns index plus one.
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
				displayList = GLRender.CreateSphereList(displayListType);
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
				GLRender.SetTwoSidedLighting(false);
				GLRender.SetCapabilityEnabled(GLRender.Capability.GL_POLYGON_OFFSET_FILL , false);
			}

			for (int i = 0; i < GetObjectCount() ; i ++ )
			{
				GLRender.DrawSphereMarker(_position.Array[i].ToDouble() , sphereRadii.Array[i] , displayList);
			}
			return index;
		}

		/// <summary>
		/// The value is stored only while contourFlagSaved is on. The bounding box grows by rad on
		/// each axis around the center, which encloses the sphere.
		/// </summary>
		public virtual void AddSphere(Vector3 cent, double rad , int index , double value )
		{
			_isChange = true;
			sphereRadii.Add((float)rad);
			if (contourFlagSaved)
			{
				contourValues.Add((float)value);
				contour.UpdateRange(value);
			}
			AddPoint(cent , index);

			Vector3 deltaRad = new Vector3(rad , rad , rad);

			_boundingBox.ResizeToInclude(cent - deltaRad);
			_boundingBox.ResizeToInclude(cent + deltaRad);
		}

		internal Vector3 GetSphereCenter(int index)
		{
			return _position.Array[index].ToDouble();
		}

		internal double GetRadius(int index)
		{
			return sphereRadii.Array[index];
		}

		internal double GetContourValue(int index)
		{
			return contourValues.Array[index];
		}

		/// <summary>
		/// Returns Vector3.NotValid for an out-of-range index or for a ray that misses the sphere.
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

			// Only the center goes through World; the stored radius is used as it is.
			Vector3 objectXYZ = M.TransformCoordinate(this.GetSphereCenter(localPick));
			double objectR = this.GetRadius(localPick);

			Vector3 linePnt = GLRender.ProjectPointWithDepth(viewer , win , viewer.GetNearPlane());
			Vector3 linePnt2 = GLRender.ProjectPointWithDepth(viewer , win , viewer.GetFarPlane());
			// A unit direction makes the quadratic's a equal to 1.
			Vector3 lineDir = (linePnt2 - linePnt).Unit();	
			// Moving the ray start into sphere-centered coordinates turns the hit test into |p + t
			// d|^2 = r^2, which gives b = 2 d·p and c = |p|^2 - r^2.
			linePnt = linePnt - objectXYZ;

			double a = 1;
			double b = 2 * (lineDir | linePnt);
			double c = linePnt.LengthSq() - objectR*objectR;
			double delta = b * b - 4 * a *c;

			if ( delta < 0 )
			{
				return _world;
			}
			else if (a <= 0)
			{
				return _world;
			}
			else
			{
				// The smaller root is the near hit along the ray. Example: center (0,0,10), r 2,
				// start (0,0,0), direction (0,0,1) gives p = (0,0,-10), b = -20, c = 96, delta =
				// 16 and dis = 8, so the hit is (0,0,8).
				double dis = - (b + Math.Sqrt(delta)) * 0.5 / a;
				_world = linePnt + lineDir * dis + objectXYZ;
				return _world;
			}
		}

		internal bool ContourFlagSaved
		{
			get
			{
				return contourFlagSaved;
			}
			// Also sets showContour directly, without marking colors dirty or raising a render
			// event, unlike ShowContour.
			set
			{
				contourFlagSaved = value;
				showContour = value;
			}
		}
		internal bool HasContourSource
		{
			get
			{
				return contourAttached;
			}
		}

		#region Interface of IContourable
		public Contour Contour
		{
			get
			{
				return contour;
			}
			// Moves the change subscription to the new contour and marks a source as attached;
			// colors are not marked dirty here.
			set
			{
				if(contour == value)
				{
					return;
				}
				if(contour != null)
				{
					contour.PropertyValueChanged -= new EventHandler(OnContourChanged);
				}
				contour = value;
				contour.PropertyValueChanged += new EventHandler(OnContourChanged);
				contourAttached = true;
			}
		}

		public bool ShowContour
		{
			get { return showContour; }
			// On a real change, marks colors dirty so the next Render rebuilds them, then raises
			// TriggersRenderEvent.
			set
			{
				if (showContour == value)
				{
					return;
				}
				showContour = value;
				_isChange = true;
				TriggersRenderEvent(this, null);
			}
		}
		#endregion
	}
}
