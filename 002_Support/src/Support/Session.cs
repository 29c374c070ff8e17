/*
 * Holds the settings and working state of a session in public and private fields, with change
 * events for start, stop, progress, completion and failure. The constructor fills numeric and flag
 * fields from Graphics3DManifestLoader lookups, creates the attribute and list containers,
 * attaches two SceneNodes and loads the given path, then sets up the profile, renderer and number
 * format. Mode resolves a stored marker value into a concrete mode on first read, based on how
 * many items ItemList holds. The Raw properties parse the same RawValue text into different
 * numeric types.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;

namespace Support
{
    internal partial class Session
    {
        #region fields

        public bool ShowHidden;
        public float Scale;
        public bool IsReadOnly;
        public LabeledAttribute PrimaryTag;
        public LabeledAttributeCopy Buckets;
        public int Section;
        public int Limit;
        private int state;
        private int mode;
        public LabeledAttribute SecondaryTag;
        public LabeledAttributeCopy Extras;
        public RenderState Converter;
        public string RawValue;
        public Graphics Canvas;
        private ArrayList entries;
        public OptionSet Options;
        public int Depth;
        public bool IsStrict;
        public bool Autosave;
        public bool Dirty;
        public LabeledAttribute Marker;
        public ArrayList ItemList;
        private int counter;
        public float Tolerance;
        public LabeledAttribute Anchor;
        private LabeledAttributeCopy savedAttributes;
        public int Width;
        public int Minor;
        public int Major;
        public int Margin;
        public int Precision;
        public string Name;
        protected StreamReader Reader;
        public LabeledAttribute Sentinel;
        private LabeledAttributeCopy workingAttributes;
        public bool UseCache;
        public Extents Profile;
        public CoordinateTable renderer;
        public Fenrivia.Graphics3D.Base.Vector3f Config;

        #endregion

        #region events

        public event ChangeHandler Started;

        public event ChangeHandler Stopped;

        public event ChangeHandler Progressed;

        public event ChangeHandler Completed;

        public event ChangeHandler Failed;

        #endregion

        #region public constructors

        public Session(string path)
        {
            ShowHidden = Graphics3DManifestLoader.hyd(83555) != 0;
            Config.Z = Graphics3DManifestLoader.xgh(83559);
            workingAttributes = new LabeledAttributeCopy();
            Buckets = new LabeledAttributeCopy();
            Extras = new LabeledAttributeCopy();
            Precision = Graphics3DManifestLoader.hyd(83563);
            Major = ColorPalette.DefaultMajor;
            Minor = ColorPalette.DefaultMinor;
            mode = Graphics3DManifestLoader.hyd(83567);
            ItemList = new ArrayList();
            entries = new ArrayList();
            // Both scene nodes are attached before Load runs, so they are in place for loading.
            new SceneNode(Graphics3DManifestLoader.hyd(83571)).AttachTo(this);
            new SceneNode(Graphics3DManifestLoader.hyd(83575)).AttachTo(this);
            // Load runs after the containers and scene nodes exist but before Profile, renderer,
            // Converter and IsStrict are assigned, so during loading those fields still hold their
            // default values.
            Load(path);
            Profile = ColorPalette.DefaultExtents();
            UseCache = Graphics3DManifestLoader.hyd(83579) != 0;
            renderer = new CoordinateTable();
            renderer.Reset();
            // The separator is set on the shared format object held by ColorPalette, so it changes
            // number parsing for every user of that object, including RawSingle.
            ColorPalette.SharedNumberFormat.NumberDecimalSeparator = Graphics3DManifestLoaderAlt.hyh(9729);
            Converter = new RenderState();
            IsStrict = Graphics3DManifestLoader.hyd(83583) != 0;
        }

        #endregion

        #region public properties

        /// <summary>
        /// RawValue is parsed again on each read; text that is not an integer throws
        /// FormatException, and a value above 255 or below 0 throws OverflowException.
        /// </summary>
        public byte RawByte => Convert.ToByte(RawValue);

        public int Mode
        {
            get
            {
                // When mode holds the marker value, the getter replaces it on first read with one
                // of two modes, chosen by whether ItemList has more items than a threshold, and
                // stores the result so later reads return it directly. Assigning the marker again
                // through the setter makes the next read choose again.
                if (mode == Graphics3DManifestLoader.hyd(83539))
                {
                    if (ItemList.Count > Graphics3DManifestLoader.hyd(83543))
                        mode = Graphics3DManifestLoader.hyd(83547);
                    else
                        mode = Graphics3DManifestLoader.hyd(83551);
                }

                return mode;
            }
            set => mode = value;
        }

        public ArrayList Items
        {
            // Items is only a pass-through to Extras.Items, so replacing Extras changes which list
            // Items reads and writes.
            get => Extras.Items;
            set => Extras.Items = value;
        }

        /// <summary>
        /// Parses using the shared number format, so the decimal separator set in the constructor
        /// decides how fractional text is read.
        /// </summary>
        public float RawSingle => Convert.ToSingle(RawValue, ColorPalette.SharedNumberFormat);

        public int RawInt => Convert.ToInt32(RawValue);

        #endregion
    }
}
