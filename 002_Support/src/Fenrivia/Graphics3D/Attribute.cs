using System;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Base class of the drawing attributes (point, line, polygon, text, marker). An attribute is
	/// an <see cref="Object"/> that can set its OpenGL state before its owner draws.
	/// </summary>
	public class Attribute : Object
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public Attribute()
		{
		}

		/// <summary>
		/// Sets the OpenGL state of this attribute. phase_space is the first pick id of the caller
		/// (zero in a colour pass) and is handed back for the caller to go on with; the base
		/// attribute sets nothing.
		/// </summary>
		internal virtual uint Render(Viewport viewport, byte opacity, uint phase_space, bool is_pick = false)
		{
			return phase_space;
		}

		/// <summary>
		/// Same as <see cref="Render"/>.
		/// </summary>
		internal uint Apply(Viewport viewport, byte opacity, uint phase_space, bool is_pick = false)
		{
			return Render(viewport, opacity, phase_space, is_pick);
		}

		/// <summary>
		/// Applies the attribute fully opaque in a colour pass (phase zero).
		/// </summary>
		internal uint Apply(Viewport viewport, bool is_pick)
		{
			return Render(viewport, 255, 0, is_pick);
		}

		/// <summary>
		/// Same as <see cref="Render"/>, without a pick flag.
		/// </summary>
		internal void ApplyAttributes(Viewport viewport, byte opacity, uint phase_space)
		{
			Render(viewport, opacity, phase_space, false);
		}

		/// <summary>
		/// Makes a copy of the same type holding the same settings.
		/// </summary>
		public new virtual object Clone()
		{
			return base.Clone();
		}
	}
}
