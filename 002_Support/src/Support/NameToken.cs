namespace Support
{
    /// <summary>
    /// ToString and Name3 both return the tag. The base name is always "ctypes".
    /// </summary>
    internal class NameToken : NamedItem, INamed
    {
        private readonly string tag;
        public NameToken(string tag)
            : base("ctypes")
        {
            this.tag = tag;
        }
        /// <summary>
        /// Each read builds a new instance, so two reads never return the same object.
        /// </summary>
        internal static NameToken Default
        {
            get { return new NameToken("ctypes.asm"); }
        }
        public string Name3
        {
            get { return tag; }
        }
        public override string ToString()
        {
            return tag;
        }        

        string INamed.Name
        {
            get { return Name3; }
        }
    }
}
