/*
 * A named series of doubles with a unit. It is identified by a non-empty type string, which serves
 * as its Name4, its INamed name and its ToString text. Static properties build preset series.
 */
using System.Collections.Generic;

namespace Support
{
	internal class DataSeries : NamedItem, INamed
	{
		private readonly string seriesType;

		private string unit;

		private List<double> values;

		/// <summary>
		/// A null or empty type is rejected with ArgumentNullException before any field is set. The
		/// base name comes from a fixed loader string, not from istTyp.
		/// </summary>
		public DataSeries(string istTyp) : base(Graphics3DManifestLoaderAlt.hyh(9569))
		{
			if (string.IsNullOrEmpty(istTyp))
			{
        throw new System.ArgumentNullException(Graphics3DManifestLoaderAlt.hyh(13254));
			}
			seriesType = istTyp;
			unit = string.Empty;
			values = new List<double>();
      }

		/// <summary>
		/// Each preset property builds a new instance on every read, so callers can edit Values
		/// without affecting later reads.
		/// </summary>
		public static DataSeries EmptySeries
		{
			get { return new DataSeries(Graphics3DManifestLoaderAlt.hyh(31613)); }
		}

		public static DataSeries PlaceholderSeries
		{
			get { return new DataSeries(Graphics3DManifestLoaderAlt.hyh(31628)); }
		}

		public static DataSeries LabeledSeries
		{
			get
			{
				var einstellung = new DataSeries(Graphics3DManifestLoaderAlt.hyh(31643)){Unit = Graphics3DManifestLoaderAlt.hyh(14855)};
				return einstellung;
			}
		}

		public static DataSeries ZeroFilledSeries
		{
			get
			{
				var einstellung = new DataSeries(Graphics3DManifestLoaderAlt.hyh(31664)){Unit = Graphics3DManifestLoaderAlt.hyh(31677)};
				// Adds two values of 0.5. ZeroRangeSeries adds the same pair, PairSeries adds two
				// values of 0.25 and SingleSeries adds one 0.25.
				einstellung.Values.AddRange(new double[] { 0.5, 0.5 });
				return einstellung;
			}
		}

		public static DataSeries ZeroRangeSeries
		{
			get
			{
				var einstellung = new DataSeries(Graphics3DManifestLoaderAlt.hyh(31772)){Unit = Graphics3DManifestLoaderAlt.hyh(31787)};
				einstellung.Values.AddRange(new double[] { 0.5, 0.5 });
				return einstellung;
			}
		}

		public static DataSeries PairSeries
		{
			get
			{
				var einstellung = new DataSeries(Graphics3DManifestLoaderAlt.hyh(31882)){Unit = Graphics3DManifestLoaderAlt.hyh(31895)};
				einstellung.Values.AddRange(new double[] { 0.25, 0.25 });
				return einstellung;
			}
		}

		public static DataSeries SingleSeries
		{
			get
			{
				var einstellung = new DataSeries(Graphics3DManifestLoaderAlt.hyh(13102)){Unit = Graphics3DManifestLoaderAlt.hyh(31992)};
				einstellung.Values.AddRange(new double[] { 0.25 });
				return einstellung;
			}
		}

		public string Unit
		{
			get { return unit; }
			set
			{
				unit = value;
			}
		}

		public List<double> Values
		{
			get { return values; }
			set
			{
                         // Null is refused with NullReferenceException; the list is stored by
                         // reference, not copied.
                         if (value == null) throw new System.NullReferenceException(Graphics3DManifestLoaderAlt.hyh(3853));
				values = value;
			}
		}

		public string Name4
		{
			get { return seriesType; }
		}

		public override string ToString()
		{
			return seriesType;
		}

		string INamed.Name
		{
			get { return Name4; }
		}
	}
}
