using System;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Object counts of entities that always hold the same number of objects.
	/// </summary>
	internal enum ObjectTypes
	{
		/// <summary>
		/// A curve drawn as one polyline is one object.
		/// </summary>
		DiscreteCurve = 1
	}
}
