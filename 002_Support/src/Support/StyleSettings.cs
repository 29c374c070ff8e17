/*
 * Adds thickness, pattern and gap fields to ArcEntity; the constructor only sets the private
 * outlined flag to false.
 */
using System.Drawing.Drawing2D;

namespace Support
{
	internal class StyleSettings : ArcEntity
	{
		public float Thickness;

		private bool outlined;

		public Fenrivia.Graphics3D.Base.Vector3f Pattern;

		public float Gap;

		#region Konstruktoren

		public StyleSettings() : base()
		{
			this.outlined = false;
		}

		#endregion

	}
}
