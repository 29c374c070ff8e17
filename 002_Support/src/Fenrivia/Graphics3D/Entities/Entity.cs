namespace Fenrivia.Graphics3D.Entities
{
    using System;
    using System.Collections.Generic;
    using Fenrivia.Graphics3D.Interfaces;
    using Fenrivia.Graphics3D.Base;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using global::Graphics3D.OpenGL;
    using global::Support;

    /// <summary>
    /// Summary description for Entity.
    /// </summary>
    public class Entity : EntityBase, IEntity, IClippable
    {
        #region Internal Constants (1) 

        internal const uint NoFlags = 0u;
        /// <summary>
        /// Version of the Entity save block
        /// </summary>
        internal const uint Version = 0u;

        #endregion Internal Constants 

        #region Internal Fields (12) 

        internal int TransparencyLevel;
        internal byte AlphaByte;
        internal bool IsPicked;
        internal IClip ClipArea;
        internal Vector3 QueriedPoint;
        internal int QueriedLocalIndex;
        internal double ScreenDistance;
        internal bool AutoSortChildren;
        internal bool ClipEnabled;
        internal bool SecondaryFlag;
        internal string ToolTipText;
        internal bool SilhouetteShown;

        #endregion Internal Fields 

        #region Private Fields (1) 

        private EventHandler updateViewHandler;

        #endregion Private Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initialize Entity
        /// </summary>
        public Entity()
        {
            // -1 means no local object has been queried. Clear restores this value.
            QueriedLocalIndex = -1;
            ClipEnabled = false;
            SecondaryFlag = false;
            TransparencyLevel = 85;
            AlphaByte = 128;
        }

        #endregion Constructors 

        #region Public Methods 

        /// <summary>
        /// Renew Matrix
        /// </summary>
		public virtual void ValidateTransformation()
		{
			// The base implementation resets the local transform to identity. UpdateGeometry calls
			// this, so an entity that does not override it loses any translation or rotation on
			// each geometry update.
			localTransform.MakeIdentity();
		}

        #region IObjectTransform Members

        /// <summary>
        /// Get a world coordinate settings
        /// </summary>
        /// <returns></returns>
        internal Matrix4 GetTransformationMatrix()
        {
            return localTransform;
        }

        /// <summary>
        /// Bakes the transformation into the points of an entity that keeps its vertices in one
        /// array; false when there is none to bake.
        /// </summary>
        internal bool BakeTransformation(DArray<Vector3> points)
        {
            Matrix4 matrix = GetTransformationMatrix();
            if (matrix == Matrix4.Identity)
                return false;
            for (int i = 0; i < points.Count; i++)
                points.Array[i] = matrix.TransformCoordinate(points.Array[i]);
            NeedsUpdate = true;
            return true;
        }

        /// <summary>
        /// The box grown by the transformed points, unless the entity skips its extent.
        /// </summary>
        internal Cube BoundingBoxWith(Cube box, DArray<Vector3> points)
        {
            if (SkipOperation(Operations.Extent))
                return box;
            Matrix4 matrix = GetTransformationMatrix();
            for (int i = 0; i < points.Count; i++)
                box.ResizeToInclude(matrix.TransformCoordinate(points.Array[i]));
            return box;
        }

        /// <summary>
        /// Writes the points of an entity that keeps its vertices in one array: the count, then
        /// each point.
        /// </summary>
        internal static void SavePoints(DArray<Vector3> points, BinaryWriter bw)
        {
            bw.Write(points.Count);
            for (int i = 0; i < points.Count; i++)
                points.Array[i].Save(bw);
        }

        /// <summary>
        /// Replaces the points by those written by SavePoints.
        /// </summary>
        internal static void RestorePoints(DArray<Vector3> points, BinaryReader br)
        {
            points.Clear();
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                Vector3 v = new Vector3();
                v.Restore(br);
                points.Add(v);
            }
        }

        /// <summary>
        /// Translate the entity
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public virtual void Translate(double x, double y, double z)
        {
            localTransform.Translate(new Vector3(x, y, z));
            this.TriggersRenderEvent(this, null);
        }

        /// <summary>
        /// Translate the object
        /// </summary>
        /// <param name="dv"></param>
        public virtual void Translate(Vector3 dv)
        {
            localTransform.Translate(dv);
            this.TriggersRenderEvent(this, null);
        }

        /// <summary>
        /// Rotate around unit vector
        /// </summary>
        /// <param name="dir">Direction.</param>
        /// <param name="angle">Angle.</param>
        public virtual void Rotate(Vector3 dir, double angle)
        {
			Matrix4 rpm = Matrix4.MakeRotationAroundVector( angle, dir );
            // Pre-multiplying applies the rotation after the existing local transform, in the
            // parent's frame.
            localTransform = rpm * localTransform;
            this.TriggersRenderEvent(this, null);
        }

        /// <summary>
        /// Rotate around unit vector
        /// </summary>
        /// <param name="ori">Origin.</param>
        /// <param name="dir">Direction.</param>
        /// <param name="angle">Angle.</param>
        public virtual void Rotate(Vector3 ori, Vector3 dir, double angle)
        {
            // This overload builds the pivot from three steps: move ori to the origin, rotate,
            // then move back. Unlike the other transform methods, it does not raise a render
            // event.
            Matrix4 rpm = Matrix4.MakeRotationAroundVector(angle, dir);
            Matrix4 t = Matrix4.Identity;
            t.Translate(-ori);
            t = rpm * t;
            t.Translate(ori);
            localTransform = t * localTransform;
        }

        #endregion IObjectTransform Members

        /// <summary>
        /// Apply the transformation to the current OpenGL matrix
        /// </summary>
        /// <param name="a"></param>
        internal virtual void ApplyTransformationToGl(Viewport a)
        {
            GlApi.MultMatrixd(localTransform.ToArray());
        }

        /// <summary>
        /// Get bounding box
        /// </summary>
        /// <returns>Cube</returns>
        public override Cube GetBoundingBox()
        {
            // The child bounds are in local space. All eight corners are transformed and
            // re-enclosed, because a rotation can move any corner to an extreme.
            Cube cube1 = base.GetBoundingBox();
            Cube cube2 = Cube.Nothing;
            Matrix4 man = this.GetTransformationMatrix();
            cube2.ResizeToInclude(man.TransformCoordinate(cube1.C111()));
            cube2.ResizeToInclude(man.TransformCoordinate(cube1.C112()));
            cube2.ResizeToInclude(man.TransformCoordinate(cube1.C121()));
            cube2.ResizeToInclude(man.TransformCoordinate(cube1.C122()));
            cube2.ResizeToInclude(man.TransformCoordinate(cube1.C211()));
            cube2.ResizeToInclude(man.TransformCoordinate(cube1.C212()));
            cube2.ResizeToInclude(man.TransformCoordinate(cube1.C221()));
            cube2.ResizeToInclude(man.TransformCoordinate(cube1.C222()));

            return cube2;
        }

        /// <summary>
        /// Query for information user interface
        /// </summary>
        /// <param name="viewer"></param>
        /// <param name="win"></param>
        /// <param name="localPick"></param>
        /// <returns></returns>
        public virtual List<string> Query(Viewport viewer, Point win, int localPick)
        {
            List<string> list1 = new List<string>();
            Vector3 coord = this.WindowToWorld(viewer, win, localPick);
            // The previous query is cleared first. If the window point does not map to a valid
            // world coordinate, the result list is empty and QueriedLocalIndex keeps its old
            // value.
            QueriedPoint = Vector3.NotValid;
            if (coord.IsValid())
            {
                list1.Add("(X,Y,Z) = " + coord.X.ToString() + "," + coord.Y.ToString() + "," + coord.Z.ToString());
                QueriedPoint = coord;
                QueriedLocalIndex = localPick;
            }
            return list1;
        }

        internal virtual ReservedHelper CreateStateBlock(uint col)
        {
            return new ReservedHelper();
        }

        internal virtual int ConvertToInt(uint clr)
        {
            return (int)(clr);
        }

        /// <summary>
        /// Write DXF
        /// </summary>
        /// <param name="tw"></param>
        public override void WriteDXF(TextWriter tw)
        {
            foreach (EntityBase bv1 in Children)
            {
                // Each child is renamed to this entity's name before export, so the name stays
                // changed after writing.
                bv1.Name = this.Name;
                bv1.WriteDXF(tw);
            }
        }

        /// <summary>
        /// Draw this instance.
        /// </summary>
        public override uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque)
        {
            // A non-zero pickingStart selects the path that hands drawing to the base class and
            // returns the next picking ID. A zero start draws the children directly and returns 0.
            if (pickingStart > 0)
            {
                if (SkipOperation(Operations.Draw)) return pickingStart;

                GLRender.PushAttributesAndMatrix();

                if (Clip != null)
                {
                    if (Clip.Enabled)
                    {
                        Clip.Enable(viewer);
                    }
                }

                this.ApplyTransformationToGl(viewer);
                uint ret = base.Draw(viewer, alpha, pickingStart, markPicked, drawOpaque);

                // The attribute and matrix state is popped before the clip is disabled. In the
                // non-picking path below, the clip is enabled before the push, so the two paths
                // nest clip and matrix state in a different order.
                GLRender.PopAttributesAndMatrix();

                if (Clip != null)
                {
                    if (Clip.Enabled)
                    {
                        Clip.Disable();
                    }
                }

                return ret;
            }

            if (!SkipOperation(Operations.Draw))
            {
                if (Clip != null)
                {
                    if (Clip.Enabled) Clip.Enable(viewer);
                }

                GLRender.PushAttributesAndMatrix();
                this.ApplyTransformationToGl(viewer);

                foreach (IEntityBase entity_base in Children)
                {
                    if (entity_base.SkipOperation(Operations.DrawChild)) continue;

                    byte transparency = alpha;
                    if (entity_base is IEntity)
                    {
                        // Scales the incoming alpha by the child's Transparency, a percentage from
                        // 0 to 100. With alpha 255 and Transparency 40 this gives 255 * 60 / 100 =
                        // 153. The product is computed in int before the cast, so 255 * 100 fits
                        // without wrapping.
                        transparency = (byte)(alpha * (100 - ((IEntity)entity_base).Transparency) / 100);
                    }

                    // A child is drawn only in the pass that matches it. Fully opaque children
                    // (scaled alpha 255) are drawn when drawOpaque is true, all others when it is
                    // false. Any child Transparency above 0 makes it translucent, and a child with
                    // Transparency 0 is translucent whenever the incoming alpha is below 255.
                    if (drawOpaque == ((transparency < 255) ? false : true))
                    {
                        // Children get a picking start of 0, so they take the plain drawing path
                        // and not the picking path.
                        uint ret = entity_base.Draw(viewer, transparency, 0, markPicked, drawOpaque);
                    }
                }
                GLRender.PopAttributesAndMatrix();

                if (Clip != null)
                {
                    if (Clip.Enabled) Clip.Disable();
                }
            }

            return 0;
        }

        /// <summary>
        /// Draw for picking.
        /// </summary>
        /// <param name="viewer">Viewport.</param>
        /// <param name="pickingStart">Object starting ID.</param>
        /// <returns>Next object ID.</returns>
		public override uint DrawForPicking(Viewport viewer, uint pickingStart)
		{
		    if (SkipOperation(Operations.Draw)) return pickingStart;

			GLRender.PushAll();
			this.ApplyTransformationToGl(viewer);
			uint ret = base.DrawForPicking(viewer, pickingStart);
			GLRender.PopAll();

			return ret;
		}
        
        /// <summary>
        /// Draw for the shadow map.
        /// </summary>
        /// <param name="viewer"></param>
        public override void DrawForShadowMap(Viewport viewer)
        {
            if (SkipOperation(Operations.Draw)) return;

            GLRender.PushAll();
            this.ApplyTransformationToGl(viewer);
            base.DrawForShadowMap(viewer);
            GLRender.PopAll();
        }

        /// <summary>
        /// Draw for the simple shadow.
        /// </summary>
        /// <param name="viewer"></param>
        public override void DrawForShadowSimple(Viewport viewer)
        {
            if (SkipOperation(Operations.Draw)) return;

            GLRender.PushAll();
            this.ApplyTransformationToGl(viewer);
            base.DrawForShadowSimple(viewer);
            GLRender.PopAll();
        }

        public virtual void Resize(Viewport viewer)
        {
        }

        /// <summary>
        /// Clear the instance
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            localTransform.MakeIdentity();
            QueriedLocalIndex = -1;
        }

        /// <summary>
        /// Copy
        /// </summary>
        /// <param name="source"></param>
        public override void Copy(IObject source)
        {
            base.Copy(source);
            
            if (source is Entity)
            {
                Entity ent1 = (Entity)source;
                this.TransparencyLevel = ent1.TransparencyLevel;
                this.AlphaByte = ent1.AlphaByte;
                // The clip settings and SilhouetteShown are copied only when the source has a
                // clip. Otherwise all of them keep their current values.
                if (ent1.ClipArea != null)
                {
                    this.ClipEnabled = ent1.ClipEnabled;
                    if (this.ClipEnabled && this.ClipArea != null)
                    {
                        // The clip contents are copied into this instance's existing clip object,
                        // so the source's clip object is not shared. When the source's clipping is
                        // off, or this instance has no clip object yet, the source's clip reference
                        // itself is assigned.
                        this.ClipArea.Copy(ent1.ClipArea);
                    }
                    else
                    {
                        this.ClipArea = ent1.ClipArea;
                    }
                    this.SilhouetteShown = ent1.SilhouetteShown;
                }
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="bw"></param>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);

            SaveBlock sb = new SaveBlock(bw, Version, "Entity");

            bw.Write(this.TransparencyLevel);
            bw.Write(this.AlphaByte);
            bw.Write(this.Visible);
            bw.Write(this.ClipEnabled);
            // Clip data is written only when clipping is on. A marker of -1 means no clip follows,
            // and 0 means the clip's own saved data follows. Restore reads the same fields in the
            // same order and must stay in step with this layout.
            if (this.ClipEnabled)
            {
                if (this.ClipArea == null)
                {
                    bw.Write(-1);
                }
                else
                {
                    bw.Write(0);
                    this.ClipArea.Save(bw);
                }
            }
            bw.Write(this.SilhouetteShown);

            sb.SaveFooter(bw);
        }

        /// <summary>
        /// Restore
        /// </summary>
        /// <param name="br"></param>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);

            RestoreBlock rb = new RestoreBlock(br, Version, "Entity");

            this.TransparencyLevel = br.ReadInt32();
            this.AlphaByte = br.ReadByte();
            this.Visible = br.ReadBoolean();
            this.ClipEnabled = br.ReadBoolean();
            // The marker is read only when ClipEnabled was saved as true, which keeps the stream
            // aligned with Save. The clip data is restored into the existing ClipArea object, or
            // into a new clip box when this instance has none yet.
            if (this.ClipEnabled && br.ReadInt32() != -1)
            {
                if (this.ClipArea == null)
                    this.ClipArea = new ClipBox();
                this.ClipArea.Restore(br);
            }
            this.SilhouetteShown = br.ReadBoolean();

            rb.RestoreFooter(br);
        }

        #endregion Public Methods 

        #region Internal Methods 

        internal bool IsFullyOpaque()
        {
            // This is true only at exactly 255, which Transparency 0 produces.
            return this.AlphaByte == 255;
        }

        /// <summary>
        /// Get vertices
        /// </summary>
        /// <returns></returns>
        internal override Vector3[] GetGeometryPoints()
        {
            Vector3[] bwArray1 = null;
            foreach (EntityBase base1 in Children)
            {
                Vector3[] bwArray2 = null;
                // When the transform is identity, the child's points are used as they are and the
                // transform is skipped.
                if(localTransform == Matrix4.Identity)
                {
                    bwArray2 = base1.GetGeometryPoints();
                }
                else
                {
                    bwArray2 = localTransform.TransformCoordinate(base1.GetGeometryPoints());
                }

                if (bwArray1 == null)
                {
                    // The first child's points are copied into a new array rather than kept
                    // directly. With no children, null is returned, not an empty array.
                    bwArray1 = new Vector3[bwArray2.Length];
                    Array.Copy(bwArray2, bwArray1, bwArray2.Length);
                }
                else
                {
                    bwArray1 = this.ConcatPoints(bwArray1, bwArray2);
                }
            }
            return bwArray1;
        }

        internal virtual bool IsPickable()
        {
            return false;
        }

        /// <summary>
        /// Update the distance to screen from the bounding box centroid
        /// </summary>
        /// <param name="a"></param>
        internal virtual void UpdateScreenDistance(Viewport a)
        {
            Vector3 eq1 = this.GetBoundingBox().Centroid();
            Vector3 eq2 = GLRender.ProjectPoint(a, eq1);
            // Only the projected depth is kept, and it is used to order transparent drawing.
            ScreenDistance = eq2.Z;
        }

        /// <summary>
        /// Update geometry
        /// </summary>
        public override void UpdateGeometry()
        {
            base.UpdateGeometry();

            ValidateTransformation();
        }

        #endregion Internal Methods 

        #region Events (1) 

        public event EventHandler TriggersUpdateView
        {
            add
            {
                EventHandler previous;
                EventHandler current = this.updateViewHandler;
                // Lock-free subscribe. The combined delegate is swapped in only if no other thread
                // changed the field in between; otherwise the loop retries with the newer value.
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.updateViewHandler, (EventHandler)Delegate.Combine(previous, value), current);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler previous;
                EventHandler current = this.updateViewHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.updateViewHandler, (EventHandler)Delegate.Remove(previous, value), current);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Trigger event
        /// </summary>
        public void TriggersUpdateViewEvent()
        {
            // The field is read twice. A concurrent remove between the check and the call can
            // leave it null.
            if (updateViewHandler != null)
            {
                updateViewHandler(this, new EventArgs());
            }
        }

        #endregion Events 

        #region IPickable Members

        /// <summary>
        /// Get entities along with the projected ray
        /// </summary>
        /// <param name="coord1"></param>
        /// <param name="dir"></param>
        /// <param name="coord"></param>
        /// <param name="perp"></param>
        /// <returns></returns>
        internal virtual List<Entity> PickEntitiesByRay(Vector3 coord1, Vector3 dir, Vector3 coord, bool perp)
        {
            List<Entity> list1 = new List<Entity>();
            foreach (EntityBase base1 in Children)
            {
                // Each child is tested with this entity's local transform, so the ray is matched
                // against transformed geometry.
                List<Entity> list2 = base1.CollectEntities(coord1, dir, coord, perp, localTransform);
                foreach (Entity ent1 in list2)
                {
                    list1.Add(ent1);
                }
            }
            return list1;
        }

        /// <summary>
        /// Get entities within the region between two coordinates
        /// </summary>
        /// <param name="coord1"></param>
        /// <param name="coord2"></param>
        /// <returns></returns>
        internal virtual List<Entity> PickEntitiesInRegion(Vector3 coord1, Vector3 coord2)
        {
            List<Entity> list1 = new List<Entity>();
            foreach (EntityBase base1 in Children)
            {
                List<Entity> list2 = base1.CollectSelectedEntities(coord1, coord2, localTransform);
                foreach (Entity ent1 in list2)
                {
                    list1.Add(ent1);
                }
            }
            return list1;
        }

        #endregion IPickable Members 

        #region IClipable Members

        internal virtual void PrepareDraw()
        {
        }

        #endregion IClipable Members

        internal virtual void SetVertexData(float[] a)
        {
        }

		internal virtual void SetVertexDataFlagged(float[] a, bool b)
		{
		}



        #region Public Properties 

        /// <summary>
        /// The global Tool Tip of this instance
        /// </summary>
        public virtual string ToolTip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        /// <summary>
        /// Gets or sets the queried coordinate
        /// </summary>
        [Browsable(false)]
        public Vector3 QueriedCoordinate
        {
            get { return QueriedPoint; }
            set { QueriedPoint = value; }
        }

        /// <summary>
        /// Gets or sets queried local object
        /// </summary>
        [Browsable(false)]
        public int QueriedLocalObject
        {
            get { return QueriedLocalIndex; }
            set { QueriedLocalIndex = value; }
        }

        /// <summary>
        /// Gets or sets Distance to screen (for transparent drawing).
        /// </summary>
        [Browsable(false)]
        public double DistanceToScreen
        {
            get { return ScreenDistance; }
            set { ScreenDistance = value; }
        }

        /// <summary>
        /// Gets or sets transparency. It is in the range of 0 to 100
        /// </summary>
        [Category("Appearance"), Description("Gets or sets transparency. It is in the range of 0 to 100"), Browsable(true)]
        public int Transparency
        {
            get { return TransparencyLevel; }
            set
            {
                // The constructor sets TransparencyLevel 85 with AlphaByte 128 directly, and that
                // pair is not what this formula gives for 85. Alpha is only recomputed when
                // Transparency changes.
                if (TransparencyLevel != value)
                {
                    TransparencyLevel = value;
                    // The range is clamped only after the value differs from the stored one.
                    // Setting 150 stores 100, and a later 150 recomputes the same result.
                    if (TransparencyLevel < 0) TransparencyLevel = 0;
                    if (TransparencyLevel > 100) TransparencyLevel = 100;
                    // Maps the percentage to an 8-bit alpha. Transparency 0 gives 255 (opaque),
                    // 100 gives 0, and 50 gives 255 - 127.5 = 127.5, which truncates to 127.
                    AlphaByte = (byte)(255 - TransparencyLevel * 2.55);
                }
            }
        }
            
        /// <summary>
        /// Gets or sets whether the silhouette is shown
        /// </summary>
        public virtual bool ShowSilhouette
        {
            get { return SilhouetteShown; }
            set { SilhouetteShown = value; }
        }

        [Browsable(false)]
        internal byte Alpha
        {
            get { return AlphaByte; }
            set { AlphaByte = value; }
        }

        /// <summary>
        /// Gets or sets whether this entity has been picked..
        /// </summary>
        [Browsable(false)]
        public virtual bool Picked
        {
            get { return IsPicked; }
            set { IsPicked = value; }
        }

        /// <summary>
        /// Gets or sets Clip.
        /// </summary>
        [Browsable(false)]
        public IClip Clip
        {
            get { return ClipArea; }
            set
            {
                if (ClipArea != value)
                {
                    ClipArea = value;
                    // Assigning any different clip turns clipping on, including assigning null.
                    // The Draw methods test the clip's own Enabled flag and not ClipEnabled.
                    ClipEnabled = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether children are sorted automatically
        /// </summary>
        [Browsable(false)]
        public virtual bool AutoSortChild
        {
            get { return AutoSortChildren; }
            set
            {
                if (AutoSortChildren != value)
                {
                    AutoSortChildren = value;
                }
            }
        }

        /// <summary>
        /// Get or set transformation matrix
        /// </summary>
        [Browsable(false)]
        public virtual Matrix4 Transformation
        {
            get { return localTransform; }
            set { localTransform = value; }
        }

        #endregion Public Properties 



        #region IEntityBase Members

        /// <summary>
        /// Get number of children
        /// </summary>
        public int ChildCount
        {
            get { return Children.Count; }
        }

        /// <summary>
        /// Get specified child
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public IEntityBase GetChild(int i)
        {
            // Throws if i is outside 0 to ChildCount - 1.
            return Children[i];
        }

        #endregion IEntityBase Members
    }
}
