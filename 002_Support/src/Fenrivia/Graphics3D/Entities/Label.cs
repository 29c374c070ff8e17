using System;
using System.ComponentModel;
using System.Drawing;

using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// A single text label at a position in space: a <see cref="Labels"/> set that holds one label.
	/// </summary>
	public class Label : Labels
	{
		public Label()
		{
			LabelList.Add(new Labels.Label(Vector3.Zero, Color.Black, ""));
		}

		/// <summary>
		/// The label, added again if the list was emptied.
		/// </summary>
		internal Labels.Label Item
		{
			get
			{
				if (LabelList.Count == 0)
					LabelList.Add(new Labels.Label(Vector3.Zero, Color.Black, ""));
				return LabelList[0];
			}
		}

		/// <summary>
		/// Gets or sets where the label is placed
		/// </summary>
		[Description("The position of the label")]
		public Vector3 Position
		{
			get { return Item.Location; }
			set
			{
				Item.Location = value;
				TriggersUpdateViewEvent();
			}
		}

		/// <summary>
		/// Gets or sets the text of the label
		/// </summary>
		[Description("The text of the label")]
		public string Text
		{
			get { return Item.Text; }
			set
			{
				Item.Text = value;
				TriggersUpdateViewEvent();
			}
		}

		/// <summary>
		/// The saved label replaces the one this instance starts with.
		/// </summary>
		public override void Restore(System.IO.BinaryReader br)
		{
			LabelList.Clear();
			base.Restore(br);
		}
	}
}
