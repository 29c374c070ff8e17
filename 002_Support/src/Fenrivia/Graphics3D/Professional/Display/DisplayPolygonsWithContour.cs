/*
 * Draws polygons whose vertices each carry a scalar value, colouring them through a contour
 * texture. Each value is mapped to a texture coordinate within the contour's colour range and
 * stored as a per-vertex scalar. The values array parallels the vertex list and is filled by
 * AddVertex or replaced by SetValues, and each value added or set is also passed to the contour's
 * UpdateRange. The contour-changed event, Initialize, InitializeTree and Clear mark the scalars
 * stale, and DrawSelf rebuilds them and rewrites vertex alpha before the base draw.
 */
using System ;
using System.Drawing ;
using Graphics3D.OpenGL ;
using System.IO ;

using Fenrivia.Graphics3D ;
using Fenrivia.Graphics3D.Base ;
using Fenrivia.Graphics3D.IO ;
using Fenrivia.Graphics3D.Interfaces ;
using Fenrivia.Graphics3D.Professional.Geometry ;
using Fenrivia.Graphics3D.Professional.Compound ;
using Support ;

namespace Fenrivia.Graphics3D.Professional.Display
{
	public class DisplayPolygonsWithContour : DisplayBasePolygons , IContourable 
	{
        internal static uint formatVersion ;

        internal Contour Contour_Field ;

        /// <summary>
        /// One float per vertex in vertex order; UpdateContourColors and GetContourValue index it
        /// by vertex index, so it must stay the same length as the vertex list.
        /// </summary>
        internal DArray<float> values = new DArray<float> () ;

        internal bool contourColorsValid = false ;

        internal byte lastOpacity = 255 ;

        /// <summary>
        /// Clear resets the contour only while this is true, so a contour assigned through the
        /// Contour setter is left intact.
        /// </summary>
        internal bool ownsContour ;

		public DisplayPolygonsWithContour ()
		{
            Contour_Field = new Contour () ;
            Contour_Field.PropertyValueChanged +=new EventHandler ( OnContourChanged ) ;
            ownsContour = true ;

            // ColorsDirty false here means vertex alpha has not been written yet, so the first
            // UpdateOpacity call fills it.
            ColorsDirty = false ;

            SetFlags ( (ushort)Graphics3DManifestLoader.hyd ( 82882 ) ) ;
            PolygonAttribute.TwoSided = false ;
		}

        public virtual void AddVertex ( Vector3 pos , double value )
        {
            AddVertex ( pos , Color.White , value ) ;
        }

        /// <summary>
        /// Adds one value, the given color and one vertex at the same index.
        /// </summary>
        public virtual void AddVertex ( Vector3 pos , Color col , double value )
        {
            // Vertex, value and colour are appended together so all three share one index;
            // NormalsPending is set because no normal was given, which the overload taking a
            // normal does not do.
            base.AddVertex ( pos ) ;

            NormalsPending = true ;

            values.Add ( (float)value ) ;

            AddColor ( col ) ;

            Contour_Field.UpdateRange ( value ) ;
        }

        public virtual void AddVertex ( Vector3 pos , Vector3 normal , double value )
        {
            base.AddVertex ( pos , normal ) ;

            values.Add ( (float)value ) ;

            AddColor ( Color.White ) ;
            Contour_Field.UpdateRange ( value ) ;
        }

        public virtual void SetValues ( double [] values )
        {
            // The contour is cleared and then given each new value through UpdateRange; the float
            // array replaces the old one as a whole rather than appending.
            Contour_Field.Clear () ;

            float [] tmp = new float [ values.Length ] ;
            for ( int o = 0 ; o < values.Length ; o++ )
            {
                tmp [ o ] = (float)values [ o ] ;

                Contour_Field.UpdateRange ( values [ o ] ) ;
            }

            this.values.Array = tmp ;
        }

        public override int MarkObject ()
        {
            int ret = base.MarkObject () ;

            return ret ;
        }

