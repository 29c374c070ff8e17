/*
 * Wraps a required text string as a named item. Equality goes through HasSameText, hashing uses
 * the text's own hash, and ToString and INamed.Name both return that text, which makes Handle
 * usable as a dictionary key, as in CircleEntity2's Handles.
 */
namespace Support
{
    using System;

    internal partial class Handle : NamedItem, INamed
    {
        private readonly string text;

        public Handle(string a) : base(Graphics3DManifestLoaderAlt.hyh(25825))
        {
            // Both null and empty text are rejected, and both cases throw ArgumentNullException.
            if (string.IsNullOrEmpty(a))
            {
                throw new ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(13254));
            }
            this.text = a;
        }

        internal static Handle Default
        {
            get
            {
                // Each access builds a new instance, so callers never share one Default object.
                return new Handle(Graphics3DManifestLoaderAlt.hyh(96211));
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is Handle)
            {
                return this.HasSameText((Handle) obj);
            }
            return (Graphics3DManifestLoader.hyd(128497) != 0);
        }

        public override int GetHashCode()
        {
            // The hash depends only on text, so handles that compare equal must have the same text
            // for Dictionary lookups to find them.
            return this.text.GetHashCode();
        }

        public override string ToString()
        {
            return this.text;
        }

        string INamed.Name
        {
            get { return text; }
        }
    }
}
