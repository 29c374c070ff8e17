/*
 * Provides the shared behaviour of a node in a scene tree of drawable entities: a list of
 * children, a bit set of operations to skip, a half-open range of pick ids, mouse interaction
 * state and binary persistence. Almost every operation recurses over Children, and before passing
 * a call down it asks each child, and often the node itself, whether it skips the matching
 * operation. Draw and DrawForPicking hand out consecutive pick ids in child order and write each
 * child's FirstPick and LastPick. The picking helpers later turn ids read back from the viewport
 * into indices local to this node, using either that range or summed nObject counts. The mouse
 * handlers set Mode to Unknown on press, let InteractiveStart settle the mode, forward drags only
 * while a mode is active and reset the mode to None on release, while Save and Restore write and
 * read the transform, skip flags and interaction switch inside one versioned block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Entities
{
    public class EntityBase : Object, IEntityBase, IObject, IInteractive
    {
        #region members
        internal const uint DefaultFlags2 = 0;
        /// <summary>
        /// Bit set of operations this entity skips, where a set bit means skip. SetSkipOperation
        /// changes it and SkipOperation tests it. Visible, CanPick, CanGetExtent and
        /// OperationSkipped are each a view of a single bit.
        /// </summary>
        protected Operations operations;					// operation
        /// <summary>
        /// Children in drawing and pick order. That order decides which pick ids and which
        /// nObject-based local indices each child receives.
        /// </summary>
        internal List<IEntityBase> Children;		// child list
        /// <summary>
        /// Half-open range [FirstPickValue, LastPickValue) of global pick ids covering this entity
        /// and its descendants. The parent writes it around each Draw or DrawForPicking call on
        /// this entity.
        /// </summary>
        internal uint FirstPickValue, LastPickValue;		// starting address for object that may be picked
        internal bool pickValid;					// indicates whether this entity is picked
        /// <summary>
        /// Holds the mode, the enable switch, the cursor lookup and the start, last and current
        /// mouse points used by the handlers below.
        /// </summary>
        internal MouseInteraction mouse;
        /// <summary>
        /// Cleared by UpdateView, UpdateGeometry and Restore.
        /// </summary>
        internal bool needsUpdate;
        private IEntity _parent;					// parent entity
        /// <summary>
        /// Copied, saved and restored with the entity, but GetWorldTransform does not read it.
        /// </summary>
        internal Matrix4 localTransform;

        public event EventHandler TriggersInvalidate;

        // for interaction
        internal delegate void LineEventHandler(object sender, EventArgs e);
        #endregion members

        #region construction and operation
        /// <summary>
        /// Starts with no skip bits, then explicitly clears Delete and, through CanPick, Pick. A
        /// new entity is therefore cleared by its parent's Clear and takes part in picking.
        /// </summary>
        public EntityBase()
        {
            needsUpdate = false;
            localTransform = Matrix4.Identity;
            operations = Operations.None;
            mouse = new MouseInteraction();
            SetSkipOperation(Operations.Delete, false);
            Children = new List<IEntityBase>();
            CanPick = true;
            return;
        }

        /// <summary>
        /// Calls the interface Initialize on each child that does not skip Initialize. The base
        /// does no work of its own, so deeper levels are reached only if the children's overrides
        /// recurse.
        /// </summary>
        public virtual void Initialize(Viewport viewer)
        {
            // if children exist, let them initialize theselves
            foreach (IEntityBase item in Children)
            {
                if (!item.SkipOperation(Operations.Initialize))
                {
                    item.Initialize(viewer);
                }
            }
            return;
        }

        /// <summary>
        /// Calls Initialize nowhere in the base. It only recurses into children that are EntityBase
        /// and do not skip Initialize, and children of other types are passed over.
        /// </summary>
        internal virtual void InitializeTree(Viewport viewer)
        {
            // if children exist, let them initialize theselves
            foreach (IEntityBase item in Children)
            {
                if (item is EntityBase)
                {
                    if (!item.SkipOperation(Operations.Initialize))
                    {
                        ((EntityBase)item).InitializeTree(viewer);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Uses the Release flag, whereas Clear uses Delete, so a child can be kept by one and
        /// cleared by the other.
        /// </summary>
        protected virtual void ClearChildren()
        {
            foreach (IEntityBase item in Children)
            {
                if (!item.SkipOperation(Operations.Release))
                {
                    item.Clear();
                }
            }
            return;
        }
        #endregion construction and operation

        #region treat child
        [Browsable(false)]
        public List<IEntityBase> ChildList
        {
            get { return Children; }
        }

        /// <summary>
        /// Compares by reference with ==, so only the same instance counts as present.
        /// </summary>
        protected virtual bool HasChild(IEntityBase e)
        {
            foreach (IEntityBase item in Children)
            {
                if (item == e)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does no duplicate check: adding the same child twice lists it twice, and it is then
        /// drawn and given pick ids twice.
        /// </summary>
        public virtual void AddChild(IEntityBase child)
        {
            Children.Add(child);
            // A container that is not an IEntity (a display holding displays, as DisplayGrid3d
            // and DisplayVoxet do) gives its children no parent entity.
            child.Parent = this as IEntity;
            return;
        }

        /// <summary>
        /// Removes the first matching occurrence. The child's Parent is set to null whether or not
        /// it was in the list.
        /// </summary>
        public void RemoveChild(IEntityBase e)
        {
            bool ret = Children.Remove(e);
            e.Parent = null;
            return;
        }

        #endregion treat child

        #region interaction
        #region mouse
        [Browsable(false)]
        public InteractionMode Mode
        {
            get { return mouse.Mode; }
            set { mouse.Mode = value; }
        }

        [Browsable(false)]
        [Description("Gets or sets whether current instance is enabled or not")]
        public virtual bool EnableInteraction
        {
            get { return mouse.EnableInteraction; }
            set { mouse.EnableInteraction = value; }
        }

        /// <summary>
        /// Records the press point as start, last and current location so the first drag step
        /// measures from the press. Mode is set to Unknown before InteractiveStart so that an
        /// override can settle the actual mode. The press counts as handled for any mode other than
        /// None left after InteractiveStart, including Unknown.
        /// </summary>
        public virtual bool MousePress(Viewport viewer, MouseEventArgs e, uint localPick)
        {
            mouse.MouseStartLocation = new Point(e.X, e.Y);
            Mode = InteractionMode.Unknown;
            viewer.Container.Cursor = GetCursorFromMode(Mode);
            mouse.MouseCurrentLocation = mouse.MouseLastLocation = mouse.MouseStartLocation;
            InteractiveStart(viewer, e, localPick);
            return Mode != InteractionMode.None ? true : false;
        }

        /// <summary>
        /// Only a left-button drag with an active mode is passed on. MouseLastLocation is updated
        /// after InteractiveMove, so during the move the step is current minus last. Example: last
        /// (10,10) and current (14,9) give a step of (4,-1). Returns false when the move is not
        /// handled.
        /// </summary>
        public virtual bool MouseMove(Viewport viewer, MouseEventArgs e)
        {
            mouse.MouseCurrentLocation = new Point(e.X, e.Y);
            if (e.Button == MouseButtons.Left)
            {
                if (Mode != InteractionMode.None)
                {
                    InteractiveMove(viewer, e);
                    mouse.MouseLastLocation = mouse.MouseCurrentLocation;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing unless a press left an active mode. The release point is stored before
        /// InteractiveFinish reads it. The mode and cursor are reset afterwards, so later moves are
        /// ignored until the next press.
        /// </summary>
        public virtual void MouseUp(Viewport viewer, MouseEventArgs e)
        {
            if (Mode != InteractionMode.None)
            {
                mouse.MouseCurrentLocation = new Point(e.X, e.Y);
                InteractiveFinish(viewer, e);

                Mode = InteractionMode.None;
                viewer.Container.Cursor = GetCursorFromMode(Mode);
            }
            return;
        }

        /// <summary>
        /// The base never handles the wheel, and false tells the caller it went unhandled.
        /// </summary>
        public virtual bool MouseWheel(Viewport viewer, MouseEventArgs e)
        {
            return false;
        }
        #endregion mouse

        #region mode
        /// <summary>
        /// Ignores the position in the base: returns None when interaction is disabled and Unknown
        /// otherwise.
        /// </summary>
        public virtual InteractionMode GetModeFromPosition(Viewport viewer, Point win)
        {
            return EnableInteraction == false ? InteractionMode.None : InteractionMode.Unknown;
        }

        public virtual Cursor GetCursorFromMode(InteractionMode mode)
        {
            return mouse.GetCursorFromMode(mode);
        }

        internal virtual void SetInteractionName(string name)
        {
            mouse.Name = name;
        }
        #endregion mode
        #endregion interaction

        #region draw
        /// <summary>
        /// Gives each drawn child the next free pick id as FirstPick, lets it draw and consume ids,
        /// then stores the returned next free id as its LastPick, so sibling ranges are contiguous
        /// and half-open. Example: with pickingStart 10, child A using 3 ids and child B using 2, A
        /// gets [10,13), B gets [13,15) and 15 is returned. A hidden node returns pickingStart
        /// unchanged, and children that skip Draw keep their old ranges.
        /// </summary>
        public virtual uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked,
                         bool drawOpaqueOnly)
        {
            uint ret = pickingStart;

            if (!SkipOperation(Operations.SimpleDraw))
            {
                foreach (IEntityBase itor in Children)
                {
                    if (!itor.SkipOperation(Operations.Draw))
                    {
                        itor.FirstPick = ret;
                        ret = itor.Draw(viewer, alpha, ret, markPicked, drawOpaqueOnly);
                        itor.LastPick = ret;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// True when p matches whether a is fully opaque. Examples: p true with a 255 gives true, p
        /// false with a 128 gives true, and p true with a 128 gives false.
        /// </summary>
        internal static bool MatchesAlphaState(bool p, byte a)
        {
            bool bRet = p;
            return bRet == ((a < 255) ? false : true) ? true : false;
        }

        /// <summary>
        /// Hands out ids as Draw does, but the node must skip neither Pick nor SimplePick, and each
        /// child must skip neither Draw nor Pick. Skipped parts consume no ids, and when the node
        /// itself is skipped the start value is returned unchanged.
        /// </summary>
        public virtual uint DrawForPicking(Viewport viewer, uint pickingStart)
        {
            uint ret = pickingStart;

            if (!SkipOperation(Operations.Pick))
            {
                if (!SkipOperation(Operations.SimplePick))
                {
                    foreach (IEntityBase itor in Children)
                    {
                        if (!itor.SkipOperation(Operations.Draw))
                        {
                            if (!itor.SkipOperation(Operations.Pick))
                            {
                                itor.FirstPick = ret;
                                ret = itor.DrawForPicking(viewer, ret);
                                itor.LastPick = ret;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Passes the call through the interface to visible children without checking the Shadow
        /// flag.
        /// </summary>
        public virtual void DrawForShadowSimple(Viewport viewer)
        {
            if (!SkipOperation(Operations.SimpleDraw))
            {
                foreach (IEntityBase itor in Children)
                {
                    if (!itor.SkipOperation(Operations.Draw))
                    {
                        itor.DrawForShadowSimple(viewer);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Unlike DrawForShadowSimple, it checks Shadow on the node and on each child, and it
        /// recurses only into EntityBase children. The base draws nothing itself.
        /// </summary>
        internal virtual void DrawForShadowRecursive(Viewport viewer)
        {
            if (!SkipOperation(Operations.SimpleDraw))
            {
                if (!SkipOperation(Operations.Shadow))
                {
                    foreach (IEntityBase itor in Children)
                    {
                        if (itor is EntityBase)
                        {
                            if (!itor.SkipOperation(Operations.Draw))
                            {
                                if (!itor.SkipOperation(Operations.Shadow))
                                {
                                    ((EntityBase)itor).DrawForShadowRecursive(viewer);
                                }
                            }
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Filters as DrawForShadowSimple does, checking only the node's SimpleDraw flag and each
        /// child's Draw flag.
        /// </summary>
        public virtual void DrawForShadowMap(Viewport viewer)
        {
            if (!SkipOperation(Operations.SimpleDraw))
            {
                foreach (IEntityBase itor in Children)
                {
                    if (!itor.SkipOperation(Operations.Draw))
                    {
                        itor.DrawForShadowMap(viewer);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Only recurses, and the base moves nothing itself. The foreach treats every child as
        /// EntityBase.
        /// </summary>
        internal virtual void TranslateChildren(Vector3 p)
        {
            foreach (EntityBase itor in Children)
            {
                itor.TranslateChildren(p);
            }
        }

        #endregion draw

        #region interactive operations
        /// <summary>
        /// A node that skips Draw ends the call for its whole subtree; otherwise the call reaches
        /// every child that implements IInteractive. The four methods that follow keep the same
        /// rule.
        /// </summary>
        public virtual void InteractiveStart(Viewport viewer, MouseEventArgs e, uint localPick)
        {
            if (SkipOperation(Operations.Draw))
                return;

            foreach (IEntityBase item in Children)
            {
                if (item is IInteractive)
                    ((IInteractive)item).InteractiveStart(viewer, e, localPick);
            }
            return;
        }

        public virtual void InteractiveMove(Viewport viewer, MouseEventArgs e)
        {
            if (SkipOperation(Operations.Draw))
                return;

            foreach (IEntityBase item in Children)
            {
                if (item is IInteractive)
                    ((IInteractive)item).InteractiveMove(viewer, e);
            }
            return;
        }

        public virtual void InteractiveFinish(Viewport viewer, MouseEventArgs e)
        {
            if (SkipOperation(Operations.Draw))
                return;

            foreach (IEntityBase item in Children)
            {
                if (item is IInteractive)
                    ((IInteractive)item).InteractiveFinish(viewer, e);
            }
            return;
        }

        public virtual void InteractiveAbort(Viewport viewer, MouseEventArgs e)
        {
            if (SkipOperation(Operations.Draw))
                return;

            foreach (IEntityBase item in Children)
            {
                if (item is IInteractive)
                    ((IInteractive)item).InteractiveAbort(viewer, e);
            }
            return;
        }

        public virtual void InteractiveDraw(Viewport viewer)
        {
            if (SkipOperation(Operations.Draw))
                return;

            foreach (IEntityBase item in Children)
            {
                if (item is IInteractive)
                    ((IInteractive)item).InteractiveDraw(viewer);
            }

            return;
        }
        #endregion interactive operations

        #region location
        /// <summary>
        /// Window coordinate S(x,y) is returned in world coordinate Px.
        /// </summary>
        /// <param name="win"> Window coordinate </param>
        /// <param name="localPick"> Picking number </param>
        /// <returns> World coordinate </returns>
        public virtual Vector3 WindowToWorld(Viewport viewer, Point win, int localPick)
        {
            // Maps a pick index local to this node onto a child by stacking child nObject counts,
            // passing over children that skip Pick, then asks that child with the index made local
            // to it. Example: A has 2 objects, B skips Pick and C has 3, so localPick 3 falls in
            // C's span [2,5) and C receives 1. Returns Vector3.NotValid when no span holds the
            // index.
            int localStart = 0;
            int localEnd = 0;

            foreach (IEntityBase child in Children)
            {
                if (child.SkipOperation(Operations.Pick))
                    continue;

                localEnd = localStart + child.nObject;
                if (localPick >= localStart && localPick < localEnd)
                {
                    return child.WindowToWorld(viewer, win, localPick - localStart);
                }

                localStart = localEnd;
            }

            return Vector3.NotValid;
        }

        public virtual Vector3[] WindowToWorldWithNormal(Viewport viewer, Point win, int localPick)
        {
            // Uses the same span walk as WindowToWorld. When no span holds the index, both the
            // point and the normal come back as Vector3.NotValid.
            int localStart = 0;
            int localEnd = 0;

            foreach (IEntityBase child in Children)
            {
                if (child.SkipOperation(Operations.Pick))
                {
                    continue;
                }

                localEnd = localStart + child.nObject;
                if (localPick >= localStart && localPick < localEnd)
                {
                    return child.WindowToWorldWithNormal(viewer, win, localPick - localStart);
                }

                localStart = localEnd;
            }

            return new Vector3[] { Vector3.NotValid, Vector3.NotValid };
        }

        /// <summary>
        /// Uses the same span walk, but childObjectIndex counts every child, including those that
        /// skip Pick, so it is the child's position in Children. childLocalPick is the index inside
        /// that child. When nothing matches, null is returned with childLocalPick 0 and
        /// childObjectIndex equal to the child count.
        /// </summary>
        public virtual IEntityBase GetPickedChildObject(int myLocalPick, out int childLocalPick, out int childObjectIndex)
        {
            int localStart = 0;
            int localEnd = 0;

            childObjectIndex = 0;
            childLocalPick = 0;

            foreach (IEntityBase child in Children)
            {
                if (child.SkipOperation(Operations.Pick))
                {
                    childObjectIndex = childObjectIndex + 1;
                    continue;
                }

                localEnd = localStart + child.nObject;
                if (myLocalPick >= localStart && myLocalPick < localEnd)
                {
                    childLocalPick = myLocalPick - localStart;
                    return child;
                }

                localStart = localEnd;
                childObjectIndex = childObjectIndex + 1;
            }
            return null;
        }

        #endregion locations

        #region for picking child objects

        /// <summary>
        /// 現在のインスタンスにピック番号が含まれる数を返します。
        /// </summary>
        /// <returns></returns>
        internal uint GetPickSpan()
        {
            // Number of pick ids this subtree used in the last draw. It is meaningful only after a
            // draw pass has set both bounds.
            return LastPick - FirstPick;
        }

        /// <summary>
        /// Reads up to pickCount ids at the window point from the viewport and keeps only those in
        /// this node's range, made local.
        /// </summary>
        internal System.Collections.Generic.List<uint> GetPickedIndices(Viewport viewer, Point win, int pickCount)
        {
            // ビューポートでピックした結果から，ソートされたピックインデックスを取り出す
            List<uint> list_global = viewer.ReadPickIds(win, pickCount);
            // 子供のオブジェクトが持つインデックスだけを取り出す
            // その際，オブジェクトから見たローカルのインデックスにしておく
            List<uint> list_local = FilterPicksInRange(list_global);
            return list_local;
        }

        /// <summary>
        /// Defaults to reading two ids at the point.
        /// </summary>
        internal int GetFirstPickedIndex(Viewport viewer, Point win)
        {
            int pickCount = 2;
            return GetFirstPickedIndex(viewer, win, pickCount);
        }

        /// <summary>
        /// Returns -1 when none of the read ids lies in this node's range; otherwise returns the
        /// first local index kept, in the viewport's order.
        /// </summary>
        internal int GetFirstPickedIndex(Viewport viewer, Point win, int pickCount)
        {
            List<uint> list_local = GetPickedIndices(viewer, win, pickCount);
            if (list_local.Count <= 0)
                return -1;
            return (int)list_local[0];        // 先頭のインデックスを返す
        }

        /// <summary>
        /// 先頭のインデックスを返す
        /// </summary>
        internal int GetFirstPickedIndex(List<uint> selectedList)
        {
            // Filters an already collected id list instead of reading the viewport.
            List<uint> list_local = FilterPicksInRange(selectedList);
            if (list_local.Count <= 0)
                return -1;
            return (int)list_local[0];        // 先頭のインデックスを返す
        }

        /// <summary>
        /// Keeps the input order and subtracts FirstPick from each id in range. Example: with
        /// FirstPick 10 and LastPick 13, input {5, 11, 12, 13} gives {1, 2}, and 13 is dropped
        /// because the upper bound is excluded.
        /// </summary>
        internal List<uint> FilterPicksInRange(List<uint> list_global)
        {
            List<uint> list_local = new List<uint>();
            int i = 0;

            while (i < list_global.Count)
            {
                uint val_global = list_global[i];
                if (IsPickInRange(val_global))    // 自分の子孫が持つインデックスか
                    list_local.Add(val_global - FirstPick);    // 自オブジェクトからみたローカル名に変換して追加する
                i++;
            }

            return list_local;
        }
        internal bool IsPickInRange(uint value)
        {
            if (value < FirstPick)
                return false;
            if (value >= LastPick)
                return false;
            return true;
        }

        #endregion for picking child objects

        #region update
        /// <summary>
        /// The base only clears the update flag, and overrides do the actual work.
        /// </summary>
        public virtual void UpdateView(Viewport viewer)
        {
            NeedsUpdate = false;
            return;
        }

        public virtual void UpdateGeometry()
        {
            NeedsUpdate = false;
            return;
        }
        #endregion update

        #region operation
        /// <summary>
        /// Clears only children that do not skip Delete. The children stay in the list.
        /// </summary>
        public override void Clear()
        {
            foreach (IEntityBase itor in Children)
            {
                if (!itor.SkipOperation(Operations.Delete))
                {
                    itor.Clear();
                }
            }
            return;
        }

        /// <summary>
        /// Copies the transform, skip flags and interaction switch from another EntityBase.
        /// Children, parent and pick ranges are not copied. For other sources only the base part is
        /// copied.
        /// </summary>
        public override void Copy(IObject source)
        {
            base.Copy(source);
            if (source is EntityBase)
            {
                EntityBase entity = (EntityBase)source;
                localTransform = entity.localTransform;
                operations = entity.operations;
                mouse.EnableInteraction = entity.mouse.EnableInteraction;
            }
            return;
        }

        /// <summary>
        /// Writes the base data first, then a block with version 3 and tag "ETB" holding the
        /// transform, the skip flags as an int and the interaction switch. Restore must read in
        /// exactly this order.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock saveBlock = new SaveBlock(bw, 3, "ETB");
            localTransform.Save(bw);
            bw.Write((int)operations);
            bw.Write(mouse.EnableInteraction);
            saveBlock.SaveFooter(bw);
            return;
        }

        /// <summary>
        /// Reads the fields back in the order Save wrote them. The skip flags come back as the raw
        /// int, so every operation bit is restored, including Pick, Extent and SimpleDraw.
        /// </summary>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock restoreBlock = new RestoreBlock(br, 3, "ETB");
            localTransform.Restore(br);
            operations = (Operations)br.ReadInt32();
            mouse.EnableInteraction = br.ReadBoolean();
            restoreBlock.RestoreFooter(br);
            needsUpdate = false;
        }

        /// <summary>
        /// The base has no geometry and returns null.
        /// </summary>
        internal virtual Vector3[] GetGeometryPoints()
        {
            return null;
        }

        /// <summary>
        /// Result holds all of a followed by all of b. Both arrays must be non-null.
        /// </summary>
        internal Vector3[] ConcatPoints(Vector3[] a, Vector3[] b)
        {
            Vector3[] combinedList = new Vector3[a.Length + b.Length];
            Array.Copy(a, combinedList, a.Length);
            Array.Copy(b, 0, combinedList, a.Length, b.Length);
            return combinedList;
        }

        /// <summary>
        /// Writes nothing for this node itself; only EntityBase children are asked to write.
        /// </summary>
        public virtual void WriteDXF(TextWriter tw)
        {
            foreach (IEntityBase i in Children)
            {
                if (i is EntityBase)
                    ((EntityBase)i).WriteDXF(tw);
            }
        }

        /// <summary>
        /// Returns the product of the ancestors' transformations only, so this entity's own
        /// localTransform is not included. With a null Parent the result is the identity.
        /// </summary>
        internal Matrix4 GetWorldTransform()
        {
            return MultiplyAncestorTransforms(this.Parent, Matrix4.Identity);
        }

        /// <summary>
        /// Multiplies each ancestor's matrix on the left. Example: for parent P under root G, the
        /// first step gives P * I, the next gives G * P, and that is returned once G's Parent is
        /// null.
        /// </summary>
        internal Matrix4 MultiplyAncestorTransforms(IEntity parent, Matrix4 transform)
        {
            if (parent == null)
            {
                return transform;
            }
            return MultiplyAncestorTransforms(parent.Parent, parent.Transformation * transform);
        }

        /// <summary>
        /// Sets or clears all bits of op and leaves the other bits unchanged.
        /// </summary>
        public virtual void SetSkipOperation(Operations op, bool toSkip)
        {
            if (toSkip)
            {
                operations |= op;
            }
            else
            {
                operations &= ~op;
            }
            return;
        }

        /// <summary>
        /// True only when all bits of op are set, so a combined flag counts as skipped only when
        /// every part is.
        /// </summary>
        public virtual bool SkipOperation(Operations op)
        {
            return (operations & op) == op ? true : false;
        }

        /// <summary>
        /// Starts from Cube.Nothing and grows it by each visible child's box, leaving out children
        /// that skip Extent. A node that is hidden or skips Extent returns Cube.Nothing.
        /// </summary>
        public virtual Cube GetBoundingBox()
        {
            Cube box = Cube.Nothing;
            if (!SkipOperation(Operations.Extent))
            {
                if (!SkipOperation(Operations.SimpleDraw))
                {
                    foreach (IEntityBase item in Children)
                    {
                        if (!item.SkipOperation(Operations.Draw))
                        {
                            if (!item.SkipOperation(Operations.Extent))
                            {
                                box.ResizeToInclude(item.GetBoundingBox());
                            }
                        }
                    }
                }
            }
            return box;
        }

        /// <summary>
        /// Unlike GetBoundingBox, it ignores this node's visibility and the children's Extent flag,
        /// but still leaves out children that skip Draw. Child boxes come from their
        /// GetBoundingBox.
        /// </summary>
        internal virtual Cube GetLocalBoundingBox()
        {
            Cube box = Cube.Nothing;
            if (!SkipOperation(Operations.Extent))
            {
                foreach (IEntityBase item in Children)
                {
                    if (!item.SkipOperation(Operations.Draw))
                    {
                        box.ResizeToInclude(item.GetBoundingBox());
                    }
                }
            }
            return box;
        }

        internal bool NeedsUpdate
        {
            get { return needsUpdate; }
            set { needsUpdate = value; }
        }
        #endregion operations

        #region property
        /// <summary>
        /// Sums over all children, including those that skip Pick or Draw. The base adds nothing of
        /// its own.
        /// </summary>
        public virtual int nObject
        {
            get
            {
                int val = 0;
                foreach (IEntityBase itor in Children)
                {
                    val += itor.nObject;
                }
                return val;
            }
        }

        [Browsable(false)]
        public bool PickValid
        {
            get { return pickValid; }
            set { pickValid = value; }
        }

        internal bool OperationSkipped
        {
            get { return SkipOperation(Operations.SimplePick); }
            // Set true sets SimplePick and set false clears it, so reading back after setting
            // returns the same value.
            set { SetSkipOperation(Operations.SimplePick, value); }
        }

        /// <summary>
        /// CanPick, CanGetExtent and Visible read and write their bits inverted: setting one true
        /// clears Pick, Extent or SimpleDraw.
        /// </summary>
        [Browsable(false)]
        [Description("Indicates whether or not current instance can be picked or queried with related action on")]
        public virtual bool CanPick
        {
            get { return SkipOperation(Operations.Pick) == false ? true : false; }
            set { SetSkipOperation(Operations.Pick, value == true ? false : true); }
        }

        [Browsable(false)]
        [Description("Indicates whether extent of current instance is obtained or not")]
        public virtual bool CanGetExtent
        {
            get { return SkipOperation(Operations.Extent) == false ? true : false; }
            set
            {
                SetSkipOperation(Operations.Extent, value == true ? false : true);
            }
        }

        /// <summary>
        /// Set by the parent's Draw or DrawForPicking before this entity draws, as the start of its
        /// half-open range.
        /// </summary>
        [Browsable(false)]
        public uint FirstPick
        {
            get { return FirstPickValue; }
            set { FirstPickValue = value; }
        }

        /// <summary>
        /// Set after the draw to the next free id, which is one past the last id this subtree used.
        /// </summary>
        [Browsable(false)]
        public uint LastPick
        {
            get { return LastPickValue; }
            set { LastPickValue = value; }
        }

        [Browsable(false)]
        [Description("Indicates whether current instance is visible or not")]
        public virtual bool Visible
        {
            get { return SkipOperation(Operations.SimpleDraw) == false ? true : false; }
            set
            {
                SetSkipOperation(Operations.SimpleDraw, value == true ? false : true);
            }
        }
        #endregion property

        #region invalidate
        /// <summary>
        /// Re-raises TriggersInvalidate with this entity as sender instead of the original sender.
        /// Nothing happens when no handler is attached.
        /// </summary>
        public void TriggersRenderEvent(object sender, EventArgs e)
        {
            if (TriggersInvalidate != null)
                TriggersInvalidate(this, e);
        }
        #endregion invalidate

        /// <summary>
        /// Concatenates the children's results in child order. The foreach casts every child to
        /// EntityBase.
        /// </summary>
        internal virtual List<Entity> CollectEntities(Vector3 point, Vector3 normal, Vector3 up,
                                         bool enableChild, Matrix4 parentMatrix)
        {
            List<Entity> retList = new List<Entity>();

            foreach (EntityBase e in Children)
            {
                List<Entity> list = e.CollectEntities(point, normal, up, enableChild, parentMatrix);
                foreach (Entity item in list)
                {
                    retList.Add(item);
                }
            }

            return retList;
        }

        /// <summary>
        /// The base returns null, not an empty list.
        /// </summary>
        internal virtual List<Entity> CollectSelectedEntities(Vector3 point, Vector3 normal, Matrix4 transformation)
        {
            return null;
        }

        /// <summary>
        /// Filters only by each child's RealTime flag. Neither this node's nor the child's Draw or
        /// SimpleDraw flags are checked.
        /// </summary>
        public virtual void DrawForRealTimeDisplay(Viewport viewer)
        {
            foreach (IEntityBase itor in ChildList)
            {
                if (!itor.SkipOperation(Operations.RealTime))
                {
                    itor.DrawForRealTimeDisplay(viewer);
                }
            }
        }

        [Browsable(false)]
        public IEntity Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        [Browsable(false)]
        public Point MouseStartLocation
        {
            get { return mouse.MouseStartLocation; }
            set { mouse.MouseStartLocation = value; }
        }

        [Browsable(false)]
        public Point MouseCurrentLocation
        {
            get { return mouse.MouseCurrentLocation; }
            set { mouse.MouseCurrentLocation = value; }
        }

        [Browsable(false)]
        public Point MouseLastLocation
        {
            get { return mouse.MouseLastLocation; }
            set { mouse.MouseLastLocation = value; }
        }

        [Browsable(false)]
        public double DepthZ
        {
            get { return mouse.DepthZ; }
            set { mouse.DepthZ = value; }
        }

        /// <summary>
        /// Empty hooks in the base that MousePress does not call.
        /// </summary>
        public void BeforeMousePress(Viewport viewer, MouseEventArgs e)
        {
        }

        public void AfterMousePress(Viewport viewer, MouseEventArgs e)
        {
        }
    }
}
