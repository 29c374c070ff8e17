/*
 * Draws line objects whose colors come from a color table, with one color key recorded per marked
 * object. The constructor flag chooses whether keys are kept as string aliases or as integers, and
 * each MarkObject call appends one key in that form. DrawSelf calls ApplyColors to rebuild the
 * colors when the intensity changes or the table raises PropertyValueChanged, then hands drawing
 * to the base class. Keys must be recorded in the same order as objects are marked, because
 * ApplyColors pairs object i with key i.
 */
#region Using Directives

using System;
using System.Drawing;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;

#endregion

namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// This is a specialized display class that alows to frove the drawing of the mesh to a specified mesh
    /// color, which overcomes all other dispaly colors explicitly!
    /// </summary>
    public class DisplayLinesWithColorTable : DisplayBaseLines, IMultiColored
    {
        #region Internal Members

        internal const uint DefaultIndex = 0;
        internal bool usesAliasColor;

        internal DArray<int>    intColorIndices;
        internal DArray<string> stringColorIndices;
        internal ColorTable     colorTable;
        internal byte 	        currentAttribute;
        internal bool 	        colorTableDirty;
        #endregion

        #region Constructor

        public DisplayLinesWithColorTable(bool useAliasColor)
        {
            currentAttribute = 0;
            colorTableDirty  = true;

            SetFlags(0);

            // Only the key array matching this flag is created and the other stays null, so every
            // read below branches on the same flag.
            usesAliasColor = useAliasColor;
            if (usesAliasColor)
            {
                stringColorIndices = new DArray<string>();
            }

            else
            {
                intColorIndices = new DArray<int>();
            }

            colorTable = new ColorTable();
            // The handler clears ColorsDirty, so any change to the table recolors the lines on the
            // next draw.
            colorTable.PropertyValueChanged += new EventHandler(OnColorTableChanged);

            this.LineAttribute.BlendTransparencyMode = false;
        }

        #endregion

        #region User Methods

        public virtual void AddVertex(Vector3 p)
        {
            base.AddVertex(p);
        }


        public override void Clear()
        {
            // Both key arrays are emptied along with the base data, so keys from earlier objects
            // are never paired with new ones.
            base.Clear();
            if (intColorIndices != null)
                intColorIndices.Clear();

            if (stringColorIndices != null)
                stringColorIndices.Clear();
        }

        #endregion

        #region Event Handler

        internal void OnColorTableChanged(object sender, EventArgs e)
        {
            this.MarkColorsDirty();
        }

        #endregion

        #region virtual Methods

        public virtual int MarkObject(int index)
        {
            int o = base.MarkObject();

            if (usesAliasColor)
            {
                // In alias mode an integer key is stored as its decimal text: 7 becomes "7".
                stringColorIndices.Add(index.ToString());
            }

            else
            {
                intColorIndices.Add(index);
            }

            return o;
        }

        public virtual int MarkObject(string index)
        {
            int o = base.MarkObject();

            if (usesAliasColor)
            {
                stringColorIndices.Add(index);
            }

            else
            {
                // Convert.ToInt32 gives 0 for null and throws for non-numeric text, after
                // base.MarkObject has already run.
                intColorIndices.Add(Convert.ToInt32(index));
            }

            return o;
        }
        #endregion

        #region Publics

        public string GetColorIndex(uint index)
        {
            if (usesAliasColor)
            {
                // This reads the backing array directly, so the index is bounded by the array
                // length rather than by Count.
                return stringColorIndices.Array[index];
            }

            return intColorIndices.Array[index].ToString();
        }

        #endregion

        #region Internal Methods

        internal void MarkColorsDirty()
        {
            // A false ColorsDirty is the state that makes DrawSelf call ApplyColors, which sets it
            // back to true.
            ColorsDirty = false;
        }

        internal override uint DrawSelf(Viewport v, byte intensity, uint old, bool selected)
        {
            // The stored colors were built for currentAttribute, so a different intensity forces a
            // rebuild.
            if (this.currentAttribute != intensity)
                ColorsDirty = false;

            if(!ColorsDirty)
                ApplyColors(intensity);

            return base.DrawSelf(v, intensity, old, selected);
        }

        internal void ApplyColors(byte intensity)
        {
            this.currentAttribute = intensity;
            // Colors are rebuilt from scratch: two objects of sizes 2 and 3 with keys 4 and 9 lead
            // to AddColors for key 4's color with size 2, then for key 9's color with size 3.
            this.ClearColors();

            for ( int index = 0; index < this.GetObjectCount(); index++ )
            {
                int size = GetObjectSize(index);
                Color color = Color.Black;
                if(usesAliasColor)
                {
                    string cureMeshIndex = stringColorIndices.Array[index];
                    color = colorTable.FindOrCreateColor( cureMeshIndex );
                }
                else
                {
                    int curMeshIndex = intColorIndices.Array[index];
                    color = colorTable.FindOrCreateColor( curMeshIndex );
                }
                this.AddColors(color, intensity, size);
            }
            // This is set only after every object is colored, so later draws skip ApplyColors
            // until the next change.
            ColorsDirty = true;
        }

        #endregion

        #region Properties
        public ColorTable ColorTable
        {
            get { return colorTable; }
            set
            {
                if(colorTable == value) return;
                // The handler moves from the old table to the new one, so only the current table's
                // changes cause recoloring.
                colorTable.PropertyValueChanged -= new EventHandler(OnColorTableChanged);
                colorTable = value;
                colorTable.PropertyValueChanged += new EventHandler(OnColorTableChanged);
                colorTableDirty = true;
                this.MarkColorsDirty();
            }
        }

        #endregion
    }
}
