using System;

namespace Support
{
    internal class FlaggedEntity : LabeledItem
    {
        public byte flagBits;
        public bool isSelectable;
        public bool isLocked;
        public LayoutInfo owner;
        protected bool readOnlyFlag;
        public bool isSealed;

        /// <summary>
        /// A new entity starts sealed and locked.
        /// </summary>
        public FlaggedEntity()
        {
            this.Pen.Color = ColorPalette.DefaultFillColor;
            this.isSealed = true;
            this.isLocked = true;
        }

        /// <summary>
        /// Only the lowest bit is read or written here; the setter keeps the other seven bits.
        /// </summary>
        public bool IsFlagged
        {
            get { return (((this.flagBits & 1) == 1) == true); }
            set { this.flagBits = (byte)((this.flagBits & 254) | Convert.ToByte(value)); }
        }

        public bool IsReadOnly
        {
            get { return this.readOnlyFlag; }
            set { this.readOnlyFlag = value; }
        }
    }
}
