using System.Collections;
using netDxf.Entities;

namespace Support {
    internal partial class IndexComparer : System.Collections.IComparer {
    }
}
