/*
 * Shows symmetric tensors as crosses of three line segments, one per principal axis, coloured by
 * the ColorBy mode. AddTensor stores each tensor's position, eigenvalues and eigen info, widens
 * running minimum and maximum ranges for every derived quantity, and passes the active mode's
 * range to the contour. DrawSelf builds geometry and colours lazily: geometryBuilt is cleared by
 * new tensors and scale changes, and ColorsDirty, which here means colours are up to date, is
 * cleared by new tensors, an opacity change, and colour, mode, contour or colour-table changes.
 * Clear resets the tensors, every range and the contour.
 */
using System ;
using System.Drawing ;
using Graphics3D.OpenGL ;

using Fenrivia.Graphics3D ;
using Fenrivia.Graphics3D.Base ;
using Fenrivia.Graphics3D.IO ;
using Fenrivia.Graphics3D.Interfaces ;
using Fenrivia.Graphics3D.Professional.Geometry ;
using Fenrivia.Graphics3D.Professional.Compound ;
using Support ;

namespace Fenrivia.Graphics3D.Professional.Display
{
	public class DisplayTensors : DisplayBaseLines , IContourable 
	{
        /// <summary>
        /// ColorByNone uses the colour table or the line colour, ColorByOrder uses three fixed
        /// colours per axis, and every other mode maps a scalar from GetColorValue through the
        /// contour.
        /// </summary>
        public enum ColorBy
        {
            ColorByNone,
            ColorByOrder,
            ColorByMinimum,
            ColorByMaximum,
            ColorByIntermediate,
            ColorByPressure,
            ColorByMaxShear,
            ColorByDeterminate,
            ColorByEffectiveShear,
            ColorByXX,
            ColorByYY,
            ColorByZZ,
            ColorByXY,
            ColorByXZ,
            ColorByYZ
        }

        internal const uint FormatVersion = 0 ;

        /// <summary>
        /// Position and eigenvalues are kept as floats and widened back to doubles when geometry or
        /// colour values are computed.
        /// </summary>
        internal struct TensorEntry
        {
            public Vector3f Position ;
            public Vector3f Eigenvalues ;
            public SymmetricTensorInfo Info ;

            public TensorEntry ( Vector3f position , Vector3f eigenvalues , SymmetricTensorInfo info )
            {
                Position = position ;
                Eigenvalues = eigenvalues ;
                Info = info ;
            }
        }

        /// <summary>
        /// When the tensor count exceeds this, DrawSelf shows the wait cursor for the duration of
        /// the draw.
        /// </summary>
        internal static int waitCursorThreshold = Graphics3DManifestLoader.hyd ( 82646 ) ;

        internal Contour Contour_Field ;
        internal bool ownsContour ;

        internal ScaleAttribute scaleAttribute ;

        internal ColorTable colorTable ;

        internal Color minimumColor = Color.Red ;
        internal Color maximumColor = Color.Blue ;
        internal Color intermediateColor = Color.Green ;

        internal ColorBy colorBy = ColorBy.ColorByNone ;

        internal DArray<TensorEntry> tensors = new DArray<TensorEntry> ();
        /// <summary>
        /// Colour-table indices, added one per tensor only while useColorTable is set; ColorByNone
        /// with the table reads indices.Value[num] for tensor num, so both lists must stay the same
        /// length.
        /// </summary>
        internal DArray<int> indices = new DArray<int> ();

        internal bool geometryBuilt = false ;

        /// <summary>
        /// Largest absolute eigenvalue seen, handed to the scale attribute in BuildGeometry.
        /// </summary>
        internal double maxMagnitude ;

        /// <summary>
        /// Component-wise eigenvalue ranges, with X treated as the minimum and Z as the maximum
        /// eigenvalue, matching GetColorValue.
        /// </summary>
        internal Vector3 minEigenvalues ;
        internal Vector3 maxEigenvalues ;

        /// <summary>
        /// Every range starts at zero in the constructor and in Clear, so it always contains zero:
        /// pressures 2, 3 and 5 give a range of 0 to 5, not 2 to 5.
        /// </summary>
        internal Vector2 pressureRange ;
        internal Vector2 effectiveShearRange ;
        internal Vector2 maxShearRange ;
        internal Vector2 determinateRange ;

        internal SymmetricTensor minComponents ;
        internal SymmetricTensor maxComponents ;

