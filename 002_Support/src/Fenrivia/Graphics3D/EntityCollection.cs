/*
 * A typed list of IEntity built on CollectionBase. When it is linked to a GraphicsControl, it
 * passes adds, inserts, removals and clears on to each viewport's own entity collection, and it
 * registers and unregisters entities with an active viewport. Save writes this collection and then
 * each of the control's viewport collections. A single set of reference tables (entities,
 * contours, color tables, clips, textures) is shared across all those passes, so an object reached
 * more than once is written in full once and afterwards only by its table index. Restore rebuilds
 * the same tables in the same order, so the two traversals must stay in lockstep: the same
 * viewports in the same order, and the same per-entity sections.
 */
namespace Fenrivia.Graphics3D
{
    using Support;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Fenrivia.Graphics3D.Base;
    using Fenrivia.Graphics3D.Entities;
    using Fenrivia.Graphics3D.Interfaces;
    using Fenrivia.Graphics3D.IO;

    public class EntityCollection : CollectionBase
    {
        internal const uint DefaultCapacity = 200;
        /// <summary>
        /// When set, Add, Insert, Remove and Clear repeat the change on every viewport in
        /// Control.viewports, and Save and Restore include those viewports.
        /// </summary>
        internal GraphicsControl Control;
        /// <summary>
        /// Receives RegisterEntity on Add and Insert, and UnregisterEntity on Remove and Clear.
        /// </summary>
        internal Viewport ActiveViewport;
        /// <summary>
        /// Gates the work in Dispose(bool), so a later call after the flag is set does nothing.
        /// </summary>
        private bool disposed;
        private int lastTextureIndex;

        public EntityCollection()
        {
        }

