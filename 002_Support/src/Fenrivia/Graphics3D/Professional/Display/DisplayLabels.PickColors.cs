using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Professional.Display
{
	public partial class DisplayLabels
	{
		/// <summary>
		/// For a pick pass, gives label i the pick id pickIndex + i in pickColors and returns the
		/// next free id. The colours are built again only when the first id changes or labels
		/// were added. A normal pass, with pickIndex 0, is returned unchanged.
		/// </summary>
		internal uint AssignPickColors(Viewport view, uint pickIndex)
		{
			if (pickIndex == 0)
				return pickIndex;
			if (pickColors == null || pickColors.Length != nObject || sequenceId != pickIndex)
			{
				pickColors = new RGBA[nObject];
				for (int i = 0; i < nObject; i++)
					pickColors[i] = new RGBA(pickIndex + (uint)i);
				sequenceId = pickIndex;
			}
			return pickIndex + (uint)nObject;
		}
	}
}
