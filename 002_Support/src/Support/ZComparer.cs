using System.Collections;

namespace Support {
    internal partial class ZComparer : System.Collections.IComparer {
    }
}
