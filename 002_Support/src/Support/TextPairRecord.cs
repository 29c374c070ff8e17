/*
 * Another memberless TextPair subtype whose two constructors hand their strings straight to the
 * base.
 */
namespace Support {
    class TextPairRecord : TextPair {
        public TextPairRecord(string first, string second) : base(first, second) { }
        public TextPairRecord(string first, string second, string third) : base(first, second, third) { }
    }
}
