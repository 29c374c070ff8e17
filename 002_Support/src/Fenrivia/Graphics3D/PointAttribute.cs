/*
 * Holds the point size, a point colour and two flags for a drawable, and applies them to the GL
 * state when rendered. Several properties are aliases over the two flags: ColorEnabled, Enabled
 * and UseColorTable all use colorEnabled, and AuxiliaryFlag and IsSolid both use auxiliaryFlag.
 * Copy, Clone, Save and Restore carry every field, and Save and Restore must keep the same field
 * order.
 */
namespace Fenrivia.Graphics3D
{
	using System;
    using System.Drawing ;

	using Fenrivia.Graphics3D.IO;
    using Fenrivia.Graphics3D.Professional.Geometry ;
    using Fenrivia.Graphics3D.Interfaces ;
    using Support ;

	using global::Graphics3D.OpenGL ;

    public class PointAttribute : Attribute
    {
        internal const uint FormatVersion = 0 ;

        /// <summary>
        /// Set to 1 by the constructor; Render treats zero or a negative value as nothing to draw.
        /// </summary>
        internal int pointSize ;

        internal Color pointColor = Color.Black ;

        internal bool colorEnabled = false ;
        internal bool auxiliaryFlag = false ;

        public PointAttribute()
        {
            pointSize = 1 ;
        }

        // returns the same phase space
        internal override uint Render ( Viewport viewport , byte opacity , uint phase_space , bool is_pick = false )
        {
            // A non-positive size returns before any GL call, so neither the colour nor the point
            // size is set for this attribute.
            if ( pointSize <= 0 )
                return phase_space ;

            // The color is only applied in phases 0 and 1 and only when enabled, and the inner
            // test makes it apply only when not picking.
            if ( phase_space <= 1 && colorEnabled == true )
            {
                if ( is_pick == false )
                GLRender.SetColorWithAlpha ( Color , opacity ) ;
            }

            // The point size is set in every phase and also while picking, unlike the colour
            // above.
            GLRender.SetPointSize ( pointSize ) ;

            return phase_space ;
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);

            // The cast throws InvalidCastException if source is not a PointAttribute, after
            // base.Copy has already run.
            PointAttribute ps = (PointAttribute)source;

            pointColor = ps.pointColor;

            colorEnabled = ps.colorEnabled;
            auxiliaryFlag = ps.auxiliaryFlag;

            pointSize = ps.Size ;
        }

        /// <summary>
        /// Make a typesafe copy of this object
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            PointAttribute at = new PointAttribute ();
            at.Copy(this);
            return at;
        }

        // where serialization takes place...
        public override void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);
            
            // The block is opened after the base data with version 3, and SaveFooter closes it;
            // Restore opens a RestoreBlock with the same version and key so the reader stays
            // aligned.
            SaveBlock savePoint = new SaveBlock(bw, 3, Graphics3DManifestLoaderAlt.hyh (19662));

            // Field order is size, colour, auxiliary flag, colour flag; Restore reads them in
            // exactly this order, so a change must be made in both methods.
            bw.Write (pointSize);

            GBinaryWriter.Write(pointColor, bw);
            bw.Write(auxiliaryFlag);
            bw.Write(colorEnabled);

            savePoint.SaveFooter(bw);
        }

        // where deserialization takes place...
        public override void Restore(System.IO.BinaryReader br)
        {
            base.Restore(br);

            RestoreBlock restorePoint = new RestoreBlock(br, 3, Graphics3DManifestLoaderAlt.hyh (19662));

            pointSize = br.ReadInt32 ();
            pointColor = GBinaryReader.ReadColor(br);
            auxiliaryFlag = br.ReadBoolean();
            colorEnabled = br.ReadBoolean();

            restorePoint.RestoreFooter(br);
        }

        [System.ComponentModel.Description("The size of point")]
        public int Size
        {
            set
            {
                // Assigning the current value is a no-op; no range check is made, and zero or less
                // stops Render from setting any GL state.
                if (pointSize == value)
                    return;

                pointSize = value;
            }

            get
            {
                return pointSize ;
            }
        }

        /// <summary>
        /// Shares colorEnabled with Enabled and, inverted, with UseColorTable, so setting any one
        /// of them changes the others.
        /// </summary>
        internal bool ColorEnabled
        {
            set
			{
                colorEnabled = value ;
            }

            get
            {
                return colorEnabled ;
            }
        }

        internal bool AuxiliaryFlag
        {
            set
			{
                auxiliaryFlag = value ;
            }

            get
            {
                return auxiliaryFlag ;
            }
        }

        /// <summary>
        /// Whether the point colour is applied; the same flag as ColorEnabled.
        /// </summary>
        internal bool Enabled
        {
            set
            {
                colorEnabled = value ;
            }

            get
            {
                return colorEnabled ;
            }
        }

        /// <summary>
        /// Whether points are drawn solid; kept in the auxiliary flag.
        /// </summary>
        internal bool IsSolid
        {
            set
            {
                auxiliaryFlag = value ;
            }

            get
            {
                return auxiliaryFlag ;
            }
        }

        /// <summary>
        /// Whether the point colours come from a colour table, in which case the point colour is
        /// not applied.
        /// </summary>
        internal bool UseColorTable
        {
            // Stores the inverse: setting true clears colorEnabled, so Render stops applying the
            // point colour.
            set
            {
                colorEnabled = !value ;
            }

            get
            {
                return !colorEnabled ;
            }
        }

        [System.ComponentModel.Description("The Color")]
        public Color Color
        {
            get
            {
                return pointColor ;
            }

            set
            {
                if ( pointColor == value )
                    return ;

                pointColor = value ;
            }
        }
	}
}
