/*
 * Holds the style of a 3D marker (shape, color, fill, side count, smoothing, point size), builds
 * an OpenGL display list for the chosen shape on first use, and replays that list at a given
 * position and scale. DrawMarker calls CompileDisplayList whenever CacheValid is false. The Draw*
 * shape methods only emit geometry, and every shape except the point shares DrawPolygonFace to
 * send its faces. Setters that change the recorded geometry clear CacheValid so the next draw
 * rebuilds the list, and most setters raise OnPropertyValueChanged. Save and Restore write and
 * read the settings in one fixed order inside a named settings block.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;

using Graphics3D.OpenGL;

namespace Fenrivia.Graphics3D
{
	public class Marker3dAttribute : Attribute
	{
		/// <summary>
		/// Zero means no list is allocated; CompileDisplayList deletes a previous list only when
		/// DisplayList is above this value.
		/// </summary>
		internal const uint NullListId = 0;

		internal Color MarkerColor = Color.Yellow;
		internal MarkerType MarkerKind = MarkerType.Cross;
		internal bool Filled = true;
		internal bool ColorEnabled = false;			// Force the use of the selected color
		internal bool Outline = false;
		/// <summary>
		/// OpenGL id of the compiled marker geometry, or zero before the first compile.
		/// </summary>
		internal uint DisplayList = 0;
		/// <summary>
		/// False means DisplayList is stale or absent; DrawMarker rebuilds it before drawing.
		/// </summary>
		internal bool CacheValid = false;
		/// <summary>
		/// Side count passed to CreateSphereList for point markers; the nSide setter keeps it
		/// within 3 to 20.
		/// </summary>
		internal int SideCountValue = 5;
		internal bool SmoothEdges = false;
		/// <summary>
		/// Size passed to SetPointSize in DrawPoint; the PointSize setter keeps it within 3 to 10.
		/// </summary>
		internal int PointDiameter = 3;

		/// <summary>
		/// Marker types by the names the marker displays use.
		/// </summary>
		internal static class markerType
		{
			/// <summary>
			/// Markers drawn as points.
			/// </summary>
			internal const MarkerType PointMarker = MarkerType.Point;
		}


		#region Constructors

		/// <summary>
		/// The field initializers supply the defaults: a filled yellow cross with 5 sides and point
		/// size 3.
		/// </summary>
		public Marker3dAttribute()
		{
		}

		#endregion



		#region Methods

		/// <summary>
		/// Draws the marker centred at pos inside its own pushed modelview matrix, so the translate
		/// and scale do not leak into later drawing. Point markers scale the sphere list by 0.002 *
		/// scaling, so scaling 500 gives a factor of 1.0, and they set the shade model from
		/// SmoothEdges. Every other shape is scaled by scaling itself, so a cube with corners at
		/// ±0.001 drawn with scaling 1000 is 2 units wide.
		/// </summary>
		internal void DrawMarker( Viewport viewer, Vector3 pos, double scaling )
		{
			if( !CacheValid )
			{
				CompileDisplayList( viewer );
			}

			// Returning before the push when there is no list id leaves the matrix stack
			// untouched.
			if( !CacheValid || DisplayList == 0 )
				return;

			GLRender.SetMatrixMode( GLRender.MatrixModeKind.ModelView );
			GLRender.PushMatrixState();        // Push the modelview matrix onto the stack

            GLRender.TranslateBy( pos );

			switch( MarkerKind )
			{
				case MarkerType.Point:
					double size = 0.002 * scaling;
                    GLRender.ScaleBy( new Vector3( size, size, size ) );
                    GLRender.SetShadeModel( SmoothEdges );
					break;

				default:
                    GLRender.ScaleBy( new Vector3( scaling, scaling, scaling ) );
					break;
			}

			// The list is replayed under the translate and scale set above, and PopMatrixState
			// then balances the push.
			GLRender.CallDisplayList( DisplayList );
			GLRender.PopMatrixState();

		} // end of DrawMarker()

		/// <summary>
		/// Rebuilds DisplayList for the current MarkerKind and does nothing while CacheValid is
		/// true. The old list is deleted first, so repeated rebuilds do not keep allocating new
		/// lists. Point markers get a ready-made sphere list built with SideCountValue. Other
		/// shapes are wrapped in BeginDisplayList and EndDisplayList around the matching Draw*
		/// call.
		/// </summary>
		internal void CompileDisplayList( Viewport viewer )
		{
			if( CacheValid )
				return;

			if( DisplayList > NullListId )
			{
				GLRender.DeleteDisplayList( DisplayList );
			}

			if( MarkerKind == MarkerType.Point )
			{
				DisplayList = GLRender.CreateSphereList( SideCountValue );
				CacheValid = true;
			}
			else
			{
				DisplayList = GLRender.CreateDisplayList();
				GLRender.BeginDisplayList( DisplayList, true );

				switch( MarkerKind )
				{
					case MarkerType.Point:
						DrawPoint( viewer );
						break;

					case MarkerType.Cube:
						DrawCube( viewer );
						break;

					case MarkerType.Diamond:
						DrawDiamond( viewer );
						break;

					case MarkerType.Pyramid:
						DrawPyramid( viewer );
						break;

					case MarkerType.Hourglass:
						DrawHourglass( viewer );
						break;

					case MarkerType.Cross:
						DrawCross( viewer );
						break;
				}

				GLRender.EndDisplayList();
                CacheValid = true;
			}

		} // end of CompileDisplayList();

		/// <summary>
		/// Submits one vertex as a GL point of size PointDiameter with lighting turned off;
		/// lighting is not switched back on afterwards.
		/// </summary>
		internal void DrawPoint( Viewport viewer )
		{
            GLRender.SetCapabilityEnabled( GLRender.Capability.Lighting, false );
            GLRender.SetPointSize( PointDiameter );
            GLRender.BeginPrimitive( GLRender.PrimitiveMode.Points );
            GLRender.SubmitVertex3( new Vector3( 0.002, 0.002, 0.002 ) );
            GLRender.EndPrimitive();
		} // end of DrawPoint()

		/// <summary>
		/// Sets one normal for the whole face from the first three points, then submits every point
		/// as a vertex. It opens no primitive itself. The caller must wrap it in BeginPrimitive and
		/// EndPrimitive with a mode that matches points.Length: four for Quads, three for
		/// Triangles. points needs at least three entries, and the order of points[0], [1] and [2]
		/// sets which way the normal faces.
		/// </summary>
		internal void DrawPolygonFace( Viewport viewer, Vector3[] points )
		{
			// Compute the normal and set this for the complete plain
			Vector3 normal = ( points[1] - points[0] & points[2] - points[0] ).Unit();
            GLRender.SubmitNormal(ref normal );

			for( int p = 0; p < points.Length; p++ )
			{
                GLRender.SubmitVertex3( points[p] );
			}
		} // end of DrawPolygonFace()

		/// <summary>
		/// Three cubes, each scaled thin along two axes and kept full length along the third, make
		/// up the cross arms; the push/pop keeps each scale from affecting the next arm.
		/// </summary>
		internal void DrawCross( Viewport viewer )
		{
            GLRender.PushMatrixState();
			// Each arm is the 0.002-wide cube scaled by 0.2 across two axes, so before
			// DrawMarker's scaling the arms are 0.0004 thick and 0.002 long; this first arm runs
			// along Z.
			GLRender.ScaleBy( new Vector3( 0.2, 0.2, 1.0 ) );

            this.DrawCube(viewer);
            GLRender.PopMatrixState();

            GLRender.PushMatrixState();
			GLRender.ScaleBy( new Vector3( 0.2, 1.0,  0.2 ) );
			this.DrawCube( viewer );
            GLRender.PopMatrixState();

            GLRender.PushMatrixState();
            GLRender.ScaleBy( new Vector3( 1.0, 0.2, 0.2 ) );
			this.DrawCube( viewer );
            GLRender.PopMatrixState();

		} // end of DrawCross()

		/// <summary>
		/// Emits a cube with corners at ±0.001 as six quads. Vertex k is (x[k], y[k], z[k]), for
		/// example vertex 6 is (0.001, 0.001, 0.001), and each row of indices picks the four
		/// corners of one face.
		/// </summary>
		internal void DrawCube( Viewport viewer )
		{
			// Defines the cube
			double[] x = { -0.001,  0.001,  0.001, -0.001, -0.001,  0.001,  0.001, -0.001 };
			double[] y = { -0.001, -0.001,  0.001,  0.001, -0.001, -0.001,  0.001,  0.001 };
			double[] z = { -0.001, -0.001, -0.001, -0.001,  0.001,  0.001,  0.001,  0.001 };

			int[,] indices = { { 0, 3, 2, 1 },
								{ 4, 5, 6, 7 },
								{ 0, 1, 5, 4 },
								{ 1, 2, 6, 5 },
								{ 2, 3, 7, 6 },
								{ 3, 0, 4, 7 } };

            // One buffer is reused for every face; this works because DrawPolygonFace submits the
            // vertices before the next face overwrites them.
            Vector3[] points = new Vector3[4];

            GLRender.BeginPrimitive( GLRender.PrimitiveMode.Quads );

			for( int j = 0; j < 6; j++ )
			{
				for( int i = 0; i <  4; i++ )
				{
					int idx = indices[j, i];
					points[i] = new Vector3( x[idx], y[idx], z[idx] );
				}

				this.DrawPolygonFace( viewer, points );
			}
            GLRender.EndPrimitive();

		} // end of DrawCube()

		/// <summary>
		/// Five faces over six vertices in Quads mode. The first row uses vertices 0 to 3, which
		/// all lie in the z = 0 plane. Rows such as {0, 1, 4, 4} repeat their last vertex so that a
		/// triangle fills a quad slot. Vertex 4 sits at z = -0.02 and vertex 5 at z = 0.001, so the
		/// two tips lie at different distances from that plane.
		/// </summary>
		internal void DrawDiamond( Viewport viewer )
		{
			// Defines the diamond
			double[] x = { 0.0, 0.0, 0.001, -0.001, 0.0, 0.0 };
			double[] y = { -0.001, 0.001, 0.0, 0.0, 0.0, 0.0 };
			double[] z = { 0.0, 0.0, 0.0, 0.0, -0.02, 0.001 };

			int[,] indices = { { 0, 1, 2, 3 }, { 0, 1, 4, 4 }, { 0, 1, 5, 5 }, { 2, 3, 5, 5 }, { 2, 3, 4, 4 } };

            Vector3[] points = new Vector3[4];

			GLRender.BeginPrimitive( GLRender.PrimitiveMode.Quads );
			{
				for( int j = 0; j < 5; j++ )
				{
					for( int i = 0; i < 4; i++ )
					{
						int idx = indices[j, i];
                        points[i] = new Vector3( x[idx], y[idx], z[idx] );
					}
					this.DrawPolygonFace( viewer, points );
				}
			}
			GLRender.EndPrimitive();

		} // end of DrawDiamond()

		/// <summary>
		/// Square base at z = 0 with corners at ±0.001 and apex vertex 4 at (0, 0, 0.002). The four
		/// side rows repeat the apex as their fourth index, so each triangular side fits the Quads
		/// primitive.
		/// </summary>
		internal void DrawPyramid( Viewport viewer )
		{
			// Defines the pyramid
			double[] x = { -0.001,  0.001,  0.001, -0.001, 0.0 };
			double[] y = { -0.001, -0.001,  0.001,  0.001, 0.0 };
			double[] z = {    0.0,    0.0,    0.0,    0.0, 0.002 };

			int[,] indices = { { 0, 1, 2, 3 }, { 0, 1, 4, 4 }, { 1, 2, 4, 4 }, { 2, 3, 4, 4 }, { 3, 0, 4, 4 } };

            Vector3[] points = new Vector3[4];

			GLRender.BeginPrimitive( GLRender.PrimitiveMode.Quads );
			{
				for( int j = 0; j < 5; j++ )
				{
					for( int i = 0; i < 4; i++ )
					{
						int idx = indices[j, i];
                        points[i] = new Vector3( x[idx], y[idx], z[idx] );
					}
					this.DrawPolygonFace( viewer, points );
				}
			}
			GLRender.EndPrimitive();

		} // end of DrawPyramid()

		/// <summary>
		/// Eight triangles over eight vertices, drawn in Triangles mode, so each index row has
		/// three entries and points has length three. Vertex 2, at the origin, is shared by seven
		/// of the eight faces.
		/// </summary>
		internal void DrawHourglass( Viewport viewer )
		{
			// Defines the hourglass
			double[] x = { -0.001, -0.001,  0.0,   0.0,  0.001,  0.001, -0.001,  0.001 };
			double[] y = { -0.001,  0.001,  0.0,   0.0,  0.001, -0.001,  0.001, -0.001 };
			double[] z = {    0.0,    0.0,  0.0, -0.02,    0.0,    0.0,  0.002,  0.002 };

			int[,] indices = { { 0, 1, 2 }, { 2, 4, 6 }, { 0, 2, 3 }, { 2, 3, 5 }, { 1, 2, 4 }, { 7, 4, 2 }, { 4, 5, 7 }, { 3, 5, 2 } };
            Vector3[] points = new Vector3[3];

			GLRender.BeginPrimitive( GLRender.PrimitiveMode.Triangles );
			{
				for( int j = 0; j < 8; j++ )
				{
					for( int i = 0; i < 3; i++ )
					{
						int idx = indices[j, i];
                        points[i] = new Vector3(x[idx], y[idx], z[idx]);
					}
					this.DrawPolygonFace( viewer, points );
				}
			}
			GLRender.EndPrimitive();

		} // end of DrawHourglass()

		/// <summary>
		/// True only for a point marker with FillEnabled set; every other type returns false
		/// whatever FillEnabled holds.
		/// </summary>
		internal bool SupportsFill()
		{
			if( Type == MarkerType.Point )
			{
				return FillEnabled;
			}

			return false;

		} // end of SupportsFill()

		/// <summary>
		/// Uses the same test as SupportsFill: true only for a point marker with FillEnabled set.
		/// </summary>
		internal bool SupportsSmooth()
		{
			if( Type == MarkerType.Point )
			{
				return FillEnabled;
			}

			return false;

		} // end of SupportsSmooth()

		#endregion



		#region Properties

		public Color Color
		{
			get
			{
				return MarkerColor;
			}

			set
			{
				// An equal color returns without raising the change event. A new color does not
				// clear CacheValid, and none of the shape methods here set a color.
				if( MarkerColor == value )
					return;

				MarkerColor = value;

				OnPropertyValueChanged( this, null );
			}
		} // end of Color

		public MarkerType Type
		{
			get
			{
				return MarkerKind;
			}

			set
			{
				if( MarkerKind == value )
					return;

				// Clearing CacheValid makes the next DrawMarker compile the new shape's list.
				MarkerKind = value;
				CacheValid = false;

				OnPropertyValueChanged( this, null );
			}

		} // end of Type

		internal bool FillEnabled
		{
			get
			{
				return Filled;
			}

			set
			{
				// The comparison goes through the getter, so it tests Filled; changing fill leaves
				// CacheValid as it is.
				if( FillEnabled == value )
					return;

				Filled = value;

				OnPropertyValueChanged( this, null );
			}

		} // end of FillEnabled

		/// <summary>
		/// Use the color of the track
		/// </summary>
		public bool UseColor
		{
			get
			{
				return ColorEnabled;
			}

			set
			{
				// Assigns without an equality check or a change event.
				ColorEnabled = value;
			}

		} // end of UseColor

		internal bool OutlineEnabled
		{
			get
			{
				return Outline;
			}

			set
			{
				// Assigns without an equality check or a change event.
				Outline = value;
			}

		} // end of OutlineEnabled

		public int nSide
		{
			get
			{
				return SideCountValue;
			}

			set
			{
				// Clamps to 3..20 before comparing, so 1 becomes 3 and 50 becomes 20. The list is
				// rebuilt only when SupportsFill is true, that is for a filled point marker, whose
				// sphere uses this count.
				int newSide = Math.Min( 20, Math.Max( 3, value ) );
				if( SideCountValue == newSide )
					return;

				SideCountValue = newSide;
				if( SupportsFill() )
				{
					CacheValid = false;
				}

				OnPropertyValueChanged( this, null );
			}
		} // end of nSide

		public bool Smooth
		{
			get
			{
				return SmoothEdges;
			}

			set
			{
				if( Smooth == value )
					return;

				SmoothEdges = value;
				// The list is rebuilt only for a filled point marker. For other markers the flag
				// is only stored, and the event is still raised.
				if( SupportsSmooth() )
				{
					CacheValid = false;
				}

				OnPropertyValueChanged( this, null );
			}
		} // end of Smooth

		public int PointSize
		{
			get
			{
				return PointDiameter;
			}

			set
			{
				// Clamps to 3..10 before comparing, so 12 becomes 10; CacheValid is left as it is.
				int newSize = Math.Min( 10, Math.Max( 3, value ) );
				if( this.PointSize == newSize )
					return;

				PointDiameter = newSize;

				OnPropertyValueChanged( this, null );
			}
		} // end of PointSize

		#endregion



		#region Interface Implementations

		#region ICloneable

		/// <summary>
		/// Delegates to the base only; none of this class's settings are reset.
		/// </summary>
		public override void Clear()
		{
			base.Clear();

		} // end of Clear()

		public override void Copy( IObject source )
		{
			base.Copy( source );

			// A source of another type copies only the base state and leaves these settings as
			// they were.
			if( !( source is Marker3dAttribute ) )
				return;

			Marker3dAttribute src = source as Marker3dAttribute;
			this.MarkerColor =		src.MarkerColor;
			this.MarkerKind =	src.MarkerKind;
			this.Filled =src.Filled;
			this.ColorEnabled =		src.ColorEnabled;
			this.Outline =	src.Outline;
			this.SideCountValue =		src.SideCountValue;
			this.SmoothEdges =		src.SmoothEdges;
			// The compiled list is not copied, so this instance keeps its own GL list and
			// recompiles it on the next draw.
			this.PointDiameter = src.PointSize;
			this.CacheValid = false;
		} // end of Copy()

		#endregion

		#region IFile

		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );

			// Fields are written in a fixed order between the block header and SaveFooter. Restore
			// reads them back in exactly this order, so adding or reordering a field needs the
			// same change in both methods.
			SaveBlock block = new SaveBlock( bw, SaveBlock.ID_SETTINGS, "Marker3dAttribute" );

			GBinaryWriter.Write( MarkerColor, bw );
			bw.Write( (Int32) MarkerKind );
			bw.Write( Filled );
			bw.Write( ColorEnabled );
			bw.Write( Outline );
			bw.Write( SideCountValue );
			bw.Write( SmoothEdges );
			bw.Write( PointDiameter);

			block.SaveFooter( bw );
		} // end of Save()

		public override void Restore( BinaryReader br )
		{
			base.Restore( br );

			// Opens the block under the same id and name that Save writes. Values go straight into
			// the fields, bypassing the setters' clamping and change events.
			RestoreBlock block = new RestoreBlock( br, RestoreBlock.ID_SETTINGS, "Marker3dAttribute" );

			MarkerColor =				GBinaryReader.ReadColor(br);
			MarkerKind =		(MarkerType) br.ReadInt32();
			Filled =		br.ReadBoolean();
			ColorEnabled =			br.ReadBoolean();
			Outline =			br.ReadBoolean();
			SideCountValue =				br.ReadInt32();
			SmoothEdges =			br.ReadBoolean();
			PointDiameter = br.ReadInt32();
			block.RestoreFooter( br );
		} // end of Restore()

		#endregion

		#endregion



	} // end of class Marker3dAttribute
} // end of namespace Fenrivia.Graphics3D
