/*
 * Draws an XY chart of line and marker series inside a 2D display entity, using immediate-mode GL
 * calls. Callers add data through AddSeries and AddPoint. DrawSelf then calls UpdateRange to
 * rebuild each series' DrawnPoints from its DataPoints, and DrawAxes to lay out the plot rectangle
 * from font metrics and draw the frame, ticks, grid, labels and titles. DrawAxes finishes by
 * setting clip planes and a translate-scale-translate matrix, so the series vertices that DrawSelf
 * submits next can stay in axis units. Transform holds the data-to-plot mapping that DrawAxes
 * writes and that ToScreen, ToWorld, DrawMarker and WindowToWorld read. Save and Restore write and
 * read the same fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Fenrivia.Graphics3D.Base;
using Graphics3D.OpenGL;
using Support;
using C = Support.Graphics3DManifestLoader;
using CS = Support.Graphics3DManifestLoaderAlt;
using Fenrivia.Graphics3D;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// Class that represents a 2D chart in 3D world
	///
	/// This implementation is based on OpenGL coordinate system and viewports
	/// </summary>
	public class DisplayChart2D : DisplayEntity2D
	{
		internal const uint DefaultFlags7 = 0u;

		/// <summary>
		/// Information concerning the axes
		/// </summary>
		internal AxisSettings XAxis;
		internal AxisSettings YAxis;

		/// <summary>
		/// Chart title, axis annotation and tick labels
		/// </summary>
		internal Text2DAttribute ChartTitleAttribute;
		internal Text2DAttribute AxisTitleAttribute;
		internal Text2DAttribute TickLabelAttribute;

		/// <summary>
		/// UpdateRange returns at once while this is true, and it sets this field again when it
		/// finishes. AddSeries, MarkClean and ResetAutoFlags also set it from C.hyd values. Copy
		/// copies it, and Save and Restore persist it.
		/// </summary>
		internal bool IsDirty;

		/// <summary>
		/// In this class it is only built, copied, saved and restored; none of the drawing code
		/// here reads it.
		/// </summary>
		internal Text2DAttribute SecondaryTextAttribute;

		/// <summary>
		/// Show legend?
		/// </summary>
		internal bool ShowLegend;

		/// <summary>
		/// Rectangle that defines the edges of the plot
		/// </summary>
		internal double PlotLeft, PlotRight, PlotBottom, PlotTop;

		/// <summary>
		/// Scale and Offset map axis values to entity-local plot coordinates: ToScreen computes
		/// Scale * p + Offset, and ToWorld reverses it. DataRange is not part of that mapping:
		/// AddPoint keeps the smallest X seen in DataRange.X and the largest X in DataRange.Y.
		/// </summary>
		internal struct PlotTransform
		{
			public Vector2 Scale;
			public Vector2 Offset;
			public Vector2 DataRange;
		}
		/// <summary>
		/// DrawAxes overwrites Scale and Offset on every draw, so between draws they describe the
		/// most recent layout.
		/// </summary>
		internal PlotTransform Transform;

		/// <summary>
		/// The frame
		/// </summary>
		internal FrameSettings Frame;

		/// <summary>
		/// Show grid lines?
		/// </summary>
		internal bool ShowGridLines;

		/// <summary>
		/// List of data
		/// </summary>
		internal List<DataXY> Series;

		/// <summary>
		/// Constructor
		/// </summary>
		public DisplayChart2D()
		{
			XAxis = new AxisSettings();
			YAxis = new AxisSettings();

			ChartTitleAttribute = new Text2DAttribute();
			AxisTitleAttribute = new Text2DAttribute();
			TickLabelAttribute = new Text2DAttribute();
			SecondaryTextAttribute = new Text2DAttribute();

			ShowLegend = C.hyd(9007) != 0;

			Frame = new FrameSettings();

			ShowGridLines = C.hyd(9011) != 0;

			Series = new List<DataXY>();

			Transform = new PlotTransform();

			// Default scale factors...
			Transform.Scale = new Vector2(C.xgi(9015), C.xgi(9023));
			Transform.Offset = new Vector2(C.xgi(9031), C.xgi(9039));
			Transform.DataRange = new Vector2(C.xgi(9047), C.xgi(9055));

			// These are starting limits only; UpdateRange replaces any limit whose Auto flag is
			// set.
			XAxis.Maximum = C.xgi(9063);
			XAxis.Minimum = C.xgi(9071);

			YAxis.Maximum = C.xgi(9079);
			YAxis.Minimum = C.xgi(9087);

			ChartTitleAttribute.Text = CS.hyh(3611);
			AxisTitleAttribute.Size = C.xgh(9095);
			TickLabelAttribute.Size = C.xgh(9099);
			ChartTitleAttribute.Size = C.xgh(9103);
		}

		/// <summary>
		/// Splits a value into a power of the base C.xgi(7739): Exponent is the floored decade and
		/// Multiplier is the base raised to it. DrawAxes divides axis limits by Multiplier, so tick
		/// labels show mantissas and the exponent moves into the axis title.
		/// </summary>
		internal struct AxisScale
		{
			public int Exponent;
			public double Multiplier;
		}

		/// <summary>
		/// An input equal to C.xgi(7719) gets fixed results instead of going through Math.Log10.
		/// Any other input uses its magnitude, so the sign is ignored. Example: x = -3400 gives
		/// Log10(3400) ≈ 3.53 and Exponent 3, and Multiplier is then the base cubed.
		/// </summary>
		internal AxisScale ComputeScale(double x)
		{
			AxisScale ep = new AxisScale();
			if (x == C.xgi(7719))
			{
				ep.Exponent = C.hyd(7727);
				ep.Multiplier = C.xgi(7731);
			}
			else
			{
				ep.Exponent = (int)Math.Floor(Math.Log10(Math.Abs(x)));
				ep.Multiplier = Math.Pow(C.xgi(7739), ep.Exponent);
			}
			return ep;
		}

		/// <summary>
		/// Every input at or below C.xgi(7747) maps to one fixed result, Log10 of C.xgi(7755),
		/// rather than being passed to Log10 directly.
		/// </summary>
		internal static double SafeLog10(double x)
		{
			if (x <= C.xgi(7747)) return Math.Log10(C.xgi(7755));
			return Math.Log10(x);
		}

		/// <summary>
		/// PlotLeft through PlotTop are relative to Extent, so the Extent's Left and Bottom are
		/// added here to give the rectangle in the entity's outer frame.
		/// </summary>
		internal Fenrivia.Graphics3D.Base.Rect GetPlotRect()
		{
			return new Fenrivia.Graphics3D.Base.Rect((float)PlotLeft + Extent.Left,
				(float)(PlotRight + Extent.Left), (float)(Extent.Bottom + PlotBottom),
				(double)(float)(PlotTop + Extent.Bottom));
		}

		/// <summary>
		/// Returns the stored axis limits as they are, without the log transform that drawing
		/// applies.
		/// </summary>
		internal Fenrivia.Graphics3D.Base.Rect GetBoundsRect()
		{
			Fenrivia.Graphics3D.Base.Rect r = new Fenrivia.Graphics3D.Base.Rect(XAxis.Minimum, XAxis.Maximum,
				YAxis.Minimum, YAxis.Maximum);
			return r;
		}

		/// <summary>
		/// Sets all four Auto flags from C.hyd values before copying the edges in. UpdateRange then
		/// overwrites only the limits whose flag ends up true.
		/// </summary>
		internal void SetBounds(Fenrivia.Graphics3D.Base.Rect r)
		{
			XAxis.AutoMinimum = C.hyd(7763) != 0;
			YAxis.AutoMinimum = C.hyd(7767) != 0;
			XAxis.AutoMaximum = C.hyd(7771) != 0;
			YAxis.AutoMaximum = C.hyd(7775) != 0;
			XAxis.Minimum = r.Left;
			YAxis.Minimum = r.Bottom;
			XAxis.Maximum = r.Right;
			YAxis.Maximum = r.Top;
		}

		/// <summary>
		/// The order of steps matters: UpdateRange must rebuild DrawnPoints before they are drawn,
		/// and DrawAxes must set the clip planes and data-space matrix before any series vertex is
		/// submitted. The returned shape_name lets the caller continue numbering after this chart.
		/// </summary>
		internal override uint DrawSelf(Viewport viewer, byte order, uint shape_name, bool flip)
		{
			shape_name = base.DrawSelf(viewer, order, shape_name, flip);

			// Setup display information
			UpdateRange(viewer);

			DrawAxes(viewer, order, shape_name, flip);

			for (int i = C.hyd(7779); i < Series.Count; i += C.hyd(7827))
			{
				// Get list ref
				DataXY xy = Series[i];

				// These points already have reversal and log scaling applied, so they are in the
				// same units as the matrix DrawAxes set up.
				List<Vector2> l = xy.DrawnPoints;

				// Lines?
				if (xy.Style == DataXY.DrawStyle.Plot || (int)xy.Style == C.hyd(7783))
				{
					// Above the C.hyd(7787) threshold, shape_name is also sent as a packed colour,
					// and it is incremented after each series, so every series gets its own value.
					if (shape_name > (uint)C.hyd(7787))
					{
						uint ind = xy.LineStyle.Apply(viewer, order, shape_name, C.hyd(7791) != 0);
						GLRender.SetColorPacked(shape_name);
					}
					else
					{
						uint ind = xy.LineStyle.Apply(viewer, order, shape_name, C.hyd(7795) != 0);
					}

					// Each series is one primitive whose z is lifted by a constant above Layer.
					GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(7799));
					foreach (Vector2 v2 in l) GLRender.SubmitVertexXYZ(v2.X, v2.Y, Layer + C.xgi(7803));
					GLRender.EndPrimitive();
				}

				// Marks?
				if ((int)xy.Style == C.hyd(7811) || (int)xy.Style == C.hyd(7815))
				{
					DrawMarkers(viewer, order, l, xy.MarkerStyle, shape_name);
				}

				if (shape_name > (uint)C.hyd(7819)) shape_name += (uint)C.hyd(7823);
			}

			return shape_name;
		}

		/// <summary>
		/// Marker size comes from the smaller side of the viewer's context bounds, n = max(side /
		/// C.xgi(7831), C.xgi(7839)) * C.xgi(7847). It is then divided by Transform.Scale because
		/// markers are drawn inside the data-space matrix, so their size on screen stays fixed
		/// whatever the axis range.
		/// </summary>
		internal void DrawMarker(Viewport viewer, byte order, Vector2 p, Marker2dAttribute mk,
			uint shape_name)
		{
			RectangleF rp = viewer.ComputeContextBound();
			SizeF sp = rp.Size;
			int i = (int)Math.Min(sp.Width, viewer.ComputeContextBound().Size.Height);
			double n = Math.Max(i / C.xgi(7831), C.xgi(7839)) * C.xgi(7847);
			Vector2 np = new Vector2(n, n) / Transform.Scale;
			mk.DrawMarker(viewer, ref p, ref np,
				new RGBA(mk.Color, order),
				shape_name);
		}

		/// <summary>
		/// PushMatrix and PopMatrix keep the marker translation from carrying over to later series.
		/// </summary>
		internal void DrawMarkers(Viewport viewer, byte order, List<Vector2> p,
			Marker2dAttribute mk, uint shape_name)
		{
			GlApi.PushMatrix();
			GLRender.TranslateBy(new Vector3(C.xgi(7855), C.xgi(7863), Layer + C.xgi(7871)));

			foreach (Vector2 v in p) DrawMarker(viewer, order, v, mk, shape_name);
			GlApi.PopMatrix();
		}

		internal virtual void DrawAxes(Viewport viewer, byte order, uint shape_name, bool flip)
		{
			// Every frame, tick, grid and text vertex below uses this one z.
			double ol = placement.Layer;		// Get layer

			// Range of the x axis ...
			double xn = XAxis.Minimum;
			double xm = XAxis.Maximum;

			// For logarithmic axes the limits become decades before layout, so ticks, labels and
			// Transform all work in log space, matching the logged DrawnPoints.
			if (XAxis.Logarithmic)
			{
				xn = SafeLog10(xn);
				xm = SafeLog10(xm);
			}

			// Both ends are scaled, and the end with the larger Multiplier sets the common scale
			// mn. That way pmin and pmax are mantissas sharing one exponent.
			AxisScale nx = ComputeScale(xn);
			AxisScale nm = ComputeScale(xm);

			// An end equal to the tested value has its Multiplier overridden before the two are
			// compared.
			if (xn == C.xgi(7879)) nx.Multiplier = C.xgi(7887);
			if (xm == C.xgi(7895)) nm.Multiplier = C.xgi(7903);

			AxisScale mn = nm.Multiplier > nx.Multiplier ? nm : nx;

			double pmin = xn / mn.Multiplier;
			double pmax = xm / mn.Multiplier;

			// The span is split into C.xgi(7911) segments. The larger mantissa measured in
			// segments, capped at C.xgi(7935), sets through its ceiling decade nexp, the digit
			// count passed to FormatNumber for x labels.
			double seg = Math.Abs(pmax - pmin) / C.xgi(7911);

			double maxv = Math.Max(Math.Abs(pmax), Math.Abs(pmin));
			if (seg != C.xgi(7919)) maxv /= seg; else maxv = C.xgi(7927);

			maxv = Math.Min(C.xgi(7935), maxv);

			double exp = Math.Ceiling(SafeLog10(maxv));
			int nexp = Math.Abs((int)exp);

			string s1, s2;

			// Width of the x tick labels
			int aw = C.hyd(7943) + nexp;
			// aw is the estimated x label width in characters: the base count plus nexp, with
			// extra characters when nexp passes a threshold or pmin is below C.xgi(7955).
			if (nexp > C.hyd(7947)) aw += C.hyd(7951);
			if (pmin < C.xgi(7955)) aw += C.hyd(7963);

			// Range of the y axis ...
			double yp = YAxis.Minimum;
			double yq = YAxis.Maximum;

			if (YAxis.Logarithmic)
			{
				yp = SafeLog10(yp);
				yq = SafeLog10(yq);
			}
			AxisScale ny = ComputeScale(yp);
			AxisScale nq = ComputeScale(yq);
			if (yp == C.xgi(7967)) ny.Multiplier = C.xgi(7975);
			if (yq == C.xgi(7983)) nq.Multiplier = C.xgi(7991);

			AxisScale qp = nq.Multiplier > ny.Multiplier ? nq : ny;

			double qmin = yp / qp.Multiplier;
			double qmax = yq / qp.Multiplier;

			double qseg = Math.Abs(qmax - qmin) / C.xgi(7999);

			double qmaxv = Math.Max(Math.Abs(qmax), Math.Abs(qmin));
			if (qseg != C.xgi(8007)) qmaxv /= qseg; else qmaxv = C.xgi(8015);
			qmaxv = Math.Min(C.xgi(8023), qmaxv);

			exp = Math.Ceiling(SafeLog10(qmaxv));
			int qexp = Math.Abs((int)exp);

			// Width of the y tick labels
			int bw = qexp + C.hyd(8031);
			if (qexp != 0) bw += C.hyd(8035);
			if (qmin < C.xgi(8039)) bw += C.hyd(8047);

			// The x axis annotation...
			s1 = XAxis.Title;

			// Add the engineering prefix AFTER the unit
			if (mn.Exponent != 0) s1 = s1 + CS.hyh(3550) + mn.Exponent;

			// The log suffix goes after any exponent suffix.
			if (XAxis.Logarithmic) s1 += CS.hyh(3561);

			// The y axis annotation...
			s2 = YAxis.Title;

			// Add the engineering prefix AFTER the unit
			if (qp.Exponent != 0) s2 = s2 + CS.hyh(3550) + qp.Exponent;

			if (YAxis.Logarithmic) s2 += CS.hyh(3561);

			Font cf = ChartTitleAttribute.GetFont(viewer.ComputeContextBound().Size);
			Font tf = TickLabelAttribute.GetFont(viewer.ComputeContextBound().Size);
			Font yf = AxisTitleAttribute.GetFont(viewer.ComputeContextBound().Size);

			TextMeasure rf = new TextMeasure(viewer, cf);
			TextMeasure rtf = new TextMeasure(viewer, tf);
			TextMeasure ryf = new TextMeasure(viewer, yf);

			double axh = ryf.LineHeight;  // The height for the axes annotation

			double axa = axh;
			double axb = axh;

			// An empty or hidden axis title has its reserved height replaced by a fixed value.
			if ((s2.Length == 0) || (AxisTitleAttribute.Visible == false)) axa = C.xgi(8059);
			if ((s1.Length == 0) || (AxisTitleAttribute.Visible == false)) axb = C.xgi(8051);

			double xh = rtf.LineHeight;
			// yh, the length of the labelled ticks, and cdz, the length of the shorter unlabelled
			// ticks, both derive from the tick label line height.
			double yh = xh / C.xgi(8067);
			double cdz = yh / C.xgi(8075);

			string ts = new string((char)C.hyd(8083), bw);

			double tsw = rtf.GetStringWidth(ts);
			double tsv = C.xgi(8087);
			// Room for the title is reserved only when the title is visible and its text is longer
			// than C.hyd(8095).
			if (ChartTitleAttribute.Visible)
			{
				if (ChartTitleAttribute.Text.Length > C.hyd(8095)) tsv = rf.LineHeight;
			}

			// Hidden tick labels reserve a fixed height and width instead of measured ones.
			if (TickLabelAttribute.Visible == false)
			{
				xh = C.xgi(8099);
				tsw = C.xgi(8107);
			}

			// Now adjust the plot...
			PlotLeft = axa * C.xgi(8115) + tsw + yh;
			PlotRight = System.Math.Max(this.Extent.Width - cdz, PlotLeft + C.xgi(8123));

			PlotTop = this.Extent.Height - tsv * C.xgi(8131);
			PlotBottom = System.Math.Min(axb * C.xgi(8139) + xh + yh, PlotTop + C.xgi(8147));

			// Now draw the rectangle ...
			Transform.Scale.X = (PlotRight - PlotLeft) / (xm - xn);
			Transform.Scale.Y = (PlotTop - PlotBottom) / (yq - yp);

			Transform.Offset.X = (PlotLeft * xm - PlotRight * xn) / (xm - xn);
			Transform.Offset.Y = (PlotBottom * yq - PlotTop * yp) / (yq - yp);

			GLRender.SetColorWithAlpha(Frame.FrameColor, order);
			GLRender.SetLineWidth(Frame.LineWidth);
			GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(8155));
			// Only the left and bottom edges are drawn here; the top and right edges follow only
			// when Frame.Closed is set.
			GLRender.SubmitVertexXYZ(PlotLeft, PlotTop, ol);
			GLRender.SubmitVertexXYZ(PlotLeft, PlotBottom, ol);
			GLRender.SubmitVertexXYZ(PlotRight, PlotBottom, ol);
			GLRender.EndPrimitive();

			// Also draw axis at 0,0 ?
			if (xn < C.xgi(8159) && xm > C.xgi(8167))
			{
				if (XAxis.ShowZeroLine)
				{
					Vector2 v2l = ToScreen(C.xgi(8175), yp);
					Vector2 v2h = ToScreen(C.xgi(8183), yq);

					GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(8191));
					GLRender.SubmitVertexXYZ(v2l.X, v2l.Y, ol);
					GLRender.SubmitVertexXYZ(v2h.X, v2h.Y, ol);
					GLRender.EndPrimitive();
				}
			}

			if (yp < C.xgi(8195) && yq > C.xgi(8203))
			{
				if (YAxis.ShowZeroLine)
				{
					Vector2 v2l = ToScreen(xn, C.xgi(8211));
					Vector2 v2h = ToScreen(xm, C.xgi(8219));

					GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(8227));
					GLRender.SubmitVertexXYZ(v2l.X, v2l.Y, ol);
					GLRender.SubmitVertexXYZ(v2h.X, v2h.Y, ol);
					GLRender.EndPrimitive();
				}
			}

			if (Frame.Closed)
			{
				GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(8231));
				GLRender.SubmitVertexXYZ(PlotLeft, PlotTop, ol);
				GLRender.SubmitVertexXYZ(PlotRight, PlotTop, ol);
				GLRender.SubmitVertexXYZ(PlotRight, PlotBottom, ol);
				GLRender.EndPrimitive();
			}

			// Set up the tick spacing, then
			// - iterate on the x axis and put the ticks and labels
			// - iterate on the y axis and put the ticks and labels
			// - Put the axis annotation
			// - Put up the main title for the chart

			int nmx = (int)Math.Max(Math.Min((PlotRight - PlotLeft) / rtf.GetStringWidth(new string((char)C.hyd(8235), aw)) / C.xgi(8239), C.xgi(8247)), C.xgi(8255));
			double nx_inc = NiceStep(pmin, pmax, nmx, C.hyd(8263) != 0);

			nmx = (int)Math.Max(Math.Min((PlotRight - PlotLeft) / Frame.TickLabelRoomX / C.xgi(8267), C.xgi(8275)), C.xgi(8283));
			double ny_inc = NiceStep(pmin, pmax, nmx, C.hyd(8291) != 0);

			double first = Math.Ceiling(pmin / ny_inc);
			double last = Math.Floor(pmax / ny_inc);

			for (double i = first; i <= last; i += C.xgi(8299))
			{
				// Multiplying by mn.Multiplier turns the mantissa back into axis units for
				// ToScreen; Y is then pinned to the plot's bottom edge.
				Vector2 p1 = ToScreen(i * ny_inc * mn.Multiplier, yp);
				p1.Y = PlotBottom;

				Vector2 p2 = new Vector2(p1.X, p1.Y - cdz);
				GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(8295));
				GLRender.SubmitVertexXYZ(p1.X, p1.Y, ol);
				GLRender.SubmitVertexXYZ(p2.X, p2.Y, ol);
				GLRender.EndPrimitive();
			}

			first = Math.Ceiling(pmin / nx_inc);
			last = Math.Floor(pmax / nx_inc);

			for (double i = first; i <= last; i += C.xgi(8339))
			{
				Vector2 p1 = ToScreen(i * nx_inc * mn.Multiplier, yp);
				p1.Y = PlotBottom;

				Vector2 p2 = new Vector2(p1.X, p1.Y - yh);
				GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(8307));
				GLRender.SubmitVertexXYZ(p1.X, p1.Y, ol);
				GLRender.SubmitVertexXYZ(p2.X, p2.Y, ol);
				GLRender.EndPrimitive();
				if (ShowGridLines)
				{
					// PushAttributesAndMatrix isolates the grid line style, so the frame colour
					// and width still hold for the next tick.
					GLRender.PushAttributesAndMatrix();
					uint t = Frame.GridLineAttribute.Apply(viewer, order, (uint)C.hyd(8311));
					Vector2 tp1 = p1;
					Vector2 tp2 = new Vector2(p1.X, PlotTop);
					GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(8315));
					GLRender.SubmitVertexXYZ(tp2.X, tp2.Y, ol);
					GLRender.SubmitVertexXYZ(tp1.X, tp1.Y, ol);
					GLRender.EndPrimitive();
					GLRender.PopAttributesAndMatrix();
				}
				if (TickLabelAttribute.Visible)
				{
					// The label shows the mantissa i * nx_inc with nexp digits. It is placed below
					// the tick and shifted left by a fraction of its width to centre it.
					string n1 = FormatNumber((float)(i * nx_inc), CS.hyh(3574), (uint)nexp);
					p2.Y = p2.Y - rtf.LineHeight * C.xgi(8319);
					p2.X = p2.X - rtf.GetStringWidth(n1) / C.xgi(8327);
					GLRender.DrawGlText(viewer, new Vector3(p2.X, p2.Y, ol).ToFloat(), n1, tf, C.hyd(8335) != 0);
				}
			}

			// On the y axis, ny_inc (from label line height) spaces the labelled ticks, and nq_inc
			// (from Frame.LineWidth) spaces the short ticks.
			nmx = (int)Math.Max(Math.Min((PlotTop - PlotBottom) / rtf.LineHeight / C.xgi(8347), C.xgi(8355)), C.xgi(8363));
			ny_inc = NiceStep(qmin, qmax, nmx, C.hyd(8371) != 0);

			nmx = (int)Math.Max(Math.Min((PlotTop - PlotBottom) / Frame.LineWidth / C.xgi(8375), C.xgi(8383)), C.xgi(8391));
			double nq_inc = NiceStep(qmin, qmax, nmx, C.hyd(8399) != 0);

			first = Math.Ceiling(qmin / nq_inc);
			last = Math.Floor(qmax / nq_inc);

			for (double j = first; j <= last; j += C.xgi(8407))
			{
				Vector2 p1 = ToScreen(xn, j * nq_inc * qp.Multiplier);
				p1.X = PlotLeft;

				Vector2 p2 = new Vector2(p1.X - cdz, p1.Y);
				GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(8403));
				GLRender.SubmitVertexXYZ(p2.X, p2.Y, ol);
				GLRender.SubmitVertexXYZ(p1.X, p1.Y, ol);
				GLRender.EndPrimitive();
			}

			first = Math.Ceiling(qmin / ny_inc);
			last = Math.Floor(qmax / ny_inc);
			for (double j = first; j <= last; j += C.xgi(8435))
			{
				Vector2 p1 = ToScreen(xn, j * ny_inc * qp.Multiplier);
				p1.X = PlotLeft;

				Vector2 p2 = new Vector2(p1.X - yh, p1.Y);
				GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(8415));
				GLRender.SubmitVertexXYZ(p2.X, p2.Y, ol);
				GLRender.SubmitVertexXYZ(p1.X, p1.Y, ol);
				GLRender.EndPrimitive();

				if (ShowGridLines)
				{
					GLRender.PushAttributesAndMatrix();
					uint t = Frame.GridLineAttribute.Apply(viewer, order, (uint)C.hyd(8419));
					Vector2 tp1 = p1;
					Vector2 tp2 = new Vector2(PlotRight, p1.Y);
					GLRender.BeginPrimitive((GLRender.PrimitiveMode)C.hyd(8423));
					GLRender.SubmitVertexXYZ(tp1.X, tp1.Y, ol);
					GLRender.SubmitVertexXYZ(tp2.X, tp2.Y, ol);
					GLRender.EndPrimitive();
					GLRender.PopAttributesAndMatrix();
				}

				if (TickLabelAttribute.Visible)
				{
					string n2 = FormatNumber((float)(j * ny_inc), CS.hyh(3574), (uint)qexp);
					p2.X = p2.X - tsw;
					// Moves the label down by a fraction of the line height less TopOffset, so the
					// text lines up with the tick.
					p2.Y = p2.Y - (rtf.LineHeight / C.hyd(8427) - rtf.TopOffset);
					GLRender.DrawGlText(viewer, new Vector3(p2.X, p2.Y, ol).ToFloat(), n2, tf, C.hyd(8431) != 0);
				}
			}

			// Sets frame colour and line width again before the titles.
			GLRender.SetColorWithAlpha(Frame.FrameColor, order);
			GLRender.SetLineWidth(Frame.LineWidth);

			if (s1.Length > C.hyd(8443))
			{
				if (AxisTitleAttribute.Visible)
				{
					// The x title is centred between PlotLeft and PlotRight and sits below the
					// ticks and their labels.
					float ax = (float)(PlotRight + PlotLeft - ryf.GetStringWidth(s1)) / C.xgh(8447);
					float ay = (float)(PlotBottom - yh - xh - ryf.LineHeight * C.xgi(8451));

					GLRender.RenderText(viewer, new Vector3((double)ax, (double)ay, ol), C.xgi(8459), ryf.LineHeight, s1, yf);
				}
			}

			if (s2.Length > C.hyd(8467))
			{
				if (AxisTitleAttribute.Visible)
				{
					float bxp = ryf.LineHeight;
					// The y title starts one line height from the left and is centred along the
					// plot height.
					float byp = (float)(PlotTop + PlotBottom - ryf.GetStringWidth(s2)) / C.xgh(8471);

					GLRender.RenderText(viewer, new Vector3((double)bxp, (double)byp, ol), C.xgi(8475), ryf.LineHeight, s2, yf);
				}
			}

			if (ChartTitleAttribute.Visible && ChartTitleAttribute.Text.Length > C.hyd(8483))
			{
				// The chart title is centred over the plot and placed one line height below the
				// top of Extent.
				Vector2 am = new Vector2((double)(PlotLeft + PlotRight - rf.GetStringWidth(ChartTitleAttribute.Text)) / C.xgi(8487), (double)(this.Extent.Height - rf.LineHeight));
				GLRender.DrawGlText(viewer, new Vector3(am.X, am.Y, ol).ToFloat(), ChartTitleAttribute.Text, cf, C.hyd(8495) != 0);
			}

			GLRender.SetLightEnabled(C.hyd(8499), C.hyd(8503) != 0);
			GLRender.SetLightEnabled(C.hyd(8507), C.hyd(8511) != 0);
			GLRender.SetLightEnabled(C.hyd(8515), C.hyd(8519) != 0);
			GLRender.SetLightEnabled(C.hyd(8523), C.hyd(8527) != 0);

			// Clip to the plot area
			GLRender.SetClipPlane(C.hyd(8531), C.xgi(8535), C.xgi(8543), C.xgi(8551), -PlotLeft);
			GLRender.SetClipPlane(C.hyd(8559), C.xgi(8563), C.xgi(8571), C.xgi(8579), PlotRight);
			GLRender.SetClipPlane(C.hyd(8587), C.xgi(8591), C.xgi(8599), C.xgi(8607), PlotTop);
			GLRender.SetClipPlane(C.hyd(8615), C.xgi(8619), C.xgi(8627), C.xgi(8635), -PlotBottom);

			// Translate to start of axes
			GLRender.TranslateBy(new Vector3(PlotLeft, PlotBottom, C.xgi(8643)));

			// Then zoom using X and Y scale factors
			GLRender.ScaleBy(new Vector3((PlotRight - PlotLeft) / (xm - xn), (PlotTop - PlotBottom) / (yq - yp), C.xgi(8651)));

			// Then translate for viewing min...
			GLRender.TranslateBy(new Vector3(-xn, -yp, C.xgi(8659)));

			// The three fonts are created on every call and are released only after all text has
			// been drawn.
			yf.Dispose();
			tf.Dispose();
			cf.Dispose();
		}

		/// <summary>
		/// The series keeps its own LineStyle and MarkerStyle and fills them with Copy, rather than
		/// holding the caller's objects. np only sets ExpectedPointCount; points are added with
		/// AddPoint.
		/// </summary>
		internal int AddSeries(string name, int np, LineAttribute line, Marker2dAttribute mk)
		{
			DataXY dd = new DataXY();
			dd.Name = name;
			dd.ExpectedPointCount = np;
			dd.LineStyle.Copy(line);
			dd.MarkerStyle.Copy(mk);
			Series.Add(dd);

			// Indicate need for display calculation
			IsDirty = C.hyd(8667) != 0;
			return Series.Count - C.hyd(8671);
		}

		/// <summary>
		/// n indexes Series directly, so an out-of-range n throws from the List indexer. IsDirty is
		/// left untouched. DataRange spans all series, while YRange is kept per series.
		/// </summary>
		internal void AddPoint(int n, Vector2 p)
		{
			DataXY d = Series[n];
			d.DataPoints.Add(p);

			// YRange tracks Y values, and DataRange tracks X values.
			d.YRange.X = System.Math.Min(d.YRange.X, p.Y);
			d.YRange.Y = System.Math.Max(d.YRange.Y, p.Y);

			Transform.DataRange.X = System.Math.Min(Transform.DataRange.X, p.X);
			Transform.DataRange.Y = System.Math.Max(Transform.DataRange.Y, p.X);
		}

		/// <summary>
		/// Appends digits, formatted with CS.hyh(3577), to format, then formats value with the
		/// result under the current culture.
		/// </summary>
		internal static string FormatNumber(float value, string format, uint digits)
		{
			format += digits.ToString(CS.hyh(3577));
			return value.ToString(format);
		}

		internal Vector2 ToScreen(Vector2 p)
		{
			return Transform.Scale * p + Transform.Offset;
		}

		internal Vector2 ToScreen(double x, double y)
		{
			return ToScreen(new Vector2(x, y));
		}

		/// <summary>
		/// Inverse of ToScreen. Because Transform is built from logged limits, results on log axes
		/// are decades.
		/// </summary>
		internal Vector2 ToWorld(Vector2 p)
		{
			return (p - Transform.Offset) / Transform.Scale;
		}

		internal void MarkClean()
		{
			IsDirty = C.hyd(8675) != 0;
		}

		/// <summary>
		/// Rebuilds every series' DrawnPoints and, when any Auto flag is set, first refits the axis
		/// limits from the data. It returns without doing anything while IsDirty is true.
		/// </summary>
		internal void UpdateRange(Viewport viewer)
		{
			if (IsDirty) return;
			if (XAxis.AutoMinimum || XAxis.AutoMaximum || YAxis.AutoMinimum || YAxis.AutoMaximum)
			{
				double xmn = C.xgi(8679);
				double ymn = C.xgi(8687);
				double xmx = C.xgi(8695);
				double ymx = C.xgi(8703);
				int nn = Series.Count;
				if (nn > C.hyd(8711))
				{
					// Extents are scanned over the raw DataPoints with reversal applied but no
					// log. They start from the values C.xgi(8679) to C.xgi(8703), so those seeds
					// also take part in the min and max.
					for (int i = C.hyd(8715); i < nn; i += C.hyd(8743))
					{
						DataXY d = Series[i];
						List<Vector2> p = d.DataPoints;
						bool bscale_x = d.XReversed;
						bool bscale_y = d.YReversed;
						for (int j = C.hyd(8719); j < p.Count; j += C.hyd(8739))
						{
							Vector2 vu = p[j];
							if (bscale_x) vu.X = vu.X * C.xgi(8723);
							if (bscale_y) vu.Y = vu.Y * C.xgi(8731);
							xmn = System.Math.Min(xmn, vu.X);
							ymn = System.Math.Min(ymn, vu.Y);
							xmx = System.Math.Max(xmx, vu.X);
							ymx = System.Math.Max(ymx, vu.Y);
						}
					}

					double mt = C.xgi(8747);
					double mul = System.Math.Max(System.Math.Abs(xmn), System.Math.Abs(xmx));
					if (mul == C.xgi(8755)) mul = C.xgi(8763);
					double f = mul * mt;
					// A span narrower than f = max(|min|, |max|) * mt is widened to the midpoint ±
					// f. Example: all x at 5 gives mul 5 and the limits become ax ± 5 * mt.
					// Otherwise xm - xn could be zero in DrawAxes' divisions.
					if (System.Math.Abs(xmx - xmn) < f)
					{
						double ax = (xmx + xmn) * C.xgi(8771);
						xmx = ax + f;
						xmn = ax - f;
					}
					mul = System.Math.Max(System.Math.Abs(ymn), System.Math.Abs(ymx));
					if (mul == C.xgi(8779)) mul = C.xgi(8787);
					f = mul * mt;
					if (System.Math.Abs(ymx - ymn) < f)
					{
						double ax = (ymx + ymn) * C.xgi(8795);
						ymx = ax + f;
						ymn = ax - f;
					}
				}
				if (xmn == C.xgi(8803))
				{
					xmn = C.xgi(8811);
					xmx = C.xgi(8819);
				}
				if (ymn == C.xgi(8827))
				{
					ymn = C.xgi(8835);
					ymx = C.xgi(8843);
				}
				// Only limits whose Auto flag is set are replaced; fixed limits keep their values.
				if (XAxis.AutoMinimum) XAxis.Minimum = xmn;
				if (XAxis.AutoMaximum) XAxis.Maximum = xmx;
				if (YAxis.AutoMinimum) YAxis.Minimum = ymn;
				if (YAxis.AutoMaximum) YAxis.Maximum = ymx;
			}

			Vector2 ymin = new Vector2(XAxis.Minimum, YAxis.Minimum);
			Vector2 ymax = new Vector2(XAxis.Maximum, YAxis.Maximum);

			bool b_log_x = XAxis.Logarithmic;
			bool b_log_y = YAxis.Logarithmic;

			if (b_log_x)
			{
				ymin.X = SafeLog10(ymin.X);
				ymax.X = SafeLog10(ymax.X);
			}

			if (b_log_y)
			{
				ymin.Y = SafeLog10(ymin.Y);
				ymax.Y = SafeLog10(ymax.Y);
			}

			Vector2 v2size = ymax - ymin;

			for (int i = C.hyd(8851); i < Series.Count; i += C.hyd(8879))
			{
				DataXY jd = Series[i];
				List<Vector2> p = jd.DataPoints;
				List<Vector2> p1 = jd.DrawnPoints;
				bool bscale_x = jd.XReversed;
				bool bscale_y = jd.YReversed;
				// DrawnPoints is rebuilt from DataPoints on each update. Reversal comes first and the log second,
				// so a reversed series is logged after its sign change.
				p1.Clear();
				// Reversal multiplies by C.xgi(8859) or C.xgi(8867) before the log, in the same
				// order the extents scan used.
				for (int j = C.hyd(8855); j < p.Count; j += C.hyd(8875))
				{
					Vector2 vu = p[j];
					if (bscale_x) vu.X = vu.X * C.xgi(8859);
					if (bscale_y) vu.Y = vu.Y * C.xgi(8867);

					if (b_log_x) vu.X = SafeLog10(vu.X);
					if (b_log_y) vu.Y = SafeLog10(vu.Y);

					p1.Add(vu);
				}
			}
			IsDirty = C.hyd(8883) != 0;
		}

		/// <summary>
		/// Sets all four Auto flags and IsDirty together from C.hyd values.
		/// </summary>
		internal void ResetAutoFlags()
		{
			XAxis.AutoMinimum = C.hyd(8887) != 0;
			YAxis.AutoMinimum = C.hyd(8891) != 0;
			XAxis.AutoMaximum = C.hyd(8895) != 0;
			YAxis.AutoMaximum = C.hyd(8899) != 0;
			IsDirty = C.hyd(8903) != 0;
		}

		/// <summary>
		/// The raw step nm = span / nn is split into a decade vn and a ratio k = nm / vn. The
		/// result is vn times one of the fixed factors, chosen by thresholds on k. The middle
		/// threshold applies only when short1 is true, and an nn below C.hyd(8907) is replaced
		/// first.
		/// </summary>
		internal static double NiceStep(double xn, double xm, int nn, bool short1)
		{
			if (nn < C.hyd(8907)) nn = C.hyd(8911);
			double nm = Math.Abs(xm - xn) / nn;
			if (nm == C.xgi(8915)) return C.xgi(8923);
			double vn = Math.Pow(C.xgi(8931), Math.Floor(Math.Log10(nm)));

			double k = nm / vn;
			if (k >= C.xgi(8939)) return C.xgi(8947) * vn;
			if (k >= C.xgi(8955))
			{
				if (short1) return C.xgi(8963) * vn;
			}
			if (k >= C.xgi(8971)) return C.xgi(8979) * vn;

			return vn;
		}

		/// <summary>
		/// Points outside the plot rectangle return Vector3.NotValid. Points inside are mapped
		/// through ToWorld, so on logarithmic axes they come back in decades, and z is Layer.
		/// </summary>
		public override Fenrivia.Graphics3D.Base.Vector3 WindowToWorld(Viewport viewer, Point win, int localPick)
		{
			Vector2 widg = ToLocalPoint(viewer, win);
			widg -= GetViewOffset();

			// Check limits..
			if (widg.X < PlotLeft) return Vector3.NotValid;
			if (widg.X > PlotRight) return Vector3.NotValid;
			if (widg.Y < PlotBottom) return Vector3.NotValid;
			if (widg.Y > PlotTop) return Vector3.NotValid;
			Vector2 world = ToWorld(widg);
			return new Vector3(world.X, world.Y, Layer);
		}

		/// <summary>
		/// Also clears Series, which base.Clear does not know about.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			Series.Clear();
		}

		/// <summary>
		/// The cast throws InvalidCastException when source is not a DisplayChart2D. Cloned series
		/// are appended to whatever Series already holds, and Transform is copied as a struct
		/// value.
		/// </summary>
		public override void Copy(Fenrivia.Graphics3D.Interfaces.IObject source)
		{
			base.Copy(source);

			DisplayChart2D qq = (DisplayChart2D)source;

			foreach (DataXY d in qq.Series)
			{
				// Need a new object...
				Series.Add((DataXY)d.Clone());
			}

			// Copy all internal fields
			XAxis.Copy(qq.XAxis);
			YAxis.Copy(qq.YAxis);
			ChartTitleAttribute.Copy(qq.ChartTitleAttribute);
			AxisTitleAttribute.Copy(qq.AxisTitleAttribute);
			TickLabelAttribute.Copy(qq.TickLabelAttribute);
			IsDirty = qq.IsDirty;
			SecondaryTextAttribute.Copy(qq.SecondaryTextAttribute);
			ShowLegend = qq.ShowLegend;
			Transform = qq.Transform;
			Frame.Copy(qq.Frame);
			ShowGridLines = qq.ShowGridLines;
		}

		/// <summary>
		/// The field order must match Restore exactly; SaveBlock and SaveFooter wrap the fields
		/// with a block tag taken from C.hyd(8987) and CS.hyh(3582).
		/// </summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			// Assign a version number
			SaveBlock sb = new SaveBlock(bw, (uint)C.hyd(8987), CS.hyh(3582));

			bw.Write(Series.Count);
			foreach (DataXY d in Series) d.Save(bw);

			XAxis.Save(bw);
			YAxis.Save(bw);
			ChartTitleAttribute.Save(bw);
			AxisTitleAttribute.Save(bw);
			TickLabelAttribute.Save(bw);
			bw.Write(IsDirty);
			SecondaryTextAttribute.Save(bw);
			bw.Write(ShowLegend);
			Transform.Scale.Save(bw);
			Transform.Offset.Save(bw);
			Transform.DataRange.Save(bw);
			Frame.Save(bw);
			bw.Write(ShowGridLines);

			// Write Footer
			sb.SaveFooter(bw);
		}

		/// <summary>
		/// Reads fields in the order Save wrote them. Restored series are appended to the existing
		/// Series list.
		/// </summary>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);

			// Assign a version number
			RestoreBlock rb = new RestoreBlock(br, (uint)C.hyd(8991), CS.hyh(3582));

			int d = br.ReadInt32();
			for (int i = C.hyd(8995); i < d; i += C.hyd(8999))
			{
				DataXY dd = new DataXY();
				dd.Restore(br);
				Series.Add(dd);
			}

			XAxis.Restore(br);
			YAxis.Restore(br);
			ChartTitleAttribute.Restore(br);
			AxisTitleAttribute.Restore(br);
			TickLabelAttribute.Restore(br);
			IsDirty = br.ReadBoolean();
			SecondaryTextAttribute.Restore(br);
			ShowLegend = br.ReadBoolean();
			Transform.Scale.Restore(br);
			Transform.Offset.Restore(br);
			Transform.DataRange.Restore(br);
			Frame.Restore(br);
			ShowGridLines = br.ReadBoolean();

			// Read Footer
			rb.RestoreFooter(br);
		}

		/// <summary>
		/// The count is the number of series plus C.hyd(9003).
		/// </summary>
		public override int nObject
		{
			get { return Series.Count + C.hyd(9003); }
		}
	}
}
