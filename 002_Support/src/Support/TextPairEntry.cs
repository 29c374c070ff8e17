/*
 * A TextPair subtype adding no state; both constructors pass their strings unchanged to the base.
 */
namespace Support {
    class TextPairEntry : TextPair {
        public TextPairEntry(string first, string second) : base(first, second) { }
        public TextPairEntry(string first, string second, string third) : base(first, second, third) { }
    }
}
