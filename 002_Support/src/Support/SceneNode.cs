/*
 * A drawable node with an extent, a kind, a label, a caption and a coordinate table that is reset
 * at construction. Appearance reports Extent, and IsValid forwards to IsCleared.
 */
using System;
using System.Drawing.Drawing2D;

namespace Support
{
	internal partial class SceneNode : Drawable
	{
		public Extents Extent;

		public Object Tag3;

		public ItemKind Kind;

		public bool IsVisible;

		private bool isLocked;

		public String Label3;

		public LabelOptions Options;

		public String Title;

		public String Caption;

		public AlignMode Alignment;

		public CoordinateTable Matrix;

		public double Weight2;
		#region Konstruktoren

		public SceneNode()
		{
			this.Extent = ColorPalette.DefaultExtents();
			this.isLocked = false;
			this.Label3 = ColorPalette.DefaultLabel;
			Order = 0;
			this.Options = null;
			this.Caption = ColorPalette.DefaultCaption;
			this.Kind = ItemKind.SolidColor;
			this.Matrix = new CoordinateTable();
			this.Matrix.Reset();
		}

		/// <summary>
		/// Passing false switches the label and caption to the ColorPalette alternates; passing
		/// true keeps the defaults.
		/// </summary>
		public SceneNode( bool ist_Rahmenpinsel )
			: this()
		{
			if( !ist_Rahmenpinsel )
			{
				this.Label3 = ColorPalette.AlternateLabel;
				this.Caption = ColorPalette.AlternateCaption;
			}

		}

		/// <summary>
		/// 0 sets the kind to Plus1PointSmallTurnDot with Order 16776960. 1 uses the alternate
		/// label and caption with Order -1. Any other value clears the label and caption and uses
		/// the value itself as Order, so 7 gives Order 7.
		/// </summary>
		public SceneNode( int standard )
			: this()
		{
			switch( standard )
			{
				case 0:
					this.Kind = ItemKind.Plus1PointSmallTurnDot;
					Order = 16776960;
					return;
				case 1:
					this.Label3 = ColorPalette.AlternateLabel;
					this.Caption = ColorPalette.AlternateCaption;
					Order = -1;
					return;
				default:
					this.Label3 = "";
					this.Caption = "";
					Order = standard;
					return;
			}
		}

		#endregion

		public override Extents Appearance
		{
			get { return Extent; }
		}

		public bool IsLocked
		{
			get { return this.isLocked; }
		}

		public bool IsValid
		{
			get { return ( this.IsCleared() ); }
		}
	}
}
