/*
 * Represents a polyline-vertex drawing entity that holds an array of vertex indices plus layer,
 * style and weight settings. These are exposed through its own properties and again, under other
 * names, through IEntity2. Both constructors set the owner kind from a loaded value and apply
 * default style, layer and weight. The index array either gets a loaded length or comes from the
 * caller after checks for null and for a maximum length. extendedData has no initializer, so
 * ExtendedData reads null until set.
 */
using System;

namespace Support {
    internal class VertexEntity : NamedItem, IEntityItem, IEntity2 {
        protected const netDxf.Entities.EntityType PolylineVertexType =
          netDxf.Entities.EntityType.PolylineVertex;

        /// <summary>
        /// Holds the LightKind value that Owner returns. Only the constructors assign it, from a
        /// loaded integer cast to the enum.
        /// </summary>
        protected LightKind Handle;
        protected int[] indices;
        protected LayerRef Material;
        protected DimensionStyle Style;
        protected DataSeries Weight;
        protected System.Collections.Generic.Dictionary<Handle, LayerMapping> extendedData;

        public VertexEntity()
          : base(Graphics3DManifestLoaderAlt.GetString(6593)) {
            Handle = (LightKind)Graphics3DManifestLoader.GetInt32(73958);
            // A fresh array whose length comes from a loaded value. Its entries start at 0, as in
            // any new int array.
            indices = new int[Graphics3DManifestLoader.GetInt32(73962)];
            Style = DimensionStyle.Default;
            Material = LayerRef.Default;
            Weight = DataSeries.EmptySeries;
        }

        public VertexEntity(int[] vertexIndexes) : base(Graphics3DManifestLoaderAlt.GetString(6593)) {
            if (vertexIndexes == null) {
                throw new ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(18081));
            }
            // The constructor reads its limit under a different loaded key from the one the
            // Indices setter uses.
            if (vertexIndexes.Length > Graphics3DManifestLoader.GetInt32(73966)) {
                throw new System.ArgumentOutOfRangeException(Graphics3DManifestLoaderAlt.GetString(18081), vertexIndexes.Length, Graphics3DManifestLoaderAlt.GetString(17978));
            }
            Handle = (LightKind)Graphics3DManifestLoader.GetInt32(73970);
            // The caller's array is stored by reference, not copied, so later changes to it show
            // through Indices. The setter below does the same.
            indices = vertexIndexes;
            Style = DimensionStyle.Default;
            Material = LayerRef.Default;
            Weight = DataSeries.EmptySeries;
        }

        public int[] Indices {
            get { return indices; }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
                }
                if (value.Length > Graphics3DManifestLoader.GetInt32(73946)) {
                    throw new System.ArgumentOutOfRangeException(Graphics3DManifestLoaderAlt.GetString(3853), value.Length, Graphics3DManifestLoaderAlt.GetString(17978));
                }
                indices = value;
            }
        }

        public LightKind Owner {
            get { return Handle; }
        }

        public netDxf.Entities.EntityType EntityKind {
            get { return netDxf.Entities.EntityType.PolylineVertex; }
        }

        /// <summary>
        /// The public names differ from the protected fields they guard: Linetype wraps Material,
        /// Appearance wraps Style and Thickness wraps Weight. Each refuses null with
        /// ArgumentNullException.
        /// </summary>
        public LayerRef Linetype {
            get { return Material; }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
                }
                Material = value;
            }
        }

        public DimensionStyle Appearance {
            get { return Style; }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
                }
                Style = value;
            }
        }

        public DataSeries Thickness {
            get { return Weight; }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.GetString(3853));
                }
                Weight = value;
            }
        }

        public System.Collections.Generic.Dictionary<Handle, LayerMapping> ExtendedData {
            get { return extendedData;  }
            set { extendedData = value; }
        }

        public override String ToString() {
            return netDxf.Entities.EntityType.PolylineVertex.ToString();
        }

        #region IEntity2

        /// <summary>
        /// Explicit implementations: Layer forwards to Linetype, LineType to Appearance, Color to
        /// Thickness and XData to ExtendedData. Going through the properties keeps the null checks
        /// for interface callers.
        /// </summary>
        netDxf.Entities.EntityType IEntity2.Kind
        {
            get { return PolylineVertexType; }
        }

        LayerRef IEntity2.Layer
        {
            get { return Linetype; }
            set { Linetype = value; }
        }

        DimensionStyle IEntity2.LineType
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        DataSeries IEntity2.Color
        {
            get { return Thickness; }
            set { Thickness = value; }
        }

        System.Collections.Generic.Dictionary<Handle, LayerMapping> IEntity2.XData
        {
            get { return ExtendedData; }
            set { ExtendedData = value; }
        }

        #endregion
    }
}
