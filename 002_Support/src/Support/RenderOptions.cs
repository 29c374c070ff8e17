using System;

namespace Support
{
	/// <summary>
	/// Options of a render state; a clone is a separate copy of them.
	/// </summary>
	internal class RenderOptions : ICloneable
	{
		public RenderOptions()
		{
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
