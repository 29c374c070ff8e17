using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Professional.Display
{
	public partial class DisplayVectors
	{
		/// <summary>
		/// The factor every vector is drawn with
		/// </summary>
		internal virtual double VectorScale
		{
			get { return 1.0; }
		}

		/// <summary>
		/// Rebuilds the vector lines from the points and the vector values: one segment per
		/// vector, from the point along the vector, or ending at the point when PointToBase is
		/// set. A vector marked reversed is drawn the other way while ReverseMode is on.
		/// </summary>
		internal void UpdateArrows (Viewport viewer)
		{
			this.Lines.Clear ();
			for (int i = 0; i < this.Points.nObject; i++)
			{
				Vector3 point = this.Points.GetVertex (i);
				Vector3 delta = this.GetScaledVector (i) * this.VectorScale;
				if (this.ReverseMode && i < this.Reversed.Count && this.Reversed.Array[i])
				{
					delta = -delta;
				}
				Vector3 start = this.PointToBase ? point - delta : point;
				this.Lines.AddVertex (start);
				this.Lines.AddVertex (start + delta);
				int id = this.Lines.MarkObject ();
			}
			this.ArrowsUpToDate = true;
			this.ColorsUpToDate = false;
		}
	}
}