        /// <summary>
        /// Opacity the current colours were built with; DrawSelf compares against it to detect a
        /// change.
        /// </summary>
        internal byte lastOpacity = 255 ;

        internal bool useDisplayList ;
        internal bool useColorTable = true ;

        public DisplayTensors ()
        {
            Contour_Field = new Contour () ;
            ownsContour = true ;
            scaleAttribute = new ScaleAttribute () ;
            colorTable = new ColorTable () ;

            useDisplayList = Graphics3DManifestLoader.hyd ( 82410 ) != 0 ;
            ColorsDirty = false ;

            maxMagnitude = 0.0 ;

            pressureRange = new Vector2 ( 0 , 0 ) ;
            effectiveShearRange = new Vector2 ( 0 , 0 ) ;
            maxShearRange = new Vector2 ( 0 , 0 ) ;
            determinateRange = new Vector2 ( 0 , 0 ) ;

            minEigenvalues = new Vector3 ( 0 , 0 , 0 ) ;
            maxEigenvalues = new Vector3 ( 0 , 0 , 0 ) ;

            minComponents = new SymmetricTensor ( 0 , 0 , 0 , 0 , 0 , 0 ) ;
            maxComponents = new SymmetricTensor ( 0 , 0 , 0 , 0 , 0 , 0 ) ;

            // Contour and colour-table changes only recolour; scale changes go through
            // OnScaleChanged and rebuild geometry as well.
            Contour_Field.PropertyValueChanged += new EventHandler ( OnPropertyChanged ) ;
            scaleAttribute.PropertyValueChanged += new EventHandler ( OnScaleChanged ) ;
            colorTable.PropertyValueChanged += new EventHandler ( OnPropertyChanged ) ;
        }

        internal void OnScaleChanged ( object sender , EventArgs ea )
        {
            // Segment lengths depend on Scale, so geometry is marked for rebuild before colours
            // are marked stale.
            geometryBuilt = false ;
            OnPropertyChanged ( sender , ea ) ;
        }

        internal void OnPropertyChanged ( object sender , EventArgs ea )
        {
            // Marks colours stale and asks for a redraw; geometry is kept.
            ColorsDirty = false ;
            TriggersRenderEvent ( this , null ) ;
        }

