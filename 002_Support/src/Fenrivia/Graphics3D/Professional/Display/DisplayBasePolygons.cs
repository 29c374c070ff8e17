/*
 * Draws, hit-tests, slices and exports a vertex set grouped into polygons, where each object is a
 * run of consecutive vertices whose size comes from GetObjectSize and whose start is the sum of
 * the earlier sizes. DrawSelf runs up to three passes over the same geometry: filled faces,
 * wireframe lines and vertex points, chosen by the PolygonAttribute flags. Each pass ends in
 * DrawObjects. DrawPickable repeats these passes but submits positions only, through
 * DrawObjectsSimple. The DrawPoints and DrawLines flags are reset to true by Clear and cleared
 * once a block of three or more vertices is added or marked; they decide whether vertices are
 * drawn as loose points, as lines or as one polygon per object. WindowToWorld and CollectEntities
 * use the same object layout to meet a ray with one face, or a cutting plane with every face. Save
 * and Restore must write and read the same fields in the same order.
 */
using System;
using System.Collections.Generic;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Geometry;
using System.Drawing;
using Fenrivia.Graphics3D.IO;
using System.IO;
using Graphics3D.OpenGL;

namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// Extends DisplayVertexSet, which supplies vertex storage and object sizes, with how polygon
    /// objects are rasterised, intersected and exported.
    /// </summary>
    public class DisplayBasePolygons : DisplayVertexSet
    {
        #region Variables

        /// <summary>
        /// Shared by every instance and passed to both SaveBlock and RestoreBlock, so writing and
        /// reading tag the block with the same identifier.
        /// </summary>
        internal static uint BlockId = 0;
        /// <summary>
        /// Drawing options read on every pass: shading, wireframe, vertex display, culling,
        /// lighting, polygon offset and intensity adjustment.
        /// </summary>
        internal PolygonAttribute Attributes;
        /// <summary>
        /// Passed to SetFrontFaceWinding at the start of DrawSelf and DrawPickable, so it decides
        /// which faces count as front for culling; it is persisted by Save.
        /// </summary>
        internal bool WindingFlipped;
        /// <summary>
        /// When true, DrawObjects and DrawObjectsSimple draw every vertex as one point list,
        /// ignoring object boundaries; it is checked before DrawLines.
        /// </summary>
        internal bool DrawPoints;
        /// <summary>
        /// When true and DrawPoints is false, all vertices are drawn as one line list, pairing
        /// vertices 0-1, 2-3 and so on.
        /// </summary>
        internal bool DrawLines;
        /// <summary>
        /// Backing value of SmoothShade, used as the shade model of the filled pass.
        /// </summary>
        internal bool SmoothShadeEnabled;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts with a fresh attribute set and the primitive flag set to polygon. Points and
        /// lines are on, so the set is not drawn as polygons yet. Smooth shading ends up on and the
        /// winding not flipped.
        /// </summary>
        public DisplayBasePolygons()
        {
            Attributes = new PolygonAttribute();
            SetFlags((ushort)GLRender.PrimitiveMode.Polygon);

            WindingFlipped = true;
            DrawLines = true;
            DrawPoints = true;
            SmoothShadeEnabled = true;

            WindingFlipped = false;
        }

        #endregion

        #region Methods

        #region IObject

        /// <summary>
        /// Clears this set before the base copy, so no old vertices or flags survive. The cast
        /// throws InvalidCastException when source is not a DisplayBasePolygons. Only the winding
        /// flag and the attributes are copied here; DrawPoints, DrawLines and SmoothShade are not.
        /// </summary>
        public override void Copy(IObject source)
        {
            Clear();
            base.Copy(source);
            DisplayBasePolygons source2 = (DisplayBasePolygons)(source);
            this.WindingFlipped = source2.WindingFlipped;
            
            this.Attributes.Copy(source2.Attributes);

        }

        /// <summary>
        /// Restores the point and line flags after the base clear, so the set draws in point mode
        /// until a polygon block of three or more vertices arrives.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            DrawPoints = true;
            DrawLines = true;

        }
        #endregion

        #region IDisplay
        /// <summary>
        /// Returns the value from the base draw; an empty set returns nPick unchanged and touches
        /// no render state. A nonzero nPick skips textures, the color-array changes and the
        /// PickedIndicator color. It also makes the wireframe and vertex passes run only when
        /// shading is off. pop with a zero nPick draws the object in the container's
        /// PickedIndicator color.
        /// </summary>
        internal override uint DrawSelf(Viewport viewer, byte depth, uint nPick, bool pop)
        {
            if (VertexCount == 0)
                return nPick;

            uint nPickBase = base.DrawSelf(viewer, depth, nPick, pop);

            // Flat shading and the winding are set first, so the later passes start from a known
            // state; the filled pass may switch to smooth.
            GLRender.SetShadeModel(false);
            GLRender.SetFrontFaceWinding(WindingFlipped == true);

            // doPop records that the filled pass ran, which makes the wireframe pass scale its
            // level, blend, and push and pop attributes.
            bool doPop = false;
            bool bShade;

            if (Attributes.m_bDrawShading)
            {
                doPop = true;
                GLRender.SetShadeModel(SmoothShade);
                if (Attributes.m_bDrawWireframe)
                {
                    // When faces and wireframe are both drawn, polygon offset fill is enabled with
                    // the attribute offset, separating the filled faces in depth from the lines
                    // drawn later over the same edges.
                    GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetFill, true);
                    GLRender.SetPolygonOffset(Attributes.m_vOffset.X, Attributes.m_vOffset.Y);
                }
                GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Fill);
                // Culling on turns two-sided lighting off; with culling off it is turned on, so
                // back faces are lit as well.
                if (Attributes.m_bCullFaces)
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, true);
                    GLRender.SetCullFace(false, true);
                    GLRender.SetTwoSidedLighting(false);
                }
                else
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, false);
                    GLRender.SetTwoSidedLighting(true);
                }


                // Scalars take precedence: they enable the 1D texture, and texture coordinates
                // enable 2D only when there are no scalars. Both textures are turned off again
                // after the filled draw.
                if (HasScalars || HasTexCoords)
                {
                    if (nPick == 0)
                    {
                        if (HasScalars)
                            GLRender.SetCapabilityEnabled(GLRender.Capability.Texture1D, true);
                        else if (HasTexCoords)
                            GLRender.SetCapabilityEnabled(GLRender.Capability.Texture2D, true);
                    }
                }

                // Lighting is only ever switched off here, so with m_bLighting true it keeps
                // whatever state was already set.
                if (!Attributes.m_bLighting)
                    GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, false);

                bShade = true;

                // For the highlight, the color array is turned off so per-vertex colors do not
                // override the single PickedIndicator color, and bShade false is passed on to
                // DrawVertex.
                if (pop && nPick == 0)
                {
                    GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.ColorArray, false);
                    GLRender.SetColorWithAlpha(viewer.Container.PickedIndicator, viewer.Container.PickedIndicator.A);
                    bShade = false;

                }


                DrawObjects(viewer, nPick, bShade);

                GLRender.SetCapabilityEnabled(GLRender.Capability.Texture1D, false);
                GLRender.SetCapabilityEnabled(GLRender.Capability.Texture2D, false);
            }

            // With a nonzero nPick this pass runs only when faces are not shaded.
            if (Attributes.m_bDrawWireframe)
            {
                if (nPick == 0 || Attributes.m_bDrawShading == false)
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.LineSmooth, false);
                    GLRender.SetCapabilityEnabled(GLRender.Capability.PointSmooth, false);
                    GLRender.SetPolygonOffset(Attributes.m_vOffset.X, Attributes.m_vOffset.Y);
                    GLRender.SetPolygonOffset(1.0f, 1.0f);
                    GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Line);
                    if (Attributes.m_bCullFaces)
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, true);
                        GLRender.SetCullFace(false, true);
                    }
                    else
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, false);
                    }

                    // The color array is turned off only when nPick is zero; the normal array is
                    // always off for the lines.
                    if (nPick == 0)
                        GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.ColorArray, false);
                    GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.NormalArray, false);

                    // Over shaded faces the level is scaled from depth. With assumed values depth
                    // 200, a difference of 60 between PP_TOTAL_INTENSITY_RENDER_INTENSITY_LEVEL
                    // and the adjustment, and a maximum adjustment of 120, level is 200*60/120 =
                    // 100. The byte cast truncates any fraction.
                    byte level = depth;
                    if (doPop)
                    {
                        level = (byte)((float)(depth) * (GLRender.PP_TOTAL_INTENSITY_RENDER_INTENSITY_LEVEL
                                        - Attributes.m_nTotalIntensityRenderAdjustment)
                                        / GLRender.PP_TOTAL_INTENSITY_RENDER_MAX_ADJUSTMENT);

                        // Attributes are pushed before blending is set up, so the PopAttributes
                        // after the draw undoes the blend function, the blending and the depth
                        // mask together.
                        GLRender.PushAttributes(GLRender.AttributeMask.AllAttributes);
                        GLRender.SetBlendFunction(GLRender.BlendSource.SrcAlpha, GLRender.BlendDestination.OneMinusSrcAlpha);
                        GLRender.SetCapabilityEnabled(GLRender.Capability.Blend, true);

                        // Below the full intensity level the lines stop writing depth, so a faded
                        // wireframe does not hide geometry drawn after it.
                        if (level < GLRender.PP_TOTAL_INTENSITY_RENDER_INTENSITY_LEVEL)
                        {
                            GLRender.SetDepthMask(false);
                        }
                    }

                    GLRender.SetCapabilityEnabled(GLRender.Capability.LineSmooth, true);
                    // Wireframe.Render gets the possibly scaled level and the pick value from the
                    // base draw.
                    uint nPickWireframe = Attributes.Wireframe.Render(viewer, level, nPickBase);

                    if (pop && nPick == 0)
                    {
                        GLRender.SetColorWithAlpha(viewer.Container.PickedIndicator, viewer.Container.PickedIndicator.A);
                    }

                    // The lines reuse DrawObjects with the polygon mode set to Line, so each
                    // polygon is outlined; bShade is false for this pass.
                    DrawObjects(viewer, nPick, false);
					if (doPop)
					{
						GLRender.PopAttributes();
					}
                }
            }


            // Gated like the wireframe pass; with polygon mode Point each polygon's corners are
            // drawn, offset by the negated attribute offset, the opposite sign to the filled pass.
            if (Attributes.ShowVertex)
            {
                if (nPick == 0 || Attributes.m_bDrawShading == false)
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.LineSmooth, false);
                    GLRender.SetCapabilityEnabled(GLRender.Capability.PointSmooth, true);
                    GLRender.SetPolygonOffset(-Attributes.m_vOffset.X, -Attributes.m_vOffset.Y);
                    GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Point);
                    if (Attributes.m_bCullFaces)
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, true);
                        GLRender.SetCullFace(false, true);
                    }
                    else
                    {
                        GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, false);
                    }

                    if (nPick == 0)
                        GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.ColorArray, false);
                    GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.NormalArray, false);

                    // PolygonOffsetPoint is enabled inside the push, so PopAttributes switches it
                    // off again; this pass uses the unscaled depth.
                    GLRender.PushAttributes(GLRender.AttributeMask.AllAttributes);
                    GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetPoint, true);


                    uint nPickVertex = Attributes.Vertex.Render(viewer, depth, nPickBase);

                    if (pop && nPick == 0)
                    {
                        GLRender.SetColorWithAlpha(viewer.Container.PickedIndicator, viewer.Container.PickedIndicator.A);
                    }

                    DrawObjects(viewer, nPick, false);

                    GLRender.PopAttributes();

                }
            }
			// The four client arrays are switched off on the way out, whichever passes ran, so the
			// next object starts with none of them enabled.
			GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.VertexArray, false);
			GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.NormalArray, false);
			GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.ColorArray, false);
			GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.TextureCoordArray, false);
            return nPickBase;
        }

        /// <summary>
        /// Draws positions only, through DrawObjectsSimple, and returns the pick value from the
        /// base. Unlike DrawSelf, the filled pass always enables polygon offset fill. The wireframe
        /// and vertex passes run only when shading is off, each rendered at
        /// PP_NORMAL_RENDER_INTENSITY_LEVEL.
        /// </summary>
        internal override uint DrawPickable(Viewport viewer, uint nPick)
        {
            if (VertexCount == 0)
                return nPick;

            nPick = base.DrawPickable(viewer, nPick);

            GLRender.SetShadeModel(false);
            GLRender.SetFrontFaceWinding(WindingFlipped == true);

            if (Attributes.m_bDrawShading)
            {
                GLRender.SetCapabilityEnabled(GLRender.Capability.PolygonOffsetFill, true);
                GLRender.SetPolygonOffset(Attributes.m_vOffset.X, Attributes.m_vOffset.Y);
                GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Fill);

                if (Attributes.m_bCullFaces)
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, true);
                    GLRender.SetCullFace(false, true);
                    GLRender.SetTwoSidedLighting(false);
                }
                else
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, false);
                    GLRender.SetTwoSidedLighting(true);
                }

                DrawObjectsSimple(viewer);

            }
            
            // The wireframe here uses the negated offset, the same as the vertex pass.
            if (Attributes.m_bDrawWireframe && Attributes.m_bDrawShading == false)
            {
                GLRender.SetCapabilityEnabled(GLRender.Capability.LineSmooth, false);
                GLRender.SetCapabilityEnabled(GLRender.Capability.PointSmooth, false);
                GLRender.SetPolygonOffset(-Attributes.m_vOffset.X, -Attributes.m_vOffset.Y);
                GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Line);
                if (Attributes.m_bCullFaces)
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, true);
                    GLRender.SetCullFace(false, true);
                }
                else
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, false);
                }
                uint nPickWireframe = Attributes.Wireframe.Render(viewer, GLRender.PP_NORMAL_RENDER_INTENSITY_LEVEL, nPick, false);
                DrawObjectsSimple(viewer);
            }


            if (Attributes.ShowVertex && Attributes.m_bDrawShading == false)
            {
                GLRender.SetCapabilityEnabled(GLRender.Capability.LineSmooth, false);
                GLRender.SetCapabilityEnabled(GLRender.Capability.PointSmooth, true);
                GLRender.SetPolygonOffset(-Attributes.m_vOffset.X, -Attributes.m_vOffset.Y);
                GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Point);
                if (Attributes.m_bCullFaces)
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, true);
                    GLRender.SetCullFace(false, true);
                }
                else
                {
                    GLRender.SetCapabilityEnabled(GLRender.Capability.CullFace, false);
                }

                
                uint nPickVertex = Attributes.Vertex.Render(viewer, GLRender.PP_NORMAL_RENDER_INTENSITY_LEVEL, nPick, false);
                
                DrawObjectsSimple(viewer);
            }

            return nPick;
        }

        /// <summary>
        /// Any new vertex marks the normals as needing recalculation; the point and line flags are
        /// left as they are.
        /// </summary>
        public override void AddVertex(Vector3 v)
        {
            base.AddVertex(v);
            NormalsPending = true;
        }

        /// <summary>
        /// Blocks of fewer than three vertices are dropped without error. Past that check the
        /// length is at least three, so both flags are cleared and the set switches to per-object
        /// polygon drawing.
        /// </summary>
        internal override void AddVertices(Vector3[] v)
        {
            if (v.Length < 3)
                return;

            base.AddVertices(v);

            if (v.Length != 2)
                DrawLines = false;
            if (v.Length != 1)
                DrawPoints = false;
            NormalsPending = true;
        }
        /// <summary>
        /// Follows the same rules as AddVertices, but after the positions are added the second
        /// array is handed to AddNormals.
        /// </summary>
        internal void SetVerticesAndColors(Vector3[] v, Vector3[] n)
        {
            if (v.Length < 3)
                return;

            base.AddVertices(v);

            AddNormals(n);

            if (v.Length != 2)
                DrawLines = false;
            if (v.Length != 1)
                DrawPoints = false;
            NormalsPending = true;
        }

		/// <summary>
		/// n is the vertex count returned by the base mark. With more than two, the flags are
		/// cleared as in AddVertices. With two or fewer, the just-marked object at index nObject -
		/// 1 is deleted before the exception is thrown, so the set does not keep it.
		/// </summary>
		public virtual int MarkObject()
        {
            int n = base.MarkObject();

            if (n > 2)
            {
                if (n != 2)
                    DrawLines = false;

                if (n != 1)
                    DrawPoints = false;

            }
            else
            {
                DeleteObject(this.nObject - 1);

                throw new System.Exception("DBP: error: MarkObject Vertex count < 3");
            }
            return n;
        }

        #region depth

        /// <summary>
        /// Uses vertex arrays only when the container allows them and UseImmediateMode is off.
        /// Points or lines mode draws all VertexCount vertices in one call. Otherwise each object
        /// becomes its own polygon: sizes 3 and 4 give DrawArrays(Polygon, 0, 3), then
        /// DrawArrays(Polygon, 3, 4).
        /// </summary>
        internal void DrawObjects(Viewport viewer, uint uPick, bool bShade)
        {
			if (viewer.Container.UseVertexArrays())
			{
				if (!UseImmediateMode)
				{
					if (DrawPoints)
					{
						GLRender.DrawArrays(GLRender.PrimitiveMode.Points, 0, VertexCount);
						return;
					}
					if (DrawLines)
					{
						GLRender.DrawArrays(GLRender.PrimitiveMode.Lines, 0, VertexCount);
						return;
					}

					int start = 0;
					for (int i = 0; i < GetObjectCount(); i++)
					{
						int n = GetObjectSize(i);
						GLRender.DrawArrays(GLRender.PrimitiveMode.Polygon, start, n);
						start += n;
					}
					return;
				}
			}

			// In immediate mode, each vertex goes through DrawVertex with the pick value and
			// bShade, inside one Begin/End pair for points or lines.
			if (DrawPoints || DrawLines)
			{
				if (DrawPoints)
					GLRender.BeginPrimitive(GLRender.PrimitiveMode.Points);
				else
					GLRender.BeginPrimitive(GLRender.PrimitiveMode.Lines);

				for (int i = 0; i < VertexCount; i++)
				{
					DrawVertex(viewer, i, uPick, bShade);
				}

				GLRender.EndPrimitive();
				return;
			}

			// index carries the first vertex of the current object from one iteration to the next,
			// so objects are read back to back in storage order.
			int index = 0;

			for (int j = 0; j < GetObjectCount(); j++)
			{
				int n = GetObjectSize(j);

				GLRender.BeginPrimitive(GLRender.PrimitiveMode.Polygon);
				for (int i = 0; i < n; i++)
				{
					DrawVertex(viewer, index + i, uPick, bShade);
				}

				GLRender.EndPrimitive();
				index += n;
			}
        }

        /// <summary>
        /// Chooses the primitive the same way as DrawObjects, but immediate mode submits only the
        /// position converted from float to double, with no per-vertex color or normal.
        /// </summary>
        internal void DrawObjectsSimple(Viewport viewer)
        {
			if (viewer.Container.UseVertexArrays())
			{
				if (!UseImmediateMode)
				{
					if (DrawPoints)
					{
						GLRender.DrawArrays(GLRender.PrimitiveMode.Points, 0, VertexCount);
						return;
					}
					if (DrawLines)
					{
						GLRender.DrawArrays(GLRender.PrimitiveMode.Lines, 0, VertexCount);
						return;
					}

					int start = 0;
					for (int i = 0; i < GetObjectCount(); i++)
					{
						int n = GetObjectSize(i);
						GLRender.DrawArrays(GLRender.PrimitiveMode.Polygon, start, n);
						start += n;
					}
					return;
				}
			}

			if (DrawPoints || DrawLines)
			{
				if (DrawPoints)
					GLRender.BeginPrimitive(GLRender.PrimitiveMode.Points);
				else
					GLRender.BeginPrimitive(GLRender.PrimitiveMode.Lines);

				for (int i = 0; i < VertexCount; i++)
				{
					Vector3 vertex = GetVertexFloat(i).ToDouble();
					GLRender.SubmitVertex3Ref(ref vertex);
				}

				GLRender.EndPrimitive();
				return;
			}

			int index = 0;

			for (int j = 0; j < GetObjectCount(); j++)
			{
				int n = GetObjectSize(j);
				GLRender.BeginPrimitive(GLRender.PrimitiveMode.Polygon);
				for (int i = 0; i < n; i++)
				{
					Vector3 vertex = GetVertexFloat(index + i).ToDouble();
					GLRender.SubmitVertex3Ref(ref vertex);
				}

				GLRender.EndPrimitive();
				index += n;
			}
        }
        #endregion
        #endregion

        #region Surface Selection
        /// <summary>
        /// Intersects the ray through the window point with the plane of object localPick. An index
        /// out of range, or a ray parallel to that plane, gives Vector3.NotValid.
        /// </summary>
        public override Vector3 WindowToWorld(Viewport viewer, System.Drawing.Point win, int localPick)
        {
            if (localPick < 0)
                return Vector3.NotValid;

			if (localPick >= this.GetObjectCount())
				return Vector3.NotValid;

            
            Vector3 isecXYZ = Vector3.NotValid;
           
            // Unprojecting the window point at the near and far planes gives the ray origin ve0
            // and, after normalising ve1 - ve0, its direction.
            Vector3 ve0 = GLRender.ProjectPointWithDepth(viewer, win, viewer.GetNearPlane());
            Vector3 ve1 = GLRender.ProjectPointWithDepth(viewer, win, viewer.GetFarPlane());

            Vector3 normal = ve1 - ve0;
            normal = normal.Unit();

            //Get Start index                                 
            int startIndex = 0;
            Matrix4 mat = GetWorldTransform();

            // startIndex becomes the sum of the earlier objects' sizes; sizes 3, 4, 5 with
            // localPick 2 give 7.
            for (int i = 0; i < localPick; i++)
            {
                startIndex += GetObjectSize(i);
            }

            //Get Centriodpoint
            int vcount = GetObjectSize(localPick);
            // The face centroid is averaged in local coordinates and then moved to world space,
            // giving a point on the face's plane.
            Vector3 center = new Vector3(0, 0, 0);

            for (int v = 0; v < vcount; v++)
            {
                center += GetVertex(startIndex + v);
            }

            center = center / vcount;

            center = mat.TransformCoordinate(center);


            // The normal is transformed as a point, so the transformed origin is subtracted to
            // drop the translation and leave a direction.
            Vector3 originLocal = mat.TransformCoordinate(Vector3.Zero);//modelview * (0,0,0)
            Vector3 normalLocal = mat.TransformCoordinate(ComputeFaceNormal(localPick));
            normalLocal -= originLocal;
            
            normalLocal = normalLocal.Unit();

            // Uses the plane n·x = d. With n = (0,0,1) and the center at z 5, d is 5; a ray from z
            // 0 along (0,0,1) gets t = (5 - 0)/1 = 5 and hits at z 5.
            double d = center | normalLocal;

			double lineDotFacet = normalLocal | normal;

			if (lineDotFacet != 0.0)
				isecXYZ = ve0 + normal * ((d - (normalLocal | ve0)) / lineDotFacet);

           
            
            return isecXYZ;
        }

		/// <summary>
		/// Computes the same intersection as WindowToWorld, returned as a pair: the hit point and
		/// the unit world-space face normal. Both entries are NotValid whenever the point is.
		/// </summary>
		public override Vector3[] WindowToWorldWithNormal(Viewport viewer, System.Drawing.Point win, int localPick)
		{
			Vector3[] returnValue = new Vector3[2];

			if (localPick < 0)
			{
				return new Vector3[2] { Vector3.NotValid, Vector3.NotValid };
			}

			if (localPick >= this.GetObjectCount())
			{
				return new Vector3[2] { Vector3.NotValid, Vector3.NotValid };
			}


			Vector3 isecXYZ = Vector3.NotValid;

			Vector3 ve0 = GLRender.ProjectPointWithDepth(viewer, win, viewer.GetNearPlane());
			Vector3 ve1 = GLRender.ProjectPointWithDepth(viewer, win, viewer.GetFarPlane());

			Vector3 normal = ve1 - ve0;
			normal = normal.Unit();

			Matrix4 mat = GetWorldTransform();

			//Get Start index                                 
			int startIndex = 0;

			for (int i = 0; i < localPick; i++)
			{
				startIndex += GetObjectSize(i);
			}

			//Get Centriodpoint
			int vcount = GetObjectSize(localPick);
			Vector3 center = new Vector3(0, 0, 0);

			for (int v = 0; v < vcount; v++)
			{
				center += GetVertex(startIndex + v);
			}

			center = center / vcount;

			center = mat.TransformCoordinate(center);


			Vector3 originLocal = mat.TransformCoordinate(Vector3.Zero);//modelview * (0,0,0)
			Vector3 normalLocal = mat.TransformCoordinate(ComputeFaceNormal(localPick));
			normalLocal -= originLocal;

			normalLocal = normalLocal.Unit();
		
			double d = center | normalLocal;

			double lineDotFacet = normalLocal | normal;

			if (lineDotFacet != 0.0)
				isecXYZ = ve0 + normal * ((d - (normalLocal | ve0)) / lineDotFacet);

			returnValue[0] = isecXYZ;

			if (isecXYZ.IsValid() == false)
			{
 				return new Vector3[2] { Vector3.NotValid, Vector3.NotValid };
			}

			returnValue[1] = normalLocal;

			return returnValue;
		}
        #endregion

        #region Surface Intersection

        /// <summary>
        /// Slices every polygon with a cutting plane and returns at most one Lines entity, holding
        /// one segment per cut polygon colored from that object's RGBA; an empty list means nothing
        /// was cut. normal is used as a point here: normal - p is the vector from p to it, and the
        /// cutting plane contains that vector and direction.
        /// </summary>
        internal override List<Entity> CollectEntities(Vector3 p, Vector3 normal, Vector3 direction, bool longPlane, Matrix4 mat)
        {
            List<Entity> returnValue = new List<Entity>();

            Lines ls = new Lines();

            Vector3 intersectNormal = direction & (normal - p);           
            Vector3 intersectDirection = intersectNormal & direction;

            Vector3 direction1 = (normal - p) & intersectNormal;

            Vector3[] intersect;

            int objectCount = 0;

            for (int i = 0; i < nObject; i++)//for each object
            {
                int SizeOfObject = GetObjectSize(i);
                int Start = GetObjectStart(i);

                Vector3[] vert = new Vector3[SizeOfObject];//array for all the points in the objec

                // An identity matrix skips the per-vertex transform; otherwise vertices are moved
                // by mat before testing.
                if (mat == Matrix4.Identity)
                    for (int j = 0; j < SizeOfObject; ++j)//for each point in the object
                        vert[j] = GetVertexFloat(j + Start).ToDouble();
                else
                    for (int j = 0; j < SizeOfObject; ++j)//for each point in the object
                        vert[j] = mat.TransformCoordinate(GetVertexFloat(j + Start).ToDouble());
                //if object intersects plane returns one intesect line
                if (Geometry3D.OnPlane(vert, p, intersectNormal, out intersect))//construct array of points(intersect) that cut plane
                {
                    // The segment is clipped in turn by planes through p and through normal,
                    // facing opposite ways, then at p + direction. A null result stops clipping
                    // for this polygon.
                    intersect = Geometry3D.OnPlaneFrontSide(
                        intersect[0], intersect[1],
                        p, intersectDirection);

                    if (intersect != null)
                    {
                        intersect = Geometry3D.OnPlaneFrontSide(
                            intersect[0], intersect[1],
                            normal, -intersectDirection);
                    }
                    if (intersect != null)
                    {
                        intersect = Geometry3D.OnPlaneFrontSide(
                            intersect[0], intersect[1],
                            (p + direction),
                            -direction1);

                    }
                    // With longPlane true, the segment is clipped once more at p + direction,
                    // using direction1 instead of -direction1.
                    if (longPlane == true)
                        if (intersect != null)
                            intersect = Geometry3D.OnPlaneFrontSide(
                                intersect[0], intersect[1],
                                (p + direction),
                                direction1);

                    if (intersect != null)
                    {
                        ls.AddVertex(intersect[0]);
                        ls.AddVertex(intersect[1]);//add 2 points to a new line

                        // objectCount counts only the segments actually added, so the line indices
                        // stay contiguous when polygons are skipped.
                        int[] ff = { objectCount++ };


                        ls.AddLine(ff, GetRgba(i).ToColor());
                    }
                }
            }

            if (ls.nObject != 0)
                returnValue.Add(ls);

            return returnValue;

        }

        //polygon normals
        internal Vector3 ComputeFaceNormal(int index)
        {
            // Sums the cross products of fan edges from the first vertex, then normalises. For
            // (0,0,0),(1,0,0),(0,1,0) the first step adds zero and the second adds (1,0,0)×(0,1,0)
            // = (0,0,1). The sign follows the vertex order.
            int count = GetObjectStart(index);

            Vector3 p0 = GetVertex(count);

            Vector3 v0;
            v0 = new Vector3(0.0, 0.0, 0.0);

            for (int i = 1; i < GetObjectSize(index); i++)
            {
                Vector3 v1 = GetVertex(count + i - 1) - p0;

                Vector3 v2 = GetVertex(count + i) - p0;

                //face normal        sum face normals
                v0 = v0 + (v1 & v2);
            }
            v0 = v0.Unit();
            return v0;
        }

        #endregion

        #region IProperty
        /// <summary>
        /// Replaces the attribute object itself, whereas Copy copies into the existing one.
        /// </summary>
        public PolygonAttribute PolygonAttribute
        {
            get { return Attributes; }
            set { Attributes = value; }
        }

        /// <summary>
        /// A change takes effect at the next draw; unlike SmoothShade, no render event is raised.
        /// </summary>
        public bool FlipWinding
        {
            get { return WindingFlipped; }
            set
            {
                if (WindingFlipped == value)
                    return;
                WindingFlipped = value;
            }

        }

        /// <summary>
        /// Raises a render event only when the value actually changes.
        /// </summary>
        public bool SmoothShade
        {
            get { return SmoothShadeEnabled; }
            set
            {
                if (SmoothShadeEnabled == value)
                    return;

                SmoothShadeEnabled = value;
                TriggersRenderEvent(this, null);
            }
        }
        #endregion

       

        #region IO

        /// <summary>
        /// Writes every object with at least three vertices as DXF faces in world coordinates,
        /// using the object's color; objects of one or two vertices are skipped. Triangles and
        /// quads go out as one face. Larger polygons are fanned from vertex 0, so five vertices
        /// give (0,1,2), (0,2,3) and (0,3,4).
        /// </summary>
        public override void WriteDXF(TextWriter tw)
        {
            Matrix4 mat = GetWorldTransform();

            for (int i = 0; i < nObject; i++)
            {
                int nSize = GetObjectSize(i);
                Color color = GetColor(i).ToColor();

                Vector3f[] points;

                if (nSize == 3 || nSize == 4)//polygon
                {
                    points = GetObjectVertices(i);

                    for (int j = 0; j < points.Length; j++)
                    {
                        // Points are overwritten in place with their transformed values before
                        // export.
                        points[j] = mat.TransformCoordinate(points[j].ToDouble()).ToFloat();
                    }

                    DXFExporter.WriteNamedFace(points, color, Name, tw);

                }
                else if (nSize > 2)//Generalized Polygon
                {
                    points = GetObjectVertices(i);

                    for (int j = 0; j < points.Length; j++)
                    {
                        points[j] = mat.TransformCoordinate(points[j].ToDouble()).ToFloat();
                    }


                    for (int j = 1; j < nSize - 1; j++)//triangulate 
                    {
                        Vector3f[] d = new Vector3f[3];

                        d[0] = points[0];
                        d[1] = points[j];
                        d[2] = points[j + 1];

                        DXFExporter.WriteNamedFace(d, color, Name, tw);
                    }


                }
            }
        }

        /// <summary>
        /// The write order must match Restore: base data, the block header, the attributes, the
        /// winding flag, then the footer. SmoothShade, DrawPoints and DrawLines are not written.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);

            SaveBlock sb = new SaveBlock(bw, BlockId, "DisplayBasePolygons");

            this.PolygonAttribute.Save(bw);

            bw.Write(WindingFlipped);

            sb.SaveFooter(bw);
        }

        /// <summary>
        /// Reads in the same order Save wrote, restoring the attributes into the existing
        /// PolygonAttribute instance.
        /// </summary>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);

            RestoreBlock rb = new RestoreBlock(br, BlockId, "DisplayBasePolygons");

            this.PolygonAttribute.Restore(br);
            
            WindingFlipped = br.ReadBoolean();

            rb.RestoreFooter(br);
        }

        #endregion

        #endregion
    }
}
