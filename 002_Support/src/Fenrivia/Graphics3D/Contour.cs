using System;
using System.Collections.Generic;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.IO;
using Graphics3D.OpenGL;
using System.ComponentModel;
using Fenrivia.Graphics3D.Entities;
using System.Drawing;
using System.Globalization;
using Fenrivia.Graphics3D.Interfaces;
using Support;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// This class represents the attributes to control the contour, and methods to draw the contour in a viewport.
	/// </summary>
	public class Contour : Object, IRenderable, IDisposable
	{
		/// <summary>
		/// Format version constant for this class's saved data.
		/// </summary>
		internal const uint FormatVersion = 1;

		/// <summary>
		/// Version of the saved contour block. From 221 on the block holds the value format string.
		/// </summary>
		internal const uint VersionCode = 221;

		/// <summary>
		/// Raw OpenGL enum values passed straight to GlApi.
		/// </summary>
		private const int GlLighting = 0x0B50;
		private const int GlTexture1D = 0x0DE0;
		private const int GlBlend = 0x0BE2;
		private const int GlFrontAndBack = 0x0408;
		private const int GlFill = 0x1B02;
		private const int GlQuads = 0x0007;
		private const int TextOffset = 3;

		internal ContourColorRampType RampType;
		internal int RampIndex;
		internal List<ColorRamp> m_ColorRamps;
		internal double MinimumValue;
		internal double MaximumValue;
		internal double IntervalSize;
		internal bool MaximumAutoFlag;
		internal bool MinimumAutoFlag;
		internal bool IntervalsAutoFlag;
		internal bool AboveAutoFlag;
		internal bool BelowAutoFlag;
		internal bool ReversedFlag;
		internal Color AboveColorValue;
		internal Color BelowColorValue;
		internal double RangeStart;
		internal int IntervalCount;
		internal double MinRange;
		internal double MaxRange;
		internal bool NeedsRefresh;
		internal bool VisibleFlag;
		internal int LabelInterval;
		internal Text2DAttribute CaptionAttribute;
		internal Text2DAttribute LabelAttribute;
		internal Text2DAttribute FooterAttribute;
		internal uint GlListHandle;
		internal DArray<RGBA> ColorArray;
		internal int TextureSize;
		internal string FormatString;

		/// <summary>
		/// Constructor
		/// </summary>
		public Contour()
		{
			m_ColorRamps = new List<ColorRamp>();
			MinimumValue = 0.0;
			MaximumValue = 1.0;
			IntervalSize = 0.1;
			AboveAutoFlag = false;
			BelowAutoFlag = false;
			AboveColorValue = Color.Red;
			BelowColorValue = Color.Blue;
			// Placeholder start value; Recalculate replaces it with the lower of Minimum and
			// Maximum.
			RangeStart = -1.0e+38;
			IntervalCount = 8;
			// UpdateRange only widens this span, so data lying inside it leaves it unchanged until
			// Clear inverts the bounds.
			MinRange = -1.0e+38;
			MaxRange = 1.0e+38;
			NeedsRefresh = false;
			VisibleFlag = false;
			LabelInterval = 5;
			CaptionAttribute = new Text2DAttribute();
			LabelAttribute = new Text2DAttribute();
			FooterAttribute = new Text2DAttribute();
			FormatString = "F1";

			m_ColorRamps.Add(new ColorRampRainbow());
			m_ColorRamps.Add(new ColorRampGray());

			ColorArray = new DArray<RGBA>();
			TextureSize = 0;
			// A texture id must exist before UpdateGeometry binds the texture and uploads to it.
			AllocateGlList();
			UpdateGeometry();
		}

		/// <summary>
		/// CountIntervals divides the value span by this. For example, a span of 4094 gives 2
		/// intervals.
		/// </summary>
		internal static double IntervalDivisor = 2047.0;
		/// <summary>
		/// Update minimum and maximum of contour range
		/// </summary>
		/// <param name="value">Value of data</param>
		public void UpdateRange(double value)
		{
			// The range only ever widens here. NeedsRefresh defers the limit and interval
			// recalculation to the next EnsureUpdated.
			MinRange = Math.Min(MinRange, value);
			MaxRange = Math.Max(MaxRange, value);
			NeedsRefresh = true;
		}

		internal void AllocateGlList()
		{
			GlListHandle = GLRender.GenerateTextureIds(1);
		}

		internal void FreeGlList()
		{
			// A handle of zero means no texture is held, so there is nothing to delete.
			if (GlListHandle > 0)
			{
				GLRender.DeleteTexture(GlListHandle);
			}
			GlListHandle = 0;
		}

		#region Color Ramp
		/// <summary>
		/// Represents color ramp that is used for contouring. 
		/// <para>
		/// This value must be one of the <see cref="ContourColorRampType"/>
		/// becaue this is used to get color ramp by <b>GetRamp</b> function.
		/// </para>
		/// </summary>
		[Browsable(true)]
		[Description("Represents color ramp that is used for contouring ")]
		public ContourColorRampType ColorRampType
		{
			get { return RampType; }
			set
			{
				if (RampType == value)
				{
					return;
				}
				RampType = value;
				// The enum value is used directly as a list position. This relies on the built-in
				// ramps being registered in enum order, as the constructor does.
				RampIndex = (int)RampType;
				UpdateGeometry();
				OnPropertyValueChanged(this, null);
			}
		}
		#endregion

		#region GetColor
		/// <summary>
		/// Gets the corresponding color to the contour value
		/// </summary>
		/// <param name="f">Contour value</param>
		/// <returns>Color</returns>
		public Color GetColor(double f)
		{
			int i = ValueToIndex(f);
			return ColorForIndex(i);
		}
		#endregion

		#region SetColorRamp
		/// <summary>
		/// Sets color ramp index
		/// </summary>
		/// <param name="i">Color ramp index</param>
		public void SetColorRamp(int i)
		{
			if (RampIndex == i)
			{
				return;
			}
			// Out-of-range requests are clamped to the first or last registered ramp.
			if (i < 0)
			{
				i = 0;
			}
			if (i >= m_ColorRamps.Count)
			{
				i = m_ColorRamps.Count - 1;
			}
			RampIndex = i;
			// Positions past the built-in types belong to ramps added through RegisterColorRamp,
			// and are reported as Customized.
			if (i < (int)ContourColorRampType.Last)
			{
				RampType = (ContourColorRampType)i;
			}
			else
			{
				RampType = ContourColorRampType.Customized;
			}
			UpdateGeometry();
			OnPropertyValueChanged(this, null);
		}
		#endregion

		#region RegisterColorRamp
		/// <summary>
		/// Registers color ramp to controur
		/// </summary>
		/// <param name="ramp">Color ramp</param>
		public void RegisterColorRamp(ColorRamp ramp)
		{
			// Ramps are appended without any duplicate check. A ramp's index is simply its
			// position in the list.
			m_ColorRamps.Add(ramp);
		}
		#endregion

		/// <summary>
		/// Gets the color ramp corresponding to color ramp type
		/// </summary>
		/// <returns>
		/// <see cref="ColorRamp"/>
		/// </returns>
		public ColorRamp GetRamp()
		{
			return m_ColorRamps[RampIndex];
		}

		#region Copy
		/// <summary>
		/// Copies members from source to this. This does not alloc the memories and does manipulate the member of pointer type directly
		/// </summary>
		/// <param name="source">An instance of this class to be copied</param>
		public override void Copy(IObject source)
		{
			base.Copy(source);

			// Throws InvalidCastException if the source is not a Contour.
			Contour data = (Contour)source;

			AboveColorValue = data.AboveColorValue;
			RangeStart = data.RangeStart;
			BelowColorValue = data.BelowColorValue;
			BelowAutoFlag = data.BelowAutoFlag;
			AboveAutoFlag = data.AboveAutoFlag;
			IntervalsAutoFlag = data.IntervalsAutoFlag;
			IntervalSize = data.IntervalSize;
			IntervalCount = data.IntervalCount;
			MaximumValue = data.MaximumValue;
			MinimumValue = data.MinimumValue;
			MaxRange = data.MaxRange;
			MinRange = data.MinRange;
			RampIndex = data.RampIndex;
			ReversedFlag = data.ReversedFlag;
			RampType = data.RampType;
			MaximumAutoFlag = data.MaximumAutoFlag;
			MinimumAutoFlag = data.MinimumAutoFlag;

			// Cloned ramps replace the ramps already in this list, so RampIndex points at the same
			// ramp as in the source.
			m_ColorRamps.Clear();
			for (int i = 0; i < data.m_ColorRamps.Count; ++i)
			{
				ColorRamp ramp = data.m_ColorRamps[i];
				RegisterColorRamp((ColorRamp)ramp.Clone());
			}
			VisibleFlag = data.VisibleFlag;

			CaptionAttribute.Copy(data.CaptionAttribute);
			LabelAttribute.Copy(data.LabelAttribute);
			FooterAttribute.Copy(data.FooterAttribute);
		}
		#endregion

		#region Save
		/// <summary>
		/// Save member variables to file stream
		/// </summary>
		/// <param name="bw">The binary writer to a file</param>
		public override void Save(System.IO.BinaryWriter bw)
		{
			base.Save(bw);
			// The field order here must match Restore exactly. SaveBlock and SaveFooter frame the
			// record.
			SaveBlock block = new SaveBlock(bw, VersionCode, "Contour");
			GBinaryWriter.Write(AboveColorValue, bw);
			bw.Write(RangeStart);
			GBinaryWriter.Write(BelowColorValue, bw);
			bw.Write(BelowAutoFlag);
			bw.Write(AboveAutoFlag);
			bw.Write(IntervalsAutoFlag);
			bw.Write(IntervalSize);
			bw.Write(IntervalCount);
			bw.Write(MaximumValue);
			bw.Write(MinimumValue);
			bw.Write(MaxRange);
			bw.Write(MinRange);
			bw.Write(RampIndex);
			bw.Write(ReversedFlag);
			bw.Write((int)RampType);
			bw.Write(MaximumAutoFlag);
			bw.Write(MinimumAutoFlag);

			// The count is written first so that Restore knows how many ramps follow.
			bw.Write(m_ColorRamps.Count);
			for (int i = 0; i < m_ColorRamps.Count; ++i)
			{
				ColorRamp ramp = m_ColorRamps[i];
				ramp.Save(bw);
			}

			bw.Write(VisibleFlag);
			CaptionAttribute.Save(bw);
			LabelAttribute.Save(bw);
			FooterAttribute.Save(bw);
			// The format string is written last. Restore reads it only when the stored version is
			// 221 or later.
			bw.Write(FormatString);
			block.SaveFooter(bw);
		}
		#endregion

		#region Restore
		/// <summary>
		/// Restore member variables from file stream.
		/// </summary>
		/// <param name="br">The binary reader to a file</param>
		public override void Restore(System.IO.BinaryReader br)
		{
			base.Restore(br);
			RestoreBlock block = new RestoreBlock(br, VersionCode, "Contour");
			AboveColorValue = GBinaryReader.ReadColor(br);
			RangeStart = br.ReadDouble();
			BelowColorValue = GBinaryReader.ReadColor(br);
			BelowAutoFlag = br.ReadBoolean();
			AboveAutoFlag = br.ReadBoolean();
			IntervalsAutoFlag = br.ReadBoolean();
			IntervalSize = br.ReadDouble();
			IntervalCount = br.ReadInt32();
			MaximumValue = br.ReadDouble();
			MinimumValue = br.ReadDouble();
			MaxRange = br.ReadDouble();
			MinRange = br.ReadDouble();
			RampIndex = br.ReadInt32();
			ReversedFlag = br.ReadBoolean();
			RampType = (ContourColorRampType)br.ReadInt32();
			MaximumAutoFlag = br.ReadBoolean();
			MinimumAutoFlag = br.ReadBoolean();

			// Save writes every ramp, the constructor's defaults included, so the restored ramps
			// replace the registered ones and RampIndex keeps pointing at the saved ramp.
			m_ColorRamps.Clear();
			int colorCount = br.ReadInt32();
			for (int i = 0; i < colorCount; ++i)
			{
				ColorRamp ramp = new ColorRamp();
				ramp.Restore(br);
				RegisterColorRamp(ramp);
			}

			VisibleFlag = br.ReadBoolean();
			CaptionAttribute.Restore(br);
			LabelAttribute.Restore(br);
			FooterAttribute.Restore(br);

			// Older data has no format string, so the current value is kept.
			if (block.RestoredVersion >= 221)
			{
				FormatString = br.ReadString();
			}
			// Rebuilds the colour texture from the restored settings before the block footer is
			// checked.
			UpdateGeometry();
			block.RestoreFooter(br);
		}
		#endregion

		#region Clear
		/// <summary>
		/// Clear contour
		/// </summary>
		public override void Clear()
		{
			// The bounds are set inverted, so the first UpdateRange sets both to that value. For
			// example, after Clear, UpdateRange(5) gives a range of 5 to 5.
			MinRange = 1.0e+38;
			MaxRange = -1.0e+38;
			NeedsRefresh = false;
		}
		#endregion

		#region GetRangeBounds
		internal Vector2 GetRangeBounds()
		{
			EnsureUpdated();
			// The upper bound is start + size × count. For example, start 0, size 0.1 and 8
			// intervals give (0, 0.8).
			return new Vector2(RangeStart, RangeStart + (IntervalSize * IntervalCount));
		}
		#endregion

		#region ValueToIndex
		internal int ValueToIndex(double a)
		{
			EnsureUpdated();
			// Values below Minimum map to 0 and values above Maximum map to the interval count.
			// In-range results are clamped to 1..count. For example, with start 0 and size 0.1, a
			// value of 0.35 floors to 3.
			if (a < this.Minimum)
			{
				return 0;
			}
			if (a > this.Maximum)
			{
				return GetIntervals();
			}
			if (IntervalSize > 0)
			{
				int id = (int)Math.Floor((a - RangeStart) / IntervalSize);
				id = Math.Max(1, id);
				id = Math.Min(GetIntervals(), id);
				return id;
			}
			else
			{
				return 0;
			}
		}
		#endregion

		#region CalculateNiceStep
		internal double CalculateNiceStep(double maxValue, double minValue, int count, bool enlargement)
		{
			// Picks a step of 1, 2, 5 or 10 times a power of ten. A zero range returns 1. For
			// example, a range of 37 over 5 steps gives an interval of 7.4 and a decade of 1: with
			// enlargement the step is 5, without it the step is 2.
			if (count < 1) count = 1;
			double range = Math.Abs(maxValue - minValue);
			double interval = range / count;
			if (interval == 0)
			{
				return 1.0;
			}
			// This is the largest power of ten that does not exceed the interval, so normalTo1
			// lies in [1, 10).
			double decorder = Math.Pow(10, Math.Floor(Math.Log10(interval)));
			double normalTo1 = interval / decorder;

			if (normalTo1 >= 9.5)
			{
				return 10.0 * decorder;
			}
			else if (normalTo1 >= 4.75)
			{
				if (enlargement)
				{
					return 5.0 * decorder;
				}
			}

			if (normalTo1 >= 1.9)
			{
				return 2.0 * decorder;
			}

			return decorder;
		}
		#endregion

		#region CalculateStep
		internal double CalculateStep(double maxValue, double minValue, int count)
		{
			// Without enlargement the 5× step is never chosen, so normalised values from 4.75 up
			// to 9.5 take the 2× step.
			return CalculateNiceStep(maxValue, minValue, count, false);
		}
		#endregion

		#region ColorForIndex
		internal Color ColorForIndex(int index)
		{
			EnsureUpdated();
			// Reversal mirrors the index as count - index - 1. With 8 intervals, index 0 becomes
			// 7.
			if (ReversedFlag)
			{
				index = GetIntervals() - (index) - 1;
			}
			// With no ramp, any non-negative index gets the above colour.
			if (GetRamp() == null)
			{
				if (index >= 0)
				{
					return AboveColor;
				}
				else
				{
					return BelowColor;
				}
			}

			float v;
			if (index < 0)
			{
				Color c = BelowColor;
				// An empty colour falls back to the matching end of the ramp.
				if (c.IsEmpty)
				{
					return GetRamp().GetColor(0.0f);
				}
				else
				{
					return BelowColor;
				}
			}
			else if (index >= GetIntervals())
			{
				if (AboveColor.IsEmpty)
				{
					return GetRamp().GetColor(1.0f);
				}
				else
				{
					return AboveColor;
				}
			}
			else
			{
				// Maps index 0..count-1 onto 0..1. With 8 intervals, index 7 gives 1.0.
				v = index / (float)(GetIntervals() - 1);
				return GetRamp().GetColor(v);
			}
		}
		#endregion

		#region GetIntervals
		internal int GetIntervals()
		{
			return Intervals;
		}
		#endregion

		#region EnsureUpdated
		internal void EnsureUpdated()
		{
			if (!NeedsRefresh)
			{
				return;
			}
			Recalculate();
		}
		#endregion

		#region Recalculate
		internal void Recalculate()
		{
			// The flag is cleared first. Assigning through the Minimum and Maximum properties
			// below also raises their change events.
			NeedsRefresh = false;

			if (MinimumAuto)
			{
				Minimum = MinRange;
			}
			if (MaximumAuto)
			{
				Maximum = MaxRange;
			}
			if (IntervalsAutoFlag)
			{
				IntervalCount = CountIntervals(IntervalDivisor);
				// The automatic interval count is capped at 255.
				if (IntervalCount > 255)
				{
					IntervalCount = 255;
				}
			}

			IntervalSize = IntervalWidth(IntervalCount);
			// Taking the lower of the two lets a Minimum above Maximum still give a valid start.
			RangeStart = Math.Min(Minimum, Maximum);
		}

		internal int CountIntervals(double maxRange)
		{
			double max = Math.Max(Minimum, Maximum);
			double min = Math.Min(Minimum, Maximum);

			// Truncating division: a span smaller than the divisor gives 0 intervals.
			int noInterval = (int)((max - min) / maxRange);

			return noInterval;
		}

		internal double IntervalWidth(int intervalCount)
		{
			double max = Math.Max(Minimum, Maximum);
			double min = Math.Min(Minimum, Maximum);
			// For example, limits 0 and 1 with 8 intervals give a width of 0.125.
			double interval = (max - min) / intervalCount;

			return interval;
		}
		#endregion

		#region ComputeStep
		internal double ComputeStep(int count)
		{
			// A limit of exactly zero at either end yields a step of 0.
			if (Maximum == 0 || Minimum == 0)
			{
				return 0.0;
			}
			return CalculateStep(Maximum, Minimum, count);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the <see cref="IObject"/> is reclaimed by garbage collection.
		/// </summary>
		public virtual void Dispose()
		{
			FreeGlList();
			CaptionAttribute.Dispose();
			LabelAttribute.Dispose();
			FooterAttribute.Dispose();
		}
		#endregion

		internal void BuildColorTable()
		{
			int noOfColor = GetIntervals();
			// The texture width is a power of two: 2^(ceil(log2(n+1)) + 1). For example, 8
			// intervals give ceil(log2 9) = 4, plus 1 gives 5, so the width is 32.
			int glPowerToColorCount = (int)(Math.Ceiling(Math.Log(noOfColor + 1) / Math.Log(2.0)) + 1);
			TextureSize = 1;
			for (int ii = 0; ii < glPowerToColorCount; ii += 1)
			{
				TextureSize *= 2;
			}
			//When using glTexImage1D, the width of the texture image must be a power of two

			ColorArray.Clear();

			for (int i = 0; i < TextureSize; i += 1)
			{
				// The index is offset by one, so the first entry (i = 0) takes the below-range
				// colour.
				Color rgb = ColorForIndex((i - 1));
				ColorArray.Add(new RGBA(rgb, 255));
			}
		}

		internal void UpdateGeometry()
		{
			// The handle may have been released by FreeGlList, so it is re-created before binding.
			if (GlListHandle == 0)
			{
				AllocateGlList();
			}
			BuildColorTable();

			GLRender.BindTexture(1, GlListHandle);
			// An unpack alignment of 1 lets the tightly packed RGBA bytes upload without any row
			// padding.
			GLRender.SetPixelStore(GLRender.PixelStoreParameter.UnpackAlignment, 1);
			GLRender.SetTextureParameter(1, GLRender.TextureParameterName.TextureWrapS, GLRender.TextureParameterValue.ClampToEdge);
			GLRender.SetTextureParameter(1, GLRender.TextureParameterName.TextureMagFilter, GLRender.TextureParameterValue.Linear);
			GLRender.SetTextureParameter(1, GLRender.TextureParameterName.TextureMinFilter, GLRender.TextureParameterValue.Linear);
			GLRender.SetTextureEnvMode(GLRender.TextureEnvironmentValue.Modulate);
			GLRender.UploadTexture1D(0, GLRender.TextureInternalFormat.Rgba8, TextureSize, false, GLRender.PixelFormat.Rgba, GLRender.ScalarType.UnsignedByte, ColorArray.Array);
		}

		/// <summary>
		/// Check the sanity of attributes
		/// </summary>
		/// <returns>The value that inidicates the sainity</returns>
		public override bool Validate()
		{
			UpdateGeometry();
			return true;
		}

		#region Render
		/// <summary>
		/// Renders the contour at the given viewport.
		/// </summary>
		/// <param name="viewer">Viewport to be rendered</param>
		/// <param name="legend">Legend which contains this contour </param>
		/// <param name="indent">Indentation from left-hand in the unit of legend </param>
		public virtual void Render(Viewport viewer, Legend legend, int indent)
		{
			if (!VisibleFlag)
			{
				return;
			}

			// Paired with PopAttributesAndMatrix at the end. The visibility check returns before
			// the push, so every push has its pop.
			GLRender.PushAttributesAndMatrix();

			EnsureUpdated();

			if (indent < 0)
			{
				indent = 0;
			}
			GlApi.Disable(GlLighting);

			float offsetZ = (float)legend.LegendOffsetZ;
			// Contour values at the interval boundaries
			float[] ids = new float[Intervals + 1];
			// Label values are spaced evenly from Minimum. For example, 0..1 over 8 intervals
			// steps by 0.125.
			float intervalLegend = (float)((Maximum - Minimum) / Intervals);
			for (int i = 0; i < Intervals + 1; i += 1)
			{
				ids[i] = (float)Minimum + (float)(intervalLegend * i);
			}

			// Initialize the color bar
			GlApi.PolygonMode(GlFrontAndBack, GlFill);
			GlApi.Disable(GlTexture1D);
			GlApi.PolygonMode(GlFrontAndBack, GlFill);
			GlApi.Disable(GlBlend);
			// The division is integer division before Ceiling. For example, 8 intervals with a
			// label interval of 5 give 1 + 1 = 2 subdivisions. The value is at least 2.
			int subDivs = (int)((float)Math.Ceiling((double)(Intervals / LabelInterval)) + 1.0f);
			subDivs = Math.Max(2, subDivs);

			if (CaptionAttribute.Visible)
			{
				legend.SetAttribute(CaptionAttribute);
				TextMeasure dimension = legend.Write(viewer, CaptionAttribute.Text, indent);
				legend.Indent(legend.Spacing);
			}
			// Scale factor that converts legend indent units into x coordinates.
			float usr015 = legend.VPToUnitSpaceX();
			float startUY = legend.CurrentY;

			legend.SetAttribute(LabelAttribute);
			string textContour = ids[0].ToString(ValueFormat);
			float minIndent = indent;
			TextMeasure textDim = legend.Write(viewer, textContour, TextOffset + indent);
			float bottomY = legend.CurrentY;
			// Colour swatch edges sit at the vertical midpoints of the label lines.
			float offsetY = (startUY + bottomY) / 2;
			// The first swatch, above the first label's midpoint, uses index -1, the below-range
			// colour.
			Color currentColor = ColorForIndex(-1);

			GlApi.Color3ub(currentColor.R, currentColor.G, currentColor.B);
			GlApi.Begin(GlQuads);
			GlApi.Vertex3f(usr015 * minIndent, startUY, offsetZ);
			GlApi.Vertex3f(usr015 * (minIndent + 2.0f), startUY, offsetZ);
			GlApi.Vertex3f(usr015 * (minIndent + 2.0f), offsetY, offsetZ);
			GlApi.Vertex3f(usr015 * minIndent, offsetY, offsetZ);
			GlApi.End();

			float topY = offsetY;

			// A label is placed every subDivs intervals. Between the previous and current label
			// midpoints, subDivs bands are drawn, using colour indices i - subDivs + j.
			for (int i = subDivs; i <= Intervals; i += subDivs)
			{
				textContour = ids[i].ToString(ValueFormat);
				startUY = legend.CurrentY;
				textDim = legend.Write(viewer, textContour, indent + TextOffset);
				bottomY = legend.CurrentY;
				offsetY = (startUY + bottomY) / 2;
				float divInterval = (topY - offsetY) / subDivs;

				for (int j = 0; j < subDivs; ++j)
				{

					float upY = topY - (j + 0) * divInterval;
					float loY = topY - (j + 1) * divInterval;
					int ci = (i - subDivs) + j;
					currentColor = ColorForIndex(ci);

					GlApi.Color3ub(currentColor.R, currentColor.G, currentColor.B);
					GlApi.Begin(GlQuads);
					GlApi.Vertex3f(usr015 * minIndent, upY, offsetZ);
					GlApi.Vertex3f(usr015 * (minIndent + 2.0f), upY, offsetZ);
					GlApi.Vertex3f(usr015 * (minIndent + 2.0f), loY, offsetZ);
					GlApi.Vertex3f(usr015 * minIndent, loY, offsetZ);
					GlApi.End();
				}
				topY = offsetY;
			}

			// Handles the intervals left over when the count is not a multiple of subDivs. For
			// example, 9 intervals with subDivs 2 leave 1 band up to the final label.
			if (Intervals % subDivs != 0)
			{
				subDivs = Intervals % subDivs;

				textContour = ids[Intervals].ToString(ValueFormat);
				startUY = legend.CurrentY;
				textDim = legend.Write(viewer, textContour, indent + TextOffset);
				bottomY = legend.CurrentY;
				offsetY = (startUY + bottomY) / 2;
				float divInterval = ((float)(topY - offsetY) / subDivs);

				for (int j = 0; j < subDivs; ++j)
				{

					float upY = topY - (j + 0) * divInterval;
					float loY = topY - (j + 1) * divInterval;
					int ci = (Intervals - subDivs) + j;
					currentColor = ColorForIndex(ci);
					GlApi.Color3ub(currentColor.R, currentColor.G, currentColor.B);
					GlApi.Begin(GlQuads);
					GlApi.Vertex3f(usr015 * minIndent, upY, offsetZ);
					GlApi.Vertex3f(usr015 * (minIndent + 2.0f), upY, offsetZ);
					GlApi.Vertex3f(usr015 * (minIndent + 2.0f), loY, offsetZ);
					GlApi.Vertex3f(usr015 * minIndent, loY, offsetZ);
					GlApi.End();
				}
				topY = offsetY;

			}
			// The closing swatch runs down to the bottom of the last label and uses index
			// Intervals, the above-range colour.
			int fillId = Intervals;

			currentColor = ColorForIndex(fillId);
			GlApi.Color3ub(currentColor.R, currentColor.G, currentColor.B);
			GlApi.Begin(GlQuads);
			GlApi.Vertex3f(usr015 * minIndent, topY, offsetZ);
			GlApi.Vertex3f(usr015 * (minIndent + 2.0f), topY, offsetZ);
			GlApi.Vertex3f(usr015 * (minIndent + 2.0f), bottomY, offsetZ);
			GlApi.Vertex3f(usr015 * minIndent, bottomY, offsetZ);
			GlApi.End();

			if (FooterAttribute.Visible)
			{
				legend.Indent(legend.Spacing);
				legend.SetAttribute(FooterAttribute);
				TextMeasure dimension = legend.Write(viewer, FooterAttribute.Text, indent);
			}
			GLRender.PopAttributesAndMatrix();
		}
		#endregion

		#region ValueToString
		/// <summary>
		/// Converts the float to the string inlcuding the value with the given number of digits
		/// </summary>
		/// <param name="value">Value</param>
		/// <param name="format">Value format initial ("F","N", ...)</param>
		/// <param name="digit">The number of digits</param>
		/// <returns>The string including the value with the given number of digits</returns>
		public string ValueToString(float value, string format, uint digit)
		{
			// The digit count is appended to the format letter; for example, "F" and 2 give "F2".
			// The value is then formatted with the current culture.
			format += digit.ToString(CultureInfo.InvariantCulture);
			return value.ToString(format);
		}

		/// <summary>
		/// Converts the double to the string inlcuding the value with the given number of digits
		/// </summary>
		/// <param name="value">Value</param>
		/// <param name="format">Value format initial ("F","N", ...)</param>
		/// <param name="digit">The number of digits</param>
		/// <returns>The string including the value with the given number of digits</returns>
		public string ValueToString(double value, string format, uint digit)
		{
			format += digit.ToString(CultureInfo.InvariantCulture);
			return value.ToString(format);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Represents the minimum value against which the contour is made.
		/// </summary>
		/// <value>
		///  A minimum value that should have the same internal representation
		///  as of a vertex value
		/// </value>
		[Description("Minimum value of contour"), Browsable(true)]
		public double Minimum
		{
			get { return MinimumValue; }
			set
			{
				if (MinimumValue == value)
				{
					return;
				}
				MinimumValue = value;
				OnPropertyValueChanged(this, new EventArgs());
				// In auto mode the value is overwritten at the next Recalculate, so the texture is
				// not rebuilt here.
				if (!MinimumAuto)
				{
					NeedsRefresh = true;
					UpdateGeometry();
				}
			}
		}

		/// <summary>
		/// Represents the maximum value against which the contour is made.
		/// </summary>
		/// <value>
		///  A maximum value that should have the same internal representation
		///  as of a vertex value
		/// </value>
		[Description("Maximum value of contour"), Browsable(true)]
		public double Maximum
		{
			get { return MaximumValue; }
			set
			{
				if (MaximumValue == value)
				{
					return;
				}
				MaximumValue = value;
				OnPropertyValueChanged(this, new EventArgs());

				if (!MaximumAuto)
				{
					NeedsRefresh = true;
					UpdateGeometry();
				}
			}
		}

		/// <summary>
		/// Maximum value of contour range. Get only.
		/// </summary>
		[Description("Maximum value of contour range"), Browsable(false)]
		public double MaxValue
		{
			get { return MaxRange; }
		}

		/// <summary>
		/// Minimum value of contour range. Get only.
		/// </summary>
		[Description("Minimum value of contour range"), Browsable(false)]
		public double MinValue
		{
			get { return MinRange; }
		}

		/// <summary>
		/// Indicates whether maximum value is set auotomatically or not
		/// </summary>
		[Description("Indicates whether maximum value is set auotomatically or not"), Browsable(true)]
		public bool MaximumAuto
		{
			get { return MaximumAutoFlag; }
			set
			{
				if (MaximumAutoFlag == value)
				{
					return;
				}
				MaximumAutoFlag = value;
				NeedsRefresh = true;
				UpdateGeometry();
				OnPropertyValueChanged(this, null);
			}
		}

		/// <summary>
		/// Indicates whether minimum value is set auotomatically or not
		/// </summary>
		[Description("Indicates whether maximum value is set auotomatically or not"), Browsable(true)]
		public bool MinimumAuto
		{
			get { return MinimumAutoFlag; }
			set
			{
				if (MinimumAutoFlag == value)
				{
					return;
				}
				MinimumAutoFlag = value;
				NeedsRefresh = true;
				UpdateGeometry();
				OnPropertyValueChanged(this, null);
			}
		}

		/// <summary>
		/// Indicates whether the number of interval is set auotomatically or not
		/// </summary>
		[Browsable(true), Description("Indicates whether the number of interval is set auotomatically or not")]
		internal bool IntervalsAuto
		{
			get { return IntervalsAutoFlag; }
			set
			{
				if (IntervalsAutoFlag == value)
				{
					return;
				}
				IntervalsAutoFlag = value;
				NeedsRefresh = true;
				UpdateGeometry();
				OnPropertyValueChanged(this, null);
			}

		}

		/// <summary>
		/// Indicates whether the color below minimum contour value is set auotomatically or not
		/// </summary>
		[Description("Indicates whether the color below minimum contour value is set auotomatically or not"), Browsable(true)]
		public bool BelowAuto
		{
			get { return BelowAutoFlag; }
			set
			{
				if (BelowAutoFlag == value)
				{
					return;
				}
				BelowAutoFlag = value;
				// Turning auto off fixes the current low end of the ramp as the below colour, so
				// the displayed colour does not jump.
				if (!BelowAutoFlag)
				{
					BelowColorValue = GetRamp().GetColor(0.0f);
				}
				UpdateGeometry();
				OnPropertyValueChanged(this, null);
			}
		}

		/// <summary>
		/// Indicates whether the color above maximum contour value is set auotomatically or not
		/// </summary>
		[Description("Indicates whether the color above maximum contour value is set auotomatically or not"), Browsable(true)]
		public bool AboveAuto
		{
			get { return AboveAutoFlag; }
			set
			{
				if (AboveAutoFlag == value)
				{
					return;
				}
				AboveAutoFlag = value;
				// Turning auto off fixes the current high end of the ramp as the above colour.
				if (!AboveAutoFlag)
				{
					AboveColorValue = GetRamp().GetColor(1.0f);
				}
				UpdateGeometry();
				OnPropertyValueChanged(this, null);
			}

		}

		/// <summary>
		/// Indicates whether or not to reverse the contour value
		/// </summary>
		[Browsable(true), Description("Indicates whether or not to reverse the contour value")]
		public bool Reversed
		{
			get
			{
				return ReversedFlag;
			}
			set
			{
				if (ReversedFlag == value)
				{
					return;
				}
				ReversedFlag = value;
				UpdateGeometry();
				OnPropertyValueChanged(this, null);
			}
		}



		/// <summary>
		/// The number of intervals
		/// </summary>
		[Browsable(true), Description("The number of intervals")]
		public int Intervals
		{
			get { return IntervalCount; }
			set
			{
				if (IntervalCount == value)
				{
					return;
				}
				// At least 2 intervals are kept. When IntervalsAuto is on, the value is stored
				// without a refresh or an event, and Recalculate later overwrites it.
				if (value < 2)
				{
					value = 2;
				}
				IntervalCount = value;
				if (!IntervalsAutoFlag)
				{
					IntervalSize = (Maximum - Minimum) / IntervalCount;
					NeedsRefresh = true;
					UpdateGeometry();
					OnPropertyValueChanged(this, null);
				}
			}
		}

		/// <summary>
		/// The color below minimum contour value
		/// </summary>
		[Description("The color below minimum contour value"), Browsable(true)]
		public Color BelowColor
		{
			get
			{
				// In auto mode the colour is read from the current ramp on every call, so it
				// follows ramp changes.
				if (BelowAutoFlag)
				{
					return GetRamp().GetColor(0.0f);
				}
				return BelowColorValue;
			}
			set
			{
				if (BelowColorValue == value)
				{
					return;
				}
				BelowColorValue = value;
				UpdateGeometry();
				OnPropertyValueChanged(this, null);
			}
		}

		/// <summary>
		/// The color above maximum contour value
		/// </summary>
		[Browsable(true), Description("The color above maximum contour value")]
		public Color AboveColor
		{
			get
			{
				if (AboveAutoFlag)
				{
					return GetRamp().GetColor(1.0f);
				}
				return AboveColorValue;
			}
			set
			{
				if (AboveColorValue == value)
				{
					return;
				}
				AboveColorValue = value;
				UpdateGeometry();
				OnPropertyValueChanged(this, null);
			}
		}

		/// <summary>
		/// Indicates if contour entry is visible in legend or not
		/// </summary>
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Indicates whether it is visible or not in legend ")]
		public bool Visible
		{
			get { return VisibleFlag; }
			// Changing visibility raises no change event and does not rebuild the texture.
			set { VisibleFlag = value; }
		}


		/// <summary>
		/// Caption to be placed in top right corner of the legend.
		/// </summary>
		[DescriptionAttribute("Caption"), CategoryAttribute("Text")]
		public Text2DAttribute Caption
		{
			get { return CaptionAttribute; }
			set { CaptionAttribute = value; }
		}

		/// <summary>
		/// Label used for the contour.
		/// </summary>
		[DescriptionAttribute("Label"), CategoryAttribute("Text")]
		public Text2DAttribute Label
		{
			get { return LabelAttribute; }
			set { LabelAttribute = value; }
		}

		/// <summary>
		/// Footer placed at the bottom of the legend.
		/// </summary>
		[DescriptionAttribute("Footer"), CategoryAttribute("Text")]
		public Text2DAttribute Footer
		{
			get { return FooterAttribute; }
			set { FooterAttribute = value; }
		}
		#endregion

		#region Public Properties
		internal uint GlListValue
		{
			get { return GlListHandle; }
		}
		internal int ColorCount
		{
			get { return TextureSize; }
		}
		/// <summary>
		/// The string format of contour value in legend
		/// </summary>		
		public string ValueFormat
		{
			get { return FormatString; }
			set
			{
				if (FormatString == value)
				{
					return;
				}
				FormatString = value;
				// The format only affects the label text in Render, so the texture is not rebuilt.
				OnPropertyValueChanged(this, null);
			}
		}
		#endregion
	}
}
