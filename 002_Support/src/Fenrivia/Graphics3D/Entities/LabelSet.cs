using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.Interfaces;
namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// This is a simple implementation which stores a set of label in a list and
    /// display all of them.
    /// </summary>
    /// <remarks>
    /// This LabelSet implmenetation is rely on Professional's DisplayLabelsExt
    /// to display strings.
    /// <br></br>
    /// Comparedtoo the LabelSetProfessional, this implmenetation maintains its
    /// own label list, and operate on the list. Each time an UpdateView
    /// call is issued, the display is cleared and the list is enumerated to be added
    /// to the display. This is not convinient to operate, since it requires additional
    /// member access and enumerating all allocated labels. 
    /// <br></br>
    /// Note that the IEntity rely heavily on its child, so LabelSet could not
    /// <B>rely on itself</B> to implement all functions. Client should always
    /// call the parents' implmentation function with the extra operation.
    /// </remarks>
    public class LabelSet : CollectionBase, IEntity
    {
        #region Class members

        /// <summary>
        /// Pick id passed to SaveBlock and RestoreBlock; Save and Restore must use the same value.
        /// </summary>
        internal const uint	DefaultPick = 0;
		internal DisplayLabelsExt displayLabels;
		bool mDisposed = false;
        	/// <summary>
        	/// Almost every IEntity member forwards to this shared Entity; LabelSet adds only its
        	/// label list on top.
        	/// </summary>
        	internal Entity entity = new Entity();

        /// <summary>
        /// A simple linear label helper.
        /// </summary>
        public class Label
        {
            /// <summary>
            /// The puoint to show the label
            /// </summary>
            public Vector3 Location = new Vector3();
            /// <summary>
            /// The attribute to display
            /// </summary>
            public TextAttribute Attribute = new TextAttribute();
            /// <summary>
            /// The label text
            /// </summary>
            public string Text = "";
        };

        #endregion
        #region Construction and Deconstruction

        /// <summary>
        /// Construct a new label array
        /// </summary>
        public LabelSet()
        {
            displayLabels = new DisplayLabelsExt();
            // The display object is registered as a child so that the base entity draws it. The
            // labels reach it only through UpdateView.
            AddChild(displayLabels);
        }
        /// <summary>
        /// Dispose reasource used by this list
        /// </summary>
        public void Dispose()
        {
            localDispose(true);
            GC.SuppressFinalize(this);
        }
        void localDispose(bool disposing)
        {
            if (mDisposed)
                return;
            if (disposing)
            {
                // Clear runs only on explicit Dispose; the finalizer path skips it because
                // displayLabels may already be finalized.
                Clear();
            }
            mDisposed = true;
        }
        /// <summary>
        /// Distruct the CadLabels. Dispose managed resource if not disposed
        /// yet.
        /// </summary>
        ~LabelSet()
        {
            localDispose(false);
        }

        #endregion
        #region List management

        /// <summary>
        /// Element access
        /// </summary>
        public LabelSet.Label this[int index]
        {
            get { return (Label)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Add an item
        /// </summary>
        /// <param name="label">the item</param>
        /// <returns>The last element index</returns>
        public int Add(Label label)
        {
            return List.Add(label);
        }
        /// <summary>
        /// Retrieve the index of an item
        /// </summary>
        /// <param name="label">The item</param>
        /// <returns>Element's index</returns>
        public int IndexOf(Label label)
        {
            return List.IndexOf(label);
        }
        /// <summary>
        /// Insert item at the specified location
        /// </summary>
        /// <param name="index">Location index</param>
        /// <param name="label">The new element</param>
        public void Insert(int index, Label label)
        {
            List.Insert(index, label);
        }
        /// <summary>
        /// Remove an item from the list
        /// </summary>
        /// <param name="label">The element to remove</param>
        public void Remove(Label label)
        {
            List.Remove(label);
        }
        /// <summary>
        /// Add label set
        /// </summary>
        /// <param name="labelSet">The labels to add</param>
        public void Add(LabelSet labelSet)
        {
            for (int i = 0; i < labelSet.Count; i++)
            {
                int e = this.Add(labelSet[i]);
                // Checks that each Add appends at the end, so the returned index is Count - 1.
                System.Diagnostics.Debug.Assert((e + 1 == this.Count), "Add function screwed up. fix it");
            }
        }
		/// <summary>
		/// Check for existence of the given label.
		/// </summary>
		/// <param name="label">The label to look for</param>
		/// <returns>True if the label is in the list</returns>
		public bool Contains(Label label)
		{
			return List.Contains(label);
        }

        /// <summary>
        /// Reverse the order of elements
        /// </summary>
        public void Reverse()
        {
            // This works on InnerList directly, so the CollectionBase OnSet and OnInsert hooks do
            // not run.
            InnerList.Reverse();
        }
        /// <summary>
        /// Copy range of values
        /// </summary>
        /// <param name="index">Starting index</param>
        /// <param name="count">Count</param>
        /// <returns>A copied range of elements</returns>
        public LabelSet GetRange(int index, int count)
        {
            LabelSet l = new LabelSet();
            // The new set shares the same Label instances, so edits through either set affect
            // both.
            l.InnerList.AddRange(InnerList.GetRange(index, count));
            return l;
        }

        #endregion
        #region IEntity operations
        /// <summary>
		/// Copy item contents
		/// </summary>
		/// <param name="source">the item to copy</param>
		public void Copy(Fenrivia.Graphics3D.Interfaces.IObject source)
		{
            // Labels are appended to any existing ones; the target is not cleared first.
            entity.Copy(source);
			if (source is LabelSet)
			{
                LabelSet l = source as LabelSet;

                foreach (Label m in l)
                {
                    Label my = new Label();
                    // Location is assigned, not copied, so the new label may share it with the
                    // source label.
                    my.Location = m.Location;
                    my.Text = m.Text;
                    my.Attribute.Copy(m.Attribute);
                    this.Add(my);
                }
			}
		}
        /// <summary>
        /// Update the display.
        /// </summary>
        public virtual void UpdateView(Viewport viewer)
        {
            // do the actual display here
            entity.UpdateView(viewer);
            // The display is rebuilt from the list on every call. Changes to the list show only
            // after UpdateView is called.
            displayLabels.Clear();
            foreach (Label l in this)
            {
                displayLabels.AddText(l.Text, l.Location, l.Attribute);
            }

        }

        /// <summary>
        /// Validate the transformation. Applies it to the label locations.
        /// </summary>
        public virtual void ValidateTransformation()
        {
            for (int i = 0; i < this.Count; i++)
            {
                // The transformation is applied to the stored locations before the entity
                // validates it. Calling this twice applies the transformation twice.
                this[i].Location = Transformation.TransformCoordinate(this[i].Location);
            }
            entity.ValidateTransformation();
        }

        /// <summary>
        /// Save to stream.
        /// </summary>
        /// <param name="bw">the output stream</param>
        public virtual void Save(BinaryWriter bw)
        {
            // Order: base entity data, block header, count, then per label location, text and
            // attribute, then footer. Restore must read in exactly this order.
            entity.Save(bw);
            SaveBlock newBlock = new SaveBlock(bw, DefaultPick, "LabelSet");

            bw.Write(this.Count);
            for (int i = 0; i < this.Count; i++)
            {
                this[i].Location.Save(bw);
                // BinaryWriter writes strings with a length prefix, and a null Text throws here.
                bw.Write(this[i].Text);
                this[i].Attribute.Save(bw);
            }

            newBlock.SaveFooter(bw);
        }

        /// <summary>
        /// Restore from stream.
        /// </summary>
        /// <param name="br">the input stream</param>
        public virtual void Restore(BinaryReader br)
        {
            entity.Restore(br);
            RestoreBlock newBlock = new RestoreBlock(br, DefaultPick, "LabelSet");

            // Restored labels are appended to the current list. Call Clear first if the stream
            // should replace its contents.
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                Label l = new Label();
                l.Location.Restore(br);
                l.Text = br.ReadString();
                l.Attribute.Restore(br);
                this.Add(l);
            }

            newBlock.RestoreFooter(br);
        }
        /// <summary>
        /// Query the picked object. Will display un-selected children's information and
        /// selected children's information. The selected children's info is obtained
        /// from LocalInfo. Note that this should be called only after Draw has been
        /// called.
        /// </summary>
        /// <param name="viewer">The current viewer</param>
        /// <param name="win">The window coordinate</param>
        /// <param name="localPick">The last level local pick</param>
        /// <returns>The list of string</returns>
        public List<string> Query(Viewport viewer, System.Drawing.Point win, int localPick)
        {
            List<string> qString = entity.Query(viewer, win, localPick);

			// If the object (this) is picked...
			if (localPick >= 0 && localPick < Count)
			{
	            entity.QueriedCoordinate = this[localPick].Location;
				entity.QueriedLocalObject = localPick;
				entity.ToolTip = "Label[" + localPick.ToString() + "] = " + this[localPick].Text;
			}
            return qString;
        }
        /// <summary>
        /// Clear the contents from the list
        /// </summary>
		public virtual new void Clear()
		{
			// Both the list and the display are emptied so that neither keeps labels the other
			// lacks.
			base.Clear();
			displayLabels.Clear();
		}
        /// <summary>
        /// Remove the child's entity
        /// </summary>
        /// <param name="e">Entity to remove</param>
        public void RemoveChild(IEntityBase e)
        {
            entity.RemoveChild(e);
        }

        /// <summary>
        /// Add child entity
        /// </summary>
        /// <param name="e">Entity to add</param>
        public void AddChild(IEntityBase e)
        {
            entity.AddChild(e);
        }

        /// <summary>
        /// Resize to the given viewer
        /// </summary>
        /// <param name="viewer">The current viewer</param>
        public void Resize(Viewport viewer)
        {
            entity.Resize(viewer);
        }

        /// <summary>
        /// Write the entity as DXF
        /// </summary>
        /// <param name="tw">The output writer</param>
        public void WriteDXF(TextWriter tw)
        {
            entity.WriteDXF(tw);
        }
        #endregion
        #region IEntity properties
        /// <summary>
		/// This event will notify all display on the screen that this
		/// entity has been modified, and whoever holds the reference
		/// of this object should call their UpdateView function.
		/// </summary>
		public event EventHandler	TriggersInvalidate;
		/// <summary>
		/// This event will notify the holder of the parent object that
		/// the encapsulated contents has been changed, and he should call
		/// his UpdateView when receiving the UpdateView event.
		/// </summary>
		public event EventHandler	TriggersUpdateView;
		internal void RaiseTriggersInvalidate(object sender, EventArgs e)
		{
			if(TriggersInvalidate!=null)
				TriggersInvalidate(sender, e);
		}
		internal void RaiseTriggersUpdateView(object sender, EventArgs e)
		{
			if(TriggersUpdateView!=null)
				TriggersUpdateView(sender, e);
		}
        /// <summary>
        /// Visible flag
        /// </summary>
        public bool Visible
        {
            get { return entity.Visible; }
            set { entity.Visible = value; }
        }
        /// <summary>
        /// Auto sort children flag
        /// </summary>
        public bool AutoSortChild
        {
            get { return entity.AutoSortChild; }
            set { entity.AutoSortChild = value; }
        }

        // visuals

        /// <summary>
        /// Picked flag
        /// </summary>
        public bool Picked
        {
            get { return entity.Picked; }
            set { entity.Picked = value; }
        }
		/// <summary>
		/// Valid pick flag. This flag is updated a object post draw with
		/// pick flag enabled.
		/// </summary>
		[Browsable(false)]
		public bool PickValid
		{
			get { return entity.PickValid; }
			set { entity.PickValid = value; }
		}
        /// <summary>
        /// The last pick number
        /// </summary>
        [Browsable(false)]
        public uint LastPick
        {
            get { return entity.LastPick; }
            set { entity.LastPick = value; }
        }
        /// <summary>
        /// The first pick number
        /// </summary>
        [Browsable(false)]
        public uint FirstPick
        {
            get { return entity.FirstPick; }
            set { entity.FirstPick = value; }
        }
        /// <summary>
        /// The can pick flag
        /// </summary>
        [Browsable(false)]
        public bool CanPick
        {
            get { return entity.CanPick; }
            set { entity.CanPick = value; }
        }
        /// <summary>
        /// Distance to the screen. Will reevaluate each time Draw() function
		/// is called. Client should not access this value while updating view.
        /// </summary>
        [Browsable(false)]
        public double DistanceToScreen
        {
            get { return entity.DistanceToScreen; }
            set { entity.DistanceToScreen = value; }
        }
        /// <summary>
        /// The last queried coordinate
        /// </summary>
        [Browsable(false)]
        public Vector3 QueriedCoordinate
        {
            get { return entity.QueriedCoordinate; }
            set { entity.QueriedCoordinate = value; }
        }
        /// <summary>
        /// Queried local object
        /// </summary>
        [Browsable(false)]
        public int QueriedLocalObject
        {
            get { return entity.QueriedLocalObject; }
            set { entity.QueriedLocalObject = value; }
        }

        // attributes
		/// <summary>
		/// Clip operation
		/// </summary>
        public IClip Clip
        {
            get { return entity.Clip; }
            set { entity.Clip = value; }
        }
		/// <summary>
		/// Transparency setting
		/// </summary>
        public int Transparency
        {
            get { return entity.Transparency; }
            set { entity.Transparency = value; }
        }
		/// <summary>
		/// Silhouette setting
		/// </summary>
        public bool ShowSilhouette
        {
            get { return entity.ShowSilhouette; }
            set { entity.ShowSilhouette = value; }
        }
        
        // info
		/// <summary>
		/// Number of children in the list
		/// </summary>
        public int ChildCount
        {
            get { return entity.ChildCount; }
        }
        /// <summary>
        /// Retrieve a child entity
        /// </summary>
        public IEntityBase GetChild(int i)
        {
            return entity.GetChild(i);
        }
        #endregion
		#region IObject properties

		/// <summary>
		/// 4x4 transformation matrix.
		/// </summary>
        public Matrix4 Transformation
        {
            get { return entity.Transformation; }
            set { entity.Transformation = value; }
        }

        /// <summary>
        /// The tool tip for description, for displayers only
        /// </summary>
        public string ToolTip
        {
            get { return entity.ToolTip; }
            set { entity.ToolTip = value; }
        }

        // Operations

		/// <summary>
		/// Translate the object.
		/// </summary>
		/// <param name="x">X component</param>
		/// <param name="y">Y component</param>
		/// <param name="z">Z component</param>
        public void Translate(double x, double y, double z)
        {
            entity.Translate(x, y, z);
        }
		/// <summary>
		/// Translate the object
		/// </summary>
		/// <param name="dv">The translation vector</param>
        public void Translate(Vector3 dv)
        {
            entity.Translate(dv);
        }
		/// <summary>
		/// Rotate the object
		/// </summary>
		/// <param name="dir">The direction axis</param>
		/// <param name="angle">The angle in radian</param>
        public void Rotate(Vector3 dir, double angle)
        {
            entity.Rotate(dir, angle);
        }
		/// <summary>
		/// Rotate the object
		/// </summary>
		/// <param name="ori">The origin of the axis</param>
		/// <param name="dir">The direction of the axis</param>
		/// <param name="angle">The angle in radian</param>
        public void Rotate(Vector3 ori, Vector3 dir, double angle)
        {
            entity.Rotate(ori, dir, angle);
        }
        #endregion
        #region IEntityBase properties
        /// <summary>
        /// Name of the entity
        /// </summary>
        public string Name
        {
            get { return entity.Name; }
            set
            {
                // Setting the same name again is a no-op and raises no event.
                if (entity.Name == value)
                    return;

                string oldName = entity.Name;
                entity.Name = value;
                if (NameChanged != null)
                    NameChanged(this, new NameChangedEventArgs(oldName, value));
            }
        }
        /// <summary>
        /// Name property changed event
        /// </summary>
        public event EventHandler NameChanged;
        /// <summary>
        /// Property change object
        /// </summary>
        public event EventHandler PropertyValueChanged;
        internal void RaisePropertyValueChanged(object o, EventArgs e)
        {
            if (PropertyValueChanged != null)
                PropertyValueChanged(o, e);
        }
        /// <summary>
        /// Enable interaction flag
        /// </summary>
        public bool EnableInteraction
        {
            get { return entity.EnableInteraction; }
            set { entity.EnableInteraction = value; }
        }
        #endregion
		#region IEntity interactions

		/// <summary>
		/// Implments IEntity:MouseMove function
		/// </summary>
        public bool MouseMove(Viewport viewer, MouseEventArgs e)
        {
            return entity.MouseMove(viewer, e);
        }
		/// <summary>
		/// Implments IEntity:MouseWheel function
		/// </summary>
        public bool MouseWheel(Viewport viewer, MouseEventArgs e)
        {
            return entity.MouseWheel(viewer, e);
        }
		/// <summary>
		/// Implments IEntity:MousePress function
		/// </summary>
        public bool MousePress(Viewport viewer, MouseEventArgs e, uint localPick)
        {
            return entity.MousePress(viewer, e, localPick);
        }

		/// <summary>
		/// Implement IEntity:InteractiveDraw function
		/// </summary>
        public void InteractiveDraw(Viewport viewer)
        {
            entity.InteractiveDraw(viewer);
        }
		/// <summary>
		/// Implement IEntity:InteractiveAbort function
		/// </summary>
        public void InteractiveAbort(Viewport viewer, MouseEventArgs e)
        {
            entity.InteractiveAbort(viewer, e);
        }
		/// <summary>
		/// Implement IEntity:InteractiveFinish function
		/// </summary>
        public void InteractiveFinish(Viewport viewer, MouseEventArgs e)
        {
            entity.InteractiveFinish(viewer, e);
        }
		/// <summary>
		/// Implement IEntity:InteractiveMove function
		/// </summary>
        public void InteractiveMove(Viewport viewer, MouseEventArgs e)
        {
            entity.InteractiveMove(viewer, e);
        }
		/// <summary>
		/// Implement IEntity:InteractiveStart function
		/// </summary>
        public void InteractiveStart(Viewport viewer, MouseEventArgs e, uint localPick)
        {
            entity.InteractiveStart(viewer, e, localPick);
        }
		/// <summary>
		/// Implement IEntity:GetModeFromPosition function
		/// </summary>
        public InteractionMode GetModeFromPosition(Viewport viewer, System.Drawing.Point win)
        {
            return entity.GetModeFromPosition(viewer, win);
        }
		/// <summary>
		/// Implement IEntity:GetCursorFromMode function
		/// </summary>
        public Cursor GetCursorFromMode(InteractionMode mode)
        {
            return entity.GetCursorFromMode(mode);
        }
        /// <summary>
        /// Interaction mode for the object.
        /// </summary>
        [Browsable(false)]
        public InteractionMode Mode
        {
            get { return entity.Mode; }
            set { entity.Mode = value; }
        }
        /// <summary>
        /// Mouse start position.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Point MouseStartLocation
        {
            get { return entity.MouseStartLocation; }
            set { entity.MouseStartLocation = value; }
        }
        /// <summary>
        /// Mouse current location.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Point MouseCurrentLocation
        {
            get { return entity.MouseCurrentLocation; }
            set { entity.MouseCurrentLocation = value; }
        }
        /// <summary>
        /// Last mouse location.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Point MouseLastLocation
        {
            get { return entity.MouseLastLocation; }
            set { entity.MouseLastLocation = value; }
        }
		/// <summary>
		/// Implement IEntity's MouseUp function
		/// </summary>
		public void MouseUp(Viewport viewer, MouseEventArgs e)
		{
			entity.MouseUp(viewer, e);
		}

        /// <summary>
        /// This depth-z is used for 3d-object interaction. It is queried each time
        /// interaction occurs.
        /// </summary>
        [Browsable(false)]
        public double DepthZ
        {
            get { return entity.DepthZ; }
            set { entity.DepthZ = value; }
        }
		/// <summary>
		/// The viewer will evaluate if the object can even be
		/// interactived (Entity.EnableInteraction). If it is false, the
		/// viewer will be never activate the interaction operations. Override
		/// this to enable interaction-drawing.
		/// </summary>
		/// <param name="viewer">The current viewer</param>
		public void Initialize(Viewport viewer)
		{
			entity.Initialize(viewer);
		}
		/// <summary>
		/// Parent entity
		/// </summary>
        [Browsable(false)]
        public IEntity Parent
        {
            get { return entity.Parent; }
            set { entity.Parent = value; }
        }
        /// <summary>
        /// Retrieve the child if a child is picked
        /// </summary>
        /// <param name="myLocalPick">Local pick number</param>
        /// <param name="childLocalPick">Picked child local pick number</param>
        /// <param name="childObjectIndex">child object index</param>
        /// <returns>the picked item or null if no childs are picked</returns>
        public IEntityBase GetPickedChildObject(int myLocalPick, out int childLocalPick, out int childObjectIndex)
        {
            return entity.GetPickedChildObject(myLocalPick, out childLocalPick, out childObjectIndex);
        }

        #endregion

		#region IEntity function implement

		/// <summary>
		/// Implment IEntity:DrawForRealTimeDisplay function
		/// </summary>
        public void DrawForRealTimeDisplay(Viewport viewer)
        {
            entity.DrawForRealTimeDisplay(viewer);
        }
		/// <summary>
		/// Implment IEntity:GetBoundingBox function
		/// </summary>
        public Cube GetBoundingBox()
        {
            return entity.GetBoundingBox();
        }
		/// <summary>
		/// Implment IEntity:WindowToWorld function
		/// </summary>
        public Vector3 WindowToWorld(Viewport viewer, System.Drawing.Point win, int localPick)
        {
            return entity.WindowToWorld(viewer, win, localPick);
        }
		/// <summary>
		/// Implment IEntity:WindowToWorldWithNormal function
		/// </summary>
        public Vector3[] WindowToWorldWithNormal(Viewport viewer, System.Drawing.Point win, int localPick)
        {
            return entity.WindowToWorldWithNormal(viewer, win, localPick);
        }

		/// <summary>
		/// Implment IEntity:Draw function
		/// </summary>
        public uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque)
        {
            return entity.Draw(viewer, alpha, pickingStart, markPicked, drawOpaque);
        }
		/// <summary>
		/// Implment IEntity:DrawForShadowSimple function
		/// </summary>
		public void DrawForShadowSimple(Viewport viewer)
        {
            entity.DrawForShadowSimple(viewer);
        }
		/// <summary>
		/// Implment IEntity:DrawForShadowMap function
		/// </summary>
		public void DrawForShadowMap(Viewport viewer)
        {
            entity.DrawForShadowMap(viewer);
        }
		/// <summary>
		/// Implment IEntity:DrawForPicking function
		/// </summary>
        public uint DrawForPicking(Viewport viewer, uint pickingStart)
        {
            return entity.DrawForPicking(viewer, pickingStart);
        }


        /// <summary>
        /// Set the skip status of a particular operation type
        /// </summary>
        /// <param name="op">The particular operation type</param>
        /// <param name="toSkip">To skip or not to skip</param>
        public void SetSkipOperation(Operations op, bool toSkip)
        {
            entity.SetSkipOperation(op, toSkip);
        }
        /// <summary>
        /// Query if a particular operation type should be skiped
        /// </summary>
        /// <param name="op">Requested operation type</param>
        /// <returns>true if the operation type should be skiped</returns>
        public bool SkipOperation(Operations op)
        {
            return entity.SkipOperation(op);
        }
		#endregion
		#region Object count
		/// <summary>
		/// Count for center of mass calculation
		/// </summary>
		[Browsable(false)]
		public int nObject
		{
			get { return entity.nObject; }
		}
		#endregion
	}
}
