using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities 
{
    /// <summary>
	/// This class is the base class for all marker classes.
	/// </summary>
    public class MarkersBase : Entity
    {
        /// <summary>
        /// Positions of the markers.
        /// </summary>
        internal DArray<Vector3> Positions;
        /// <summary>
        /// Sizes of the markers.
        /// </summary>
        internal DArray<double> Sizes;
        /// <summary>
        /// Priorities of the markers
        /// </summary>
        internal DArray<double> Weights;
        /// <summary>
        /// Colors of the markers
        /// </summary>
        internal DArray<Color> Colors;
        /// <summary>
        /// Integers to contain auxillary data for the markers.
        /// </summary>
        internal DArray<int> Ids;
        internal const uint BaseVersion = 0x0;
        /// <summary>
        /// The display object used to draw the markers.
        /// </summary>
        internal DisplayMarkers Renderer;
        /// <summary>
        /// The color of the markers.
        /// </summary>
        internal Color SingleColor;
        /// <summary>
        /// A flag to indicate whether or not the marker buffers should be clipped to size.
        /// </summary>
        internal bool NeedsClip;

        /// <summary>
        /// Type of the marker.
        /// </summary>
        [Browsable( true ), Description( "The type of marker" )]
        public MarkerType MarkType
        {
            get 
            {
                return ( Renderer.markerAttribute.Type );
            }
            set
            {
                Renderer.markerAttribute.Type = value;
            }
        }

        /// <summary>
        /// Indicates the number of markers that are currently displayed in the scene.
        /// </summary>
        [Browsable( true ), Description( "The number of markers" )]
        public virtual int nMarker
        {
            get 
            {
                return ( Positions.Count );
            }
        }
        [Description( "Indicates whether size of marker is scaling or not based on screen target" ), Browsable( true ), Category( "Scaling" )]
        public bool AutoScaling
        {
            get
            {
                return ( Renderer.ScaleAttribute.AutoScaling );
            }
            set
            {
                Renderer.ScaleAttribute.AutoScaling = value;
            }

        }
        [Category( "Scaling" ), Description( "The scale of marker for rendering" )]
        public double Scale
        {
            get
            {
                return ( Renderer.ScaleAttribute.Scale );
            }
            set
            {
                Renderer.ScaleAttribute.Scale = value;
            }
        }
        public override int nObject
        {
            get
            {
                return ( nMarker );
            }
        }
        public MarkersBase( ) : base( ) 
        {
            Positions = new DArray<Vector3>( );
            Sizes = new DArray<double>( );
            // Color.Empty means no shared colour. Save writes a colour only when the value differs
            // from it.
            SingleColor = Color.Empty;
            NeedsClip = true;

            // Every marker set owns one renderer, added as a child. It starts with auto-scaling
            // on.
            Renderer = new DisplayMarkers( false );
            Renderer.ScaleAttribute.AutoScaling = true;
            this.AddChild( Renderer );
        }

        /// <summary>
        /// Adds a marker to the marker set.
        /// </summary>
        /// <param name="pos">The position of the marker.</param>
        /// <param name="size">The size of the marker.</param>
        /// <returns>void.</returns>
        public void AddMarker( Vector3 pos, double size )
        {
            this.Positions.Add( pos );
            this.Sizes.Add( size );

            // Colors, Ids and Weights exist only in some sets. Every array that does exist
            // receives one entry per marker, so the optional arrays stay index-aligned with
            // Positions.
            if ( this.Colors != null )
            {
                this.Colors.Add( Color.Black );
            }
            if ( this.Ids != null )
            {
                this.Ids.Add( 0 );
            }
            if ( this.Weights != null )
            {
                // A weight of -1 is stored for markers added without an explicit priority.
                this.Weights.Add( -1.0F );
            }
        }
        /// <summary>
        /// This works like AddMarker but takes the extra attributes from the caller. It also sets
        /// NeedsClip, so the buffers are trimmed on the next UpdateView.
        /// </summary>
        internal void AddMarkerWithAttributes( Vector3 pos, double size, Color c, double priority, int id )
        {
            this.Positions.Add( pos );
            this.Sizes.Add( size );
            
            if ( this.Colors != null )
            {
                this.Colors.Add( c );
            }
            if ( this.Ids != null )
            {
                this.Ids.Add( id );
            }
            if ( this.Weights != null )
            {
                this.Weights.Add( priority );
            }

            NeedsClip = true;
            this.NeedsUpdate = true;
        }

        /// <summary>
        /// Gets the position of a marker.
        /// </summary>
        /// <param name="index">The index of the marker within this array.</param>
        /// <returns>The position of the specified marker.</returns>
        public Vector3 GetMarkerPositionAt( int index )
        {
            return this.Positions.At( index );
        }
        /// <summary>
        /// Sets the size of a marker.
        /// </summary>
        /// <param name="index">The index of the marker within this array.</param>
        /// <param name="size">The size of the marker.</param>
        /// <returns>void.</returns>
        public void SetMarkerSize( int index, double size)
        {
            // This writes directly into the backing array without bounds handling of its own. It
            // does not set NeedsClip.
            this.Sizes.Value[ index ] = size;
            this.NeedsUpdate = true;
        }
        /// <summary>
        /// Gets the size of a marker.
        /// </summary>
        /// <param name="index">The index of the marker within this array.</param>
        /// <returns>The size of the specified marker.</returns>
        public double GetMarkerSizeAt( int index )
        {
            return ( this.Sizes.At( index ) );
        }
        /// <summary>
        /// Sets the position of a marker.
        /// </summary>
        /// <param name="index">The index of the marker within this array.</param>
        /// <param name="p">The position to set.</param>
        /// <returns>void.</returns>
        public void SetMarkerPosition( int index, Vector3 p )
        {
            this.Positions.Value[ index ] = p;
            this.NeedsUpdate = true;
        }
        public override void UpdateView( Viewport viewer ) 
        {
            base.UpdateView( viewer );
            // Clipping trims every existing array together so that they keep the same length,
            // including the optional ones.
            if ( this.NeedsClip )
            {
                this.Positions.ClipArray();
                this.Sizes.ClipArray();
                if (this.Colors != null)
                {
                    this.Colors.ClipArray();
                }
                if (this.Ids != null)
                {
                    this.Ids.ClipArray();
                }
                if (this.Weights != null)
                {
                    this.Weights.ClipArray();
                }
            }
        }

        /// <summary>
        /// Transforms the position of the markers as required.
        /// </summary>
        public override void ValidateTransformation()
        {
            // The transformation matrix is applied directly to the stored positions. After
            // base.ValidateTransformation runs, the positions themselves hold the transformed
            // coordinates.
            Matrix4 matrix = this.GetTransformationMatrix();
            for (int index = 0; index < this.Positions.Count; ++index)
            {
                this.Positions.Value[index] = matrix.TransformCoordinate(this.Positions.Value[index] );
            }
            base.ValidateTransformation();
        }
        public override void Clear() 
        {
            // The optional arrays are emptied but not removed, so a cleared set still records
            // colours, ids and weights for markers added later.
            base.Clear();
            this.Positions.Clear();
            this.Sizes.Clear();

            if (this.Colors != null)
            {
                this.Colors.Clear();
            }
            if (this.Ids != null)
            {
                this.Ids.Clear();
            }
            if (this.Weights != null)
            {
                this.Weights.Clear();
            }

            this.NeedsClip = true;    
        }
        public override void Copy( IObject source )
        {
            base.Copy( source );

            // The source must be a MarkersBase; any other type makes this cast throw.
            MarkersBase ms = (MarkersBase)source;

            this.Positions.Copy( ms.Positions );
            this.Sizes.Copy( ms.Sizes );

            // Optional arrays are rebuilt as new arrays rather than shared with the source. An
            // array that the source lacks keeps whatever this object already held.
            if (ms.Weights != null)
            {
                this.Weights = new DArray<double>();
                this.Weights.Copy(ms.Weights);
            }
            if (ms.Colors != null)
            {
                this.Colors = new DArray<Color>();
                this.Colors.Copy(ms.Colors);
            }
            if (ms.Ids != null)
            {
                this.Ids = new DArray<int>();
                this.Ids.Copy(ms.Ids);
            }

            this.SingleColor = ms.SingleColor;

            this.NeedsClip = true;
            this.NeedsUpdate = true;
        }
        public override void Save(BinaryWriter bw) 
        {
            base.Save(bw);

            SaveBlock sb = new SaveBlock( bw, BaseVersion, "C3DMarkerSet" );

            // Color.Empty marks "no shared colour", so only a flag of 0 is written. Any other
            // colour writes a flag of 1 followed by the colour.
            if( this.SingleColor == Color.Empty )
            {
                bw.Write( 0 );
            }
            else
            {
                bw.Write( 1 );
                GBinaryWriter.Write( this.SingleColor, bw );
            }
            // The same count governs the size, weight, id and colour loops below, so those arrays
            // must hold at least as many entries as there are positions.
            bw.Write( this.Positions.Count );
            for (int index = 0; index < this.Positions.Count; ++index)
            {
                this.Positions.Array[index].Save( bw );
                bw.Write( this.Sizes.Array[index] );
            }

            // Each optional array gets a 0/1 presence flag so that Restore can tell whether to
            // create the array and how many values follow.
            if ( this.Weights == null )
            {
                bw.Write( 0 );
            }
            else
            {
                bw.Write( 1 );
                for (int index = 0; index < this.Positions.Count; ++index)
                {
                    bw.Write( this.Weights.Array[index] );
                }
            }
            if ( this.Ids == null )
            {
                bw.Write( 0 );
            }
            else
            {
                bw.Write( 1 );
                for (int index = 0; index < this.Positions.Count; ++index)
                {
                    bw.Write( this.Ids.Array[index] );
                }
            }

            if ( this.Colors == null )
            {
                bw.Write( 0 );
            }
            else
            {
                bw.Write( 1 );
                for (int index = 0; index < this.Positions.Count; ++index)
                {
                    GBinaryWriter.Write( this.Colors.Array[index], bw );
                }
            }

            // These three renderer attributes are written after the marker data and are read back
            // in the same order.
            this.Renderer.ScaleAttribute.Save( bw );
            this.Renderer.Contour.Save( bw );
            this.Renderer.MarkerAttribute.Save( bw );

            sb.SaveFooter(bw );
        }
        public override void Restore( BinaryReader br ) 
        {
            base.Restore( br );

            // Restore must read fields in exactly the order Save writes them: optional single
            // colour, count, position/size pairs, then the weights, ids and colours flags with
            // their arrays, then the three renderer attributes.
            RestoreBlock rb = new RestoreBlock( br, BaseVersion, "C3DMarkerSet" );

            if ( br.ReadInt32() != 0 )
            {
                SingleColor = GBinaryReader.ReadColor( br );
            }

            // The count written by Save is the number of positions, and each optional array that
            // follows holds exactly that many entries. A count of zero reads no pairs, but the
            // three flags are still read.
            int num = br.ReadInt32();
            // Restored markers are appended to the existing arrays, so any markers already held
            // stay in front of them.
            for ( int i = 0; i < num; i++ )
            {
                Vector3 item = new Vector3( );
                item.Restore( br );
                this.Positions.Add( item );

                this.Sizes.Add( br.ReadDouble() );
            }
            // The weights, ids and colours arrays are only replaced when their flag is non-zero.
            // With a zero flag, an array already held keeps its old contents even though the
            // position count may have changed.
            if ( br.ReadInt32() != 0 )
            {
                this.Weights = new DArray<double>();
                for ( int i = 0; i < num; i++ )
                {
                    this.Weights.Add( br.ReadDouble() );
                }
            }
            if ( br.ReadInt32() != 0 )
            {
                this.Ids = new DArray<int>();
                for ( int i = 0; i < num; i++ )
                {
                    this.Ids.Add( br.ReadInt32() );
                }
            }

            if ( br.ReadInt32() != 0 )
            {
                this.Colors = new DArray<Color>();

                for ( int i = 0; i < num; i++ )
                {
                    this.Colors.Add( GBinaryReader.ReadColor( br ) );
                }
            }

            this.NeedsUpdate = true;
            this.NeedsClip = true;

            this.Renderer.ScaleAttribute.Restore( br );
            this.Renderer.Contour.Restore( br );
            this.Renderer.MarkerAttribute.Restore( br );

            rb.RestoreFooter( br );
        }
    }

    /// <summary>
	/// This class represents a collection of markers, with each having a different color.
	/// </summary>
    public class Markers : MarkersBase
    {
        internal const uint MarkersVersion = 0x0;
        public Markers() : base() 
        {
            this.Renderer.ColorBy = DisplayMarkers.colorBy.PER_FACE_COLORING;
            // Colors is created here, so this set always stores one colour per marker.
            this.Colors = new DArray<Color>();
        }

        public void AddMarker(Vector3 pos, double size, Color color)
        {
            // The base call already appends Color.Black because Colors exists. Appending the given
            // colour as well would add a second colour entry for the same marker, putting Colors
            // out of step with Positions.
            base.AddMarker(pos, size);
            this.Colors.Value[ this.Colors.Count - 1 ] = color;

            this.NeedsUpdate = true;
        }
        public Color GetMarkerColorAt( int index ) 
        {
            return ( this.Colors.At( index ) );
        }
        public void SetMarkerColor( int index, Color color ) 
        {
            this.Colors.Value[ index ] = color;
            this.NeedsUpdate = true;
        }
        public override void UpdateView( Viewport viewer ) 
        {
            base.UpdateView( viewer );

            // The renderer is rebuilt from scratch on every update, drawing one marker per
            // position with its own colour.
            this.Renderer.Clear();
            for ( int i = 0; i < this.Positions.Count; i++ )
            {
                // Colors must hold at least as many entries as Positions, or this index goes out
                // of range.
                this.Renderer.AddMarker( this.Positions.Value[ i ], this.Sizes.Value[ i ], 1, 0, 0, this.Colors.Value[ i ] );
            }
        }
        public override List<string> Query( Viewport viewer, Point win, int localPick )
        {
            List<string> list = base.Query( viewer, win, localPick );
            list.Add( "Local Pick Index = " + localPick.ToString( ) );
            return ( list );
        }
    }

    /// <summary>
	/// This class represents a collection of markers, each having the same color.
	/// </summary>
    public class MarkersWithSingleColor : MarkersBase
    {
        internal const uint SingleColorVersion = 0x0;
        public MarkersWithSingleColor() : base()
        {
            this.Renderer.ColorBy = DisplayMarkers.colorBy.PER_FACE_COLORING;
            // The shared colour starts as black rather than Color.Empty, so Save always writes it
            // for this type.
            this.SingleColor = Color.Black;
        }
        /// <summary>
        /// Update the object.
        /// </summary>
        /// <param name="viewer">A pointer to instance of Viewport containing information of the current view.</param>
        /// <returns>void.</returns>
        public override void UpdateView( Viewport viewer ) 
        {
            base.UpdateView( viewer );

            // Every marker is redrawn with SingleColor. This is separate from the Color property
            // below, which sets the renderer's marker attribute.
            this.Renderer.Clear();
            for ( int i = 0; i < this.Positions.Count; i++ )
            {
                this.Renderer.AddMarker( this.Positions.Value[ i ], this.Sizes.Value[ i ], 1, 0, 0, this.SingleColor );
            }
        }

        /// <summary>
        /// Performs specific actions in response to the selection of the object.
        /// </summary>
        /// <param name="viewer">A pointer to instance of Viewport containing information of the current view.</param>
        /// <param name="win">A 2D coordinate point where the user clicked in the screen window.</param>
        /// <param name="localPick">The local index of the picked element.</param>
        /// <returns>A list/vector of strings.</returns>
        public override List<string> Query( Viewport viewer, Point win, int localPick )
        {
            List<string> list = base.Query( viewer, win, localPick );
            // The picked index is recorded so it can be used after the query returns.
            this.QueriedLocalIndex = localPick;
            list.Add( "Local Pick Index = " + localPick.ToString( ) );
            return ( list );
        }

        /// <summary>
        /// This property reads and writes the renderer's marker attribute colour, not SingleColor.
        /// </summary>
        public Color Color
        {
            get
            {
                return ( Renderer.markerAttribute.Color );
            }
            set
            {
                Renderer.markerAttribute.Color = value;
            }
        }
    }
}
