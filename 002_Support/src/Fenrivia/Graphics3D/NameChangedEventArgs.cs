using System;

namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Carries a name change, keeping the old and the new name as given. Either may be null.
    /// </summary>
    public class NameChangedEventArgs : EventArgs
    {
        internal string previousName;
        internal string currentName;

        public NameChangedEventArgs(string oldName, string name)
        {
            this.previousName = oldName;
            this.currentName = name;
        }

        public string NewName { get { return this.currentName; } }
        public string OldName { get { return this.previousName; } }
    }

}
