using System.Collections;

namespace Support {
    internal partial class AngleComparer : System.Collections.IComparer {
    }
}
