using System;
using System.Collections.Generic;
using System.IO;

namespace Support
{
    /// <summary>
    /// Only the path is stored here. Every list and dictionary stays null until something fills it,
    /// so callers must allow for null.
    /// </summary>
    internal sealed partial class DxfReader
    {
        private readonly string path;
        private int lineIndex = 0;
        private CodeValuePair currentPair;
        private bool isBinary = false;
        private Stream stream;
        private StreamReader reader;
        private List<string> lines;
        private netDxf.Header.DxfVersion version;
        private string comment;
        private List<ArcEntity2> layers;
        private List<CircleEntity2> blocks;
        private List<PointEntity> dimensions;
        private List<Image2> images;
        private List<Hatch> hatches;
        private List<Spline> splines;
        private List<InsertEntity> leaders;
        private List<Mesh> meshes;
        private List<IShapedEntity> insertions;
        private List<Tolerance> tolerances;
        private Dictionary<string, Handle> textStyles;
        private Dictionary<string, DimensionStyle> dimensionStyles;
        private Dictionary<string, DataSeries> lineTypeStyles;
        private Dictionary<string, Material2> materials;
        private Dictionary<string, Group2> groups;

        /// <summary>
        /// Stays false until a read sets it.
        /// </summary>
        public bool IsBinary
        {
            get { return isBinary; }
        }
        public List<string> Lines
        {
            get { return lines; }
        }
        public string Comment
        {
            get { return comment; }
        }
        public netDxf.Header.DxfVersion Version
        {
            get { return version; }
        }
        public List<ArcEntity2> Layers
        {
            get { return layers; }
        }
        public List<CircleEntity2> Blocks
        {
            get { return blocks; }
        }
        public List<Image2> Images
        {
            get { return images; }
        }
        public List<PointEntity> Dimensions
        {
            get { return dimensions; }
        }
        public List<Hatch> Hatches
        {
            get { return hatches; }
        }
        public List<Spline> Splines
        {
            get { return splines; }
        }
        public List<Mesh> Meshes
        {
            get { return meshes; }
        }
        public List<IShapedEntity> Insertions
        {
            get { return insertions; }
        }
        public List<InsertEntity> Leaders
        {
            get { return leaders; }
        }
        public List<Tolerance> Tolerances
        {
            get { return tolerances; }
        }
        public Dictionary<string, Handle> TextStyles
        {
            get { return textStyles; }
        }
        public Dictionary<string, DimensionStyle> DimensionStyles
        {
            get { return dimensionStyles; }
        }
        public Dictionary<string, DataSeries> LineTypeStyles
        {
            get { return lineTypeStyles; }
        }
        public Dictionary<string, Material2> Materials
        {
            get { return materials; }
        }
        public Dictionary<string, Group2> Groups
        {
            get { return groups; }
        }

        public DxfReader(string path)
        {
            this.path = path;
        }        
    }
}
