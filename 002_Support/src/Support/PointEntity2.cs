/*
 * Declares an empty subclass of ConstrainedItem2 with a parameterless constructor.
 */
namespace Support {
    internal class PointEntity2 : ConstrainedItem2 {
        public PointEntity2() {}
    }
}
