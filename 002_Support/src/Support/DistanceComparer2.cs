using System.Collections;

namespace Support {
    internal partial class DistanceComparer2 : System.Collections.IComparer {
    }
}
