/*
 * Holds state for a surface tied to a host control: a ChartRenderer source, theme, accent color,
 * counts, flags and two vector arrays. Initial values come from Graphics3DManifestLoader.hyd and
 * xgh calls. Only capacity and limit are exposed, read-only.
 */
using System.Drawing;
using System.Windows.Forms;

using Support;

namespace Support
{
	internal class ControlSurface
	{
		#region Fields (14) 

		private int capacity = Graphics3DManifestLoader.hyd(124033);
		public ChartRenderer Source;
		/// <summary>
		/// Each color component comes from its own hyd call when the object is created.
		/// </summary>
		public Color AccentColor = Color.FromArgb(Graphics3DManifestLoader.hyd(124037), Graphics3DManifestLoader.hyd(124041), Graphics3DManifestLoader.hyd(124045));
		private Theme theme;
		public int Columns;
		public bool IsEnabled;
		private Fenrivia.Graphics3D.Base.Vector3f currentVector;
		public Control HostControl;
		public Fenrivia.Graphics3D.Base.Vector3f DefaultTile = new Fenrivia.Graphics3D.Base.Vector3f(Graphics3DManifestLoader.xgh(124049), Graphics3DManifestLoader.xgh(124053), Graphics3DManifestLoader.xgh(124057));
		/// <summary>
		/// The array length is set once from hyd, and the elements start at their default values.
		/// </summary>
		private Fenrivia.Graphics3D.Base.Vector3f[] primaryPoints = new Fenrivia.Graphics3D.Base.Vector3f[Graphics3DManifestLoader.hyd(124061)];
		private Fenrivia.Graphics3D.Base.Vector3f[] secondaryPoints = new Fenrivia.Graphics3D.Base.Vector3f[Graphics3DManifestLoader.hyd(124065)];
		private int limit = Graphics3DManifestLoader.hyd(124069);
		public bool IsActive;
		public int Spacing;

		#endregion Fields 

		#region Properties (2) 

		/// <summary>
		/// Returns the capacity value, which is set only by its field initializer in this class.
		/// </summary>
		public int Capacity { get
		{
			return capacity;
		} }

		public int Limit { get
		{
			return limit;
		} }

		#endregion Properties 
	}
}