        public void AddTensor ( Vector3 pos , SymmetricTensor st , int index )
        {
            SymmetricTensorInfo sti = new SymmetricTensorInfo () ;

            // Eigenvalues come back in d and the axes are held in sti, which BuildGeometry and
            // GetColorValue read later.
            Vector3 d = st.GetEigenInfo ( sti ) ;
            Axes3 ca = sti.GetAxes () ;

            // add new tensor
            tensors.Add ( new TensorEntry ( pos.ToFloat () , d.ToFloat () , sti ) ) ;
            geometryBuilt = false ;
            ColorsDirty = false ;

            // update ranges which apply to vector and scale terms
            maxMagnitude = Math.Max ( maxMagnitude , Math.Abs ( d.X ) ) ;
            maxMagnitude = Math.Max ( maxMagnitude , Math.Abs ( d.Y ) ) ;
            maxMagnitude = Math.Max ( maxMagnitude , Math.Abs ( d.Z ) ) ;

            // Pressure here is the trace divided by a loader-supplied constant; this and the other
            // derived values below use double eigenvalues before they are narrowed to float.
            double s1 = st.GetTrace () / Graphics3DManifestLoader.xgi ( 82010 ) ;

            minEigenvalues = Math3.Min ( minEigenvalues , d ) ;
            maxEigenvalues = Math3.Max ( maxEigenvalues , d ) ;

            pressureRange.X = Math.Min ( pressureRange.X , s1 ) ;
            pressureRange.Y = Math.Max ( pressureRange.Y , s1 ) ;

            double s2 = st.GetEffectiveShear () ;

            effectiveShearRange.X = Math.Min ( effectiveShearRange.X , s2 ) ;
            effectiveShearRange.Y = Math.Max ( effectiveShearRange.Y , s2 ) ;

            // Maximum shear is the spread of the extreme eigenvalues times sqrt(0.5); eigenvalues
            // 1, 2 and 5 give 0.7071 * 4 ≈ 2.83.
            double s3 = Math.Sqrt ( 0.5 ) * ( d.Z - d.X ) ;

            maxShearRange.X = Math.Min ( maxShearRange.X , s3 ) ;
            maxShearRange.Y = Math.Max ( maxShearRange.Y , s3 ) ;

            double s4 = st.GetDeterminant () ;

            determinateRange.X = Math.Min ( determinateRange.X , s4 ) ;
            determinateRange.Y = Math.Max ( determinateRange.Y , s4 ) ;

            minComponents.D11 = Math.Min ( minComponents.D11 , st.D11 ) ;
            maxComponents.D11 = Math.Max ( maxComponents.D11 , st.D11 ) ;

            minComponents.D22 = Math.Min ( minComponents.D22 , st.D22 ) ;
            maxComponents.D22 = Math.Max ( maxComponents.D22 , st.D22 ) ;

            minComponents.D33 = Math.Min ( minComponents.D33 , st.D33 ) ;
            maxComponents.D33 = Math.Max ( maxComponents.D33 , st.D33 ) ;

            minComponents.D12 = Math.Min ( minComponents.D12 , st.D12 ) ;
            maxComponents.D12 = Math.Max ( maxComponents.D12 , st.D12 ) ;

            minComponents.D13 = Math.Min ( minComponents.D13 , st.D13 ) ;
            maxComponents.D13 = Math.Max ( maxComponents.D13 , st.D13 ) ;

            minComponents.D23 = Math.Min ( minComponents.D23 , st.D23 ) ;
            maxComponents.D23 = Math.Max ( maxComponents.D23 , st.D23 ) ;

            // The bounding cube covers tensor positions only, not the segment ends built later.
            BoundingCube.ResizeToInclude ( pos ) ;

            double vmin = 0.0 ;
            double vmax = 1.0 ;

            // Only the range of the mode active at insertion time reaches the contour; ColorByNone
            // and ColorByOrder pass 0 and 1. Changing mode later does not pass earlier ranges
            // again.
            switch ( colorBy )
            {
                case ( ColorBy.ColorByXX ) :
                    vmin = minComponents.D11 ;
                    vmax = maxComponents.D11 ;
                    break ;

                case ( ColorBy.ColorByYY ) :
                    vmin = minComponents.D22 ;
                    vmax = maxComponents.D22 ;
                    break ;

                case ( ColorBy.ColorByZZ ) :
                    vmin = minComponents.D33 ;
                    vmax = maxComponents.D33 ;
                    break ;

                case ( ColorBy.ColorByMaximum ) :
                    vmin = minEigenvalues.Z ;
                    vmax = maxEigenvalues.Z ;
                    break ;

                case ( ColorBy.ColorByMinimum ) :
                    vmin = minEigenvalues.X ;
                    vmax = maxEigenvalues.X ;
                    break ;

                case ( ColorBy.ColorByPressure ) :
                    vmin = pressureRange.X ;
                    vmax = pressureRange.Y ;
                    break ;

                case ( ColorBy.ColorByMaxShear ) :
                    vmin = maxShearRange.X ;
                    vmax = maxShearRange.Y ;
                    break ;

                case ( ColorBy.ColorByIntermediate ) :
                    vmin = minEigenvalues.Y ;
                    vmax = maxEigenvalues.Y ;
                    break ;

                case ( ColorBy.ColorByDeterminate ) :
                    vmin = determinateRange.X ;
                    vmax = determinateRange.Y ;
                    break ;

                case ( ColorBy.ColorByEffectiveShear ) :
                    vmin = effectiveShearRange.X ;
                    vmax = effectiveShearRange.Y ;
                    break ;

                case ( ColorBy.ColorByXY ) :
                    vmin = minComponents.D12 ;
                    vmax = maxComponents.D12 ;
                    break ;

                case ( ColorBy.ColorByXZ ) :
                    vmin = minComponents.D13 ;
                    vmax = maxComponents.D13 ;
                    break ;

                case ( ColorBy.ColorByYZ ) :
                    vmin = minComponents.D23 ;
                    vmax = maxComponents.D23 ;
                    break ;
            }

            Contour_Field.UpdateRange ( vmin ) ;
            Contour_Field.UpdateRange ( vmax ) ;

            if ( useColorTable )
                indices.Add ( index ) ;
        }

