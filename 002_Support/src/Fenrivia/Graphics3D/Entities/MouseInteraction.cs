using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Mouse state of an interactive entity: whether it takes part, the current drag mode, the
	/// press, last and current mouse locations and the depth of the press.
	/// </summary>
	public class MouseInteraction
	{
		internal bool enableInteraction;
		internal InteractionMode mode;
		internal Point mouseStartLocation;
		internal Point mouseLastLocation;
		internal Point mouseCurrentLocation;
		internal double depthZ;
		internal string name;

		public MouseInteraction()
		{
			enableInteraction = false;
			mode = InteractionMode.None;
			mouseStartLocation = new Point(0, 0);
			mouseLastLocation = new Point(0, 0);
			mouseCurrentLocation = new Point(0, 0);
			depthZ = 0.0;
			name = "";
		}

		/// <summary>
		/// Cursor shown for a drag mode: a four-way arrow to move, and the matching two-way arrow
		/// for an edge or corner.
		/// </summary>
		public Cursor GetCursorFromMode(InteractionMode mode)
		{
			switch (mode)
			{
				case InteractionMode.Move:
					return Cursors.SizeAll;
				case InteractionMode.MoveLeft:
				case InteractionMode.MoveRight:
				case InteractionMode.LeftCenter:
				case InteractionMode.RightCenter:
					return Cursors.SizeWE;
				case InteractionMode.MoveTop:
				case InteractionMode.MoveBottom:
				case InteractionMode.TopCenter:
				case InteractionMode.CenterBottom:
					return Cursors.SizeNS;
				case InteractionMode.MoveTopLeft:
				case InteractionMode.MoveBottomRight:
				case InteractionMode.TopLeft:
				case InteractionMode.BottomRight:
					return Cursors.SizeNWSE;
				case InteractionMode.MoveTopRight:
				case InteractionMode.MoveBottomLeft:
				case InteractionMode.TopRight:
				case InteractionMode.BottomLeft:
					return Cursors.SizeNESW;
				default:
					return Cursors.Default;
			}
		}

		public bool EnableInteraction
		{
			get { return enableInteraction; }
			set { enableInteraction = value; }
		}

		public InteractionMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}

		public Point MouseStartLocation
		{
			get { return mouseStartLocation; }
			set { mouseStartLocation = value; }
		}

		public Point MouseLastLocation
		{
			get { return mouseLastLocation; }
			set { mouseLastLocation = value; }
		}

		public Point MouseCurrentLocation
		{
			get { return mouseCurrentLocation; }
			set { mouseCurrentLocation = value; }
		}

		/// <summary>
		/// Depth of the point where the mouse was pressed.
		/// </summary>
		public double DepthZ
		{
			get { return depthZ; }
			set { depthZ = value; }
		}

		/// <summary>
		/// Name of the interaction, as the entity sets it.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
	}
}
