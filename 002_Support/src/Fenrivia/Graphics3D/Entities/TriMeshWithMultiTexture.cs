/*
 * Keeps a triangle mesh in which each face is drawn either plain or with one of several textures,
 * and computes per-vertex texture coordinates by projecting the vertices onto a reference plane.
 * Faces start with texture id 0 through AddTriangle; AddTexture hands out ids that
 * SetFaceTextureID assigns. UpdateView sorts the faces into the plain display or one textured
 * display per texture, and records in FacePolygonIndices which face went where, so Query can map a
 * picked object back to its face. RebuildTextureCoords recomputes the coordinates whenever
 * NeedsTextureUpdate is false, and the plane and size setters, Clear and SetTexture clear that
 * flag. Save and Restore handle the texture state in one fixed order after the base mesh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Attributes;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.Interfaces;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.IO;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Texture state is used only while ShowTexture is true; otherwise drawing and picking fall
    /// back to TriMesh.
    /// </summary>
    public class TriMeshWithMultiTexture : TriMesh, ITextureable
    {
        #region internal data
        internal const uint FormatVersion = 0;
        /// <summary>
        /// Chooses between the textured path and the plain one in UpdateView and Query.
        /// </summary>
        internal bool ShowTextureFlag = false;
        /// <summary>
        /// Rebuilt on every textured UpdateView with one entry per item of Textures, in the same
        /// order, so entry k - 1 draws the faces with id k.
        /// </summary>
        internal List<DisplayPolygonsWithTexture> TexturedPolygons;
        internal PolygonAttribute PolygonStyle;
        /// <summary>
        /// One entry per face, kept in step by AddTriangle and RebuildTextureCoords; 0 sends the
        /// face to the plain display, any other value k sends it to TexturedPolygons[k - 1].
        /// </summary>
        internal DArray<int> FaceTextureIds;
        /// <summary>
        /// A texture's id is its position in this list plus one.
        /// </summary>
        internal List<Texture> Textures;
        /// <summary>
        /// Slot 0 lists the faces sent to the plain display and slot k the faces sent to
        /// TexturedPolygons[k - 1], each in the order they were added; Query reads a face from a
        /// slot by the picked object's offset within that display.
        /// </summary>
        internal List<int>[] FacePolygonIndices;
        /// <summary>
        /// Width and height of one texture tile in the reference plane; projected plane coordinates
        /// are divided by these, and a zero in either makes RebuildTextureCoords stop before
        /// computing coordinates.
        /// </summary>
        internal double TextureWidthValue = 0;
        internal double TextureHeightValue = 0;
        /// <summary>
        /// True once RebuildTextureCoords has computed the coordinates; UpdateView rebuilds them
        /// whenever it is false, so the setters below set it to false to force a recompute.
        /// </summary>
        internal bool NeedsTextureUpdate = false;
        /// <summary>
        /// The reference plane passes through OriginPoint and is spanned by the two direction
        /// vectors, which RebuildTextureCoords adds to the origin to get the other two points of
        /// its frame.
        /// </summary>
        internal Vector3 OriginPoint;
        internal Vector3 DirectionXVector, DirectionYVector;
        /// <summary>
        /// One texture coordinate per vertex
        /// </summary>
        internal DArray<Vector2f> myTxt;
        #endregion
        /// <summary>
        /// Starts with no textures, textures hidden and a 10 by 10 tile on a plane through the
        /// origin; NeedsTextureUpdate starts false, so the first textured view computes
        /// coordinates.
        /// </summary>
        public TriMeshWithMultiTexture()
            : base()
        {
            TexturedPolygons = new List<DisplayPolygonsWithTexture>();
            FaceTextureIds = new DArray<int>();
            Textures = new List<Texture>();
            PolygonStyle = new PolygonAttribute();
            myTxt = new DArray<Vector2f>();

            ShowTextureFlag = false;
            NeedsTextureUpdate = false;
            OriginPoint = Vector3.Zero;
            DirectionXVector = new Vector3(10f, 0, 0.0);
            DirectionYVector = new Vector3(0.0, 10, 0.0);
            TextureWidthValue = 10;
            TextureHeightValue = 10;
        }
        /// <summary>
        /// In this method, you set texture coord of a vertex of this trimesh
        /// manulaly based on the specified texture. 
        /// </summary>
        /// <param name="index">The index of vertex whose texture coord in texture space will be set</param>
        /// <param name="s">Texture coord of vertex in S coord of texture space</param>
        /// <param name="t">Texture coord of vertex in T coord of texture space</param>
        public void SetTexture2dCoord(int index, float s, float t)
        {
            // Coordinates set here are replaced the next time RebuildTextureCoords runs with a
            // nonzero width and height, which the first textured UpdateView does because
            // NeedsTextureUpdate starts false.
            myTxt.SetValue(index, new Vector2f(s, t));
        }
        public override int AddTriangle(int vertex1, int vertex2, int vertex3, Color color)
        {
            // The id is appended before the face is added, keeping one id per face and putting the
            // new face on the plain display.
            FaceTextureIds.Add(0);
            return base.AddTriangle(vertex1, vertex2, vertex3, color);
        }

        public virtual void SetFaceTextureID(int face, int textureID)
        {
            // Any id other than 0 must be a valid index into Textures plus one (1 for the first
            // texture) by the time the view is drawn, or UpdateView will index past
            // TexturedPolygons.
            FaceTextureIds.Value[face] = textureID;
        }
        /// <summary>
        /// Get Texture coord of vertex whose index is specified by the variable index
        /// </summary>
        /// <param name="index">The index of vertex</param>
        /// <returns>vertex's texture coord in texture space</returns>
        public Vector2f GetTexture2dCoord(int index)
        {
            return myTxt.GetValue(index);
        }
        /// <summary>
        /// Let the whole object use the specified texture 
        /// </summary>
        /// <param name="texture">the texture will be used</param>
        public void SetTexture(Texture texture)
        {
            // Replaces every existing entry with the same texture, so all texture ids then draw
            // the same image; only when the list is empty is the texture added and a view update
            // raised.
            for (int i = 0; i < TextureList.Count; i++)
            {
                TextureList[i] = texture;
            }
            if (TextureList.Count == 0)
            {
                TextureList.Add(texture);
                NeedsTextureUpdate = false;
                this.TriggersUpdateViewEvent();
            }
        }
        /// <summary>
        /// Get the first texture in this multi-texture array.
        /// </summary>
        /// <returns>First texture</returns>
        public Texture GetTexture()
        {
            // With no textures, the list indexer throws.
            return GetTexture(0);
        }
        /// <summary>
        /// macro function to add a texture to cells
        /// </summary>
        /// <param name="texture">the added texture</param>
        /// <returns>The id of the added texture: its index in this array plus one</returns>
        public int AddTexture(Texture texture)
        {
            // The returned id is the value SetFaceTextureID expects; it is one past the index,
            // because id 0 means the plain display.
            Textures.Add(texture);

            // After the first texture is added the count is 1, which is its id.
            return Textures.Count;
        }
        /// <summary>
        /// Get the texture indicated by the index from Textures
        /// </summary>
        /// <param name="index">The index of texture in Textures</param>
        /// <returns>The obtained texture</returns>
        public Texture GetTexture(int index)
        {
            return Textures[index];
        }
        public void SetTexture(int index, Texture texture)
        {
            Textures[index] = texture;
        }
        /// <summary>
        /// Add a point to this gometry base and the texture coord array also
        /// </summary>
        /// <param name="v">The added point</param>
        public override void AddVertex(Vector3 v)
        {
            base.AddVertex(v);
            // Keeps myTxt at one entry per vertex; the new vertex starts at coordinate (0, 0).
            myTxt.Add(Vector2f.Zero);
        }
        internal void RebuildTextureCoords()
        {
            int i = 0;
            // When the counts differ, the coordinate array is recreated with default entries
            // rather than patched, and every coordinate is then computed again below.
            if (myTxt.Count != getAllPoints.Count)
            {
                myTxt = new DArray<Vector2f>(getAllPoints.Count);
                for (i = 0; i < getAllPoints.Count; i++)
                {
                    myTxt.Add(new Vector2f());
                }
            }
            // If the id array has fallen out of step with the faces, every face is reset to
            // texture id 0; otherwise ids set through SetFaceTextureID are kept.
            if (FaceTextureIds.Count != nFace)
            {
                FaceTextureIds.Clear();
                for (i = 0; i < nFace; i++)
                {
                    FaceTextureIds.Add(0);
                }
            }

            // Avoids dividing by zero; coordinates and ids stay as set above and
            // NeedsTextureUpdate stays false, so the next textured UpdateView tries again.
            if (TextureWidthValue == 0.0 || TextureHeightValue == 0.0)
            {
                return;
            }
            // The frame is given by three points: the origin and the ends of the two direction
            // vectors measured from it.
            Transformer3 transformer = new Transformer3(OriginPoint, DirectionXVector + OriginPoint, DirectionYVector + OriginPoint);
            for (i = 0; i < getAllPoints.Count; i++)
            {
                Vector3 p1 = transformer.Inverse(getAllPoints.Array[i]);
                // Example: if Inverse gives a local point with X 5 and Y 20 and the tile is 10 by
                // 10, the vertex gets texture coordinate (0.5, 2.0).
                myTxt.Array[i].X = (float)(p1.X / TextureWidthValue);
                myTxt.Array[i].Y = (float)(p1.Y / TextureHeightValue);
                if (myTxt.Array[i].X < (0))
                {
                    p1.X = -myTxt.Array[i].X;
                }
                if (myTxt.Array[i].X > (1))
                {
                    p1.X = (1) - myTxt.Array[i].X;
                }
                if (myTxt.Array[i].Y < (0))
                {
                    p1.Y = -myTxt.Array[i].Y;
                }
                if (myTxt.Array[i].Y > (1))
                {
                    p1.Y = (1) - myTxt.Array[i].Y;
                }
            }
            // Marks the coordinates current, so UpdateView does not recompute them until a setter,
            // Clear or SetTexture clears the flag.
            NeedsTextureUpdate = true;
        }

        public override void UpdateView(Viewport viewer)
        {
            // With textures hidden, the plain TriMesh drawing is used and no textured display is
            // built.
            if (!ShowTextureFlag)
            {
                base.UpdateView(viewer);
                return;
            }
            // The base preparation runs once per change and the flag is cleared, so later views
            // reuse its results.
            if (needUpdateDisplay)
            {
                ClipArray();
                CalculateAveragedNormalsByAngle();
                needUpdateDisplay = false;
            }

            ClearChildren();
            // Smooth shading is on only when smooth equals smoothAngle, and the same setting goes
            // to the plain display and to every textured display.
            if (smooth != smoothAngle)
            {
                display.SmoothShade = false;
                foreach (DisplayPolygonsWithTexture disp in TexturedPolygons)
                {
                    disp.SmoothShade = false;
                }
            }
            else
            {
                display.SmoothShade = true;
                foreach (DisplayPolygonsWithTexture disp in TexturedPolygons)
                {
                    disp.SmoothShade = true;
                }
            }
            // Coordinates must be current before the vertices are copied below, because each
            // textured vertex reads its coordinate from myTxt.
            if (!NeedsTextureUpdate)
            {
                RebuildTextureCoords();
            }

            // The old textured displays are detached and dropped and a new one is made for each
            // texture, so changes to Textures show on the next view.
            foreach (DisplayPolygonsWithTexture displayWithTexture in TexturedPolygons)
            {
                RemoveChild(displayWithTexture);
            }

            TexturedPolygons.Clear();
            foreach (Texture texture in Textures)
            {
                DisplayPolygonsWithTexture disTex = new DisplayPolygonsWithTexture();
                disTex.PolygonAttribute = this.PolygonAttribute;
                disTex.SetTexture(texture);
                TexturedPolygons.Add(disTex);
                AddChild(disTex);
            }
            // One more slot than there are textured displays, because slot 0 belongs to the plain
            // display.
            FacePolygonIndices = new List<int>[TexturedPolygons.Count + 1];
            for (int i = 0; i < FacePolygonIndices.Length; i++)
            {
                FacePolygonIndices[i] = new List<int>();
            }
            DisplayPolygons displayPoly = (DisplayPolygons)display;

            // vIndexTable holds three vertex indices per face, in face order; pointIndex walks it
            // in step with face, so face 2 reads entries 6, 7 and 8.
            int pointIndex = 0;
            for (int face = 0; face < nFace; face++)
            {
                int textureId = FaceTextureIds.Value[face];
                if (textureId == 0)
                {
                    displayPoly.AddVertex(getAllPoints.Array[vIndexTable.Array[pointIndex]],
                        myNorm[allNormIndex[face, 0]]);
                    pointIndex++;
                    displayPoly.AddVertex(getAllPoints.Array[vIndexTable.Array[pointIndex]],
                        myNorm[allNormIndex[face, 1]]);
                    pointIndex++;
                    displayPoly.AddVertex(getAllPoints.Array[vIndexTable.Array[pointIndex]],
                        myNorm[allNormIndex[face, 2]]);
                    pointIndex++;
                    int glu = displayPoly.MarkObject(faceColor.Array[face]);
                    FacePolygonIndices[0].Add(face);
                }
                else
                {
                    // Each textured vertex carries the corner normal and the texture coordinate of
                    // the vertex itself, so a vertex shared by several faces has the same
                    // coordinate in all of them.
                    TexturedPolygons[textureId - 1].AddVertex(getAllPoints.Array[vIndexTable.Array[pointIndex]], myNorm[allNormIndex[face, 0]],
                        myTxt.Array[vIndexTable.Array[pointIndex]].X,
                        myTxt.Array[vIndexTable.Array[pointIndex]].Y);
                    pointIndex++;
                    TexturedPolygons[textureId - 1].AddVertex(getAllPoints.Array[vIndexTable.Array[pointIndex]], myNorm[allNormIndex[face, 1]],
                        myTxt.Array[vIndexTable.Array[pointIndex]].X,
                        myTxt.Array[vIndexTable.Array[pointIndex]].Y);
                    pointIndex++;
                    TexturedPolygons[textureId - 1].AddVertex(getAllPoints.Array[vIndexTable.Array[pointIndex]], myNorm[allNormIndex[face, 2]],
                        myTxt.Array[vIndexTable.Array[pointIndex]].X,
                        myTxt.Array[vIndexTable.Array[pointIndex]].Y);
                    pointIndex++;
                    int glu = TexturedPolygons[textureId - 1].MarkObject();
                    // The id is the slot, one past its texture, because slot 0 belongs to the plain
                    // display.
                    FacePolygonIndices[textureId].Add(face);
                }
                // papaObjectTable gets each face once, in face order, whichever display drew it.
                papaObjectTable.Add(face);
            }
            this.NeedsUpdate = false;
        }
        public override List<string> Query(Viewport viewer, Point win, int localPick)
        {
            // Reads the public property, which returns the same flag UpdateView checks.
            if (!ShowTexture)
            {
                return base.Query(viewer, win, localPick);
            }
            List<string> rtval = new List<string>();
            Vector3 objPoint = WindowToWorld(viewer, win, localPick);
            indicatorPoint = Vector3.NotValid;
            if (objPoint.IsValid())
            {
                rtval.Add("Point: (" + objPoint.X + ", " + objPoint.Y + ", " + objPoint.Z);
                indicatorPoint = objPoint;
            }
            // jx is the first object number of the current child and id is one past its last;
            // index counts children from 1, so index - 1 is the slot in FacePolygonIndices.
            // Example: with children of 4 and 6 objects and localPick 7, the first child (0 to 3)
            // is skipped, the second (4 to 9) matches, and the result is FacePolygonIndices[1][3].
            int jx = 0;
            int id = 0;
            int index = 1;
            // The walk relies on the children being in slot order: the plain display first, then
            // the textured displays in texture order.
            foreach (IEntityBase item in Children)
            {
                EntityBase entity = (EntityBase)item;
                id = jx + entity.nObject;
                if (localPick >= jx && localPick < id)
                {
                    int i = FacePolygonIndices[index - 1][localPick - jx];
                    rtval.Add("Faceid:" + i);
                    return rtval;
                }
                jx = id;
                index++;
            }
            // Holds only the point line, or nothing, when localPick falls past all children.
            return rtval;
        }

        public override void Clear()
        {
            base.Clear();
            // FaceTextureIds is left as it is; RebuildTextureCoords resets it to zeros once its
            // count no longer matches nFace.
            myTxt.Clear();
            // Forces the coordinates to be recomputed on the next textured view.
            NeedsTextureUpdate = false;
            needUpdateDisplay = false;
        }
        public override void Copy(IObject source)
        {
            base.Copy(source);

            if (source is TriMeshWithMultiTexture)
            {
                TriMeshWithMultiTexture txsrc = (TriMeshWithMultiTexture)source;
                ShowTextureFlag = txsrc.ShowTextureFlag;
                // The new Texture objects are appended after any already in Textures, so the
                // source's ids point to the same textures only if this list started empty.
                for (int i = 0; i < txsrc.Textures.Count; i++)
                {
                    Texture tex = new Texture();
                    tex.Copy(txsrc.Textures[i]);
                    Textures.Add(tex);
                }
                // Ids are taken from the source unchanged, so they stay meaningful only with the
                // texture order copied above.
                FaceTextureIds.Copy(txsrc.FaceTextureIds);

                OriginPoint = txsrc.Origin;
                DirectionXVector = txsrc.DirectionXVector;
                DirectionYVector = txsrc.DirectionYVector;
                TextureWidthValue = txsrc.TextureWidthValue;
                TextureHeightValue = txsrc.TextureHeightValue;
            }
        }
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, FormatVersion, "TriMeshWithMultiTexture");
            // Save must write fields in the order Restore reads them: the flag, the id count and
            // ids, the texture count and textures, the origin, the two directions, then width and
            // height, all between the block header and footer.
            bw.Write(ShowTextureFlag);

            bw.Write(FaceTextureIds.Count);
            for (int i = 0; i < FaceTextureIds.Count; i++)
            {
                bw.Write(FaceTextureIds.Array[i]);
            }
            bw.Write(Textures.Count);
            for (int i = 0; i < Textures.Count; i++)
            {
                Textures[i].Save(bw);
            }
            OriginPoint.Save(bw);
            DirectionXVector.Save(bw);
            DirectionYVector.Save(bw);
            bw.Write(TextureWidthValue);
            bw.Write(TextureHeightValue);

            sb.SaveFooter(bw);
        }
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, FormatVersion, "TriMeshWithMultiTexture");

            // Reads in the order Save writes; ids and textures are appended to the current lists.
            ShowTextureFlag = br.ReadBoolean();
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                FaceTextureIds.Add(br.ReadInt32());
            }

            count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                Texture tex = new Texture();
                tex.Restore(br);
                Textures.Add(tex);
            }

            OriginPoint.Restore(br);
            DirectionXVector.Restore(br);
            DirectionYVector.Restore(br);
            TextureWidthValue = br.ReadDouble();
            TextureHeightValue = br.ReadDouble();

            rb.RestoreFooter(br);
        }
        #region properties
        [Category("Visibility"),
        Description("Gets the number of textures used in current instance ")]
        public int nTexture
        {
            get
            {
                return Textures.Count;
            }
        }
        [Category("Visibility"),
        Description("Indicates whether texture is visiable or not ")]
        public bool ShowTexture
        {
            get
            {
                return ShowTextureFlag;
            }
            set
            {
                // Changing the flag neither raises an update nor marks the coordinates stale; the
                // next UpdateView call picks the path.
                if (ShowTextureFlag == value)
                {
                    return;
                }
                ShowTextureFlag = value;
            }
        }
        /// <summary>
        /// Get the list of textures
        /// </summary>
        public List<Texture> TextureList
        {
            // Returns the live list, so changes made through it affect both the ids and the
            // textured displays built by the next UpdateView.
            get
            {
                return Textures;
            }
        }
        [Category("Texture"),
        DisplayName("Width of texture"),
        Browsable(true),
        Localizable(true),
        Description("The width of texture")]
        public virtual double TextureWidth
        {
            get
            {
                return TextureWidthValue;
            }
            set
            {
                if (TextureWidthValue == value)
                {
                    return;
                }
                TextureWidthValue = value;
                // Only a positive width and height mark the coordinates stale; setting either to
                // zero or less leaves the flag as it was.
                if (TextureHeight > 0)
                {
                    if (TextureWidth > 0)
                    {
                        NeedsTextureUpdate = false;
                    }
                }
            }
        }
        [Category("Texture"),
        DisplayName("Height of texture"),
        Browsable(true),
        Description("The height of texture")]
        public virtual double TextureHeight
        {
            get
            {
                return TextureHeightValue;
            }
            set
            {
                if (TextureHeightValue == value)
                {
                    return;
                }
                TextureHeightValue = value;
                if (TextureHeight > 0)
                {
                    if (TextureWidth > 0)
                    {
                        NeedsTextureUpdate = false;
                    }
                }
            }
        }
        [Category("Texture"),
        Description("The origin of reference plane on which texture is projected"),
         Browsable(true)]
        public virtual Vector3 Origin
        {
            get
            {
                return OriginPoint;
            }
            set
            {
                // Same rule as the tile sizes: a plane change is picked up at the next textured
                // view only when both tile sizes are positive.
                if (OriginPoint == value)
                {
                    return;
                }
                OriginPoint = value;
                if (TextureHeight > 0)
                {
                    if (TextureWidth > 0)
                    {
                        NeedsTextureUpdate = false;
                    }
                }
            }
        }
        [Category("Texture"),
        Browsable(true),
        Description("The X direction of reference plane on which texture is projected")]
        public virtual Vector3 DirectionX
        {
            get
            {
                return DirectionXVector;
            }
            set
            {
                if (DirectionXVector == value)
                {
                    return;
                }
                DirectionXVector = value;
                if (TextureHeight > 0)
                {
                    if (TextureWidth > 0)
                    {
                        NeedsTextureUpdate = false;
                    }
                }
            }
        }
        [Category("Texture"),
        Browsable(true),
        Description("The Y direction of reference plane on which texture is projected")]
        public virtual Vector3 DirectionY
        {
            get
            {
                return DirectionYVector;
            }
            set
            {
                if (DirectionYVector == value)
                {
                    return;
                }
                DirectionYVector = value;
                if (TextureHeight > 0)
                {
                    if (TextureWidth > 0)
                    {
                        NeedsTextureUpdate = false;
                    }
                }
            }
        }
        #endregion
    }
}