        public void Dispose()
        {
            // Follows the Dispose(bool) pattern: the public method and the finalizer both go
            // through Dispose(bool), and only the disposing path clears the collection.
            this.Dispose(Graphics3DManifestLoader.hyd(127965) != 0);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Clear runs OnClear, which also empties the viewport collections and
                    // unregisters entities from the active viewport.
                    this.Clear();
                }
                this.disposed = Graphics3DManifestLoader.hyd(127969) != 0;
            }
        }

        ~EntityCollection()
        {
            this.Dispose(Graphics3DManifestLoader.hyd(127973) != 0);
        }

        public IEntity this[int index]
        {
            get
            {
                return (IEntity)base.List[index];
            }
            set
            {
                base.List[index] = value;
            }
        }

        /// <summary>
        /// The returned index is the entity's position in this collection. The positions in the
        /// viewport collections are discarded.
        /// </summary>
        public int Add(IEntity e)
        {
            if (this.Control != null)
            {
                // viewports is enumerated directly, so adding a viewport to it during this loop would
                // break the enumeration.
                IEnumerator enumerator = this.Control.viewports.GetEnumerator();
                {
                    while (enumerator.MoveNext())
                    {
                        Viewport current = (Viewport)enumerator.Current;
                        int index = current.Entities.Add(e);
                    }
                }
            }
            // Registration with the active viewport happens before the entity is appended to this
            // collection's own list.
            if (this.ActiveViewport != null)
            {
                this.ActiveViewport.RegisterEntity(e);
            }
            return base.List.Add(e);
        }

        /// <summary>
        /// Each entity goes through Add(IEntity), so the viewport fan-out and registration happen
        /// per entity.
        /// </summary>
        public void Add(EntityCollection targetSet)
        {
            int i = Graphics3DManifestLoader.hyd(127977);
            // The count is read once before the loop, so entities appended during the loop, for
            // example when targetSet is this collection, are not visited again.
            int count = targetSet.Count;
            while (i < count)
            {
                int index = this.Add(targetSet[i]);
                i += Graphics3DManifestLoader.hyd(127981);
            }
        }

        public bool Contains(IEntity Entity)
        {
            // Membership is decided by the underlying list's Contains, which uses the entity's
            // Equals.
            return base.List.Contains(Entity);
        }

        /// <summary>
        /// The new collection has no Control or ActiveViewport. Its entities are copied straight
        /// into InnerList, so no viewport fan-out or registration happens. An invalid range throws
        /// from ArrayList.GetRange.
        /// </summary>
        public EntityCollection GetRange(int index, int count)
        {
            EntityCollection collection = new EntityCollection();
            collection.InnerList.AddRange(this.InnerList.GetRange(index, count));
            return collection;
        }

        /// <summary>
        /// Returns the first entity, in list order, whose Name equals the argument by ordinal,
        /// case-sensitive string comparison, or null when no entity matches.
        /// </summary>
        public IEntity GetEntityByName(string name)
        {
            IEnumerator enumerator = this.GetEnumerator();
            {
                while (enumerator.MoveNext())
                {
                    IEntity current = (IEntity)enumerator.Current;
                    if (current.Name == name)
                    {
                        return current;
                    }
                }
            }
            return null;
        }

        public int IndexOf(IEntity Entity)
        {
            return base.List.IndexOf(Entity);
        }

        /// <summary>
        /// Only this collection places the entity at the given index. The viewport collections
        /// append it at their end, so positions in the two can differ after an Insert.
        /// </summary>
        public void Insert(int index, IEntity e)
        {
            if (this.Control != null)
            {
                IEnumerator enumerator = this.Control.viewports.GetEnumerator();
                {
                    while (enumerator.MoveNext())
                    {
                        Viewport current = (Viewport)enumerator.Current;
                        int position = current.Entities.Add(e);
                    }
                }
            }
            if (this.ActiveViewport != null)
            {
                this.ActiveViewport.RegisterEntity(e);
            }
            base.List.Insert(index, e);
        }

        /// <summary>
        /// CollectionBase calls this before the inner list is emptied, so the entities are still
        /// present while the viewports are cleared and unregistered.
        /// </summary>
        protected override void OnClear()
        {
            if (this.Control != null)
            {
                IEnumerator enumerator = this.Control.viewports.GetEnumerator();
                {
                    while (enumerator.MoveNext())
                    {
                        Viewport current = (Viewport)enumerator.Current;
                        current.Entities.Clear();
                    }
                }
            }
            if (this.ActiveViewport != null)
            {
                // Enumerates the active viewport's list while UnregisterEntity runs on each entity; UnregisterEntity must
                // not change that list or the enumeration fails.
                IEnumerator enumerator2 = this.ActiveViewport.Entities.GetEnumerator();
                {
                    while (enumerator2.MoveNext())
                    {
                        IEntity current2 = (IEntity)enumerator2.Current;
                        this.ActiveViewport.UnregisterEntity(current2);
                    }
                }
            }
            base.OnClear();
        }

        /// <summary>
        /// A null entity is ignored. If the entity is not in this list, the ArgumentException from
        /// List.Remove is swallowed, which makes removing an absent entity a silent no-op after the
        /// viewport updates have already run.
        /// </summary>
        public void Remove(IEntity e)
        {
            if (e != null)
            {
                if (this.Control != null)
                {
                    IEnumerator enumerator = this.Control.viewports.GetEnumerator();
                    {
                        while (enumerator.MoveNext())
                        {
                            Viewport current = (Viewport)enumerator.Current;
                            current.Entities.Remove(e);
                        }
                    }
                }
                if (this.ActiveViewport != null)
                {
                    this.ActiveViewport.UnregisterEntity(e);
                }
                try
                {
                    base.List.Remove(e);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// An unknown name makes GetEntityByName return null, which Remove then ignores.
        /// </summary>
        public void Remove(string name)
        {
            this.Remove(this.GetEntityByName(name));
        }

        /// <summary>
        /// The first pass, with a null viewport, adds each entity through Add, which also copies it
        /// into every viewport. Each later viewport pass then clears that viewport and rebuilds its
        /// list from the stream, so the viewports end up exactly as they were saved.
        /// </summary>
        public void Restore(BinaryReader br)
        {
            List<IEntity> e = new List<IEntity>();
            List<Contour> contours = new List<Contour>();
            List<ColorTable> color_tables = new List<ColorTable>();
            List<IClip> clips = new List<IClip>();
            List<Texture> textures = new List<Texture>();
            // The block tag must match the one Save uses, and the local tables start empty so
            // indices begin fresh for each Restore.
            RestoreBlock block = new RestoreBlock(br, (uint)Graphics3DManifestLoader.hyd(128141), Graphics3DManifestLoaderAlt.hyh(96178));
            this.RestoreEntities(br, null, e, contours, color_tables, clips, textures);
            if (this.Control != null)
            {
                IEnumerator enumerator = this.Control.viewports.GetEnumerator();
                {
                    while (enumerator.MoveNext())
                    {
                        Viewport current = (Viewport)enumerator.Current;
                        this.RestoreEntities(br, current, e, contours, color_tables, clips, textures);
                    }
                }
            }
            block.RestoreFooter(br);
        }

        public void Reverse()
        {
            // Reverses InnerList directly, so the viewport collections keep their old order and no
            // CollectionBase hooks run.
            this.InnerList.Reverse();
        }

        public void Save(BinaryWriter bw)
        {
            List<IEntity> targetList = new List<IEntity>();
            List<Contour> contours = new List<Contour>();
            List<ColorTable> colorTables = new List<ColorTable>();
            List<IClip> clips = new List<IClip>();
            List<Texture> textures = new List<Texture>();
            SaveBlock block = new SaveBlock(bw, (uint)Graphics3DManifestLoader.hyd(128137), Graphics3DManifestLoaderAlt.hyh(96178));
            // This collection is written first and the viewports after it, in enumeration order.
            // Restore reads them in the same order, and the shared tables carry indices across
            // those passes.
            this.SaveEntities(bw, this, targetList, contours, colorTables, clips, textures);
            if (this.Control != null)
            {
                IEnumerator enumerator = this.Control.viewports.GetEnumerator();
                {
                    while (enumerator.MoveNext())
                    {
                        Viewport current = (Viewport)enumerator.Current;
                        this.SaveEntities(bw, current.Entities, targetList, contours, colorTables, clips, textures);
                    }
                }
            }
            block.SaveFooter(bw);
        }

        public IEntity[] ToArray()
        {
            IEntity[] entityArray = new IEntity[this.Count];
            for (int i = Graphics3DManifestLoader.hyd(127985); i < entityArray.Length; i += Graphics3DManifestLoader.hyd(127989))
            {
                entityArray[i] = this[i];
            }
            return entityArray;
        }

        /// <summary>
        /// Writes the entity count, then for each entity a marker: either its index in entityList,
        /// or the loader's new-entity marker followed by the whole object through GBinaryWriter.
        /// Per-interface sections follow the marker. For example, an entity that sits both in the
        /// main collection and in a viewport is written in full in the first pass and appended at
        /// some index k. The viewport pass then writes only k.
        /// </summary>
        internal void SaveEntities(BinaryWriter writer, EntityCollection entities, List<IEntity> entityList, List<Contour> contours, List<ColorTable> colorTables, List<IClip> clips, List<Texture> textures)
        {
            writer.Write(entities.Count);
            int index = Graphics3DManifestLoader.hyd(127993);
            while (index < entities.Count)
            {
                if (entityList.Contains(entities[index]))
                {
                    writer.Write(entityList.IndexOf(entities[index]));
                }
                else
                {
                    writer.Write(Graphics3DManifestLoader.hyd(127997));
                    entityList.Add(entities[index]);
                    GBinaryWriter.Write(entities[index], writer);
                }
                if (entities[index] is IClip)
                {
                    // Takes the clip from the list being saved at the same index.
                    clips.Add((IClip)entities[index]);
                }
                // For each legend item, a contour or color table is written as an index into its
                // shared table, or as a new-entry marker when it is first seen. The item's body is
                // not written here; Restore keeps the instance that came back with the legend.
                if (entities[index] is Legend)
                {
                    Legend legend = entities[index] as Legend;
                    foreach (object obj2 in legend.Items)
                    {
                        Contour item = obj2 as Contour;
                        if (item != null)
                        {
                            if (contours.Contains(item))
                            {
                                writer.Write(contours.IndexOf(item));
                            }
                            else
                            {
                                contours.Add(item);
                                writer.Write(Graphics3DManifestLoader.hyd(128005));
                            }
                        }
                        ColorTable table = obj2 as ColorTable;
                        if (table != null)
                        {
                            if (colorTables.Contains(table))
                            {
                                writer.Write(colorTables.IndexOf(table));
                            }
                            else
                            {
                                colorTables.Add(table);
                                writer.Write(Graphics3DManifestLoader.hyd(128009));
                            }
                        }
                    }
                }
                // The type tests here also use the list being saved at the index.
                if (entities[index] is IContourable)
                {
                    IContourable contourable = entities[index] as IContourable;
                    if (contourable.Contour == null)
                    {
                        writer.Write(Graphics3DManifestLoader.hyd(128017));
                    }
                    else if (contours.Contains(contourable.Contour))
                    {
                        writer.Write(contours.IndexOf(contourable.Contour));
                    }
                    else
                    {
                        contours.Add(contourable.Contour);
                        writer.Write(Graphics3DManifestLoader.hyd(128021));
                    }
                }
                if (entities[index] is IMultiColored)
                {
                    IMultiColored colored = entities[index] as IMultiColored;
                    if (colored.ColorTable == null)
                    {
                        writer.Write(Graphics3DManifestLoader.hyd(128025));
                    }
                    else if (colorTables.Contains(colored.ColorTable))
                    {
                        writer.Write(colorTables.IndexOf(colored.ColorTable));
                    }
                    else
                    {
                        colorTables.Add(colored.ColorTable);
                        writer.Write(Graphics3DManifestLoader.hyd(128029));
                    }
                }
                if (entities[index] is IClippable)
                {
                    IClippable clippable = entities[index] as IClippable;
                    if (clippable.Clip == null)
                    {
                        writer.Write(Graphics3DManifestLoader.hyd(128033));
                    }
                    else if (clips.Contains(clippable.Clip))
                    {
                        writer.Write(clips.IndexOf(clippable.Clip));
                    }
                    else
                    {
                        clips.Add(clippable.Clip);
                        writer.Write(Graphics3DManifestLoader.hyd(128037));
                    }
                }
                if (entities[index] is ITextureable)
                {
                    ITextureable textureable = entities[index] as ITextureable;
                    // Writes the slot count first, then one marker per texture slot, so Restore
                    // knows how many slot markers to read.
                    writer.Write(textureable.nTexture);
                    for (int i = Graphics3DManifestLoader.hyd(128041); i < textureable.nTexture; i += Graphics3DManifestLoader.hyd(128053))
                    {
                        if (textureable.GetTexture(i) == null)
                        {
                            writer.Write(Graphics3DManifestLoader.hyd(128045));
                            continue;
                        }
                        if (textures.Contains(textureable.GetTexture(i)))
                        {
                            this.lastTextureIndex = textures.IndexOf(textureable.GetTexture(i));
                            writer.Write(textures.IndexOf(textureable.GetTexture(i)));
                            continue;
                        }
                        textures.Add(textureable.GetTexture(i));
                        writer.Write(Graphics3DManifestLoader.hyd(128049));
                    }
                }
                index += Graphics3DManifestLoader.hyd(128057);
            }
        }

        /// <summary>
        /// Mirror of SaveEntities. It must consume exactly the markers SaveEntities wrote, in the
        /// same order, and it grows the shared tables at the same points.
        /// </summary>
        internal void RestoreEntities(BinaryReader reader, Viewport viewport, List<IEntity> entityList, List<Contour> contours, List<ColorTable> colorTables, List<IClip> clips, List<Texture> textures)
        {
            // A viewport pass first unregisters and drops whatever the viewport currently holds,
            // which includes copies added by the first pass's Add calls.
            if (viewport != null)
            {
                IEnumerator enumerator = viewport.Entities.GetEnumerator();
                {
                    while (enumerator.MoveNext())
                    {
                        IEntity current = (IEntity)enumerator.Current;
                        viewport.UnregisterEntity(current);
                    }
                }
                viewport.Entities.Clear();
            }
            int count = reader.ReadInt32();
            int marker = Graphics3DManifestLoader.hyd(128061);
            for (int i = Graphics3DManifestLoader.hyd(128065); i < count; i += Graphics3DManifestLoader.hyd(128133))
            {
                marker = reader.ReadInt32();
                IEntity entity = null;
                // The new-entity marker means a full object follows and is appended to entityList.
                // Any other value is an index into entityList, and an index that is out of range
                // throws ArgumentOutOfRangeException.
                if (marker == Graphics3DManifestLoader.hyd(128069))
                {
                    entity = GBinaryReader.ReadObject(reader) as IEntity;
                    entityList.Add(entity);
                }
                else
                {
                    entity = entityList[marker];
                }
                // The main pass uses Add, which fans the entity out to the viewports and registers
                // it. Viewport passes add it only to that viewport's list.
                if (viewport == null)
                {
                    int index = this.Add(entity);
                }
                else
                {
                    int viewportIndex = viewport.Entities.Add(entity);
                }
                // Later checks use the entity just read.
                if (entity is IClip)
                {
                    // Every IClip entity is appended, just as SaveEntities appends it, so clip
                    // indices line up on both sides.
                    clips.Add((IClip)entity);
                }
                if (entity is Legend)
                {
                    Legend legend = entity as Legend;
                    // itemIndex tracks the position in legend.Items, so an item that refers to an
                    // already restored contour or color table can be replaced at that position by
                    // the shared instance.
                    int itemIndex = Graphics3DManifestLoader.hyd(128073);
                    foreach (object obj2 in legend.Items)
                    {
                        if (obj2 is Contour)
                        {
                            marker = reader.ReadInt32();
                            if (marker != Graphics3DManifestLoader.hyd(128081))
                            {
                                legend.Items[itemIndex] = contours[marker];
                            }
                            else
                            {
                                contours.Add((Contour)obj2);
                            }
                        }
                        if (obj2 is ColorTable)
                        {
                            marker = reader.ReadInt32();
                            if (marker != Graphics3DManifestLoader.hyd(128085))
                            {
                                legend.Items[itemIndex] = colorTables[marker];
                            }
                            else
                            {
                                colorTables.Add((ColorTable)obj2);
                            }
                        }
                        itemIndex += Graphics3DManifestLoader.hyd(128089);
                    }
                }
                if (entity is IContourable)
                {
                    IContourable contourable = entity as IContourable;
                    marker = reader.ReadInt32();
                    // One marker value leaves the entity's Contour as it was restored, another
                    // appends that Contour to contours as a new table entry, and any other value
                    // is an index into contours.
                    if (marker != Graphics3DManifestLoader.hyd(128093))
                    {
                        if (marker != Graphics3DManifestLoader.hyd(128097))
                        {
                            contourable.Contour = contours[marker];
                        }
                        else
                        {
                            contours.Add(contourable.Contour);
                        }
                    }
                }
                if (entity is IMultiColored)
                {
                    IMultiColored colored = entity as IMultiColored;
                    marker = reader.ReadInt32();
                    if (marker != Graphics3DManifestLoader.hyd(128101))
                    {
                        if (marker != Graphics3DManifestLoader.hyd(128105))
                        {
                            colored.ColorTable = colorTables[marker];
                        }
                        else
                        {
                            colorTables.Add(colored.ColorTable);
                        }
                    }
                }
                if (entity is IClippable)
                {
                    IClippable clippable = entity as IClippable;
                    marker = reader.ReadInt32();
                    if (marker != Graphics3DManifestLoader.hyd(128109))
                    {
                        if (marker != Graphics3DManifestLoader.hyd(128113))
                        {
                            clippable.Clip = clips[marker];
                        }
                        else
                        {
                            clips.Add(clippable.Clip);
                        }
                    }
                }
                if (entity is ITextureable)
                {
                    ITextureable textureable = entity as ITextureable;
                    marker = reader.ReadInt32();
                    // The first marker is the slot count. Each slot then reads its own marker,
                    // which means leave the slot, append the slot's texture, or reuse
                    // textures[marker].
                    for (int j = Graphics3DManifestLoader.hyd(128117); j < marker; j += Graphics3DManifestLoader.hyd(128129))
                    {
                        int textureMarker = reader.ReadInt32();
                        if (textureMarker != Graphics3DManifestLoader.hyd(128121))
                        {
                            if (textureMarker != Graphics3DManifestLoader.hyd(128125))
                            {
                                textureable.SetTexture(j, textures[textureMarker]);
                            }
                            else
                            {
                                textures.Add(textureable.GetTexture(j));
                            }
                        }
                    }
                }
            }
        }
    }
}
