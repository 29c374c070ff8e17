namespace Fenrivia.Graphics3D.Professional.Display
{
	public partial class DisplayGrid3d
	{
		/// <summary>
		/// One cell of the grid. Index counts the samples summed into Values, Weight sums the
		/// weights of the weighted samples, and IsSet marks a cell whose values were filled in from
		/// its neighbours rather than from samples.
		/// </summary>
		internal partial class GridCell
		{
			/// <summary>
			/// Set when a sample lies on the cell centre; that sample's value is then kept as it
			/// is.
			/// </summary>
			internal bool OnCenter;
			internal bool CenterTaken;

			/// <summary>
			/// Starts the cell over with no samples and no weight.
			/// </summary>
			internal void Reset()
			{
				Index = 0;
				IsSet = false;
				Weight = 0f;
				OnCenter = false;
				CenterTaken = false;
			}

			/// <summary>
			/// Makes room for the given number of values, all zero.
			/// </summary>
			internal void AllocateValues(uint dim)
			{
				Values = new float[dim];
			}

			/// <summary>
			/// Adds to a value.
			/// </summary>
			internal void AddValue(int dim, float value)
			{
				Values[dim] += value;
			}

			/// <summary>
			/// Whether no sample has been counted into the cell.
			/// </summary>
			internal bool IsEmpty()
			{
				return Index == 0;
			}

			/// <summary>
			/// Marks whether the cell was filled in from its neighbours.
			/// </summary>
			internal void SetFilled(bool filled)
			{
				IsSet = filled;
			}

			/// <summary>
			/// Turns the summed value into the mean over the counted samples.
			/// </summary>
			internal void AverageValue(int dim)
			{
				if (Index > 0)
					Values[dim] /= Index;
			}

			/// <summary>
			/// Sets a value back to zero.
			/// </summary>
			internal void ClearValue(int dim)
			{
				if (Values != null)
					Values[dim] = 0f;
			}

			/// <summary>
			/// Whether the cell carries no weight yet.
			/// </summary>
			internal bool HasNoWeight()
			{
				return Weight == 0f;
			}

			/// <summary>
			/// Adds a weighted value and its weight. Once a sample on the centre has been taken,
			/// nothing more is added.
			/// </summary>
			internal void AddWeightedValue(int dim, float weightedValue, float weight)
			{
				if (OnCenter)
				{
					if (!CenterTaken)
					{
						Values[dim] = weightedValue;
						Weight = 1f;
						CenterTaken = true;
					}
					return;
				}
				Values[dim] += weightedValue;
				Weight += weight;
			}

			/// <summary>
			/// Whether the cell was filled in from its neighbours.
			/// </summary>
			internal bool IsFilled()
			{
				return IsSet;
			}

			/// <summary>
			/// Turns the weighted sum into the weighted mean; the weight is then 1.
			/// </summary>
			internal void AverageWeightedValue(int dim)
			{
				if (Weight > 0f && Weight != 1f)
				{
					Values[dim] /= Weight;
					Weight = 1f;
				}
			}

			/// <summary>
			/// Counts further samples.
			/// </summary>
			internal void AddSampleCount(int count)
			{
				Index += count;
			}

			/// <summary>
			/// The number of samples counted.
			/// </summary>
			internal int GetSampleCount()
			{
				return Index;
			}

			/// <summary>
			/// Gets a value; zero before the values exist.
			/// </summary>
			internal float GetValue(int dim)
			{
				return Values == null ? 0f : Values[dim];
			}

			/// <summary>
			/// Marks that the next sample lies on the cell centre.
			/// </summary>
			internal void MarkOnCenter()
			{
				OnCenter = true;
			}
		}
	}
}
