/*
 * Keeps a set of text labels as three parallel arrays (position, colour, text) and draws them
 * through OpenGL in a style chosen by the text attribute. DrawSelf is the normal render path. It
 * shows many labels as points while the view moves, draws front-most labels in window coordinates
 * with depth testing off, or picks a drawing routine by font mode. Those routines are window-space
 * bitmap glyphs, outline-glyph display lists, or one textured quad per line via RenderLabelSet.
 * DrawPickable repeats the same geometry without per-label colour setup, and DrawShadowMapPass
 * reuses it. Save and Restore write and read the polygon and text styles, in that order, inside a
 * versioned block after the base entity's data.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Text;

using Graphics3D.OpenGL;
using Support;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Professional;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// A set of text labels shown at positions in model space.
	/// </summary>
	public partial class DisplayLabels : DisplayEntity
	{
        #region Variables

        internal const uint			InitialIndex = 0u;

		/// <summary>
		/// Positions, Colors and Texts are kept parallel: AddText appends to all three and Clear
		/// empties all three, so index i in each refers to the same label, and nObject is
		/// Positions.Count.
		/// </summary>
		internal DArray<Vector3f>	Positions;
        internal DArray<Color>      Colors;
		internal DArray<string>	    Texts;

		internal bool              fixedSize;

        /// <summary>
        /// textStyle decides the drawing path (FrontMost, FontMode, alignment, height, line
        /// spacing). polygonStyle only matters in Polygon font mode, where it chooses the face,
        /// wireframe and vertex passes.
        /// </summary>
        internal TextAttribute     textStyle;
        internal PolygonAttribute  polygonStyle;

		internal bool              flipNormals;

		/// <summary>
		/// Read per label whenever pickIndex is nonzero, so it must hold at least nObject entries
		/// at that point; DrawSelf calls AssignPickColors before any such read.
		/// </summary>
		internal RGBA []           pickColors;
		internal uint              sequenceId;
		internal bool              needsRefresh;

		/// <summary>
		/// When true, DrawLabelText and DrawTexturedText split each text on '\n' and drop empty
		/// pieces. When false, the whole string is one line even if it contains newlines.
		/// </summary>
		internal bool              isPlanar;
		internal bool              splitLines;
        #endregion
        #region Constructors

		/// <summary>
		/// Starts with no labels. The second assignment to fixedSize wins, so it ends up true.
		/// Back-face culling is switched off on the polygon style.
		/// </summary>
		public DisplayLabels() : base()
		{
			fixedSize  = false;
			isPlanar   = false;
			splitLines = false;

			Colors     = new DArray<Color>();
			Texts      = new DArray<string>();
			textStyle  = new TextAttribute();

			Positions = new DArray<Vector3f>();
			fixedSize = true;

			polygonStyle = new PolygonAttribute();

			flipNormals = false;
			polygonStyle.BackFaceCulling = false;
			polygonStyle.Lighting = false;	// make sure it does not screw up the other polys.
		}
        #endregion

        #region Public Methods

        /// <summary>
        /// Label count above which DrawSelf falls back to points while the model view is changing:
        /// with the default, 64 labels still draw as text and 65 draw as points.
        /// </summary>
        internal static int directThreshold = 64;

		/// <summary>
		/// Appends one label to each of the three parallel arrays. The position is stored as float,
		/// but the bounding cube grows to include the double-precision value. Duplicate texts and
		/// positions are kept as separate labels.
		/// </summary>
		public void AddText(string text, Color col, Vector3 pos)
		{
			Positions.Add( pos.ToFloat() );
			Colors.Add(col);
			Texts.Add(text);
            BoundingCube.ResizeToInclude(pos);
		}

		/// <summary>
		/// Sets the position in model coordinates of
		/// a specifc label text.
		/// </summary>
		/// <param name="index">index of the label to change</param>
		/// <param name="pos">the position to set</param>
		public void SetPosition(int index, Vector3 pos)
		{
			// Writes the stored float vector in place through a ref into the backing array. The
			// index must be inside that array, and the bounding cube is left as it is.
			ref Vector3f v = ref Positions.Value[index];
			v = pos.ToFloat();
		}

		/// <summary>
		/// Gets the axis-aligned bounding box-container
		/// of the labels, in absolute model units.
		/// </summary>
		/// <returns></returns>
		public override Cube GetBoundingBox()
		{
			// A single label would give a zero-size box, so it is padded by a tenth of its own
			// position vector. A label at (10, 0, -5) adds (9, 0, -4.5) and (11, 0, -5.5), so the
			// box spans x 9..11 and z -5.5..-4.5. A label at the origin gets no padding.
			if( nObject == 1 )
			{
				Vector3 diagonal = Positions.Array[0].ToDouble();
				Vector3 minPoint = diagonal - diagonal/10.0;
				Vector3 maxPoint = diagonal + diagonal/10.0;
				BoundingCube.ResizeToInclude(minPoint);
				BoundingCube.ResizeToInclude(maxPoint);
			}
			return BoundingCube;
		}


		/// <summary>
		/// Determines whether any character of the text
		/// needs more than one byte in the default encoding.
		/// </summary>
		/// <param name="text"></param>
		/// <returns>true if at least one character is
		/// a multi-byte character.</returns>
		internal bool HasMultiByteChars(string text)
		{
			// Stops at the first multi-byte character found; an empty string returns false.
			char[] chars = text.ToCharArray();
            bool result = false;

			for (int index = 0; index < chars.Length; index++)
            {
                if( IsMultiByte( chars[index] ) )
                {
                    result = true;
                    break;
                }
            }
            return result;
		}


		internal bool IsMultiByte(char aChar)
		{
			// The byte count depends on Encoding.Default for the runtime: the ANSI code page under
			// .NET Framework, UTF-8 under .NET Core and later. So the same character can give
			// different answers.
			byte[] bytes = Encoding.Default.GetBytes(aChar.ToString());

			int len = bytes.Length;
			if (len == 1)
			{
                return false;
			}
			return true;
		}


		/// <summary>
		/// Creates a new font of size resembling the given font
		/// and matching the font rectangle argument's width
		/// as nearly as possible.
		/// </summary>
		/// <param name="frect">bounding rectangle belonging to font</param>
		/// <param name="font">origin font</param>
		/// <returns></returns>
		internal Font ScaleFont( RectangleF frect, Font font)
		{
			// The width is truncated to whole units and scaled by the font's point size over 72.
			// With a width of 144.7 and a 12 pt font, 144 * 12 / 72 = 24, so a 24 pt font is
			// returned. The result is at least 1, and the caller owns and must dispose the new
			// Font.
			int iSizeInPoints = (int) frect.Width;

			int newSize = (int) (iSizeInPoints * font.SizeInPoints / 72f);
			newSize = Math.Max(1, newSize);
			Font fTemp = new Font(
				font.FontFamily,
                 newSize,
				font.Style);

			return fTemp;
		}
        #endregion

        #region Protected Methods

        internal override uint DrawSelf(Viewport view, byte alpha,
			uint pickIndex, bool highlight)
		{
			// With no labels nothing is drawn and the incoming pickIndex is returned unchanged,
			// without calling the base class.
			if (nObject == 0)
			{
				// no display
				return pickIndex;
			}

			// The base draws first, and its returned index seeds the pick colours. That same
			// result is what every path below returns.
			uint result = base.DrawSelf( view, alpha, pickIndex, highlight );
			result = AssignPickColors( view, result );


			// The point fallback needs both conditions: many labels and a model view that is
			// changing. Otherwise control falls through to full text drawing.
			if (nObject > directThreshold)
			{
				if (view.ModelViewChanging)
				{
					// many labels: show each one as a point
					// while the view is changing
					GLRender.BeginPrimitive( GLRender.PrimitiveMode.Points);

					// Never cleared in this path, so points get either their pick colour or their
					// own label colour with the given alpha; the highlight colour is not used
					// here.
					bool setColour = true;

					for (int i = 0 ; i < nObject ; i++)
					{
						// colour each point
						if (pickIndex > 0)
						{
							GLRender.SetColor(
								pickColors[ i ]);
						}
						else if( setColour )
						{
							GlApi.Color4ub(
								Colors.Array[i].R,
								Colors.Array[i].G,
								Colors.Array[i].B,
								alpha );
						}

						Vector3f position = Positions.Array[i];

						GLRender.SubmitVertex3fRef(
							ref position);
					}

					GLRender.EndPrimitive();
					return result;	// points drawn already
				}
			}

			Vector2f [] textPositions;

			int [] charHeights;

			// Front-most labels are drawn in window coordinates on an orthographic projection with
			// depth testing off, so geometry never hides them.
			if( textStyle.FrontMost )
			{
				// get the window coords of the label points
				textPositions = new Vector2f[nObject];
				charHeights = new int[nObject];
				// Fills textPositions with each label's window x and y; these become the text
				// origins passed to DrawLabelText below.
				GLRender.ProjectPointsToScreen(view, Positions, ref textPositions);

				for (int k = 0 ; k < nObject ; k++)
				{
					// scale the text height, as we want it
					// to stay the same wherever the labels
					// are in model space.  Take into account
					// model distance, window coordinates,
					// and model scale to set the font
					// height.

					// get position of text in window coords
					Vector3 wpos = GLRender.ProjectToWindow(view,
						Positions.Array[k].ToDouble() );

					// get the direction of the character height in model coords
					Vector3 hpos = GLRender.UnprojectPoint(view,
						wpos + new Vector3(0,1,0) ) - Positions.Array[k].ToDouble();

					// create a vector along the character height direction
					Vector3 hpu = hpos.Unit();
					// window position of the top of the character
					Vector3 bpos = GLRender.ProjectToWindow(view,
						Positions.Array[k].ToDouble() + hpu * (double) TextAttribute.Height );

					// now the desired height of the text in pixels
					// is the magnitude of the vector between the window bottom
					// coord and the window top coord.

					charHeights[k] =
						(int) Math.Round(
						(bpos - wpos).Mag(),
						0);

					// The height is capped at a twentieth of the viewport height. For example,
					// with TextAttribute.Height = 2 and 15 pixels per model unit at the label, the
					// height is 30 px; on a 480-pixel-high viewport the cap is 24, so 24 is used.
					charHeights[k] = Math.Min(
						charHeights[k],
						view.Height / 20);
				}

				// Every state change between PushAll and PopAll (depth test off, orthographic
				// projection) is undone by PopAll before the early return, so later drawing sees
				// the old state.
				GLRender.PushAll();

				GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, false);
				GLRender.SetOrthoForViewport( view);

				// All front-most labels share this one depth rather than their own projected
				// depth.
				double minZ = view.GetDepthOffset();

				bool setColour = true;

				// The highlight colour is set once before the loop, and setColour = false stops
				// the loop from overwriting it. In pick mode the pick colours still take over per
				// label.
				if (highlight && pickIndex == 0)
				{
					GLRender.SetColorWithAlpha(view.Container.PickedIndicator, view.Container.PickedIndicator.A);
					setColour = false;
				}

				for (int i = 0 ; i < nObject ; i++)
				{
					// colour the text
					if (pickIndex > 0)
					{
						GLRender.SetColor(
							pickColors[ i ]);
					}
					else if( setColour )
					{
						GlApi.Color4ub(
							Colors.Array[i].R,
							Colors.Array[i].G,
							Colors.Array[i].B,
							alpha );
					}

					// Passing the window position plus a nonzero pixel height means DrawLabelText
					// skips its own height projection, since FrontMost is set.
					DrawLabelText(	// render the 2D text
						view,
						Texts.Array[i],
						new Vector3f(
							textPositions[i].X,
							textPositions[i].Y,
							(float) minZ),
						charHeights[i],
						textStyle );
				}
				GLRender.PopAll();
				return result;

			}

			// Labels that are not front-most are drawn in model space according to font mode; any
			// other mode draws nothing beyond what the base class drew.
			switch(textStyle.FontMode)
			{
				case TextAttributeFontMode.Bitmap:
				case TextAttributeFontMode.TransformedBitmap:

					// Depth testing is on here so model-space labels can be hidden by nearer
					// geometry.
					GLRender.SetCapabilityEnabled( GLRender.Capability.DepthTest,
						true);

					bool setLabelColour = true;

					if (highlight && pickIndex == 0)
					{
						GLRender.SetColorWithAlpha(view.Container.PickedIndicator, view.Container.PickedIndicator.A);
						setLabelColour = false;
					}

					RenderLabelSet(
						view,
						pickIndex,
						alpha,
						setLabelColour );

					break;

				// Polygon text runs up to three passes over all labels (filled, wireframe,
				// vertex). Each pass calls RenderLabelSet, which draws each label as textured
				// quads in this mode.
				case TextAttributeFontMode.Polygon:

					// polygon text
					GLRender.SetShadeModel( false);
					// flipNormals chooses which winding counts as front-facing, which matters
					// whenever CullFaces is on.
					GLRender.SetFrontFaceWinding( flipNormals );

					bool facesDrawn = false;


					if ( polygonStyle.ShowFaces )
					{
						facesDrawn = true;

						// Faces are pushed back by the positive depth offset, while the wireframe
						// and vertex passes below use the negated offset. This pulls outlines
						// forward so they win the depth test against their own fill.
						GLRender.SetCapabilityEnabled( GLRender.Capability.PolygonOffsetFill, true);

						// Offset
						GLRender.SetPolygonOffset(
							polygonStyle.DepthOffset.X,
							polygonStyle.DepthOffset.Y);

						// Polygon mode
						GLRender.SetPolygonMode(
							GLRender.PolygonFace.FrontAndBack,
							GLRender.PolygonFillMode.Fill);

						
						if (polygonStyle.CullFaces)
						{
							GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, true);
							GLRender.SetCullFace(
								false, true);
							GLRender.SetTwoSidedLighting(
								false);
						}
						else
						{
							GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, false);
							GLRender.SetTwoSidedLighting(
								true);
						}

						// Lighting is only ever turned off here, never turned back on.
						if (!polygonStyle.Lit)
						{
							GLRender.SetCapabilityEnabled( GLRender.Capability.Lighting, false);
						}

						bool setFaceColour = true;

						if (highlight && pickIndex == 0)
						{
							GLRender.SetColorWithAlpha(view.Container.PickedIndicator, view.Container.PickedIndicator.A);
							setFaceColour = false;
						}

						RenderLabelSet(
							view,
							pickIndex,
							alpha,
							setFaceColour );
					}

					if ( polygonStyle.ShowWireframe)
					{
						// In pick mode the wireframe and vertex passes are skipped when faces were
						// drawn, because the faces already carry the pick colours. They still run
						// when faces are hidden, so the labels stay pickable.
						if(pickIndex == 0 || !polygonStyle.ShowFaces)
						{
							// Offset
							GLRender.SetCapabilityEnabled( GLRender.Capability.PolygonOffsetLine, true);
							GLRender.SetCapabilityEnabled( GLRender.Capability.PolygonOffsetFill, false);
							GLRender.SetPolygonOffset(
								-polygonStyle.DepthOffset.X,
								-polygonStyle.DepthOffset.Y);

							// Polygon mode
							GLRender.SetPolygonMode(
								GLRender.PolygonFace.FrontAndBack,
								GLRender.PolygonFillMode.Line);


							if (polygonStyle.CullFaces)
							{
								GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, true);
								GLRender.SetCullFace(
									false, true);
							}
							else
							{
								GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, false);
							}


							byte lineAlpha = alpha;

							// The attribute push inside this block is matched by the pop after
							// RenderLabelSet, which is also guarded by facesDrawn, so the pair
							// stays balanced.
							if (facesDrawn)
							{
								// Line alpha is scaled by the remaining opacity, divided by 256
								// and truncated. With alpha 255 and Transparency 55, 255 * 200 /
								// 256 = 199.2, giving 199. Transparency 0 gives 254.
								lineAlpha = (byte) (alpha * (float) (255 - polygonStyle.Transparency) / 256.0);

								// lines over drawn faces are blended
								GLRender.PushAttributes( GLRender.AttributeMask.All);
								GLRender.SetBlendFunction( GLRender.BlendSource.SrcAlpha, GLRender.BlendDestination.OneMinusSrcAlpha);
								GLRender.SetCapabilityEnabled( GLRender.Capability.Blend, true);

								if(lineAlpha < 0xe)
								{
									GLRender.SetDepthMask( true);
								}
							}

                            GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, false);

							uint idx = polygonStyle.Wireframe.Apply( 
								view,
								lineAlpha,
								result );

							if(highlight && pickIndex == 0)
							{
								GLRender.SetColorWithAlpha(view.Container.PickedIndicator, view.Container.PickedIndicator.A);
							}

							// setColour is false, so lines keep the colour left by Wireframe.Apply
							// or the highlight colour; only pick mode still overrides it per
							// label.
							RenderLabelSet(
								view,
								pickIndex,
								alpha,
								false );

							if(facesDrawn)
							{
								GLRender.PopAttributes();
							}
						}
					}
					if ( polygonStyle.ShowVertex)
					{
						if(pickIndex == 0 || !polygonStyle.ShowFaces)
						{
							// Offset
							GLRender.SetCapabilityEnabled( GLRender.Capability.PolygonOffsetPoint, true);
							GLRender.SetCapabilityEnabled( GLRender.Capability.PolygonOffsetFill, false);
							GLRender.SetPolygonOffset(
								-polygonStyle.DepthOffset.X,
								-polygonStyle.DepthOffset.Y);

							// Polygon mode
							GLRender.SetPolygonMode(
								GLRender.PolygonFace.FrontAndBack,
								GLRender.PolygonFillMode.Point);

							if (polygonStyle.CullFaces)
							{
								GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, true);
								GLRender.SetCullFace(
									false, true);
							}
							else
							{
								GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, false);
							}


							// Pushing all attributes lets the PopAttributes after RenderLabelSet
							// undo PointSmooth and anything Vertex.Apply changed.
							GLRender.PushAttributes( GLRender.AttributeMask.All);
							GLRender.SetCapabilityEnabled( GLRender.Capability.PointSmooth, true);
							uint pointResult = polygonStyle.Vertex.Apply( 
								view,
								alpha,
								result);

							if(highlight && pickIndex == 0)
							{
								GLRender.SetColorWithAlpha(view.Container.PickedIndicator, view.Container.PickedIndicator.A);
							}

							RenderLabelSet(
								view,
								pickIndex,
								alpha,
								false );

							GLRender.PopAttributes();
						}
					}
					break;
				}
			return result;
		}



		/// <summary>
		/// Draws every label with the current GL state, first choosing a colour: the pick colour
		/// when picking, the label's own colour when setColour is true, otherwise whatever colour
		/// is already current. Polygon mode goes to DrawTexturedText; other modes go to
		/// DrawLabelText with height 0, which makes that method work out or default its own pixel
		/// height.
		/// </summary>
		internal void RenderLabelSet(Viewport view, uint pickIndex, byte alpha, bool setColour)
		{
			for ( int i = 0 ;i < nObject ; i++ )
			{
				if (pickIndex > 0)
				{
					GLRender.SetColor(
						pickColors[ i ]);
				}
				else if( setColour )
				{
					GlApi.Color4ub(
						Colors.Array[i].R,
						Colors.Array[i].G,
						Colors.Array[i].B,
						alpha );
				}

				if(textStyle.FontMode == TextAttributeFontMode.Polygon)
				{
					DrawTexturedText(
						view,
						Texts.Array[i],
						Positions.Array[i],
						textStyle);
				}
				else
				{
					DrawLabelText(
						view,
						Texts.Array[i],
						Positions.Array[i],
						0,
						textStyle);
				}
			}
		}

		/// <summary>
		/// Same geometry paths as DrawSelf, but no per-label colour is set here, so whatever colour
		/// is current when it runs applies to every label. It returns the index produced by the
		/// base class.
		/// </summary>
		internal override uint DrawPickable(Viewport view, uint pickIndex)
		{
			if (nObject == 0)
			{
				return pickIndex;
			}

			pickIndex = base.DrawPickable( view, pickIndex );

			Vector2f[] textPositions;
			int[] charHeights;

			int i;

			if( textStyle.FrontMost )
            {
				// get the window coords of the label points
				textPositions = new Vector2f[nObject];

                GLRender.ProjectPointsToScreen(view, Positions, ref textPositions);

				charHeights = new int[nObject];

                GLRender.ProjectPointsToScreen(view, Positions, ref textPositions);

				// calculate the character heights for the text
				for (i = 0 ; i < nObject ; i++)
				{
					Vector3 wpos = GLRender.ProjectToWindow(view,
						Positions.Array[i].ToDouble() );

					Vector3 hpos = GLRender.UnprojectPoint(view,
						wpos + new Vector3(0,1,0) ) - Positions.Array[i].ToDouble();

					Vector3 hpu = hpos.Unit();

					Vector3 bpos = GLRender.ProjectToWindow(view,
						Positions.Array[i].ToDouble() + hpu * (double) TextAttribute.Height );

					charHeights[i] =
						(int) Math.Round(
						(bpos - wpos).Mag(),
						0);

					// The same projected-height calculation and viewport cap as in DrawSelf, so
					// picked text covers the same pixels as drawn text.
					charHeights[i] = Math.Min(
						charHeights[i],
						view.Height / 20);
				}

				GLRender.PushAll();

				GLRender.SetCapabilityEnabled( GLRender.Capability.DepthTest,
					false ); 

				GLRender.SetOrthoForViewport( view);

				float minZ = (float) view.GetDepthOffset();

				for (int k = 0 ; k < nObject ; k++)
				{
					DrawLabelText(
						view,
						Texts.Array[k],
						new Vector3f(
						textPositions[k].X,
						textPositions[k].Y,
						minZ),
						charHeights[k],
						textStyle );
				}
				GLRender.PopAll();
				return pickIndex;
			}


			switch(textStyle.FontMode)
			{
				case TextAttributeFontMode.Bitmap:
				case TextAttributeFontMode.TransformedBitmap:

					GLRender.SetCapabilityEnabled( GLRender.Capability.DepthTest,
						true);

					for (int k = 0 ; k < nObject ; k++)
					{
						DrawLabelText(
							view,
							Texts.Array[k],
							Positions.Array[k],
							0,
							textStyle );
					}

					break;

				case TextAttributeFontMode.Polygon:

					// polygon text
					GLRender.SetShadeModel( false);
					GLRender.SetFrontFaceWinding( flipNormals );

					// Unlike DrawSelf, lighting is switched off unconditionally here. Each label
					// is drawn through DrawLabelText rather than through RenderLabelSet.
					if ( polygonStyle.ShowFaces )
					{
						GLRender.SetCapabilityEnabled( GLRender.Capability.PolygonOffsetFill, true);

						// Offset
						GLRender.SetPolygonOffset(
							polygonStyle.DepthOffset.X,
							polygonStyle.DepthOffset.Y);


						// Polygon mode
						GLRender.SetPolygonMode(
							GLRender.PolygonFace.FrontAndBack,
							GLRender.PolygonFillMode.Fill);

						if (polygonStyle.CullFaces)
						{
							GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, true);
							GLRender.SetCullFace(
								false, true);
							GLRender.SetTwoSidedLighting(
								false);
						}
						else
						{
							GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, false);
							GLRender.SetTwoSidedLighting(
								true);
						}

						GLRender.SetCapabilityEnabled( GLRender.Capability.Lighting, false);

						for (int k = 0 ; k < nObject ; k++)
						{
							DrawLabelText(
								view,
								Texts.Array[k],
								Positions.Array[k],
								0,
								textStyle );
						}
					}

					// Wireframe and vertex passes only run for picking when faces are hidden,
					// matching the rule in DrawSelf.
					if ( polygonStyle.ShowWireframe
						&& !polygonStyle.ShowFaces )
					{
						// Offset
						GLRender.SetCapabilityEnabled( GLRender.Capability.PolygonOffsetLine, true);
						GLRender.SetCapabilityEnabled( GLRender.Capability.PolygonOffsetFill, false);
						GLRender.SetPolygonOffset(
							-polygonStyle.DepthOffset.X,
							-polygonStyle.DepthOffset.Y);

						// Polygon mode
						GLRender.SetPolygonMode(
							GLRender.PolygonFace.FrontAndBack,
							GLRender.PolygonFillMode.Line);

						if (polygonStyle.CullFaces)
						{
							GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, true);
							GLRender.SetCullFace(
								false, true);
						}
						else
						{
							GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, false);
						}

						GLRender.SetCapabilityEnabled( GLRender.Capability.Lighting, false);
						uint lineResult = polygonStyle.Wireframe.Apply( 
							view,
                             0xff,
							pickIndex,
							true );

						for (int k = 0 ; k < nObject ; k++)
						{
							DrawLabelText(
								view,
								Texts.Array[k],
								Positions.Array[k],
								0,
								textStyle);
						}
					}

					if ( polygonStyle.ShowVertex
						&& !polygonStyle.ShowFaces)
					{
						// Offset
						GLRender.SetCapabilityEnabled( GLRender.Capability.PolygonOffsetPoint, true);
						GLRender.SetCapabilityEnabled( GLRender.Capability.PolygonOffsetFill, false);
						GLRender.SetPolygonOffset(
							-polygonStyle.DepthOffset.X,
							-polygonStyle.DepthOffset.Y);

						// Polygon mode
						GLRender.SetPolygonMode(
							GLRender.PolygonFace.FrontAndBack,
							GLRender.PolygonFillMode.Point);

						if (polygonStyle.CullFaces)
						{
							GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, true);
							GLRender.SetCullFace(
								false, true);
						}
						else
						{
							GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, false);
						}


						GLRender.SetCapabilityEnabled( GLRender.Capability.PointSmooth, true);
						uint pointResult = polygonStyle.Vertex.Apply( 
							view,
                             0xff,
							pickIndex,
							true );

						for (int p = 0 ; p < nObject ; p++)
						{
							DrawLabelText(
								view,
								Texts.Array[p],
								Positions.Array[p],
								0,
								textStyle );
						}
					}
					break;
				}
			return pickIndex;
		}

		/// <summary>
		/// Skips the pass whose RenderPass value casts to 0. Otherwise it draws the pickable
		/// geometry starting at index 0, and the returned index is discarded.
		/// </summary>
		internal override void DrawShadowMapPass(Viewport view)
		{
			if ((int) view.RenderPass == 0)
			{
				return;
			}

			uint pickResult = DrawPickable(view, 0u);
		}

		/// <summary>
		/// OpenGL display of a label.  Text is displayed with its baseline at the given
		/// coordinate.
		/// </summary>
		/// <param name="view">
		/// current View
		/// </param>
		/// <param name="aString">
		/// text string to display
		/// </param>
		/// <param name="t">
		/// model space coordinate, or window coordinate for front-most text
		/// </param>
		/// <param name="picks">
		/// character height in pixels
		/// </param>
		/// <param name="m_attText">
		/// TextAttribute
		/// </param>
		internal virtual void DrawLabelText(
			Viewport view,
			string aString,
			Vector3f t,
			int picks,
			TextAttribute m_attText)
		{
			// A height of 0 means "not supplied". It defaults to 12, and for text that is not
			// front-most it is replaced anyway by the projected height further down.
			if( picks == 0)
			{
				picks = 12;
			}


			string [] lines;

			if( splitLines )
			{
				// RemoveEmptyEntries turns "a\n\nb" into two lines, "a" and "b"; a string made
				// only of newlines gives no lines.
				lines = aString.Split( new char [] { '\n' },
					StringSplitOptions.RemoveEmptyEntries );
			}
			else
			{
				lines = new string [] { aString };
			}

			int nLines = lines.Length;

			// Outline-glyph text is built from per-character display lists placed in model space.
			// This branch returns before the bitmap path and never draws a background box.
			if( m_attText.FontMode == TextAttributeFontMode.TransformedBitmap) // outline glyphs
			{
				Transformer3 frame;

				// Billboarding: the camera's right and up directions become the text frame's X and
				// Y axes, so the text always faces the viewer.
				if( m_attText.FacingFront )
				{
					// calculate the camera right and up vectors,
					// and set these as the X and Y axes in the
					// object local frame.
					// this gives the text a facing-camera-all-the-time appearance

					float [] mat = new float[ 16 ];
					GlApi.PushMatrix();
					GlApi.GetFloatv( 0x0BA6, mat );
					GlApi.PopMatrix();

					Matrix4f mf = new Matrix4f( mat );

					Vector3f origin = new Vector3f( 0, 0, 0 );

					Vector3f worig = 
						Matrix4f.Transform(mf, origin);

					Vector3f right = new Vector3f( 1, 0, 0 );
					right = Matrix4f.Transform( mf, right );
					Vector3f up = new Vector3f( 0, 1, 0 );
					up = Matrix4f.Transform( mf, up );

					// Subtracting the transformed origin from the transformed unit axes leaves
					// pure directions. These are normalised before forming the frame.
					right -= worig;
					up -= worig;

					right = right.Unit();
					up = up.Unit();

					frame = new Transformer3(
						new Vector3( 0, 0, 0 ),
						right.ToDouble(),
						up.ToDouble() );
				}
				else
				{
					frame = new Transformer3(
						new Vector3( 0, 0, 0 ),
						m_attText.XAxis.ToDouble(),
						m_attText.YAxis.ToDouble() );
				}


				// work out the size of the string when rendered.

				GLYPHMETRICSFLOAT [][] gmf
					= new GLYPHMETRICSFLOAT [ nLines ][];

				uint [] listBases = new uint [nLines];
				float [] charHeights = new float [ nLines ];

				float maxLinePixelWidth = 0f;
				float outlineTotalHeight = 0f;
				float outlineLineWidth = 0f;
				float maxCharHeight = 0f;
				float avgCharHeight = 0f;

				for( int i = 0; i < nLines; i++)
				{
					// One list per character of the line is created from the current font; the
					// list base and each glyph's metrics (cell advance, black-box height) are kept
					// per line.
					listBases[i] =
						GlyphLoader.CreateOutlineLists(
						m_attText.Font,
						m_attText.GlyphDeviation,
						m_attText.Thickness,
						view.Container.GetDeviceContext(),
						lines[ i ],
						true,
						out gmf[ i ] );

					// Reset for each line, so after the loop maxCharHeight holds the last line's
					// height; that is the value removed at the end of the total-height sum.
					maxCharHeight = 0f;
					outlineLineWidth = 0f;

					// go through all characters, measure width
					// and height and use the maxima
					for (int j = 0 ; j < lines[i].Length ; j++)
					{
						outlineLineWidth += gmf[ i ][j].gmfCellIncX;
					    maxCharHeight =
						    Math.Max(
						    maxCharHeight,
						    gmf[ i ][j].gmfBlackBoxY);
					}

					charHeights[ i ] = maxCharHeight;
					avgCharHeight += maxCharHeight;

					maxLinePixelWidth = Math.Max(
						maxLinePixelWidth,
						outlineLineWidth);

					outlineTotalHeight +=   maxCharHeight * ( 1.00f + m_attText.LineSpacing );
				}

				// Every line added height * (1 + spacing), so the trailing gap after the last line
				// is taken off. For heights 0.8 and 0.6 with spacing 0.5: 1.2 + 0.9 - 0.3 = 1.8,
				// which is 0.8 + 0.4 gap + 0.6.
				outlineTotalHeight -= (maxCharHeight * m_attText.LineSpacing );

				avgCharHeight /= nLines;

				// Scales glyph units so the average line height equals the requested height. For
				// example, Height 2 with an average of 0.7 gives about 2.857. The total height is
				// scaled to match, since it is used for alignment after the X scale.
				float scalefactor = m_attText.Height / avgCharHeight;
				outlineTotalHeight *= scalefactor;

				// scale the matrix, making the average character the requested
				// height in world coordinates.

				GlApi.PushMatrix();

				// Order of transforms: move to the label, apply the frame (inverted when
				// billboarding), then scale X by scalefactor * WidthFactor. Y is scaled separately
				// per line further down.
				GlApi.Translatef( t.X, t.Y, t.Z);

				Matrix4 matWorld = frame.ToMatrix4();

				if( m_attText.FacingFront )
				{
					// you need the inverse for billboarding
					matWorld = matWorld.Inverse();
				}

				GlApi.MultMatrixd( matWorld.ToArray() );

				GlApi.Scalef( scalefactor * m_attText.WidthFactor, 1.00f, 1.00f );


				// apply the relevant translations due to alignment

				switch(m_attText.HorizontalAlignment)
				{
					// The widest line width is in glyph units and is translated after the X scale,
					// so the alignment shift grows and shrinks with the text.
					case TextHorizontalAlignment.Right:
						GlApi.Translatef( -maxLinePixelWidth, 0f, 0f);
						break;
					case TextHorizontalAlignment.Center:
						GlApi.Translatef( -maxLinePixelWidth/ 2.00f, 0f, 0f);
						break;
					case TextHorizontalAlignment.Left:
						break;
				}

				// Only the first line's height is used for the Top offset, while Middle and Bottom
				// also use the scaled total height of all lines.
				switch(m_attText.VerticalAlignment)
				{
					case TextVerticalAlignment.Top:
						GlApi.Translatef( 0f, -charHeights[0] * scalefactor / 2.00f, 0f);
						break;
					case TextVerticalAlignment.Middle:
						GlApi.Translatef( 0f, outlineTotalHeight * 0.5f - charHeights[0] * scalefactor, 0f);
						break;
					case TextVerticalAlignment.Bottom:
						GlApi.Translatef( 0f, outlineTotalHeight - charHeights[0] * scalefactor, 0f);
						break;
				}


				// Depth alignment only applies to extruded text, where Thickness is greater than
				// zero.
				if( m_attText.Thickness > 0f)
				{
					switch(m_attText.DepthAlignment)
					{
						case TextDepthAlignment.Front:
							break;
						case TextDepthAlignment.Middle:
							GlApi.Translatef( 0f, 0f, m_attText.Thickness / 2.00f );
							break;
						case TextDepthAlignment.Back:
							GlApi.Translatef( 0f, 0f, m_attText.Thickness );
							break;
					} // end switch
				} // end extruded text

				for( int j = 0; j < nLines; j++)
				{
					if( j > 0)
					{
						// Each new line moves down by the previous line's spacing gap plus its own
						// height, scaled. The matrix is not restored between lines, so the moves
						// add up.
						GlApi.Translatef( 0f,
							-scalefactor *
							( charHeights[ j-1 ] * m_attText.LineSpacing +
							charHeights[j] )
							, 0f );
					}

					GlApi.PushMatrix();

					// Only Y carries scalefactor here. X is already scaled by the earlier Scalef
					// (scalefactor * WidthFactor), so X and Z stay at 1 here.
					GlApi.Scalef( 1.00f, scalefactor, 1.00f );
					GlApi.RasterPos3f( 0f, 0f, 0f);

					GlApi.ListBase( (int)listBases[j] );

					// ListBase is set, but each list is named explicitly as base + k. The lists
					// are deleted straight after the line is drawn, so glyphs are rebuilt on every
					// call.
					for(int k = 0; k < lines[j].Length; k++)
					{
						GlApi.CallList( (uint)(listBases[j] + k));
					}

					// Deletes the whole range of lists created for the characters of this line.
					GlApi.DeleteLists(
						listBases[j],
						lines[j].Length);

					GlApi.PopMatrix();
				}
				GlApi.PopMatrix();
				return;
			}

			// bitmap text
			if( !m_attText.FrontMost )
			{
				// For model-space bitmap text, the pixel height is measured by stepping one pixel
				// along window X, unprojecting to get that direction in model space, and walking
				// Height units along it. For example, 3 units at 10 pixels per unit gives 30,
				// which is then clamped to 1..view.Height/20.
				Vector3 modelStart, windowX, windowY;

				modelStart = GLRender.ProjectToWindow(view,
					t.ToDouble());

				windowX = (
					GLRender.UnprojectPoint(view,
					modelStart + new Vector3( 1.0, 0.0, 0.0) )
					-  t.ToDouble()).Unit();

				windowY = GLRender.ProjectToWindow(view,
					t.ToDouble() + windowX * (double) m_attText.Height);

				picks = (int) Math.Round(
					(windowY - modelStart).Mag(),
					0 );

				picks = Math.Max( picks, 1 );
				picks = Math.Min( picks, view.Height/20 );
			}

			GlApi.Disable( 0x0B50 );

			// The pixel height is passed as the em size, which this Font constructor takes in
			// points.
			Font tempFont = new System.Drawing.Font(
				m_attText.Font.FontFamily,
				picks,
				m_attText.Font.Style);

			IntPtr hdc = view.Container.GetDeviceContext();
			// The HFONT is selected into the window's device context so UseFontBitmapsW builds
			// glyphs from it. The previous font is restored and the HFONT deleted after all lines
			// are drawn.
			IntPtr hTempFont = tempFont.ToHfont();
			IntPtr hOldFont = windows.GDI32_SelectObject(hdc,
				hTempFont);
			// A single list is reused: for each character, the list is rebuilt from that glyph and
			// then called.
			uint  listbase = GlApi.GenLists( 1 );

			TextMeasure measure = new TextMeasure(
				view,
				tempFont );


			float charWidth = 0;
			float lineHeight = measure.LineHeight;

			// Total block height is n lines plus the n - 1 gaps between them. With lineHeight 14,
			// 3 lines and spacing 0.25: 14 * 3 * 1.25 - 3.5 = 49, which is 42 + 2 * 3.5.
			float totalHeight = lineHeight *
				(nLines * ( 1.00f + m_attText.LineSpacing ) )
				- lineHeight * m_attText.LineSpacing;

			float lineWidth = 0;

			// go through all lines, measure width and use the maximum
			for (int j = 0 ; j < nLines ; j++)
			{
				lineWidth =
                    measure.MeasureWidth(lines[j]);

				// charWidth ends as the pixel width of the widest line, and it drives both
				// horizontal alignment and the background box.
				charWidth = Math.Max( charWidth,
					lineWidth );
			}

			// direction in which successive lines advance
			int lineDirection = 1;

			Vector3f vpos;

			// For front-most Bitmap text, t already holds window coordinates and lines advance in
			// the opposite direction. Every other case projects t to the window first.
			if( m_attText.FrontMost
				&& m_attText.FontMode == TextAttributeFontMode.Bitmap)
			{
				vpos = t;
				lineDirection = -1;
			}
			else
			{
				vpos = GLRender.ProjectToWindow(
					view, t.ToDouble()).ToFloat();
			}

			Vector3f linePos = vpos;

			for (int index5 = 0 ; index5 < nLines ; index5++)
			{
				switch( m_attText.HorizontalAlignment )
				{
					case TextHorizontalAlignment.Left:
						linePos.X = vpos.X;
						break;
					case TextHorizontalAlignment.Right:
						linePos.X = vpos.X - charWidth;
						break;
					case TextHorizontalAlignment.Center:
						linePos.X = vpos.X - charWidth / 2.00f;
						break;
				}

				float lineOffset  =
					lineDirection * (
					( index5 + 1 ) * lineHeight
					+ lineHeight * m_attText.LineSpacing * index5);

				switch( m_attText.VerticalAlignment )
				{
					case TextVerticalAlignment.Top:
						linePos.Y = vpos.Y + lineOffset;
						break;
					case TextVerticalAlignment.Middle:
						linePos.Y = vpos.Y - lineDirection * totalHeight * 0.5f + lineOffset;
						break;
					case TextVerticalAlignment.Bottom:
						linePos.Y = vpos.Y - lineDirection * totalHeight + lineOffset;
						break;
				}

				// Apart from front-most Bitmap text, the aligned window position (truncated to
				// whole pixels) is turned back into a 3D point at the anchor's depth, so the
				// raster position takes part in depth testing.
				if( !m_attText.FrontMost
					|| m_attText.FontMode != TextAttributeFontMode.Bitmap)
				{
					// unless it's the old style bitmap
					// font!

					linePos = GLRender.ProjectPointWithDepth(
						view,
						new System.Drawing.Point(
						(int)linePos.X,
						(int)linePos.Y),
						(double) vpos.Z )
						.ToFloat();
				}

				GlApi.RasterPos3f(
					linePos.X,
					linePos.Y,
					linePos.Z);


				for( int index6 = 0; index6 < lines[ index5 ].Length ; index6++)
				{
					// A character whose bitmap cannot be built is skipped, and the raster position
					// does not advance for it.
					if(wgl.UseFontBitmapsW(view.Container.GetDeviceContext(),
						lines[index5][index6],
						1,
						(int) listbase) == 1)
					{
						GlApi.CallList(listbase);
					}
				}
			}

			// The old font must be selected back before the temporary HFONT is deleted, so the
			// device context never holds a deleted object.
			windows.GDI32_SelectObject(hdc, hOldFont);
			int deleted = windows.GDI32_DeleteObject(
				hTempFont);

			GlApi.DeleteLists(
				listbase,
				1);


			// The background box uses the same alignment rules and anchor as the text, in window
			// coordinates.
			if(!m_attText.ShowBackground)
			{
				// you're finished for the normal case
				return;
			}

			// otherwise you need to render a background box as well
			Vector3f vector1 = default(Vector3f);
			Vector3f vector2 = default(Vector3f);

			switch( m_attText.HorizontalAlignment )
			{
				case TextHorizontalAlignment.Left:
					vector1.X = vpos.X;
					break;
				case TextHorizontalAlignment.Right:
					vector1.X = vpos.X - charWidth;
					break;
				case TextHorizontalAlignment.Center:
					vector1.X = vpos.X - charWidth / 2.00f;
					break;
			}

			vector2.X = vector1.X + charWidth;

			switch( m_attText.VerticalAlignment )
			{
				case TextVerticalAlignment.Top:
					vector1.Y = vpos.Y;
					break;
				case TextVerticalAlignment.Middle:
					vector1.Y = vpos.Y - lineDirection * totalHeight * 0.5f;
					break;
				case TextVerticalAlignment.Bottom:
					vector1.Y = vpos.Y - lineDirection * totalHeight;
					break;

			}

			// The box height is the text block plus one more spacing gap. With the numbers above,
			// 49 + 3.5 = 52.5 pixels in lineDirection.
			vector2.Y = vector1.Y + lineDirection * (totalHeight + lineHeight * m_attText.LineSpacing);


			// pt4 and pt3 are the other two corners of the rectangle spanned by vector1 and
			// vector2. The vertex order wn2, wn4, wn, wn3 goes around its edge.
			Vector3f pt4 = new Vector3f(vector1.X, vector2.Y, vector1.Z);
			Vector3f pt3 = new Vector3f(vector1.X + charWidth, vector1.Y, vector1.Z);

			double depthOffset = -0.40000000596046448;

			// z-buffer calculations for the box
			Vector3f wn2 = GLRender.ProjectPointWithDepth(view,
				new System.Drawing.Point( (int) vector1.X, (int) vector1.Y),
				vpos.Z + depthOffset).ToFloat();
			Vector3f wn = GLRender.ProjectPointWithDepth(view,
				new System.Drawing.Point( (int) vector2.X, (int) vector2.Y),
				vpos.Z + depthOffset).ToFloat();
			Vector3f wn4 = GLRender.ProjectPointWithDepth(view,
				new System.Drawing.Point( (int) pt4.X, (int) pt4.Y),
				vpos.Z + depthOffset).ToFloat();
			Vector3f wn3 = GLRender.ProjectPointWithDepth(view,
				new System.Drawing.Point( (int) pt3.X, (int) pt3.Y),
				vpos.Z + depthOffset).ToFloat();


			GLRender.SetPolygonMode(
				GLRender.PolygonFace.FrontAndBack,
				GLRender.PolygonFillMode.Fill);

			GLRender.SetColorWithAlpha(
				m_attText.BackgroundColor, 0xff);

			GLRender.BeginPrimitive(
				GLRender.PrimitiveMode.Quads);

			GLRender.SubmitVertex3fRef(
				ref wn2);
			GLRender.SubmitVertex3fRef(
				ref wn4);
			GLRender.SubmitVertex3fRef(
				ref wn);
			GLRender.SubmitVertex3fRef(
				ref wn3);

			GLRender.EndPrimitive();

			// border has to be dealt with separately
			// as it's a z-buffer problem
			if(m_attText.ShowBorder)
			{
				GLRender.SetPolygonMode(
					GLRender.PolygonFace.FrontAndBack,
					GLRender.PolygonFillMode.Line);

				GLRender.SetColorWithAlpha(
					m_attText.BackgroundColor, 0xff);

				GLRender.BeginPrimitive(
					GLRender.PrimitiveMode.Quads);

				GLRender.SubmitVertex3fRef(
					ref wn2);
				GLRender.SubmitVertex3fRef(
					ref wn4);

				GLRender.SubmitVertex3fRef(
					ref wn);
				GLRender.SubmitVertex3fRef(
					ref wn3);

				GLRender.EndPrimitive();
			}

			depthOffset = depthOffset - 0.0099999997764825821;

			// z-buffer calculations for the border
			// it is closer to the front so it can override
			// the points and lines that go through the 2D
			// text rect if wished
			Vector3f wn6 = GLRender.ProjectPointWithDepth(view,
				new System.Drawing.Point( (int) vector1.X, (int) vector1.Y),
				vpos.Z + depthOffset).ToFloat();
			Vector3f wn5 = GLRender.ProjectPointWithDepth(view,
				new System.Drawing.Point( (int) vector2.X, (int) vector2.Y),
				vpos.Z + depthOffset).ToFloat();
			Vector3f wn8 = GLRender.ProjectPointWithDepth(view,
				new System.Drawing.Point( (int) pt4.X, (int) pt4.Y),
				vpos.Z + depthOffset).ToFloat();
			Vector3f wn7 = GLRender.ProjectPointWithDepth(view,
				new System.Drawing.Point( (int) pt3.X, (int) pt3.Y),
				vpos.Z + depthOffset).ToFloat();

			// BorderLine sets the line style, and the line loop below is drawn whenever the
			// background is shown, whether or not ShowBorder is set.
			uint lineResult = m_attText.BorderLine.Apply(
				view,
                 0xff,
				0u,
				false );

			GLRender.BeginPrimitive(
				GLRender.PrimitiveMode.LineLoop);
			GLRender.SubmitVertex3fRef(
				ref wn6);
			GLRender.SubmitVertex3fRef(
				ref wn8);
			GLRender.SubmitVertex3fRef(
				ref wn5);
			GLRender.SubmitVertex3fRef(
				ref wn7);
			GLRender.EndPrimitive();
		}



		/// <summary>
		/// This version renders each line of text into a texture
		/// and draws it on a quad in model space.
		/// </summary>
		internal void DrawTexturedText(
			Viewport view,
			string aString,
			Vector3f t,
			TextAttribute m_attText)
		{
			// A null text draws nothing and leaves GL state untouched, since this check comes
			// before the attribute push.
			if (null == aString)
			{
				return;
			}

			string [] lines;

			if( splitLines )
			{
				lines = aString.Split( new char [] { '\n' },
					StringSplitOptions.RemoveEmptyEntries );
			}
			else
			{
				lines = new string [] { aString };
			}

			int nLines = lines.Length;

			float textHeight = m_attText.Height;
			Font baseFont = m_attText.Font;

			// Paired with PopAttributesAndMatrix at the end, so texture, blend and cull changes
			// made per line do not leak out of this method.
			GLRender.PushAttributesAndMatrix();

			// work out the character height in window pixels,
			// so the texture for the letters has a matching
			// resolution.

			Vector3 windowStart = GLRender.ProjectToWindow(view,
				t.ToDouble());

			Vector3 heightDir = GLRender.UnprojectPoint(view,
				windowStart + new Vector3(0,1,0) ) - t.ToDouble();

			Vector3 heightUnit = heightDir.Unit();

			Vector3 windowTop = GLRender.ProjectToWindow(view,
				t.ToDouble() + heightUnit * (double) textHeight );

			int picks = (int) System.Math.Round(
				(windowTop - windowStart).Mag(),
				0);

			// The measured pixel height sets the texture resolution, clamped between 16 and a
			// tenth of the viewport height. 8 px becomes 16, and 90 px on a 600-pixel viewport
			// becomes 60.
			picks = Math.Max( picks, 16);
			picks = Math.Min( picks, view.Height/10);

			Font tempFont = new Font(
				baseFont.FontFamily,
				picks,
				baseFont.Style);

			TextMeasure measure = new TextMeasure(
				view,
				tempFont );

			Transformer3 frame;

			if( m_attText.FacingFront )
			{
				// use the camera right and up vectors as the
				// X and Y axes of the text frame

				float [] mat = new float[ 16 ];
				GlApi.PushMatrix();
				GlApi.GetFloatv( 0x0BA6, mat );
				GlApi.PopMatrix();

				Matrix4f mf = new Matrix4f( mat );

				Vector3f origin = new Vector3f( 0, 0, 0 );

				Vector3f worig = 
					Matrix4f.Transform(mf, origin);

				Vector3f right = new Vector3f( 1, 0, 0 );
				right = Matrix4f.Transform( mf, right );
				Vector3f up = new Vector3f( 0, 1, 0 );
				up = Matrix4f.Transform( mf, up );

				right -= worig;
				up -= worig;

				right = right.Unit();
				up = up.Unit();

				frame = new Transformer3(
					new Vector3( 0, 0, 0 ),
					right.ToDouble(),
					up.ToDouble() );
			}
			else
			{
				frame = new Transformer3(
					new Vector3( 0, 0, 0 ),
					m_attText.XAxis.ToDouble(),
					m_attText.YAxis.ToDouble() );
			}

			// Here line height is in model units and equals the requested height, unlike the pixel
			// heights used in DrawLabelText.
			float lineHeight = textHeight;

			float totalHeight = lineHeight * nLines
				* ( 1.00f + m_attText.LineSpacing )
				- lineHeight * m_attText.LineSpacing;

			float maxPixelwidth = 0.00f;
			float pixelWidth = 0.00f;

			for (int j = 0 ; j < nLines ; j++)
			{
                RectangleF lineBounds = measure.MeasureBounds(lines[j]);
                lineBounds.Size = lineBounds.Size + (SizeF) new Size(2, 2);
                // Converts the padded bitmap aspect into model width at the requested height.
                // Bounds of 100x20 become 102x22, so with height 1 the width is 102 / 22, about
                // 4.64 units.
                pixelWidth = textHeight / lineBounds.Height * lineBounds.Width;

				maxPixelwidth = Math.Max(
					maxPixelwidth,
					pixelWidth);
			}

			GlApi.PushMatrix();

			GlApi.Translated( t.X, t.Y, t.Z);

			Matrix4 matWorld = frame.ToMatrix4();

			if( m_attText.FacingFront )
			{
				// you need the inverse for billboarding
				matWorld = matWorld.Inverse();
			}

			GlApi.MultMatrixd( matWorld.ToArray() );

			// apply the relevant translations due to alignment
			switch( m_attText.HorizontalAlignment )
			{
				case TextHorizontalAlignment.Right:
					// Alignment offsets here use the widest quad width in model units, like the
					// quads themselves.
					GlApi.Translatef( -maxPixelwidth * m_attText.WidthFactor, 0f, 0f);
					break;
				case TextHorizontalAlignment.Center:
					GlApi.Translatef( -maxPixelwidth * m_attText.WidthFactor * 0.5f, 0f, 0f);
					break;
				case TextHorizontalAlignment.Left:
					break;
			}

			switch( m_attText.VerticalAlignment )
			{
				case TextVerticalAlignment.Top:
					GlApi.Translatef( 0f, -lineHeight, 0f);
					break;
				case TextVerticalAlignment.Middle:
					GlApi.Translatef( 0f, totalHeight * 0.5f - lineHeight, 0f);
					break;
				case TextVerticalAlignment.Bottom:
					GlApi.Translatef( 0f, totalHeight - lineHeight, 0f);
					break;
			}

			// Each line is rasterised into a new bitmap, uploaded as a texture, drawn on one quad,
			// and then the texture and bitmap are disposed.
			for (int j = 0 ; j < nLines ; j++)
			{
				aString = lines[j];

				RectangleF bounds = measure.MeasureBounds(aString);
				bounds.Size = bounds.Size + (SizeF) new Size(2, 2);

				// quad width in model units for the requested text height
				double quadWidth = (double) textHeight / (double) bounds.Height * bounds.Width;

				Vector3 corner0 = Vector3.Zero;
				Vector3 corner1 = new Vector3(quadWidth, 0.0, 0.0);
				Vector3 corner2 = new Vector3(quadWidth, textHeight, 0.0);
				Vector3 corner3 = new Vector3(0.0, textHeight, 0.0);
				corner0.Z = corner1.Z = corner2.Z = corner3.Z = 0.0;

				// draw the line of text into a bitmap
				Bitmap bitmap = new Bitmap(
					Math.Max(1, (int) measure.MeasureWidth(aString)),
					measure.LineHeight,
					PixelFormat.Format32bppArgb);
				SolidBrush brush = new SolidBrush(m_attText.Color);

				using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
				{
					// A fully transparent background, together with alpha blending, means only
					// glyph pixels show. The text colour is baked in from m_attText.Color.
					graphics.Clear(Color.FromArgb(0, Color.White));
					graphics.DrawString(aString, tempFont, brush,
						new PointF(0f, (float) (-measure.TopOffset)));
				}

				brush.Dispose();

				Texture texture = new Texture();
				bool updated = texture.UpdatePixels(bitmap);

				GlApi.Disable( 0x0B50 );
				GlApi.Enable( 0x0DE1 );

				bool valid = texture.Validate();
				GLRender.BindTexture(0, texture.ID );

				GlApi.Enable( 0x0BE2 );
				GlApi.BlendFunc( 0x0302, 0x0303 );
				GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, false);

				// The downward move goes onto the shared matrix and adds up, so line j sits j *
				// lineHeight * (1 + LineSpacing) below the first line.
				if( j > 0)
				{
					GlApi.Translatef( 0f,
						-(lineHeight * m_attText.LineSpacing + lineHeight),
						0f );
				}

				GlApi.PushMatrix();
				GlApi.Scalef( m_attText.WidthFactor, 1f, 1f );

				// The quad sits half the thickness out along the text frame's local Z.
				double depth = m_attText.Thickness / 2.0;

				GlApi.Begin( 7 );
				// The current colour is overwritten with opaque white before each vertex,
				// replacing any label or pick colour set by the caller.
				GlApi.Color4f( 1f, 1f, 1f, 1f );
				GlApi.TexCoord2d( 0.0, 1.0 );
				GlApi.Vertex3d( corner0.X, corner0.Y, corner0.Z + depth );
				GlApi.Color4f( 1f, 1f, 1f, 1f );
				GlApi.TexCoord2d( 1.0, 1.0 );
				GlApi.Vertex3d( corner1.X, corner1.Y, corner1.Z + depth );
				GlApi.Color4f( 1f, 1f, 1f, 1f );
				GlApi.TexCoord2d( 1.0, 0.0 );
				GlApi.Vertex3d( corner2.X, corner2.Y, corner2.Z + depth );
				GlApi.Color4f( 1f, 1f, 1f, 1f );
				GlApi.TexCoord2d( 0.0, 0.0 );
				GlApi.Vertex3d( corner3.X, corner3.Y, corner3.Z + depth );
				GlApi.End();

				GlApi.PopMatrix();

				GlApi.Disable( 0x0DE1 );
				GlApi.Disable( 0x0BE2 );
				GLRender.SetCapabilityEnabled( GLRender.Capability.CullFace, true);

				texture.Dispose();
				bitmap.Dispose();
			}

			GLRender.PopMatrixState();
			GLRender.PopAttributesAndMatrix();
		}
		#endregion

        #region Public Properties
        /// <summary>
        /// Gets the number of labels.
        /// </summary>
        public override int nObject
        {
            // The label count comes from Positions alone; the other two arrays stay the same
            // length because every change goes through all three.
            get
            {
                return Positions.Count;
            }
        }
        /// <summary>
        /// Gets the text.
        /// </summary>
        public TextAttribute TextAttribute
        {
            get
            {
                return textStyle;
            }
            set
            {
                textStyle = value;
            }
        }
        #endregion

        #region Internal Properties
        internal PolygonAttribute PolygonStyle
        {
            get
            {
                return polygonStyle;
            }
            set
            {
                polygonStyle = value;
            }
        }
        internal string [] LabelTexts
        {
            get
            {
                return Texts.Value;
            }
        }
        #endregion

        #region Misc Methods
        /// <summary>
        /// Each label is moved from local into model coordinates by the world transform. Every
        /// entity gets the same font size from textStyle and this object's Name.
        /// </summary>
        public override void WriteDXF(TextWriter tw)
        {
            Matrix4 mLocalToModel = GetWorldTransform();

            for(int i = 0 ; i < nObject ; i++)
            {
                DXFExporter.WriteTextEntity(
                    Texts.Array[i],
                    mLocalToModel.TransformCoordinate(
                        Positions.Array[i].ToDouble()).ToFloat(),
                    Colors.Array[i],
                    textStyle.Font.Size,
                    Name,
                    tw);
            }
        }
        #endregion

        #region Graph serialisation
        /// <summary>
        /// Saves the labels object.
        /// </summary>
        /// <param name="bw"></param>
        public override void Save(BinaryWriter bw)
        {
            // Write order is base data, block header (version 1), polygon style, text style,
            // footer. Restore must read in exactly this order.
            base.Save (bw);
            
            SaveBlock sb = new SaveBlock(bw,
                 1,
                "DisplayLabels" );

            polygonStyle.Save( bw );
            textStyle.Save( bw );

            sb.SaveFooter( bw );
        }
        /// <summary>
        /// Restores the labels object.
        /// </summary>
        /// <param name="br"></param>
        public override void Restore(BinaryReader br)
        {
            base.Restore (br);

            RestoreBlock rb = new RestoreBlock(br,
                 1,
                "DisplayLabels" );

            polygonStyle.Restore( br );
            textStyle.Restore( br );

            rb.RestoreFooter( br );
        }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Returns double-precision copies of the stored positions, in label order and
        /// untransformed.
        /// </summary>
        internal override Vector3[] GetGeometryPoints()
        {
            Vector3 [] result = new Vector3[Positions.Count];
            for(int i = 0 ; i < Positions.Count ; i++)
            {
                result[i] = Positions.Array[i].ToDouble();
            }

            return result;
        }

        /// <summary>
        /// Clears all labels.
        /// </summary>
        public override void Clear()
        {
            // Empties the styles and all three label arrays together, keeping the arrays the same
            // length.
            base.Clear ();

            polygonStyle.Clear();
            textStyle.Clear();

            Colors.Clear();
            
            Positions.Clear();
            Texts.Clear();
        }

        /// <summary>
        /// Only the two style objects are copied here. If source is not a DisplayLabels, the 'as'
        /// cast yields null and reading src.PolygonStyle throws a NullReferenceException.
        /// </summary>
        public override void Copy(IObject source)
        {
            base.Copy (source);

            DisplayLabels src = source as DisplayLabels;

            polygonStyle.Copy (src.PolygonStyle);
            textStyle.Copy(src.TextAttribute);
        }
        #endregion

	}

}