        internal void OnContourChanged ( object sender , EventArgs ea )
        {
            InvalidateContourColors () ;
        }

        internal void InvalidateContourColors ()
        {
            contourColorsValid = false ;
        }

        internal void UpdateOpacity ( byte opacity )
        {
            // A changed opacity forces a rewrite; otherwise ColorsDirty true means every entry
            // already carries lastOpacity and the loop is skipped. Example: last 255, new 128
            // clears the flag, sets every alpha to 128 and clears BufferValid.
            if ( opacity != lastOpacity )
                ColorsDirty = false ;

            if ( ColorsDirty == true )
                return ;

            lastOpacity = opacity ;

            for ( int n = 0 ; n < ColorData.Count ; n++ )
            {
                ColorData.Array [ n ].A = opacity ;
            }

            ColorsDirty = true ;

            BufferValid = false ;
        }

        /// <summary>
        /// Normalises the value against the contour range, scales by intervals over colour count
        /// and adds half a colour step. Example: range 0 to 10, value 5, 8 intervals, 10 colours
        /// gives 0.5 * 0.8 + 0.05 = 0.45.
        /// </summary>
        internal double ToTextureCoordinate ( double value )
        {
            if ( Contour_Field != null )
            {
                Vector2 r = Contour_Field.GetRangeBounds () ;
                
                double z = r.Y - r.X ;
                double uvw ;
                // A range narrower than 1e-22 is not divided by: values below it map to 0, above
                // it to 1 and inside it to 0.5.
                if ( z > 1e-22 )
                {
                    uvw = ( value - r.X ) / z ;
                }
                else if ( value < r.X )
                {
                    uvw = 0 ;
                }
                else if ( value > r.Y )
                {
                    uvw = 1 ;
                }
                else
                {
                    uvw = 0.5 ;
                }

                uvw *= Contour_Field.GetIntervals() / (double)Contour_Field.ColorCount ;

                uvw += 0.5 / Contour_Field.ColorCount ;

                return uvw ;
            }

            return 0.5 ;
        }

        public override void Initialize ( Viewport viewer )
        {
            base.Initialize ( viewer ) ;

            contourColorsValid = false ;
        }

        internal override void InitializeTree ( Viewport viewport )
        {
            base.InitializeTree ( viewport ) ;

            contourColorsValid = false ;
        }

        internal override uint DrawSelf ( Viewport viewport , byte opacity , uint phase_space , bool is_pick )
        {
            UpdateOpacity ( opacity ) ;
            // Alpha and scalars are brought up to date before the base draw reads them; the
            // contour texture is bound only in phase 0.
            UpdateContourColors () ;

            if ( phase_space == 0 )
            {
                GLRender.BindTexture ( (byte)Graphics3DManifestLoader.hyd ( 82742 ) , Contour_Field.GlListValue ) ;
            }

            return base.DrawSelf ( viewport , opacity , phase_space , is_pick ) ;
        }

        internal void UpdateContourColors ()
        {
			if( contourColorsValid )
				return ;

            // Rebuilds the scalar list from scratch, one scalar per stored value, then sets the
            // flag so later draws reuse it until invalidated.
            ClearScalars () ;

            // update colors...
            for ( int n = 0 ; n < values.Count ; n++ )
            {
                AddScalar ( ToTextureCoordinate ( values.Array [ n ] ) ) ;
            }

            contourColorsValid = true ;
        }

        public override void Clear()
		{
			base.Clear();

            values.Clear () ;

			ColorsDirty = false ;
            contourColorsValid = false ;

            if ( Contour_Field != null )
            {
                if ( ownsContour )
                    Contour_Field.Clear () ;
            }
		}