        internal void BuildGeometry ( Viewport viewport )
        {
            // Clears the base vertex data first, so the line list holds exactly six vertices per
            // tensor in tensor order, which UpdateColors relies on.
            base.Clear () ;

            // The scale attribute is given the largest eigenvalue magnitude and the viewport
            // reference size before Scale is read below.
            scaleAttribute.ApplyScale ( maxMagnitude , viewport.ModelReferenceSize ) ;

            int num = 0 ;
            while ( num < tensors.Count )
            {
                Axes3 ca = tensors.Value [ num ].Info.GetAxes () ;

                // Each segment is centred on the tensor position along one principal axis with
                // length eigenvalue times Scale. Example: origin, e1 = (1,0,0), eigenvalue 2,
                // Scale 0.5 gives ends (-0.5,0,0) and (0.5,0,0); a negative eigenvalue reverses
                // direction but keeps the segment centred.
                Vector3 v1 = ca.e1 * ( (double)tensors.Value [ num ].Eigenvalues.X ) * scaleAttribute.Scale ;

                Vector3 v0 = new Vector3 () ;
                v0 = tensors.Value [ num ].Position.ToDouble () ;
                v0 -= v1 * 0.5 ;

                Vector3 v2 = v0 + v1 ;

                AddVertex ( v0 ) ;
                AddVertex ( v2 ) ;
                // MarkObject after each vertex pair closes a segment as its own object, so each
                // tensor contributes three objects.
                int r1 = MarkObject () ;

                Vector3 v3 = ca.e2 * ( (double)tensors.Value [ num ].Eigenvalues.Y ) * scaleAttribute.Scale ;

                Vector3 v4 = new Vector3 () ;
                v4 = tensors.Value [ num ].Position.ToDouble () ;
                v4 -= v3 * 0.5 ;
                Vector3 v5 = v4 + v3 ;

                AddVertex ( v4 ) ;
                AddVertex ( v5 ) ;
                int r2 = MarkObject () ;

                Vector3 v6 = ca.e3 * ( (double)tensors.Value [ num ].Eigenvalues.Z ) * scaleAttribute.Scale ;

                Vector3 v7 = new Vector3 () ;
                v7 = tensors.Value [ num ].Position.ToDouble () ;
                v7 -= v6 * 0.5 ;
                Vector3 v8 = v7 + v6 ;

                AddVertex ( v7 ) ;
                AddVertex ( v8 ) ;
                int r3 = MarkObject () ;

                num += 1 ;
            }

            geometryBuilt = true ;
        }

        internal void UpdateColors ( byte opacity )
        {
            lastOpacity = opacity ;

            // Colours are rebuilt from scratch, six per tensor to match the six vertices from
            // BuildGeometry.
            ClearColors () ;

            int num = 0 ;
            while ( num < tensors.Count )
            {
                switch ( colorBy )
                {
                    case ( ColorBy.ColorByNone ) :
                    {
                        if ( useColorTable == true )
                            AddColors ( colorTable.FindOrCreateColor ( indices.Value [ num ] ) , opacity , 6 ) ;
                        else
                            AddColors ( LineAttribute.Color , opacity , 6 ) ;
                        break ;
                    }

                    case ( ColorBy.ColorByOrder ) :
                    {
                        // Two colours per segment in vertex order: the first axis gets
                        // MinimumColor, the second IntermediateColor, the third MaximumColor.
                        AddColors ( MinimumColor , opacity , 2 ) ;
                        AddColors ( IntermediateColor , opacity , 2 ) ;
                        AddColors ( MaximumColor , opacity , 2 ) ;
                        break ;
                    }

                    case ( ColorBy.ColorByMinimum ) :
                    case ( ColorBy.ColorByMaximum ) :
                    case ( ColorBy.ColorByIntermediate ) :
                    case ( ColorBy.ColorByPressure ) :
                    case ( ColorBy.ColorByMaxShear ) :
                    case ( ColorBy.ColorByDeterminate ) :
                    case ( ColorBy.ColorByEffectiveShear ) :
                    case ( ColorBy.ColorByXX ) :
                    case ( ColorBy.ColorByYY ) :
                    case ( ColorBy.ColorByZZ ) :
                    case ( ColorBy.ColorByXY ) :
                    case ( ColorBy.ColorByXZ ) :
                    case ( ColorBy.ColorByYZ ) :
                    {
                        // All six vertices of a tensor share one contour colour for its scalar.
                        AddColors ( Contour_Field.GetColor ( GetColorValue ( num ) ) , opacity , 6 ) ;
                        break ;
                    }
                }

                num += 1 ;
            }

            ColorsDirty = true ;
        }

