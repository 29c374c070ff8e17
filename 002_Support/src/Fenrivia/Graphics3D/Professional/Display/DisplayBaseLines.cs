/*
 * Draws a set of vertices as line segments, optionally with point markers at every vertex, and
 * supports picking a world point on a segment, interpolating per-vertex values along the closest
 * segment, DXF export and binary save and restore. Vertices are grouped into objects by
 * MarkObject; once any object is closed, drawing switches from one call over all vertices to one
 * call per object. Both DrawSelf and DrawPickable call the base draw first, then let the line
 * attribute set up its state and possibly change the depth value, then submit geometry. Submission
 * uses client arrays in a 3D container outside immediate mode, and per-vertex submission
 * otherwise. Save and Restore wrap the line attribute in a block tagged "DBL" after the base data,
 * so both must keep the same order.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using Float32 = System.Single;
using System.Drawing;
using System.Xml.Serialization;
using Graphics3D.OpenGL;
using Fenrivia.Graphics3D.IO;
namespace Fenrivia.Graphics3D.Professional.Display {  
    using Base;
    using Interfaces;
    using GLRender =  global::Graphics3D.OpenGL.GLRender;
    public class DisplayBaseLines :
        DisplayVertexSet {
        #region Fields (3) 

        /// <summary>
        /// Appearance settings for the lines and their vertex markers; its change events are
        /// forwarded through OnLineAttributeChanged.
        /// </summary>
        internal LineAttribute lineSettings;
        /// <summary>
        /// True draws every vertex in one primitive; false draws each object in its own primitive,
        /// so every object's vertices start a fresh primitive.
        /// </summary>
        internal bool batchAllVertices;

        /// <summary>
        /// Block id shared by all instances and passed to both SaveBlock and RestoreBlock, so saved
        /// and restored data use the same id.
        /// </summary>
        internal static uint SaveBlockId;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// New line sets start batched, with an unknown color mapping and vertex markers hidden.
        /// </summary>
        public DisplayBaseLines() {


            batchAllVertices = true;

            SetFlags((ushort)ColorMapping.Unknown);

            lineSettings = new LineAttribute();
            lineSettings.ShowVertex = false;
            // Subscribing here makes any line attribute change raise this object's own
            // PropertyValueChanged.
            lineSettings.PropertyValueChanged += OnLineAttributeChanged;

        }

        #endregion Constructors 

        #region Methods (23) 

        // Internal Methods (12) 

        internal void OnLineAttributeChanged(object sender, EventArgs e) {
            OnPropertyValueChanged(sender, e);
        }
        internal void SetLineFlag(bool value) {
            lineSettings.UseLineColor = value;
        }
        /// <summary>
        /// Once an object has been closed here, nothing in this class sets batchAllVertices back to
        /// true.
        /// </summary>
        internal virtual int MarkObject() {
            int localObj = base.MarkObject();

            // base.MarkObject returns 0 when it closes no object, and the batching mode is left
            // alone in that case.
            if (localObj > 0) {
                batchAllVertices = false;
            }
            return localObj;
        }
        /// <summary>
        /// Returns objectName unchanged for an empty set; otherwise returns the depth value from
        /// the base draw as possibly updated by lineSettings.Render.
        /// </summary>
        internal override UInt32 DrawSelf(Viewport viewer, byte layer, uint objectName, bool highlight) {
            if (VertexCount == 0)
                return objectName;

            uint depthValue = base.DrawSelf(viewer, layer, objectName, highlight);

            // Stipple and 1D texturing are enabled only when objectName is 0, the pass that also
            // binds textures in the derived contour class.
            if (objectName == 0) {
                GLRender.SetCapabilityEnabled(GLRender.Capability.LineStipple, true);
            }           

            if (HasScalars && objectName == 0) {
                GLRender.SetCapabilityEnabled(GLRender.Capability.Texture1D, true);
            }
           
            GLRender.SetCapabilityEnabled(GLRender.Capability.Blend, true);

            
            if (lineSettings != null) {                
                depthValue = lineSettings.Render(viewer, layer, depthValue, false);                
            }


         
            // Array path draws from client arrays already set up by earlier rendering; the other
            // path sends each vertex through DrawVertex.
            if (viewer.Container.IsContainer3D() && !UseImmediateMode) {
                // Highlighting turns off the color and texture arrays and depth testing so the
                // whole set is drawn in the uniform PickedIndicator color on top of other
                // geometry.
                if (highlight && objectName == 0) {                
                    GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.ColorArray, false);
                    GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.TextureCoordArray, false);
                    GLRender.SetCapabilityEnabled(GLRender.Capability.DepthTest, false);
                    GLRender.SetColorWithAlpha(viewer.Container.PickedIndicator,viewer.Container.PickedIndicator.A);
                }
                if (batchAllVertices) {
                    GLRender.DrawArrays(GLRender.PrimitiveMode.LineArrayMode, 0, VertexCount);
                } else {
                    // Objects are assumed to lie back to back; with sizes 4 and 2 this draws
                    // ranges (0, 4) and then (4, 2).
                    int start = 0;
                    for (int localObj = 0; localObj < GetObjectCount(); localObj++) {
                        int size = GetObjectSize(localObj);
                        GLRender.DrawArrays(GLRender.PrimitiveMode.LineArrayMode, start, size);
                        start += size;
                    }
                }
            } else {
                bool highlighted = false;

                if (highlight && objectName == 0) {
                    GLRender.SetColorWithAlpha(viewer.Container.PickedIndicator, viewer.Container.PickedIndicator.A);
                    highlighted = true;
                }

                if (batchAllVertices) {
                    GLRender.BeginPrimitive(GLRender.PrimitiveMode.LineArrayMode);
                    for (int localObj = 0; localObj < VertexCount; localObj++) {                        
                        DrawVertex(viewer, localObj, depthValue, highlighted);
                    }
                    GLRender.EndPrimitive();
                } else {
                    int start = 0;
                    for (int localObj = 0; localObj < GetObjectCount(); localObj++) {
                        int size = GetObjectSize(localObj);
                        GLRender.BeginPrimitive(GLRender.PrimitiveMode.LineArrayMode);
                        for (int i = 0; i < size; i += 1) {
                            DrawVertex(viewer, i + start, depthValue, highlighted);
                        }
                        GLRender.EndPrimitive();
                        start += size;
                    }
                }
            }

            GLRender.SetCapabilityEnabled(GLRender.Capability.PointSmooth, true);
                                                                             
            // Points are drawn over every vertex regardless of object boundaries, between
            // PushAttributes and PopAttributes so the marker state set by VertexAttribute.Render
            // does not leak into later drawing.
            if (lineSettings.ShowVertex) {
                if (objectName == 0) {
                    GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.ColorArray, false);
                }
                GLRender.SetClientStateEnabled(GLRender.ClientArrayKind.TextureCoordArray, false);
                GLRender.SetCapabilityEnabled(GLRender.Capability.Blend, true);

                GLRender.PushAttributes(GLRender.AttributeMask.AllAttributes);
                bool highlighted = false;

                if (highlight && objectName == 0) {

                    GLRender.SetColorWithAlpha(viewer.Container.PickedIndicator, viewer.Container.PickedIndicator.A);
                    highlighted = true;
                }
                UInt32 pointer = lineSettings.VertexAttribute.Render(viewer, layer, depthValue, highlighted);


                if (viewer.Container.IsContainer3D() && !UseImmediateMode) {
                    GLRender.DrawArrays(GLRender.PrimitiveMode.PointArrayMode, 0, VertexCount);
                } else {
                    GLRender.BeginPrimitive(GLRender.PrimitiveMode.PointArrayMode);
                    for (int localObj = 0; localObj < VertexCount; localObj++) {
                        DrawVertex(viewer, localObj, depthValue, false);
                    }
                    GLRender.EndPrimitive();
                }
                GLRender.PopAttributes();
            }
            return depthValue;
        }
        /// <summary>
        /// Pickable pass: same geometry at layer 0 with no highlight handling; the immediate path
        /// submits raw positions instead of calling DrawVertex.
        /// </summary>
        internal override UInt32 DrawPickable(Viewport viewer, uint depthValue) {
            if (VertexCount == 0)
                return depthValue;

            // PART I: Object Rendering
            uint depthValueOld = base.DrawPickable(viewer, depthValue);

            if (lineSettings != null) {
                depthValueOld = lineSettings.Render(viewer, 0, depthValueOld, false);
            }

            if (viewer.Container.IsContainer3D() && !UseImmediateMode) {
                if (batchAllVertices) {
                    GLRender.DrawArrays(GLRender.PrimitiveMode.LineArrayMode, 0, VertexCount);
                } else {
                    int start = 0;
                    for (int localObj = 0; localObj < GetObjectCount(); localObj++) {
                        int size = GetObjectSize(localObj);
                        GLRender.DrawArrays(GLRender.PrimitiveMode.LineArrayMode, start, size);
                        start += size;
                    }
                }
            } else {
                if (batchAllVertices) {
                    GLRender.BeginPrimitive(GLRender.PrimitiveMode.LineArrayMode);
                    for (int localObj = 0; localObj < VertexCount; localObj++) {
                        Vector3 VertexPos = GetVertexFloat(localObj).ToDouble();
                        GLRender.SubmitVertex3Ref(ref VertexPos);
                    }
                    GLRender.EndPrimitive();
                } else {
                    int start = 0;
                    for (int localObj = 0; localObj < GetObjectCount(); localObj++) {
                        int size = GetObjectSize(localObj);
                        GLRender.BeginPrimitive(GLRender.PrimitiveMode.LineArrayMode);
                        for (int i = 0; i < size; i += 1) {
                            Vector3 VertexPos = GetVertexFloat(start + i).ToDouble();
                            GLRender.SubmitVertex3Ref(ref VertexPos);
                        }
                        GLRender.EndPrimitive();
                        start += size;
                    }
                }
            }

            // Vertex markers are also drawn in this pass when shown, so they can be hit as well.
            if (lineSettings.ShowVertex) {
                uint pointer = lineSettings.VertexAttribute.Render(viewer, 0, depthValueOld, false);
                if (viewer.Container.IsContainer3D() && !UseImmediateMode) {
                    GLRender.DrawArrays(GLRender.PrimitiveMode.PointArrayMode, 0, VertexCount);
                } else {
                    GLRender.BeginPrimitive(GLRender.PrimitiveMode.PointArrayMode);
                    for (int localObj = 0; localObj < VertexCount; localObj++) {
                        Vector3 VertexPos = GetVertex(localObj);
                        GLRender.SubmitVertex3Ref(ref VertexPos);
                    }
                    GLRender.EndPrimitive();
                }
            }
            return depthValueOld;
        }


        // Public Methods (5) 

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public override Vector3 WindowToWorld(Viewport viewer, Point win, int localPick) {
            // localPick is an object index; an index outside 0 to GetObjectCount()-1 gives
            // Vector3.NotValid.
            if (localPick < 0)
                return Vector3.NotValid;

            if (localPick >= GetObjectCount())
                return Vector3.NotValid;

            Vector3 pos = Vector3.NotValid;

            // Unprojecting the window point at the near and far planes gives a pick ray from
            // NearObj along the unit direction delta.
            Vector3 NearObj = GLRender.ProjectPointWithDepth(viewer, win, viewer.GetNearPlane());
            Vector3 FarObj = GLRender.ProjectPointWithDepth(viewer, win, viewer.GetFarPlane());
            Vector3 delta = FarObj - NearObj;
            delta = delta.Unit();
            int start = GetObjectStart(localPick);
            int size = GetObjectSize(localPick);
            // EpsilonMin tracks the smallest ray-to-segment distance found so far; it starts large
            // so the first usable segment is accepted.
            double EpsilonMin = 1000000000;
            Matrix4 Tr = GetWorldTransform();

            // Vertices are read in pairs (start+i, start+i+1) in world coordinates; for an odd
            // size the last vertex is not used.
            for (int i = 0; i < size-1; i += 2) {
                Vector3 A = Tr.TransformCoordinate(GetVertex(start + i));
                Vector3 B = Tr.TransformCoordinate(GetVertex(start + i + 1));
                double AB = (B - A).Mag();
                if (AB == 0)
                    continue;

                // Division binds tighter than &, so delta is combined with the unit segment
                // direction; a near-zero magnitude means ray and segment are parallel, and that
                // segment is skipped.
                Vector3 NDistAB = delta & (B - A) / AB;
                double Dist = NDistAB.Mag();
                if (Dist < 1e-12)
                    continue;
                double DistRay = Math.Abs((NearObj - A) | NDistAB) / Dist;
                // Using <= lets a later segment at equal distance replace an earlier one.
                if (DistRay <= EpsilonMin) {
                    double DotPdt = delta | (B - A);
                    double div = AB * AB - DotPdt * DotPdt;
                    if (div != 0) {
                        // Minus binds tighter than |, so each term is a product of full
                        // differences. With A=(0,0,0), B=(2,0,0), NearObj=(1,5,0) and
                        // delta=(0,-1,0): close=(5*0+2)/(4-0)=0.5, giving pos=(1,0,0). Only points
                        // strictly inside the segment are kept.
                        double close = (-(NearObj - A | delta) * (B - A | delta) + (NearObj - A | B - A)) / div;
                        if (close > 0 && close < 1.0) {
                            EpsilonMin = DistRay;
                            pos = A + (B - A) * close;
                        }
                    }
                }
            }
            return pos;
        }
        /// <summary>
        /// Finds the segment of object localObj closest to pos and interpolates interpVal linearly
        /// between its two end values; interpVal is indexed by vertex index. Returns 1e32 for an
        /// index past the last object or an object with fewer than two vertices.
        /// </summary>
        internal double InterpolateContourValue(int localObj, DArray<Float32> interpVal, Vector3 pos) {
            if (localObj >= GetObjectCount())
                return 1e32;

            int size = GetObjectSize(localObj);
            if (size < 2)
                return 1e32;

            int Start = GetObjectStart(localObj);
            double D1 = 1e32;
            int Edge = 0;
            double Fact = 0.0;

			Matrix4 Tr = GetWorldTransform();
            // Segments are vertex pairs (i-1, i) taken in world coordinates.
            for (int i = 1; i < size; i += 2) {
                Vector3 A = Tr.TransformCoordinate(GetVertex(Start + i - 1));
                Vector3 B = Tr.TransformCoordinate(GetVertex(Start + i));
                Vector3 AB = B - A;
                double fMax1 = Math.Max(A.Abs().MaxComponent(), (AB).Abs().MaxComponent());
                double f2 = AB.LengthSq();
                double k;

                // A segment whose squared length is tiny compared with its coordinate scale is
                // treated as the point A (k = 0), which avoids dividing by nearly zero.
                if (Math.Abs(f2) < fMax1 * 1e-6 * 1e-6) {
                    k = 0.0;
                } else {
                    // k is the projection of pos onto AB, clamped to [0, 1]; for A=(0,0,0),
                    // B=(4,0,0) and pos=(1,3,0), k=4/16=0.25.
                    k = Math.Max(0.0, Math.Min((pos - A | AB) / f2, 1.0));
                }

                Vector3 posInt = A + AB * k;
                double Dec = (posInt - pos).LengthSq();
                if (Dec < D1) {
                    D1 = Dec;
                    Fact = k;
                    Edge = i;
                }
            }
            // Edge holds the end index of the best segment; with end values 10 and 30 and Fact
            // 0.25, the result is 15.
            double v0 = interpVal.Array[Start + Edge - 1];
            double v1 = interpVal.Array[Start + Edge];
            double val = v0 + (v1 - v0) * Fact;
            return val;
        }


        // Public Properties (2) 

        public LineAttribute LineAttribute {
            get {
                return lineSettings;
            }
            set {
                lineSettings = value;
            }
        }

        // Public Overrides (4) 

        [SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        public override void WriteDXF(TextWriter tw) {

            // Writes one DXF polyline per object, with vertices in world coordinates and the
            // object's color.
            Matrix4 Tr = GetWorldTransform();
            for (int lObj = 0; lObj < nObject; lObj++) {
                Color color = GetColor(lObj).ToColor();
                Vector3f[] verticies = GetObjectVertices(lObj);
                Vector3[] apt = new Vector3[verticies.Length];
                for (int iVer = 0; iVer < verticies.Length; iVer++)
                    apt[iVer] = Tr.TransformCoordinate(verticies[iVer].ToDouble());

                DXFExporter.WritePolylineEntity(apt, color, Name, tw);
            }
        }
        public override void Copy(Interfaces.IObject source) {
            base.Copy(source);

            // source must be a DisplayBaseLines, or the cast throws; line settings are copied into
            // the existing attribute object, not shared.
            DisplayBaseLines src = (DisplayBaseLines)source;
            
            this.LineAttribute.Copy(src.LineAttribute);
        }

        /// <summary>
        /// Base data is written before the "DBL" block, and Restore reads in the same order.
        /// </summary>
        public override void Save(BinaryWriter bw) {
            base.Save(bw);

            SaveBlock sb = new SaveBlock(bw, SaveBlockId, "DBL");
            // Content

            this.LineAttribute.Save(bw);  

            // End of content EndBlock
            sb.SaveFooter(bw);
        }
        public override void Restore(BinaryReader br) {
            base.Restore(br);

            RestoreBlock rb = new RestoreBlock(br, SaveBlockId, "DBL");
            // Content
            this.LineAttribute.Restore(br);   

            // End of content EndBlock
            rb.RestoreFooter(br);
        }
        #endregion Methods 
    }
}
