using System.Drawing.Imaging;

namespace Graphics3D.OpenGL {
	public partial class GlBindings {
	}

}
