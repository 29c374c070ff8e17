namespace Fenrivia.Graphics3D.Entities
{
    #region using directives
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;

    using Fenrivia.Graphics3D;
    using Fenrivia.Graphics3D.Interfaces;
    using Fenrivia.Graphics3D.Professional.Display;
    using Fenrivia.Graphics3D.Base;
    using System.IO;
    using Fenrivia.Graphics3D.IO;

    #endregion


    /// <summary>
    /// This entity supports display and query of a list/set of arcs.  
    /// </summary>
    public class ArcSet : CollectionBase, IEntity
    {
        #region class Arc
        /// <summary>
        /// Represents a seperate arc of current ArcSet entity.
        /// </summary>
        public class Arc
        {
            #region fields
            /// <summary>
            /// Geometry of one arc. Angles are in degrees. chordalError is in the same length units
            /// as radius.
            /// </summary>
            internal Vector3 center;
            internal double radius;
            internal double startAngle, endAngle;
            /// <summary>
            /// Default orientation is +Y. Tessellate builds its transformer from this value.
            /// </summary>
            internal Vector3 direction = new Vector3(0, 1, 0);
			/// <summary>
			/// Maximum allowed sag between the true arc and its line segments, so it controls the
			/// segment count in CountSegments. It must stay between 0 and 2 * radius.
			/// </summary>
			internal double chordalError = 1.0;
            internal System.Drawing.Color color;
            #endregion
            #region constructors
            /// <summary>
            /// Default constructor of arc.
            /// </summary>
            public Arc()
            {
                center = new Vector3(0, 0, 0);
                // A full 360 degree circle of radius 0.5 at the origin. endAngle is assigned
                // directly here; the EndAngle property would not accept 360.
                radius = 0.5f;
                startAngle = 0f;
                endAngle = 360f;
            }


            /// <summary>
            /// Compose constructor of arc.
            /// </summary>
            /// <param name="center">location of arc center</param>
            /// <param name="radius">radius of arc</param>
            /// <param name="startAngle">angle in degree on x-y plane where arc begins</param>
            /// <param name="endAngle">angle in degree on x-y plane where arc ends</param>
            /// <param name="color">arc color</param>
            public Arc(Vector3 center, double radius, double startAngle, double endAngle, Color color)
            {
                direction = new Vector3(0, 1, 0);
                this.center = center;
                this.radius = radius;
                this.startAngle = startAngle;
                this.endAngle = endAngle;
                // Assigned through the property; its equality check leaves the field unchanged
                // when the value already matches.
                Color = color;                
            }

            /// <summary>
            /// Compose constructor of arc.
            /// </summary>
            /// <param name="center">location of arc center</param>
            /// <param name="radius">radius of arc</param>
            /// <param name="startAngle">angle in degree on x-y plane where arc begins</param>
            /// <param name="endAngle">angle in degree on x-y plane where arc ends</param>
            /// <param name="color">arc color</param>
            public Arc(Vector3 center, double radius, double startAngle, float endAngle, Vector3 zNorm, Color color)
            {
                direction = new Vector3(0, 1, 0);
                this.center = center;
                this.radius = radius;
                this.startAngle = startAngle;
                this.endAngle = endAngle;
                direction = zNorm;
                Color = color;
            }
            #endregion

            #region methods
                /// <summary>
                /// Turns the arc into n + 1 points: it starts at startAngle and steps evenly
                /// through the sweep, so consecutive points form n segments. Points are built in
                /// the local X-Y plane, oriented by the transformer built from direction, then
                /// moved to center.
                /// </summary>
                internal Vector3[] Tessellate(double chordalError)
                {
                //	Compute number of UV segment division based on the sag error different on each angle segment.
                double u1 = SweepAngle() * 2.0 * Math.PI / 360.0;
                // Both angles are stored in degrees and converted to radians here. Example: start
                // 90 and sweep 180 give u0 = PI / 2 and u1 = PI.
                double u0 = startAngle * 2.0 * Math.PI / 360.0;
                int n = CountSegments( this.radius, u1, chordalError);
                Vector3[] points = new Vector3[n+1];

				Transformer3 MyAligner = BuildTransformer(direction);
				//	Compute the points one at a time.
				for ( int j = 0; j < n+1; j++)
				{
                    // With j = n this gives u0 + u1, so the last point lands exactly on the end of
                    // the sweep.
                    double u = u0 + j * u1 / n;
                    // Angles past a full turn are brought back by 2 * PI. Cos and sin give the
                    // same point either way. Only one turn is removed, which covers starts below
                    // 360 plus a sweep of up to 360.
                    if (u > 2.0 * Math.PI)
                    {
                        u -= 2.0 * Math.PI;
                    }
                    points[j].X = Math.Cos(u) * radius;
                    points[j].Y = Math.Sin(u) * radius ;

                    // Orientation is applied to the point around the origin before the center
                    // offset, so the arc turns about its own center and not about the world
                    // origin.
                    if (MyAligner!=null) MyAligner.Apply(ref points[j]);
                    points[j] += center;
                }
                return points;
                }                

                /// <summary>
                /// Returns how many line segments approximate an arc of the given sweep, in
                /// radians, within chordalError. The sign of angle is ignored.
                /// </summary>
                internal static int CountSegments( double radius, double angle, double chordalError)
                {
                    //	Compute the number of line segments required to represent the circle that would fit
                    //	within the sag distance.
                    double twoPi					= 2.0 * Math.PI;
                    double quarterPi				= Math.PI * 0.5;
                    double halfPi					= Math.PI * 1.5;

                    double aa						= System.Math.Abs( angle );
                    
                    // Segment count for a full circle within the sag limit: a chord of half-angle
                    // a sags radius*(1 - cos a), so a = acos((radius - chordalError) / radius) and
                    // a full circle needs PI / a segments. Example: radius 10, chordalError 1
                    // gives acos(0.9) = 0.451, PI / 0.451 = 6.97, rounded to 7. The acos argument
                    // stays within [-1, 1] only while chordalError is between 0 and 2 * radius,
                    // and radius must be non-zero.
                    int numberOfLineSegments	= (int)System.Math.Round( Math.PI / Math.Acos( (radius - chordalError) / radius ) );
                    // A full circle never gets fewer than 8 segments, so the example above becomes
                    // 8.
                    if ( numberOfLineSegments < 8 )
                    {
                        numberOfLineSegments = 8;
                    }
      
                    // These checks compare doubles exactly, so only an angle that converts to
                    // exactly 1.5 * PI, 2 * PI or 0.5 * PI takes these branches. Any other sweep,
                    // even one a rounding step away, falls through to the proportional rule below.
                    if		( aa == halfPi )
                    {
                        // The 1.5 * PI sweep gets three times the full-circle count (8 becomes
                        // 24).
                        numberOfLineSegments *= 3;
                    }
                    else if ( aa == 2 * Math.PI )
                    {
                        // The 2 * PI sweep gets four times the full-circle count (8 becomes 32).
                        numberOfLineSegments *= 4;
                    }
                    else if ( aa == quarterPi )
                    {
                        // The 0.5 * PI sweep keeps the full-circle count unchanged.
                        numberOfLineSegments *= 1;
                    }
                    else
                    {
                        // Any other sweep gets its share of the full-circle count. Example: 8
                        // segments and a sweep of PI give round(8 * PI / 2PI) = 4.
                        numberOfLineSegments = (int)Math.Round( numberOfLineSegments * aa / twoPi );
                        // A very small sweep still gets at least 2 segments, so Tessellate always
                        // divides by a non-zero n and returns at least 3 points.
                        if ( numberOfLineSegments < 2 )
                        {
                            numberOfLineSegments = 2;
                        }
                    }
                    return numberOfLineSegments;
                }

                /// <summary>
                /// Sweep in degrees from startAngle to endAngle, always counted in the
                /// increasing-angle direction. When end is below start the sweep wraps through 360.
                /// Example: start 300 and end 30 give 360 - 300 + 30 = 90. Equal angles give 0.
                /// </summary>
                internal double SweepAngle()
                {
                    double range = this.endAngle - this.startAngle;
                    if (range < 0) range = 360.0 - this.startAngle + this.endAngle;
                    return range;
                }

                /// <summary>
                /// Builds the orientation that carries the X-Y plane arc onto the plane given by
                /// direction. tmp and newZ come from cross products with direction, so both are
                /// perpendicular to it.
                /// </summary>
                internal Transformer3 BuildTransformer(Vector3 direction)
                {
                    Vector3 newX = new Vector3(1, 0, 0), newY = new Vector3(0, 1, 0);
                    Vector3 newZ, tmp;
			
			
                    // When direction is almost parallel to Z or to Y (X below 0.0001 and Y or Z
                    // below 0.0001), X is used as the helper axis. Otherwise Y is used. This keeps the helper from
                    // being parallel to direction, because a cross product of parallel vectors
                    // would be zero.
                    if ( (Math.Abs( direction.X ) < 0.0001) && ((Math.Abs( direction.Y ) < 0.0001) || (Math.Abs( direction.Z ) < 0.0001)))
                    {
                        tmp = Vector3.Cross( newX, direction );
                    }
                    else
                    {
                        tmp = Vector3.Cross( newY, direction );
                    }
                    // direction x tmp is perpendicular to both, completing the second axis of the
                    // plane.
                    newZ = Vector3.Cross( direction, tmp );
			
                    return new Transformer3(Vector3.Zero, tmp, newZ );
                }


            /// <summary>
            /// This function copies the content of existing Arc.  The property values are copied from the passed in Arc.
            /// </summary>
            /// <param name="source">The Arc from which to copy the content.</param>
            public void Copy(Arc source)
            {
                // Copies every field, including direction and chordalError, so the copy
                // tessellates identically. A null source throws NullReferenceException.
                Arc s = source;
                this.color = s.color;
                center = s.center;
                radius = s.radius;
                startAngle = s.StartAngle;
                endAngle = s.EndAngle;
                direction = s.direction;
                chordalError = s.ChordalError;
            }

            /// <summary>
            /// This functions saves the information of an Arc component to a file.  This enables to restore the Arc to its 
            /// existing format at a later time.  Call this function for each Arc if user wants to save the whole ArcSet.
            /// </summary>
            /// <param name="bw">The stream to write the information.</param>
            public void Save(BinaryWriter bw)
            {
                // The block header is written first and the footer last. The fields in between
                // must stay in exactly the order Restore reads them.
                SaveBlock myConstruct = new SaveBlock(bw, (uint)FileBlockType.ESArc, FileBlock.ArcData);
                //
                GBinaryWriter.Write(this.color, bw);
                this.center.Save(bw);
                bw.Write(this.radius);
                bw.Write(this.startAngle);
                bw.Write(this.endAngle);
                bw.Write(this.chordalError);
                this.direction.Save(bw);
                myConstruct.SaveFooter(bw);
            }

            /// <summary>
            /// This function restores the information previously saved as an Arc.  
            /// </summary>
            /// <param name="br">The stream to retrieve the information.</param>
            public void Restore(BinaryReader br)
            {
                // Reads back in the same order Save wrote. The block type and tag passed here must
                // match those used by Save.
                RestoreBlock myCon = new RestoreBlock(br, (uint)FileBlockType.ESArc, FileBlock.ArcData);
                this.color = GBinaryReader.ReadColor(br);
                this.center.Restore(br);
                this.radius = br.ReadDouble();
                this.startAngle = br.ReadDouble();
                this.endAngle = br.ReadDouble();
                this.chordalError = br.ReadDouble();
                this.direction.Restore(br);
                myCon.RestoreFooter(br);

                Vector3[] myPoints = Tessellate(this.chordalError);
            }
            #endregion

            #region properties
            /// <summary>
            /// The center of Arc.
            /// </summary>
            [Category("Geometry"), Description("The center of arc/arc")]
            public Vector3 Center
            {
                get { return this.center; }
                set 
                { 
                    if(this.center==value) return;
                    this.center = value; 
                }
            }

            /// <summary>
            /// The chordal error of Arc.  It determines the max deviation between the display and the
            /// Arc since it is approximated as multiple line segments.
            /// </summary>
            [Category("Geometry"), Description("The chordal error determining number of line segments of arc/arc")]
            public double ChordalError
            {
                get { return this.chordalError; }
                set 
                {
                if(this.chordalError == value) return;
                    this.chordalError = value; 
                }
            }

            /// <summary>
            /// The radius of the Arc.
            /// </summary>
            [Category("Geometry"), Description("The radius of arc/arc")]
            public double Radius
            {
                get { return this.radius; }
                set 
                {
                    if ( this.radius == value )return;
                    this.radius = value;
                }
            }

            /// <summary>
            /// The start angle of the Arc in degree.
            /// </summary>
            [Category("Geometry"), Browsable(true), Description("The start angle in degrees of ellipse")]
            public virtual double StartAngle
            {
                get { return this.startAngle; }
                set 
                { 
                    if(this.startAngle == value)return;
                    // Values of 360 or more are silently ignored and the old angle is kept.
                    // Negative values are accepted.
                    if (value < 360.0) this.startAngle = value; 
                }
            }

            /// <summary>
            /// The end angle of the Arc in degree.
            /// </summary>
            [Category("Geometry"), Browsable(true), Description("The end angle in degrees of ellipse")]
            public virtual double EndAngle
            {
                get { return this.endAngle; }
                set 
                { 
                    if(this.endAngle == value)return;
                    // Values of 360 or more are silently ignored, so a full circle can only come
                    // from the default constructor or from Restore, which write the field
                    // directly.
                    if (value < 360.0) this.endAngle = value; 
                }
            }

            /// <summary>
            /// The direction of the Arc.  The Arc will be planar - X-Y.  Then rotated to given direction.
            /// </summary>
            public Vector3 Direction
            {
                get { return direction; }
                // Not normalised here. BuildTransformer compares its X and Y against 0.0001 to
                // choose the helper axis.
                set { direction = value; }
            }

            /// <summary>
            /// Color of the Arc
            /// </summary>
            [Category("Appearance"), Description("The color of current instance")]
            public virtual System.Drawing.Color Color
            {
                get { return color; }
                set 
                    { 
                    if(color == value)return;
                color = value; 
                }
            }
            #endregion
        };
        #endregion
        #region fields
        private bool disposed;
        private EventHandler onTriggersInvalidate;
        private EventHandler onTriggersUpdateView;
        private EventHandler onNameChanged;
        private EventHandler onPropertyValueChanged;
        /// <summary>
        /// Holds the tessellated points of all arcs; UpdateView rebuilds it.
        /// </summary>
        internal DisplayLines displayLines = new DisplayLines();
        internal ArrayList extraItems = new ArrayList();
        /// <summary>
        /// Most members of this class pass straight through to this object.
        /// </summary>
        internal Entity entity = new Entity();
        #endregion
        #region constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ArcSet()
        {
            // Registers the display lines as a child of the underlying entity, so they take part
            // in the entity's hierarchy.
            this.AddChild(displayLines);
        }
        #endregion
        #region methods specific to derived class - ArcSet
        #region Destructor & IDisposable members
        /// <summary>
        /// Releases the content of the ArcSet.
        /// </summary>
        public void Dispose()
        {
            // Releases managed content, then tells the garbage collector the finalizer is no
            // longer needed.
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A standard dispose function following .NET convension.  It recycles the resources in the objects, it follows Microsoft
        /// suggested dispose pattern.
        /// </summary>
        /// <param name="disposing">The flag indicates the call to the function is invoked by the caller program or Garbage collector.  The caller program always 
        /// return true when call it per standard .NET convention.  It is added to Garbage Collector to take care the object memory release.</param>
        private void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if(this.disposed) return;
            if(disposing)
            {
                // Only an explicit Dispose clears the list. The finalizer path skips this, because
                // other managed objects may already be collected by then.
                this.Clear();			// Dispose the object.
            }
            this.disposed = true;			// Set the Disposed flag of the base object.
        }


        /// <summary>
        /// A safe way to dispose the object is being Garbage collected - if user does not call Dispose.
        /// </summary>
        ~ArcSet()
        {
            // Finalizer path: disposing is false, so managed content is left alone.
            Dispose(false);
        }
        #endregion

        #region Indexer, Add, Remove, ...
        /// <summary>
        /// If the object is treated as CollectionBase, this indexer to the object becomes available.
        /// </summary>
        public ArcSet.Arc this[int index]
        {
            // Throws InvalidCastException if the list holds anything other than an Arc.
            get { return ((ArcSet.Arc)(List[index])); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Add one more Arc to the object.
        /// </summary>
        /// <param name="arc">The Arc instance.</param>
        public int Add(ArcSet.Arc arc)
        { 
            // Stores the instance itself, not a copy, so later changes through the caller's
            // reference show up in this set.
            return (List.Add(arc));
        }

        /// <summary>
        /// Locate an Arc and returns its index in the set.
        /// </summary>
        /// <param name="arc">The Arc object to be located.</param>
        /// <returns></returns>
        public int IndexOf(ArcSet.Arc arc)
        {
            return (List.IndexOf(arc));
        }

        /// <summary>
        /// Insert the Arc at the specified index.
        /// </summary>
        /// <param name="index">The index to indicate where to insert the Arc.</param>
        /// <param name="arc">The Arc object to be inserted.</param>
        public void Insert(int index, ArcSet.Arc arc)
        {
            List.Insert(index, arc);
        }

        /// <summary>
        /// Remove the Arc from the set.
        /// </summary>
        /// <param name="arc">The Arc object to be removed from the set.</param>
        public void Remove(ArcSet.Arc arc)
        {
            List.Remove(arc);
        }

        /// <summary>
        /// Add another ArcSet to the set.
        /// </summary>
        /// <param name="arcSet">The ArcSet to be added.  Its elements are added to the set.</param>
        public void Add(ArcSet arcSet)
        {
            // Adds the same Arc instances, so both sets share them. Use Copy(IObject) for
            // independent arcs.
            for(int i = 0; i < arcSet.Count; i ++)
            {
                int index = Add(arcSet[i]);
            }
        }

        /// <summary>
        /// Determines whether the instance contains the specific Arc.
        /// </summary>
        /// <param name="arc">The Arc object to be located.</param>
        /// <returns>A bool - true if the value parameter occurs within the instance, otherwise false.</returns>
        public bool Contains(ArcSet.Arc arc)
        {
            return (List.Contains(arc));
        }

        /// <summary>
        /// A convenient function to call to reverse the order of each element of the set.
        /// </summary>
        public void Reverse()
        {
            // Works on InnerList, so CollectionBase change hooks are not raised.
            this.InnerList.Reverse();
        }		

        /// <summary>
        /// Return a range of the Arcs from the current ArcSet.
        /// </summary>
        /// <param name="index">The start index of the range.</param>
        /// <param name="count">The number of the Arcs for the range.</param>
        /// <returns></returns>
        public ArcSet GetRange(int index, int count)
        {
            ArcSet arcSet = new ArcSet();
            // The new set shares the Arc instances with this one. Index and count follow
            // ArrayList.GetRange, which throws when they fall outside the list.
            arcSet.InnerList.AddRange(this.InnerList.GetRange(index, count));
            return arcSet;
        }
        #endregion
        #endregion

        #region methods that are required by IEntityBase
        #region Copy, Update, Save, Restore, Query, Clear, WriteDXF, AddChild, RemoveChild
        /// <summary>
        /// By Following IEntityBase convention, this function copies the content of the passed in entity to the 
        /// instance which calls function.
        /// </summary>
        /// <param name="source">The pass in object to be copied.</param>
        public void Copy(IObject source)
        {
            // The base entity data is copied first, then the arcs.
            entity.Copy(source);
            if ( (source as ArcSet) != null )
            {
                ArcSet arcSet = source as ArcSet;
                ArcSet.Arc arc;
                // Each arc is copied into a new Arc, so the two sets do not share instances. Arcs
                // are appended, so any arcs already here are kept.
                foreach (Arc temp in arcSet)
                {
                    {
                        arc = new Arc();
                        arc.Copy(temp);
                        int index = this.Add(arc);
                    }
                }
                // Line drawing attributes are copied too, so the copy draws the same way.
                this.LineAttribute.Copy(arcSet.LineAttribute);
            }
        }

        /// <summary>
        /// Implemented by derived entity class to update its geometry according to the Transformation.
        /// </summary>
        public virtual void ValidateTransformation()
        {
            // Each arc's center and direction are transformed into the arc's own data before the
            // entity's own validation runs. This order lets the arcs read the current
            // Transformation first.
            for (int i = 0; i < this.Count  ; i++)
            {
                this[i].center = this.Transformation.TransformCoordinate(this[i].center);
                Vector3 tip = this.Transformation.TransformCoordinate(this[i].direction);
                Vector3 origin = this.Transformation.TransformCoordinate(Vector3.Zero);
                this[i].direction = new Vector3(tip.X - origin.X, tip.Y - origin.Y, tip.Z - origin.Z);
            }
            this.entity.ValidateTransformation();            
        }

        /// <summary>
        /// This function creates the display line based on the arc information, it is called through Draw() or DrawForPicking() once
        /// the current each instance sets itself as IViewEventHandler to listen to the broadcasting event from Scene.
        /// </summary>
        /// <param name="viewer">The viewport instance which this instance gets one chance to draw</param>
        public virtual void UpdateView(Viewport viewer)
        {
            // The base entity updates first. The display lines are then rebuilt from scratch, so
            // removed or edited arcs leave no old segments behind.
            entity.UpdateView(viewer);
            this.displayLines.Clear();
            foreach ( Arc temp in this )
            {
                // Every call re-tessellates all arcs, so edits to any arc property show up here.
                Vector3[] myPoints = temp.Tessellate(temp.ChordalError );
                // Each chord is a separate segment k to k+1, so the arc is continuous.
                for (int k = 0; k < myPoints.Length - 1; k++)
                {
                    this.displayLines.AddVertex(myPoints[k], temp.Color);
                    this.displayLines.AddVertex(myPoints[k + 1], temp.Color);
                }

                // Ends one object per arc in the display lines, so object i is arc i. Query relies
                // on this when it checks localPick against Count.
                int index = this.displayLines.MarkObject();
            }
        }

        /// <summary>
        /// This functions saves the information of an ArvSet to a file.  This enables to restore the ArvSet to its 
        /// existing format at a later time.  Call this function for the ArvSet being save, but not individual Arcs in the ArcSet.
        /// </summary>
        /// <param name="bw">The stream to write the information.</param>
        public virtual void Save(BinaryWriter bw)
        {
            // Base entity data comes first, then this block. Restore reads in the same order.
            entity.Save(bw);
            SaveBlock myConstruct = new SaveBlock(bw, (uint)FileBlockType.ESArcSet, FileBlock.ArcSetData);
            // The count is written as a 4-byte int and read back with ReadInt32.
            bw.Write(this.Count);
            for(int i = 0; i < this.Count; i++)
            {
                this[i].Save(bw);
            }
            // The line attributes follow the arcs, inside the same block.
            this.LineAttribute.Save(bw);
            myConstruct.SaveFooter(bw);
        }

        /// <summary>
        /// This function restores the information previously saved as an ArcSet.  
        /// </summary>
        /// <param name="br">The stream to retrieve the information.</param>
        public virtual void Restore(BinaryReader br)
        {
            // Mirrors Save: base entity, block header, count, arcs, line attributes, footer.
            entity.Restore(br);
            RestoreBlock myCon = new RestoreBlock(br, (uint)FileBlockType.ESArcSet, FileBlock.ArcSetData);
            int sCount = br.ReadInt32();
            // Restored arcs are appended to any arcs already in the set. A count of zero adds
            // none.
            for(int i = 0; i < sCount; i++)
            {
                Arc arc = new Arc();
                arc.Restore(br);
                int index = this.Add(arc);
            }
            this.LineAttribute.Restore(br);
            myCon.RestoreFooter(br);
        }

        /// <summary>
        /// One of the base functions that the current instance inherits from IEntityBase class.  This function allow the current instance perform
        /// 3D computation, such as ray-shooting to have the 3D knowledge of the Arc being queried.  It first calls the corresponding function
        /// that it contains.  If it has something to add to that, it does its own 3D computation to determine its picking information and updates
        /// the tooltip with the internal information. 
        /// </summary>
        /// <param name="viewer">The viewport instance that the query calls to come from.</param>
        /// <param name="win">The windows coordinates of the location being queried.</param>
        /// <param name="localPick">The local index of the Arc being queried.  The tooltip is updated only when it is a valid index.</param>
        /// <returns>A list of ToolTips that describes the object.</returns>
        public System.Collections.Generic.List<string> Query(Viewport viewer, Point win, int localPick)
        {
            // The base entity's tooltip strings are returned as they are. This method only changes
            // the ToolTip property.
            System.Collections.Generic.List<string> strings = this.entity.Query(viewer, win, localPick);
            Vector3 ptHitInWorld = this.entity.WindowToWorld(viewer, win, localPick);
            // Only an index that names an existing arc sets the tooltip. Other picks leave the
            // tooltip unchanged.
            if(localPick >= 0 && localPick < this.Count )
            {
                // The tooltip shows the arc index and the hit point in world coordinates, with
                // their labels taken from the resource strings.
                this.entity.ToolTip=GraphicsResourceManager.GetString("ARC_SET") + localPick.ToString();
                this.entity.ToolTip += GraphicsResourceManager.GetString("WORLD") + ptHitInWorld.ToString();
            }
            return strings;
        }

        /// <summary>
        /// One of the base functions that the current instance inherits from IEntityBase class.  This function clears all the contents in Arcs and
        /// display lines from its list.  This effectively empties the object.
        /// </summary>
        public virtual void Clear()
        {
            // base.Clear empties the arc list. The display lines are cleared as well so no stale
            // segments are drawn.
            base.Clear();
			this.displayLines.Clear();
        }

        /// <summary>
        /// Gets or sets the attribute of drawing the lines when the ArcSet is displayed.
        /// </summary>
        public LineAttribute LineAttribute
        {
            get
            {return  this.displayLines.LineAttribute;}
            set
            {
                // Setting the same attribute again raises no events.
                if(this.displayLines.LineAttribute == value) return;
                this.displayLines.LineAttribute = value;
                // Listeners are told to update the view first, then that a property changed.
                if(onTriggersUpdateView!=null) onTriggersUpdateView(this, new EventArgs());
                if(onPropertyValueChanged!=null) onPropertyValueChanged(this, new EventArgs());
            }
        }
            
        /// <summary>
        /// One of the base functions that the current instance inherits from IEntityBase class.  This function removes a sub-root 
        /// branch from its left-over children hierarchy.  For the current instance, it has no children. So it directly call its Entity
        /// instance to call base.RemoveChild for it.
        /// </summary>
        /// <param name="e">The IEntity object to remove as a child.</param>
        public void RemoveChild(IEntityBase e)
        {
            entity.RemoveChild(e);
        }


        /// <summary>
        /// One of the base functions that the current instance inherits from IEntityBase class.  This function adds a sub-root 
        /// branch to its children hierarchy.  It directly calls its Entity
        /// instance to call base.AddChild for it.
        /// </summary>
        /// <param name="e">The IEntity object to add as a child.</param>
        public void AddChild(IEntityBase e)
        {
            entity.AddChild(e);
        }

        /// <summary>
        /// This function call the corresponding viewer to change the window width and height to what the viewer wanted to.
        /// </summary>
        /// <param name="viewer">The viewport instance that is being resized.</param>
        public void Resize(Viewport viewer)
        {
            entity.Resize(viewer);
        }

        /// <summary>
        /// One of the base functions that the current instance inherits from IEntityBase class.  This function exports the current Entity
        /// and it children to DXF format after hierarchically append a corresponding prefix for the object level tracking.  It directly
        /// calls its Entity object to write itself into a DXF file.
        /// </summary>
        /// <param name="tw">The stream to dump the DXF data.</param>
        public void WriteDXF(System.IO.TextWriter tw)
        {
            entity.WriteDXF(tw);
        }

        /// <summary>
        /// Call Back function that derived class uses to tell the render pipeline that it needs to be refreshed.
        /// </summary>
        public event EventHandler TriggersInvalidate
        {
            add
            {
                // Lock-free subscribe: the combined delegate is stored only if no other thread
                // changed the field in the meantime. Otherwise the loop retries with the newer
                // value, so concurrent subscriptions are not lost.
                EventHandler current = this.onTriggersInvalidate;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler newDel = (EventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.onTriggersInvalidate, newDel, previous);
                } while (current != (System.Object)previous);
            }

            remove
            {
                // Lock-free unsubscribe, using the same retry rule as add.
                EventHandler current = this.onTriggersInvalidate;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler newDel = (EventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.onTriggersInvalidate, newDel, previous);
                } while (current != (System.Object)previous);
            }
        }
        /// <summary>
        /// Call Back function that derived class uses to tell the render pipeline that its view needs to be updated.
        /// </summary>
        public event EventHandler TriggersUpdateView
        {
            add
            {
                // Same lock-free compare-and-retry pattern as TriggersInvalidate.
                EventHandler current = this.onTriggersUpdateView;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler newDel = (EventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.onTriggersUpdateView, newDel, previous);
                } while (current != (System.Object)previous);
            }

            remove
            {
                // Same lock-free compare-and-retry pattern as TriggersInvalidate.
                EventHandler current = this.onTriggersUpdateView;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler newDel = (EventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.onTriggersUpdateView, newDel, previous);
                } while (current != (System.Object)previous);
            }
        }

        internal void RaiseInvalidate(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached.
            if(onTriggersInvalidate!=null) onTriggersInvalidate(sender, e);
        }

        internal void RaiseUpdateView(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached.
            if(onTriggersUpdateView!=null) onTriggersUpdateView(sender, e);
        }
        #endregion

        #region properties
        /// <summary>
        /// Whether the object is visible or not.
        /// </summary>
        public bool Visible
        {
            get { return entity.Visible; }
            set { entity.Visible = value; }
        }

        /// <summary>
        /// Flag to determine whether the entity sorts its children before set them to picking mode.
        /// </summary>
        public bool AutoSortChild
        {
            get { return entity.AutoSortChild; }
            set { entity.AutoSortChild = value; }
        }

        /// <summary>
        /// Whether the object is picked
        /// </summary>
        public bool Picked
        {
            get { return entity.Picked; }
            set { entity.Picked = value; }
        }

        /// <summary>
        /// The flag to indicates whether the picking data is valid.
        /// </summary>
        [Browsable(false)]
        public bool PickValid
        {
            get { return entity.PickValid; }
            set { entity.PickValid = value; }
        }

        /// <summary>
        /// The last index of the picking.
        /// </summary>
        [Browsable(false)]
        public uint LastPick
        {
            get { return entity.LastPick; }
            set { entity.LastPick = value; }
        }

        /// <summary>
        /// The First index of the picking.
        /// </summary>
        [Browsable(false)]
        public uint FirstPick
        {
            get { return entity.FirstPick; }
            set { entity.FirstPick = value; }
        }

        /// <summary>
        /// Used when it becomes picking flag, determines whether the entity may be picked or not.
        /// </summary>
        [Browsable(false)]
        public bool CanPick
        {
            get { return entity.CanPick; }
            set { entity.CanPick = value; }
        }


        /// <summary>
        /// This property indicates the entity's 3D distance from the screen during picking.
        /// </summary>
        [Browsable(false)]
        public double DistanceToScreen
        {
            get { return entity.DistanceToScreen; }
            set { entity.DistanceToScreen = value; }
        }

        /// <summary>
        /// This property indicates where the queried object gets picked in world coordinates.
        /// </summary>
        [Browsable(false)]
        public Vector3 QueriedCoordinate
        {
            get { return entity.QueriedCoordinate; }
            set { entity.QueriedCoordinate = value; }
        }

        /// <summary>
        /// This property indicates the queried object's index in its parant entity if it has one.
        /// </summary>
        [Browsable(false)]
        public int QueriedLocalObject
        {
            get { return entity.QueriedLocalObject; }
            set { entity.QueriedLocalObject = value; }
        }

        /// <summary>
        /// The current implementation of clip plane does not support to clip subroot of an entity.  The clipping works only through the Entity which is the root node object of the render pipeline.
        /// </summary>
        public IClip Clip
        {
            get { return entity.Clip; }
            set { entity.Clip = value; }
        }

        /// <summary>
        /// Delegated to the underlying entity.
        /// </summary>
        public int Transparency
        {
            get { return entity.Transparency; }
            set { entity.Transparency = value; }
        }


        /// <summary>
        /// Delegated to the underlying entity.
        /// </summary>
        public bool ShowSilhouette
        {
            get { return entity.ShowSilhouette; }
            set { entity.ShowSilhouette = value; }
        }

        /// <summary>
        /// The transformation of the underlying entity.
        /// </summary>
        public Matrix4 Transformation
        {
            get { return entity.Transformation; }
            set { entity.Transformation = value; }
        }

        /// <summary>
        /// This property stores ToolTip text string for queried Arc.
        /// </summary>
        public string ToolTip
        {
            get { return entity.ToolTip; }
            set { entity.ToolTip = value; }
        }

        /// <summary>
        /// Delegated to the underlying entity.
        /// </summary>
        public void Translate(double x, double y, double z)
        {
            entity.Translate(x, y, z);
        }

        /// <summary>
        /// Delegated to the underlying entity.
        /// </summary>
        public void Translate(Vector3 dv)
        {
            entity.Translate( dv);
        }

        /// <summary>
        /// Delegated to the underlying entity.
        /// </summary>
        public void Rotate(Vector3 dir, double angle)
        {
            entity.Rotate( dir, angle);
        }

        /// <summary>
        /// Delegated to the underlying entity.
        /// </summary>
        public void Rotate(Vector3 ori, Vector3 dir, double angle)
        {
            entity.Rotate( ori, dir, angle);
        }

        /// <summary>
        /// Return children count of the underlying entity.
        /// </summary>
        public int ChildCount
        {
            get { return entity.ChildCount; }
        }

        /// <summary>
        /// Return the child of the underlying entity.
        /// </summary>
        public IEntityBase GetChild(int i)
        {
            return entity.GetChild(i);
        }

        /// <summary>
        /// The name associated with the entity.
        /// </summary>
        public string Name
        {
            get{return entity.Name;}
            set
            {
                // Assigning the current name again raises no event.
                if(entity.Name==value) return;
                string oldName = entity.Name;
                entity.Name = value;
                if(onNameChanged!=null) 
                    onNameChanged(this, new NameChangedEventArgs(oldName, value));
            }
        }

        /// <summary>
        /// Event to listen to the name change of the component.
        /// </summary>
        public event EventHandler NameChanged
        {
            add
            {
                // Same lock-free compare-and-retry pattern as TriggersInvalidate.
                EventHandler current = this.onNameChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler newDel = (EventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.onNameChanged, newDel, previous);
                } while (current != (System.Object)previous);
            }

            remove
            {
                // Same lock-free compare-and-retry pattern as TriggersInvalidate.
                EventHandler current = this.onNameChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler newDel = (EventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.onNameChanged, newDel, previous);
                } while (current != (System.Object)previous);
            }
        }

        /// <summary>
        /// Event for other object to track each property value change.
        /// </summary>
        public event EventHandler PropertyValueChanged
        {
            add
            {
                // Same lock-free compare-and-retry pattern as TriggersInvalidate.
                EventHandler current = this.onPropertyValueChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler newDel = (EventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.onPropertyValueChanged, newDel, previous);
                } while (current != (System.Object)previous);
            }

            remove
            {
                // Same lock-free compare-and-retry pattern as TriggersInvalidate.
                EventHandler current = this.onPropertyValueChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler newDel = (EventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.onPropertyValueChanged, newDel, previous);
                } while (current != (System.Object)previous);
            }
        }
        #endregion
        #endregion


        #region methods that are used by IObject and IInteractive
        /// <summary>
        /// Whether to handle user's interactive event.  false - passes no matter what user does.
        /// This flag is expected to be turned off in runtime mode.
        /// </summary>
        public bool EnableInteraction
        {
            get { return entity.EnableInteraction; }
            set { entity.EnableInteraction = value; }
        }
        #region methods to support interaction with user in the base class - entity
        /// <summary>
        /// One of the base functions that the current instance inherits from IInteractive interface class.  This function allow the current instance perform
        /// internal state transition when user moves mouse in a given Viewport.  In current instance, it calls its containing variable entity to a moving
        /// event.
        /// </summary>
        /// <param name="viewer">The view port instance that interracts current instance.</param>
        /// <param name="e">the event generated when user moves the mouse over the Viewport of VsScene instance.</param>
        /// <returns>The result of the underlying entity.</returns>
        public bool MouseMove(Viewport viewer, System.Windows.Forms.MouseEventArgs e)
        {
            return  entity.MouseMove(viewer, e);
        }

        /// <summary>
        /// Passes the mouse wheel event to the underlying entity.
        /// </summary>
        /// <param name="viewer">The view put.</param>
        /// <param name="e">the event.</param>
        /// <returns>The result of the underlying entity.</returns>
        public bool MouseWheel(Viewport viewer, System.Windows.Forms.MouseEventArgs e)
        {
            return entity.MouseWheel(viewer, e);
        }

        /// <summary>
        /// One of the base functions that the current instance inherits from IInteractive interface class.  This function allow the current instance perform
        /// internal state transition when user presses the mouse button in a given Viewport.  In current instance, it calls its containing variable entity to inform the mouse pressing
        /// event.
        /// </summary>
        /// <param name="viewer">The view port instance that interracts current instance.</param>
        /// <param name="e">the event generated when user press the mouse button while the focus is on the Viewport of VsScene instance.</param>
        /// <param name="localPick">the local pick object.</param>
        /// <returns>The result of the underlying entity.</returns>
        public bool MousePress(Viewport viewer, System.Windows.Forms.MouseEventArgs e, uint localPick)
        {
            return entity.MousePress(viewer, e, localPick);
        }

        /// <summary>
        /// Draws the interaction feedback through the underlying entity.
        /// </summary>
        /// <param name="viewer">The view port instance.</param>
        public void InteractiveDraw(Viewport viewer)
        {
            entity.InteractiveDraw(viewer);
        }

        /// <summary>
        /// Aborts the current interaction through the underlying entity.
        /// </summary>
        /// <param name="viewer">The view port instance.</param>
        /// <param name="e">the mouse event.</param>
        public void InteractiveAbort(Viewport viewer, System.Windows.Forms.MouseEventArgs e)
        {
            entity.InteractiveAbort(viewer, e);
        }

        /// <summary>
        /// Finishes the current interaction through the underlying entity.
        /// </summary>
        /// <param name="viewer">The view port instance.</param>
        /// <param name="e">the mouse event.</param>
        public void InteractiveFinish(Viewport viewer, System.Windows.Forms.MouseEventArgs e)
        {
            entity.InteractiveFinish(viewer, e);
        }

        /// <summary>
        /// Continues the current interaction through the underlying entity.
        /// </summary>
        /// <param name="viewer">The view port instance.</param>
        /// <param name="e">the mouse event.</param>
        public void InteractiveMove(Viewport viewer, System.Windows.Forms.MouseEventArgs e)
        {
            entity.InteractiveMove(viewer, e);
        }

        /// <summary>
        /// Starts an interaction through the underlying entity.
        /// </summary>
        /// <param name="viewer">The view port instance.</param>
        /// <param name="e">the mouse event.</param>
        /// <param name="localPick">the local pick object.</param>
        public void InteractiveStart(Viewport viewer, System.Windows.Forms.MouseEventArgs e, uint localPick)
        {
            entity.InteractiveStart(viewer, e, localPick);
        }

        /// <summary>
        /// Returns the interaction mode for the given window position.
        /// </summary>
        /// <param name="viewer">The view port instance.</param>
        /// <param name="win">The window coordinates.</param>
        /// <returns>The interaction mode.</returns>
        public InteractionMode GetModeFromPosition(Viewport viewer, Point win)
        {
            return entity.GetModeFromPosition(viewer, win);
        }

        /// <summary>
        /// Returns the cursor that represents the given interaction mode.
        /// </summary>
        /// <param name="mode">The interaction mode.</param>
        /// <returns>The cursor.</returns>
        public System.Windows.Forms.Cursor GetCursorFromMode(InteractionMode mode)
        {
            return entity.GetCursorFromMode(mode);
        }

        /// <summary>
        /// The current interaction mode.
        /// </summary>
        [Browsable(false)]
        public InteractionMode Mode
        {
            get { return entity.Mode; }
            set { entity.Mode = value; }
        }

        /// <summary>
        /// The mouse location where the interaction started.
        /// </summary>
        [Browsable(false)]
        public Point MouseStartLocation
        {
            get { return entity.MouseStartLocation; }
            set { entity.MouseStartLocation = value; }
        }

        /// <summary>
        /// The current mouse location of the interaction.
        /// </summary>
        [Browsable(false)]
        public Point MouseCurrentLocation
        {
            get { return entity.MouseCurrentLocation; }
            set { entity.MouseCurrentLocation = value; }
        }

        /// <summary>
        /// The last mouse location of the interaction.
        /// </summary>
        [Browsable(false)]
        public Point MouseLastLocation
        {
            get { return entity.MouseLastLocation; }
            set { entity.MouseLastLocation = value; }
        }

        /// <summary>
        /// Passes the mouse up event to the underlying entity.
        /// </summary>
        /// <param name="viewer">The view port instance.</param>
        /// <param name="e">the mouse event.</param>
        public void MouseUp(Viewport viewer, System.Windows.Forms.MouseEventArgs e)
        {
            entity.MouseUp(viewer, e);
        }

        /// <summary>
        /// The depth value used during interaction.
        /// </summary>
        [Browsable(false)]
        public double DepthZ
        {
            get { return entity.DepthZ; }
            set { entity.DepthZ = value; }
        }

        /// <summary>
        /// Initializes the underlying entity for the given viewport.
        /// </summary>
        /// <param name="viewer">The view port instance.</param>
        public void Initialize(Viewport viewer)
        {
            entity.Initialize(viewer);
        }

        /// <summary>
        /// The parent entity.
        /// </summary>
        [Browsable(false)]
        public IEntity Parent
        {
            get { return entity.Parent; }
            set { entity.Parent = value; }
        }

        /// <summary>
        /// Returns the picked child object of the underlying entity.
        /// </summary>
        /// <param name="myLocalPick">The local pick index of this instance.</param>
        /// <param name="childLocalPick">The local pick index within the child.</param>
        /// <param name="childObjectIndex">The index of the child.</param>
        /// <returns>The picked child object.</returns>
        public IEntityBase GetPickedChildObject(int myLocalPick, out int childLocalPick, out int childObjectIndex)
        {
            return entity.GetPickedChildObject(myLocalPick, out childLocalPick, out childObjectIndex);
        }

        /// <summary>
        /// Draws the real time display through the underlying entity.
        /// </summary>
        /// <param name="viewer">The view put.</param>
        public void DrawForRealTimeDisplay(Viewport viewer)
        {
            entity.DrawForRealTimeDisplay(viewer);
        }

        /// <summary>
        /// Returns the bounding box of the underlying entity.
        /// </summary>
        public Cube GetBoundingBox()
        {
            return entity.GetBoundingBox();
        }


        /// <summary>
        /// Converts window coordinates to world coordinates through the underlying entity.
        /// </summary>
        /// <param name="win">The work screen coordinates to convert.</param>
        /// <returns>The world coordinate mapped to.</returns>
        public Vector3 WindowToWorld(Viewport viewer, Point win, int localPick)
        {
            return entity.WindowToWorld(viewer, win, localPick);
        }

        /// <summary>
        /// Converts window coordinates to world coordinates and normal through the underlying entity.
        /// </summary>
        /// <param name="win">The work screen coordinates to convert.</param>
        /// <param name="localPick">the local pick object.</param>
        /// <returns>The world coordinate mapped to and its normal.</returns>
        public Vector3[] WindowToWorldWithNormal(Viewport viewer, Point win, int localPick)
        {
            return entity.WindowToWorldWithNormal(viewer, win, localPick);
        }
        #endregion

        #region methods that are handled by the core node in the hierarchy - entity
        /// <summary>
        /// Draws through the underlying entity.
        /// </summary>
        public uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque)
        {
            // Drawing is fully passed to the entity. The arcs reach the screen through the display
            // lines registered as its child in the constructor.
            return entity.Draw(viewer, alpha, pickingStart, markPicked, drawOpaque);
        }

        /// <summary>
        /// Draws the simple shadow through the underlying entity.
        /// </summary>
        /// <param name="viewer">The viewport object to draw to.</param>
        public void DrawForShadowSimple(Viewport viewer)
        {
            entity.DrawForShadowSimple(viewer);
        }

        /// <summary>
        /// Draws the shadow map through the underlying entity.
        /// </summary>
        /// <param name="viewer">The viewport object to draw to.</param>
        public void DrawForShadowMap(Viewport viewer)
        {
            entity.DrawForShadowMap(viewer);
        }

        /// <summary>
        /// Draws for picking through the underlying entity.
        /// </summary>
        /// <param name="viewer">The viewport object to draw to.</param>
        /// <param name="pickingStart">The first picking index.</param>
        public uint DrawForPicking(Viewport viewer, uint pickingStart)
        {
            // Picking goes through the entity. UpdateView marks one object per arc, which Query
            // then matches against arc indices.
            return entity.DrawForPicking(viewer, pickingStart);
        }

        /// <summary>
        /// Set/Reset individual operation on the Geometry through the underlying entity.
        /// </summary>
        /// <param name="op">The render operation to skip</param>
        /// <param name="toSkip">To skip such renderer or not.</param>
        public void SetSkipOperation(Operations op, bool toSkip)
        {
            entity.SetSkipOperation(op, toSkip);
        }

        /// <summary>
        /// Whether to skip such operation without drawing, as told by the underlying entity.
        /// </summary>
        /// <param name="op">The render operation to skip</param>
        /// <returns>Whether to skip such renderer or not.</returns>
        public bool SkipOperation(Operations op)
        {
            return entity.SkipOperation(op);
        }

        /// <summary>
        /// The picking count of the underlying entity.
        /// </summary>
        [Browsable(false)]
        public int nObject
        {
            get {return entity.nObject;}
        }
        #endregion

        #region methods that are handled by the current instance
        /// <summary>
        /// One of the base functions that the IInteractive interface class.  Called before the mouse press is handled.
        /// The current instance does nothing here.
        /// </summary>
        /// <param name="viewer">The view port instance that interracts current instance.</param>
        /// <param name="e">the event generated when user press the mouse button while the focus is on the Viewport of VsScene instance.</param>
        public void BeforeMousePress(Viewport viewer, System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// One of the base functions that the IInteractive interface class.  Called after the mouse press is handled.
        /// The current instance does nothing here.
        /// </summary>
        /// <param name="viewer">The view port instance that interracts current instance.</param>
        /// <param name="e">the event generated when user press the mouse button while the focus is on the Viewport of VsScene instance.</param>
        public void AfterMousePress(Viewport viewer, System.Windows.Forms.MouseEventArgs e)
        {
        }
        #endregion
        #endregion
    }
}
