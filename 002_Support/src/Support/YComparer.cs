using System.Collections;
using netDxf.Entities;

namespace Support {
    internal partial class YComparer : System.Collections.IComparer {
    }
}
