/*
 * Declares a display entity type derived from DisplayEntity2D with only an empty constructor.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PlaneSurface;

namespace Fenrivia.Graphics3D.Professional.Display
{
	public class DisplayCallouts : DisplayEntity2D
	{
		#region Constructors (1) 

		public DisplayCallouts()
		{
		} 

		#endregion Constructors 
	}
}
