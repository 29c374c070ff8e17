/*
 * Draws a set of spheres stored as points. Each sphere's center and color come from the inherited
 * point data, and its radius sits at the same index in radii. DrawSelf either falls back to the
 * inherited point drawing or draws every sphere from one cached GL display list. While doing so it
 * times the first spheres and may switch sketchState. DrawPickable draws the same geometry in a
 * single packed pick color. WindowToWorld intersects the view ray with a chosen sphere and returns
 * its near surface point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Graphics3D.OpenGL;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Professional.Storage;
namespace Fenrivia.Graphics3D.Professional.Display
{ 
    /// <summary>
    /// Visual that draws a set of colored spheres.
    /// </summary>
    public class DisplaySpheres : DisplayPoints
    {
        /// <summary>
        /// Radius per sphere, kept index-aligned with the vertices by AddSphere and cleared with
        /// them in Clear; values are narrowed to float.
        /// </summary>
        internal DArray<float> radii;
        internal TextAttribute sphereAttribute;
        internal bool fillEnabled;
        /// <summary>
        /// Selects the drawing path: DrawSelf draws plain points when this equals one loader value
        /// with the viewport in sketch mode, or another loader value at any time; the timing check
        /// may change it while it is 0.
        /// </summary>
        internal int sketchState;
        /// <summary>
        /// Slice count handed to CreateSphereList whenever displayList is 0 at draw time.
        /// </summary>
        internal int slices;
        /// <summary>
        /// Limit for the estimated draw time of all spheres; exceeding it on an unsketched first
        /// pass switches sketchState.
        /// </summary>
        internal double lodThreshold;
        /// <summary>
        /// When false, the next DrawSelf or DrawPickable deletes the current list (if its handle
        /// exceeds a loader value) and resets the handle before drawing.
        /// </summary>
        internal bool listValid;
        /// <summary>
        /// Handle of the one display list that DrawSphereMarker draws at every sphere's center and
        /// radius; 0 makes the next draw create it.
        /// </summary>
        internal uint displayList;
        /// <summary>
        /// Value handed to GLRender.SetShadeModel when a draw starts with counter 0.
        /// </summary>
        internal bool depthTest;
        public DisplaySpheres()
        {
        fillEnabled=Support.Graphics3DManifestLoader.GetInt32(57225)!=0;
        sketchState=Support.Graphics3DManifestLoader.GetInt32(57229);
        slices=Support.Graphics3DManifestLoader.GetInt32(57233);
        lodThreshold=Support.Graphics3DManifestLoader.GetDouble(57237);
        depthTest=Support.Graphics3DManifestLoader.GetInt32(57245)!=0;
		listValid=Support.Graphics3DManifestLoader.GetInt32(57249)!=0;
		displayList=(uint)Support.Graphics3DManifestLoader.GetInt32(57253);
        radii = new DArray<float>();
        sphereAttribute = new TextAttribute();
        }
		/// <summary>
		/// Drops the current display list, if its handle exceeds a loader value, and resets the
		/// handle and listValid, so the next draw builds a fresh list whenever the handle is 0.
		/// </summary>
		internal override void InitializeTree(Viewport view)
		{
            base.InitializeTree(view);
			if(displayList>(uint)Support.Graphics3DManifestLoader.GetInt32(56961)) GLRender.DeleteDisplayList(displayList);
			displayList=(uint)Support.Graphics3DManifestLoader.GetInt32(56965);
			listValid=Support.Graphics3DManifestLoader.GetInt32(56969)!=0;
		}
		/// <summary>
		/// Clears the draw data
		/// </summary>
		public override void Clear()
		{
			base.Clear();
            // Radii are cleared with the points so indices stay aligned for later AddSphere calls.
            radii.Clear();
		}
        /// <summary>
        /// currCount is the running pick id that RenderSphere advances and returns; when it is 0
        /// the pass also sets shade model and lighting state.
        /// </summary>
        internal override uint DrawSelf(Viewport view, byte transp, uint currCount, bool expandPick)
        {
            // No spheres: the counter is returned unchanged.
            if (GetObjectCount() == 0) return (currCount);
			// Keeps pointStyle in step with transp through SetPointStyle, as
			// DisplayPoints.DrawSelf does, because the sphere path below does not call that
			// method.
			if(pointStyle!=transp) { ColorsDirty=Support.Graphics3DManifestLoader.GetInt32(56973)!=0;}
			if(ColorsDirty==false) SetPointStyle(transp);
            // Sketch path: draws the spheres as inherited points and returns that counter,
            // skipping the display list entirely.
            if ((sketchState == Support.Graphics3DManifestLoader.GetInt32(56977) && view.UseSketchMode) ||
					(sketchState == Support.Graphics3DManifestLoader.GetInt32(56981))) { currCount = base.DrawSelf(view, transp, currCount, expandPick); return (currCount); }
            // A stale list is deleted and its handle reset before the zero check below decides
            // whether to rebuild.
            if (!listValid) if (displayList > (uint)Support.Graphics3DManifestLoader.GetInt32(56985)) { GLRender.DeleteDisplayList(displayList); displayList = (uint)Support.Graphics3DManifestLoader.GetInt32(56989);}
            if (displayList == 0) displayList = GLRender.CreateSphereList(slices);
			listValid=Support.Graphics3DManifestLoader.GetInt32(56993)!=0;
            // Polygon mode and capability switches come from loader values and are set on every
            // sphere pass before any sphere is drawn.
            GLRender.SetPolygonMode((GLRender.PolygonFace)Support.Graphics3DManifestLoader.GetInt32(56997), (GLRender.PolygonFillMode)Support.Graphics3DManifestLoader.GetInt32(57001));
            GLRender.SetCapabilityEnabled((GLRender.Capability)Support.Graphics3DManifestLoader.GetInt32(57005),Support.Graphics3DManifestLoader.GetInt32(57009)!=0);
            GLRender.SetCapabilityEnabled((GLRender.Capability)Support.Graphics3DManifestLoader.GetInt32(57013),Support.Graphics3DManifestLoader.GetInt32(57017)!=0);
            GLRender.SetCapabilityEnabled((GLRender.Capability)Support.Graphics3DManifestLoader.GetInt32(57021),Support.Graphics3DManifestLoader.GetInt32(57025)!=0);
            GLRender.SetCapabilityEnabled((GLRender.Capability)Support.Graphics3DManifestLoader.GetInt32(57029),Support.Graphics3DManifestLoader.GetInt32(57033)!=0);
            // Shade model, two-sided lighting and one more capability are set only when this
            // visual starts the pass with counter 0.
            if (currCount == 0)
            {
                GLRender.SetShadeModel(depthTest);
                GLRender.SetTwoSidedLighting(Support.Graphics3DManifestLoader.GetInt32(57037)!=0);
                GLRender.SetCapabilityEnabled((GLRender.Capability)Support.Graphics3DManifestLoader.GetInt32(57041),Support.Graphics3DManifestLoader.GetInt32(57045)!=0);
            }
            // Saves the container cursor; it is set to Arrow for the loop and restored after the
            // last sphere.
            Cursor ci = view.Container.Cursor;
            view.Container.Cursor = Cursors.Arrow;
            // Spheres drawn before the timing check. With 10,000 spheres and 100 of them sampled
            // in 20 ms, the estimate is 20 × 10,000 / 100 = 2,000, before the loader divisor is
            // applied.
            int sampleCount = Support.Graphics3DManifestLoader.GetInt32(57049);
            int startTicks = Environment.TickCount;
            for (int count = GetObjectCount(), index = Support.Graphics3DManifestLoader.GetInt32(57053); index <count; index+=Support.Graphics3DManifestLoader.GetInt32(57077))
            {
                // Reached only when index equals sampleCount exactly, so a visual with sampleCount
                // spheres or fewer is never timed.
                if (index == sampleCount)
                {
                    int elapsed = Environment.TickCount - startTicks;
                    double estimated = elapsed * (count / (double)sampleCount) / Support.Graphics3DManifestLoader.GetDouble(57057);
                    // Too slow on a first, unsketched pass: switch sketchState, request a repaint
                    // and return without drawing the rest; otherwise an estimate above a second
                    // loader limit only shows the wait cursor.
                    if (estimated > lodThreshold && sketchState == 0 && currCount == 0)
                    {
                        sketchState = Support.Graphics3DManifestLoader.GetInt32(57065);
                        view.Container.Invalidate();
                        return (currCount);
                    }
                    else if (estimated > Support.Graphics3DManifestLoader.GetDouble(57069)) view.Container.Cursor = Cursors.WaitCursor;
                }
                // Center, color and radius all come from the same index; the returned counter
                // carries the pick id on to the next sphere.
                currCount = RenderSphere(view, GetVertexFloat(index).ToDouble(), GetRgba(index), radii.Array[index], currCount, expandPick);
            }
            view.Container.Cursor = ci;
            return (currCount);
        }
        /// <summary>
        /// Chooses one of three colors: the container's picked indicator when expandPick is set and
        /// pickId is 0, a color packed from pickId (which is then advanced) when pickId exceeds a
        /// loader value, or the sphere's own color.
        /// </summary>
        internal virtual uint RenderSphere(Viewport view, Vector3 center, RGBA color, double radius, uint pickId, bool expandPick)
        {
            if (expandPick == true && pickId == 0) GLRender.SetColorWithAlpha(view.Container.PickedIndicator,view.Container.PickedIndicator.A);
            else if (pickId > (uint)Support.Graphics3DManifestLoader.GetInt32(57081)) { uint cu = pickId; pickId += (uint)Support.Graphics3DManifestLoader.GetInt32(57085); GLRender.SetColorPacked(cu);}
            else GLRender.SetColor(color);
            // The geometry is always the shared display list at center and radius; only the color
            // differs between pick and normal passes.
            GLRender.DrawSphereMarker(center, radius, displayList);
            return (pickId);
        }

        /// <summary>
        /// Unlike DrawSelf, one packed color from the incoming pickId covers all spheres, so the
        /// whole visual answers to a single id and pickId advances once.
        /// </summary>
        internal override uint DrawPickable(Viewport view, uint pickId)
        {
            if (pickId > (uint)Support.Graphics3DManifestLoader.GetInt32(57089)) GLRender.SetColorPacked(pickId);
            pickId += (uint)Support.Graphics3DManifestLoader.GetInt32(57093);
			// Same lazy rebuild as DrawSelf, so picking also works if DrawSelf has not built the
			// list yet.
			if(!listValid) if(displayList>(uint)Support.Graphics3DManifestLoader.GetInt32(57097)) {GLRender.DeleteDisplayList(displayList);displayList=(uint)Support.Graphics3DManifestLoader.GetInt32(57101);}
			if(displayList==0) displayList=GLRender.CreateSphereList(slices);
			listValid=Support.Graphics3DManifestLoader.GetInt32(57105)!=0;
            GLRender.SetPolygonMode((GLRender.PolygonFace)Support.Graphics3DManifestLoader.GetInt32(57109), (GLRender.PolygonFillMode)Support.Graphics3DManifestLoader.GetInt32(57113));
            GLRender.SetCapabilityEnabled((GLRender.Capability)Support.Graphics3DManifestLoader.GetInt32(57117),Support.Graphics3DManifestLoader.GetInt32(57121)!=0);
            GLRender.SetCapabilityEnabled((GLRender.Capability)Support.Graphics3DManifestLoader.GetInt32(57125),Support.Graphics3DManifestLoader.GetInt32(57129)!=0);
            GLRender.SetCapabilityEnabled((GLRender.Capability)Support.Graphics3DManifestLoader.GetInt32(57133),Support.Graphics3DManifestLoader.GetInt32(57137)!=0);
            GLRender.SetCapabilityEnabled((GLRender.Capability)Support.Graphics3DManifestLoader.GetInt32(57141),Support.Graphics3DManifestLoader.GetInt32(57145)!=0);
            if (pickId == 0)
            {
                GLRender.SetShadeModel(depthTest);
                GLRender.SetTwoSidedLighting(Support.Graphics3DManifestLoader.GetInt32(57149)!=0);
                GLRender.SetCapabilityEnabled((GLRender.Capability)Support.Graphics3DManifestLoader.GetInt32(57153),Support.Graphics3DManifestLoader.GetInt32(57157)!=0);
            }
            // No color change inside the loop, so every sphere carries the packed color set above.
            for (int count = GetObjectCount(), index = Support.Graphics3DManifestLoader.GetInt32(57161); index<count; index+=Support.Graphics3DManifestLoader.GetInt32(57165)) GLRender.DrawSphereMarker(GetVertexFloat(index).ToDouble(), radii.Array[index], displayList);
            return (pickId);
        }
        /// <summary>
        /// Adds a sphere to the visual
        /// </summary>
        /// <param name="cent">Center of the sphere</param>
        /// <param name="rad">Radius of the sphere</param>
        /// <param name="color">Color of the sphere</param>
        public virtual void AddSphere(Vector3 cent, double rad, Color color)
        {
			ColorsDirty=Support.Graphics3DManifestLoader.GetInt32(57169)!=0;
			// Radius is added before AddPoint so radii and vertices grow together.
			radii.Add((float)rad);
			AddPoint(cent, color);
			Vector3 p = new Vector3(rad, rad, rad);
			
			// Grows the bounds by the sphere's extent, not just its center: center (1,2,3) with
			// radius 0.5 adds corners (0.5,1.5,2.5) and (1.5,2.5,3.5).
			BoundingCube.ResizeToInclude(cent - p);
			BoundingCube.ResizeToInclude(cent + p);
		}
        internal Vector3 GetSphereCenter(int index)
        {
			// Center in local coordinates, without the world transform.
			return GetVertex(index);
		}
		internal double GetSphereRadius(int index)
		{
			// No bounds check; index must be below the sphere count.
			return radii.Array[index];
		}

		/// <summary>
		/// Converts a screen position into a 3D point projected in the middle of a particular sphere
		/// </summary>
		/// <param name="viewer">The source viewport</param>
		/// <param name="win">The view position</param>
		/// <param name="localPick">The sphere id</param>
		public override Vector3 WindowToWorld(Viewport viewer, Point win, int localPick)
		{
        //screen to world
        // find the hit point and ray direction
        Vector3 bad=Vector3.NotValid;
        // Ids below a loader minimum, or at or past the sphere count, return Vector3.NotValid.
        if(localPick< Support.Graphics3DManifestLoader.GetInt32(57173)) return(bad); 
        if(localPick>=GetObjectCount()) return(bad);
        Vector3 center; double radius;
        Matrix4 mat=GetWorldTransform();
        
        // The center is moved into world space so it matches the projected ray.
        center=mat.TransformCoordinate(GetSphereCenter(localPick));
        radius=GetSphereRadius(localPick);

		// The ray runs through the window point from the near plane toward the far plane and is
		// normalized to a unit direction.
		Vector3 rayPos=GLRender.ProjectPointWithDepth(viewer, win, viewer.GetNearPlane());
		Vector3 lpos=GLRender.ProjectPointWithDepth(viewer, win, viewer.GetFarPlane());
		Vector3 rayDir=(lpos - rayPos).Unit();
		// Shifts the ray origin into sphere-centered coordinates, so the surface becomes |x|² =
		// r².
		rayPos-=center;
        // Substituting rayPos + t·rayDir into |x|² = r² gives a quadratic in t; quadC is negative
        // when the ray origin lies inside the sphere.
        double quadA = Support.Graphics3DManifestLoader.GetDouble(57177);
        double quadB = Support.Graphics3DManifestLoader.GetDouble(57185) * (rayDir|rayPos);
        double quadC = rayPos.LengthSq() - radius*radius;
        // quadratic formula, since quadA is length squared, there is no sqrt of quadA in the
        // denominator
        double desc = quadB*quadB-Support.Graphics3DManifestLoader.GetDouble(57193)*quadA*quadC;      
        
        // requires that ray cut through sphere at least
        if(desc<(double)(Support.Graphics3DManifestLoader.GetDouble(57201))) return(bad);
        // can't have a length of zero
        if(quadA <= (double)(Support.Graphics3DManifestLoader.GetDouble(57209))) return(bad);
        // Take an origin 5 units in front of a radius-1 sphere, looking at its center: the roots
        // are t = 4 and t = 6, and the nearer, 4, is the front surface.
        double temp;
        // take the closer of the two points
        temp = -(quadB + Math.Sqrt(desc)) * (double)(Support.Graphics3DManifestLoader.GetDouble(57217))/quadA;
        // Adds the center back to give a world-space point.
        Vector3 pos = rayPos + rayDir*temp+center;      
        return pos;
		}
    }
}
