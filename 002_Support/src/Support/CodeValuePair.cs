namespace Support
{
    /// <summary>
    /// An immutable pair of a group code and its raw text value. The default value has code 0 and a
    /// null value.
    /// </summary>
    internal struct CodeValuePair
    {
        private readonly int code;
        private readonly string value;
        public CodeValuePair(int index, string key)
        {
            code = index;
            value = key;
        }
        public int Code
        {
            get { return code; }
        }
        public string Value
        {
            get { return value; }
        }
    }
}
