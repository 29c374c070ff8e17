using System;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// What a mouse drag on an interactive entity does: nothing, move it, or resize it from an
	/// edge or a corner.
	/// </summary>
	public enum InteractionMode
	{
		/// <summary>
		/// No interaction.
		/// </summary>
		None,
		/// <summary>
		/// A press whose mode is not chosen yet.
		/// </summary>
		Unknown,
		/// <summary>
		/// Moves the entity.
		/// </summary>
		Move,
		/// <summary>
		/// Moves the left edge.
		/// </summary>
		MoveLeft,
		/// <summary>
		/// Moves the right edge.
		/// </summary>
		MoveRight,
		/// <summary>
		/// Moves the top edge.
		/// </summary>
		MoveTop,
		/// <summary>
		/// Moves the bottom edge.
		/// </summary>
		MoveBottom,
		/// <summary>
		/// Moves the top left corner.
		/// </summary>
		MoveTopLeft,
		/// <summary>
		/// Moves the top right corner.
		/// </summary>
		MoveTopRight,
		/// <summary>
		/// Moves the bottom left corner.
		/// </summary>
		MoveBottomLeft,
		/// <summary>
		/// Moves the bottom right corner.
		/// </summary>
		MoveBottomRight,
		/// <summary>
		/// Handle at the top left corner.
		/// </summary>
		TopLeft,
		/// <summary>
		/// Handle at the middle of the top edge.
		/// </summary>
		TopCenter,
		/// <summary>
		/// Handle at the top right corner.
		/// </summary>
		TopRight,
		/// <summary>
		/// Handle at the middle of the left edge.
		/// </summary>
		LeftCenter,
		/// <summary>
		/// Handle at the middle of the right edge.
		/// </summary>
		RightCenter,
		/// <summary>
		/// Handle at the bottom left corner.
		/// </summary>
		BottomLeft,
		/// <summary>
		/// Handle at the middle of the bottom edge.
		/// </summary>
		CenterBottom,
		/// <summary>
		/// Handle at the bottom right corner.
		/// </summary>
		BottomRight
	}
}