        /// <summary>
        /// Component-based modes rebuild the tensor from its float eigenvalues and axes with
        /// FromPrincipal, so results can differ by rounding from the tensor given to AddTensor.
        /// </summary>
        internal double GetColorValue ( int itensor )
        {
            TensorEntry tmp = tensors.At ( itensor ) ;
            Vector3f d = tmp.Eigenvalues ;

            switch ( colorBy )
            {
                case ( ColorBy.ColorByMinimum ) :
                    return d.X ;

                case ( ColorBy.ColorByMaximum ) :
                    return d.Z ;

                case ( ColorBy.ColorByIntermediate ) :
                    return d.Y ;

                case ( ColorBy.ColorByPressure ) :
                    // The pressure value here is the plain mean of the eigenvalues, while
                    // AddTensor divides GetTrace() by a loaded constant, so the two can disagree.
                    return ( d.X + d.Y + d.Z ) / 3.0f ;

                case ( ColorBy.ColorByEffectiveShear ) :
                    return SymmetricTensor.FromPrincipal ( d.ToDouble () , tmp.Info.GetAxes () ).GetEffectiveShear () ;

                case ( ColorBy.ColorByMaxShear ) :
                    return ( 0.5 * Math.Sqrt ( 2.0 ) ) * ( d.Z - d.X ) ;

                case ( ColorBy.ColorByDeterminate ) :
                    return SymmetricTensor.FromPrincipal ( d.ToDouble () , tmp.Info.GetAxes () ).GetDeterminant () ;

                case ( ColorBy.ColorByXX ) :
                    return SymmetricTensor.FromPrincipal ( d.ToDouble () , tmp.Info.GetAxes () ).D11 ;

                case ( ColorBy.ColorByYY ) :
                    return SymmetricTensor.FromPrincipal ( d.ToDouble () , tmp.Info.GetAxes () ).D22 ;

                case ( ColorBy.ColorByZZ ) :
                    return SymmetricTensor.FromPrincipal ( d.ToDouble () , tmp.Info.GetAxes () ).D33 ;

                case ( ColorBy.ColorByXY ) :
                    return SymmetricTensor.FromPrincipal ( d.ToDouble () , tmp.Info.GetAxes () ).D12 ;

                case ( ColorBy.ColorByXZ ) :
                    return SymmetricTensor.FromPrincipal ( d.ToDouble () , tmp.Info.GetAxes () ).D13 ;

                case ( ColorBy.ColorByYZ ) :
                    return SymmetricTensor.FromPrincipal ( d.ToDouble () , tmp.Info.GetAxes () ).D23 ;

                // ColorByNone and ColorByOrder use no scalar and fall through to 1.0.
                default :
                    break ;
            }

            return 1.0 ;
        }

        internal Vector3 GetPosition ( int itensor )
        {
            TensorEntry tmp = tensors.At ( itensor ) ;
            Vector3f d = tmp.Position ;

            return ( d.ToDouble () ) ;
        }

        internal Vector3 GetEigenvalues ( int itensor )
        {
            TensorEntry tmp = tensors.At ( itensor ) ;
            Vector3f d = tmp.Eigenvalues ;

            return ( d.ToDouble () ) ;
        }

        internal override uint DrawSelf ( Viewport viewport , byte opacity , uint phase_space , bool is_pick )
        {
            // With no tensors nothing is built or drawn and the cursor is untouched.
            if ( tensors.Count == 0 )
                return phase_space ;

            // The cursor is restored only under the same count test that set the wait cursor.
            System.Windows.Forms.Cursor old = viewport.Container.Cursor ;

            if ( tensors.Count > waitCursorThreshold )
                viewport.Container.Cursor = System.Windows.Forms.Cursors.WaitCursor ;

            if ( !geometryBuilt )
            {
                BuildGeometry ( viewport ) ;
            }

            // Alpha is baked into each colour, so an opacity change forces a full recolour.
            if ( lastOpacity != opacity )
                ColorsDirty = false ;

            if ( !ColorsDirty )
            {
                UpdateColors ( opacity ) ;
            }

            uint ret = base.DrawSelf ( viewport , opacity , phase_space , is_pick ) ;

            if ( tensors.Count > waitCursorThreshold )
                viewport.Container.Cursor = old ;

            return ret ;
		}