        /// <summary>
        /// Interpolates a value at a picked world position on polygon localPick by fanning the
        /// polygon from the average of its transformed vertices, whose value is the average of the
        /// vertex values, and finding the fan triangle (center, v1, v2) that holds pos.
        /// </summary>
        public virtual double GetContourValue ( Vector3 pos , int localPick )
		{
            // An invalid position returns a loader-supplied value instead of interpolating.
            if ( !pos.IsValid () )
            {
                return Graphics3DManifestLoader.xgi ( 82766 ) ;
            }

			int size = GetObjectSize (localPick);
			if (size < 3)
				return 0.5; // some degenerate case...

			Vector3 center = new Vector3 (0, 0, 0);
			int start = GetObjectStart (localPick);

			float value = 0;

            Matrix4 m = GetWorldTransform () ;

            int n ;
			for (n = 0; n < size; n++)
			{
                center += m.TransformCoordinate ( GetVertex ( start + n ) ) ;
				value += values.Array [start + n];
			}

			center /= size;
			value /= size;

            Vector3 tmp_normal = m.TransformCoordinate ( ComputeFaceNormal ( localPick ) ) ;

            for ( n = 0 ; n < size ; n++ )
			{
				int nextn = (n + 1) % size;

                Vector3 v1 = m.TransformCoordinate ( GetVertex ( start + n ) ) ;
                Vector3 v2 = m.TransformCoordinate ( GetVertex ( start + nextn ) ) ;

                // t0, t1 and t2 are signed terms for the three edges of the fan triangle taken
                // against the transformed face normal; pos counts as inside only when all three
                // share a sign, which the two product tests check.
                double t0 = ( ( pos - center ) & ( v1 - center ) ) | tmp_normal ;
                double t1 = ( ( pos - v1 ) & ( v2 - v1 ) ) | tmp_normal ;

                if ( t0 * t1 < 0 ) 
					continue;

                double t2 = ( ( pos - v2 ) & ( center - v2 ) ) | tmp_normal ;
                if ( t0 * t2 < 0 )
					continue; // still not inside - 3 edges

				// Each corner is weighted by the term of the edge opposite it: the centre by t1,
				// v5 by t2 and v6 by t0. Equal terms give the plain mean of the three corner
				// values.
				float v5 = values.Array [start + n];
				float v6 = values.Array [start + nextn];

				// center is weighted to the weights of the opposing areas
                double res = ( value * t1 + v5 * t2 + v6 * t0 ) / ( t0 + t1 + t2 ) ;

				return res;
			}

			return Graphics3DManifestLoader.xgi ( 82850 ); // error condition
		}

        public Contour Contour
        {
            get
            {
                return Contour_Field ;
            }

            set
            {
                if ( Contour_Field == value )
                    return ;

                // The handler moves from the old contour to the new one, and ownsContour becomes
                // false so Clear no longer resets the assigned contour.
                if ( Contour_Field != null )
                    Contour_Field.PropertyValueChanged -= new EventHandler ( OnContourChanged ) ;

                Contour_Field = value ;

                Contour_Field.PropertyValueChanged += new EventHandler ( OnContourChanged ) ;

                ownsContour = false ;
            }
        }

        internal bool OwnsContour
        {
            get
            {
                return ownsContour ;
            }
        }

        public bool ShowContour
        {
            get
            {
                return false ;
            }

            set
            {
            }
        }

        public override void Copy(IObject source)
		{
			base.Copy (source);

			DisplayPolygonsWithContour o = (DisplayPolygonsWithContour)source;
			// Copies into this object's existing contour rather than taking the source's contour
			// object, so ownership and event wiring stay unchanged.
			Contour.Copy (o.Contour);
		}

        public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			// The contour is written in its own block after the base data; Restore reads it back
			// into the existing contour in the same order.
			SaveBlock save_dfcpwc = new SaveBlock (bw, formatVersion, Graphics3DManifestLoaderAlt.hyh (19609));

			Contour.Save(bw);

			save_dfcpwc.SaveFooter(bw);
		}

        public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			RestoreBlock restore_dfcpwc = new RestoreBlock (br, formatVersion, Graphics3DManifestLoaderAlt.hyh (19609));

			Contour.Restore(br);

			restore_dfcpwc.RestoreFooter(br);
		}
	}
}
