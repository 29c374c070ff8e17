/*
 * Adds no members to TextPair; each constructor forwards its two or three strings to base.
 */
namespace Support {
    class TextPairMarker : TextPair {
        public TextPairMarker(string first, string second) : base(first, second) { }
        public TextPairMarker(string first, string second, string third) : base(first, second, third) { }
    }
}