		public override void Clear()
		{
			base.Clear();
            // Tensors and indices are cleared together so their counts stay equal.
            tensors.Clear () ;
			indices.Clear () ;

            geometryBuilt = false ;
            ColorsDirty = false ;

            maxMagnitude = 0.0 ;

            pressureRange = new Vector2 ( 0 , 0 ) ;
            effectiveShearRange = new Vector2 ( 0 , 0 ) ;
            maxShearRange = new Vector2 ( 0 , 0 ) ;
            determinateRange = new Vector2 ( 0 , 0 ) ;

            minEigenvalues = new Vector3 ( 0 , 0 , 0 ) ;
            maxEigenvalues = new Vector3 ( 0 , 0 , 0 ) ;

            minComponents = new SymmetricTensor ( 0 , 0 , 0 , 0 , 0 , 0 ) ;
            maxComponents = new SymmetricTensor ( 0 , 0 , 0 , 0 , 0 , 0 ) ;

            // The contour is cleared here whether or not this object created it.
            Contour_Field.Clear () ;
        }

        internal bool OwnsContour
        {
            get
            {
                return ownsContour ;
            }
        }

        public Color MinimumColor
        {
            get
            {
                return minimumColor ;
            }

            set
            {
                // Assigning the current colour is a no-op; a new colour only marks colours stale
                // and requests a redraw, leaving the contour range as it is.
                if ( minimumColor == value )
                    return ;

                minimumColor = value ;

                OnPropertyChanged ( this , null ) ;
            }
        }

        public Color MaximumColor
        {
            get
            {
                return maximumColor ;
            }

            set
            {
                if ( maximumColor == value )
                    return ;

                maximumColor = value ;

                OnPropertyChanged ( this , null ) ;
            }
        }

        public Color IntermediateColor
        {
            get
            {
                return intermediateColor ;
            }

            set
            {
                if ( intermediateColor == value )
                    return ;

                intermediateColor = value ;

                OnPropertyChanged ( this , null ) ;
            }
        }

        public ColorBy ColorByMode
        {
            get
            {
                return colorBy ;
            }

            set
            {
                if ( colorBy == value )
                    return ;

                // The new mode recolours, but the contour keeps the range passed in by earlier
                // AddTensor calls.
                colorBy = value ;

                OnPropertyChanged ( this , null ) ;
            }
        }

        public ScaleAttribute ScaleAttribute
        {
            get
            {
                // Read-only; changes made to the returned attribute reach OnScaleChanged through
                // its event.
                return scaleAttribute ;
            }
        }

        /// <summary>
        /// The principal values of a tensor
        /// </summary>
        internal Vector3 GetPrincipalValues ( int index )
        {
            // Same data as GetEigenvalues, read through GetValue instead of At.
            return tensors.GetValue ( index ).Eigenvalues.ToDouble () ;
        }

        internal bool UseDisplayList
        {
            get
            {
                return useDisplayList ;
            }

            set
            {
                useDisplayList = value ;
            }
        }

        public Contour Contour
        {
            get
            {
                return Contour_Field ;
            }

            set
            {
                // The handler moves from the old contour to the new one and ownsContour becomes
                // false, though Clear still clears the assigned contour.
                if ( Contour_Field == value )
                    return ;

                if ( Contour_Field != null )
                    Contour_Field.PropertyValueChanged -= new EventHandler ( OnPropertyChanged ) ;

                Contour_Field = value ;

                Contour_Field.PropertyValueChanged += new EventHandler ( OnPropertyChanged ) ;

                ownsContour = false ;
            }
        }

        public bool ShowContour
        {
            get
            {
                // True only for ColorByXX, so other contour modes read as false.
                return ( colorBy == ColorBy.ColorByXX ) ;
            }

            set
            {
                // Net effect: false sets ColorByNone; true sets ColorByXX only from ColorByNone
                // and leaves any other mode as it is. Example: with ColorByPressure, true returns
                // early and the getter still reads false.
                if ( colorBy == ColorBy.ColorByNone && value == false )
                    return ;

                if ( colorBy != ColorBy.ColorByNone && value == true )
                    return ;

                colorBy = ColorBy.ColorByXX ;

                if ( colorBy != ColorBy.ColorByNone && value == false )
                    colorBy = ColorBy.ColorByNone ;

                if ( colorBy == ColorBy.ColorByNone )
                    if ( value == true )
                        colorBy = ColorBy.ColorByXX ;

                // Reached only when the mode changed, so colours are rebuilt and a redraw is
                // requested.
                ColorsDirty = false ;

                TriggersRenderEvent ( this , null ) ;
            }
        }
    }
}
