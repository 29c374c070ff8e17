using System;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Kind of renderer a viewport uses.
	/// </summary>
	public enum PickState
	{
		/// <summary>
		/// Normal rendering.
		/// </summary>
		Normal = 0,
		/// <summary>
		/// Rendering with a ground plane that takes shadows in perspective view.
		/// </summary>
		Plano = 1
	}
}
