// Stand-in for National Instruments Measurement Studio "NationalInstruments.UI.WindowsForms" graphs:
// XYGraph (axes, plots, cursors, annotations drawn with GDI+, mouse zoom/pan/cursor and caption
// dragging), WaveformGraph and ScatterGraph.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
	public abstract class XYGraph : Control, ISupportInitialize
	{
		const GraphInteractionModes AllModes = GraphInteractionModes.ZoomAroundPoint | GraphInteractionModes.PanX | GraphInteractionModes.PanY | GraphInteractionModes.DragCursor | GraphInteractionModes.DragAnnotationCaption;
		static readonly Graphics measure = Graphics.FromImage(new Bitmap(1, 1));

		readonly XAxis defaultX = new XAxis();
		readonly YAxis defaultY = new YAxis();
		Color plotAreaColor = Color.Black;
		int redrawPending;
		Dictionary<Axis, Range> savedRanges;
		Dictionary<Axis, AxisMode> savedModes;

		// mouse state
		XYCursor dragCursor;
		XYAnnotation dragCaption;
		Point dragStart;
		bool panning, downInPlot;
		Dictionary<Axis, Range> panStart;

		protected XYGraph()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = SystemColors.Control;
			defaultX.owner = this; defaultY.owner = this;
			XAxes = new NIItemCollection<XAxis>();
			XAxes.added = a => a.owner = this;
			XAxes.changed = RequestRedraw;
			YAxes = new NIItemCollection<YAxis>();
			YAxes.added = a => a.owner = this;
			YAxes.changed = RequestRedraw;
			Cursors = new NIItemCollection<XYCursor>();
			Cursors.added = c => c.owner = this;
			Cursors.changed = RequestRedraw;
			Annotations = new NIItemCollection<XYAnnotation>();
			Annotations.added = a => a.owner = this;
			Annotations.changed = RequestRedraw;
			InteractionMode = AllModes;
			InteractionModeDefault = GraphDefaultInteractionMode.PointSelection;
			ZoomFactor = 2;
			Size = new Size(300, 200);
		}

		public event XAxisEventHandler XAxisRangeChanged;
		public event YAxisEventHandler YAxisRangeChanged;
		public event AfterMoveXYCursorEventHandler AfterMoveCursor;
		public event BeforeMoveXYCursorEventHandler BeforeMoveCursor;
		public event XYPlotDataChangedEventHandler PlotDataChanged;
		public event MouseEventHandler PlotAreaMouseDown;
		public event MouseEventHandler PlotAreaMouseMove;
		public event MouseEventHandler PlotAreaMouseUp;
		public event ActionEventHandler Zoom;

		public NIItemCollection<XAxis> XAxes { get; private set; }
		public NIItemCollection<YAxis> YAxes { get; private set; }
		public NIItemCollection<XYCursor> Cursors { get; private set; }
		public NIItemCollection<XYAnnotation> Annotations { get; private set; }
		internal abstract IEnumerable<XYPlot> AllPlots { get; }

		public Border Border { get; set; } = Border.Sunken;
		public Border PlotAreaBorder { get; set; } = Border.None;
		public Color PlotAreaColor { get { return plotAreaColor; } set { plotAreaColor = value; Invalidate(); } }
		public string Caption { get { return Text; } set { Text = value; Invalidate(); } }
		public Color CaptionBackColor { get; set; } = Color.Transparent;
		public Color CaptionForeColor { get; set; } = Color.Black;
		public Font CaptionFont { get; set; }
		public CaptionPosition CaptionPosition { get; set; } = CaptionPosition.Top;
		public bool ImmediateUpdates { get; set; }
		public GraphInteractionModes InteractionMode { get; set; }
		public GraphDefaultInteractionMode InteractionModeDefault { get; set; }
		public float ZoomFactor { get; set; }
		public bool ZoomAnimation { get; set; }

		public void BeginInit() { }
		public void EndInit() { RequestRedraw(); }

		/// <summary>Rectangle of the plot area in client coordinates.</summary>
		public Rectangle PlotAreaBounds { get { return PlotLayout(ClientRectangle); } }

		public void ClearData() { foreach (XYPlot p in AllPlots) p.ClearData(); }

		/// <summary>Undoes every user zoom and pan since the last reset.</summary>
		public void ResetZoomPan()
		{
			if (savedRanges == null) return;
			Dictionary<Axis, Range> r = savedRanges;
			savedRanges = null;
			foreach (KeyValuePair<Axis, Range> kv in r) { kv.Key.Mode = savedModes[kv.Key]; kv.Key.Range = kv.Value; }
		}

		/// <summary>Writes a picture of the graph to the stream, which is then rewound to where it started.</summary>
		public void ToStream(Stream stream, ImageType type)
		{
			long start = stream.CanSeek ? stream.Position : 0;
			using (Bitmap bmp = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height)))
			{
				using (Graphics g = Graphics.FromImage(bmp))
					Render(g, new Rectangle(Point.Empty, bmp.Size));
				bmp.Save(stream, ImageFormat.Bmp);
			}
			if (stream.CanSeek) stream.Position = start;
		}

		// ---------------------------------------------------------------- notifications

		internal void RequestRedraw()
		{
			if (!InvokeRequired) { Invalidate(); if (ImmediateUpdates && IsHandleCreated) Update(); return; }
			if (!IsHandleCreated || IsDisposed) return;
			if (System.Threading.Interlocked.Exchange(ref redrawPending, 1) == 1) return;
			try { BeginInvoke((MethodInvoker)delegate { redrawPending = 0; Invalidate(); }); }
			catch (InvalidOperationException) { redrawPending = 0; }
		}

		internal void OnAxisRangeChanged(Axis axis)
		{
			if (axis is XAxis) { if (XAxisRangeChanged != null) XAxisRangeChanged(this, new XAxisEventArgs((XAxis)axis)); }
			else if (YAxisRangeChanged != null) YAxisRangeChanged(this, new YAxisEventArgs((YAxis)axis));
			RequestRedraw();
		}

		internal void OnPlotDataChanged(XYPlot plot)
		{
			AutoScale();
			if (PlotDataChanged != null) PlotDataChanged(this, new XYPlotDataChangedEventArgs(plot));
			RequestRedraw();
		}

		internal void RaiseBeforeMoveCursor(BeforeMoveXYCursorEventArgs e) { if (BeforeMoveCursor != null) BeforeMoveCursor(this, e); }
		internal void RaiseAfterMoveCursor(AfterMoveXYCursorEventArgs e) { if (AfterMoveCursor != null) AfterMoveCursor(this, e); }

		XAxis AxisOf(XYPlot p) { return p.XAxis ?? (XAxes.Count > 0 ? XAxes[0] : defaultX); }
		YAxis AxisOf2(XYPlot p) { return p.YAxis ?? (YAxes.Count > 0 ? YAxes[0] : defaultY); }
		XAxis AxisOf(XYCursor c) { return c.Plot != null ? AxisOf(c.Plot) : XAxes.Count > 0 ? XAxes[0] : defaultX; }
		YAxis AxisOf2(XYCursor c) { return c.Plot != null ? AxisOf2(c.Plot) : YAxes.Count > 0 ? YAxes[0] : defaultY; }
		XAxis AxisOf(XYAnnotation a) { return a.XAxis ?? (XAxes.Count > 0 ? XAxes[0] : defaultX); }
		YAxis AxisOf2(XYAnnotation a) { return a.YAxis ?? (YAxes.Count > 0 ? YAxes[0] : defaultY); }

		/// <summary>Axes in an AutoScale mode take the span of the data of the plots that may scale them.</summary>
		internal void AutoScale()
		{
			List<Axis> axes = new List<Axis>();
			foreach (XAxis a in XAxes) axes.Add(a);
			foreach (YAxis a in YAxes) axes.Add(a);
			foreach (Axis axis in axes)
			{
				if (axis.Mode != AxisMode.AutoScaleLoose && axis.Mode != AxisMode.AutoScaleExact) continue;
				double min = double.PositiveInfinity, max = double.NegativeInfinity;
				foreach (XYPlot p in AllPlots)
				{
					bool isX = axis is XAxis;
					if (isX ? (AxisOf(p) != axis || !p.CanScaleXAxis) : (AxisOf2(p) != axis || !p.CanScaleYAxis)) continue;
					double[] xs, ys;
					p.Snapshot(out xs, out ys);
					foreach (double v in isX ? xs : ys)
						if (!double.IsNaN(v) && !double.IsInfinity(v)) { if (v < min) min = v; if (v > max) max = v; }
				}
				if (min <= max) axis.SetRangeFromData(min, max);
			}
		}

		// ---------------------------------------------------------------- layout and mapping

		static SizeF Measure(string text, Font font) { lock (measure) return measure.MeasureString(text, font); }

		int AxisWidth(YAxis a)
		{
			if (!a.Visible) return 0;
			float w = 0;
			if (a.MajorDivisions.LabelVisible)
				foreach (double v in a.MajorTicks(200)) w = Math.Max(w, Measure(a.MajorDivisions.LabelFormat.FormatDouble(v), Font).Width);
			foreach (AxisCustomDivision d in a.CustomDivisions)
				if (d.LabelVisible) w = Math.Max(w, Measure(d.Text ?? "", Font).Width);
			return (int)w + 8 + (string.IsNullOrEmpty(a.Caption) ? 0 : Font.Height + 2);
		}

		int AxisHeight(XAxis a)
		{
			if (!a.Visible) return 0;
			return Font.Height + 8 + (string.IsNullOrEmpty(a.Caption) ? 0 : Font.Height + 2);
		}

		Rectangle PlotLayout(Rectangle r)
		{
			if (Border != Border.None) r.Inflate(-2, -2);
			int capH = string.IsNullOrEmpty(Text) ? 0 : (CaptionFont ?? Font).Height + 4;
			int left = 0, right = 0, top = 0, bottom = 0;
			foreach (YAxis a in YAxes) left += AxisWidth(a);
			foreach (XAxis a in XAxes) { if (a.Position == XAxisPosition.Top) top += AxisHeight(a); else bottom += AxisHeight(a); }
			if (YAxes.Count == 0) left = AxisWidth(defaultY);
			if (XAxes.Count == 0) bottom = AxisHeight(defaultX);
			top += CaptionPosition == CaptionPosition.Top ? capH : 0;
			bottom += CaptionPosition == CaptionPosition.Bottom ? capH : 0;
			// room for half of the last x label
			foreach (XAxis a in XAxes.Count > 0 ? (IEnumerable<XAxis>)XAxes : new[] { defaultX })
				if (a.Visible && a.MajorDivisions.LabelVisible)
					right = Math.Max(right, (int)Measure(a.MajorDivisions.LabelFormat.FormatDouble(a.Range.Maximum), Font).Width / 2 + 2);
			left = Math.Max(left, 6); right = Math.Max(right, 10); top = Math.Max(top, Font.Height / 2 + 2); bottom = Math.Max(bottom, 6);
			return new Rectangle(r.Left + left, r.Top + top, Math.Max(1, r.Width - left - right), Math.Max(1, r.Height - top - bottom));
		}

		static float Clamp(double v) { return (float)Math.Max(-1e6, Math.Min(1e6, v)); }

		static double Fraction(Axis a, double v)
		{
			double min = a.Range.Minimum, max = a.Range.Maximum;
			double f = max == min ? 0.5 : (v - min) / (max - min);
			return f;
		}

		static float ToX(Rectangle pa, Axis a, double v) { return Clamp(pa.Left + Fraction(a, v) * pa.Width); }
		static float ToY(Rectangle pa, Axis a, double v) { return Clamp(pa.Bottom - Fraction(a, v) * pa.Height); }
		static double FromX(Rectangle pa, Axis a, float x)
		{
			double f = (x - pa.Left) / (double)pa.Width;
			return a.Range.Minimum + f * (a.Range.Maximum - a.Range.Minimum);
		}
		static double FromY(Rectangle pa, Axis a, float y)
		{
			double f = (pa.Bottom - y) / (double)pa.Height;
			return a.Range.Minimum + f * (a.Range.Maximum - a.Range.Minimum);
		}

		// ---------------------------------------------------------------- drawing

		internal static Pen MakePen(Color c, float width, LineStyle style)
		{
			Pen p = new Pen(c, width);
			switch (style)
			{
				case LineStyle.Dash: p.DashStyle = DashStyle.Dash; break;
				case LineStyle.Dot: p.DashStyle = DashStyle.Dot; break;
				case LineStyle.DashDot: p.DashStyle = DashStyle.DashDot; break;
			}
			return p;
		}

		internal static void DrawPoint(Graphics g, PointStyle style, Color c, Size size, PointF pt)
		{
			if (style == PointStyle.None) return;
			float w = size.Width, h = size.Height;
			if (w <= 0 && h <= 0) return;
			RectangleF r = new RectangleF(pt.X - w / 2, pt.Y - h / 2, w, h);
			using (Pen p = new Pen(c))
			using (Brush b = new SolidBrush(c))
				switch (style)
				{
					case PointStyle.Plus: g.DrawLine(p, r.Left, pt.Y, r.Right, pt.Y); g.DrawLine(p, pt.X, r.Top, pt.X, r.Bottom); break;
					case PointStyle.Cross: g.DrawLine(p, r.Left, r.Top, r.Right, r.Bottom); g.DrawLine(p, r.Left, r.Bottom, r.Right, r.Top); break;
					case PointStyle.EmptyCircle: g.DrawEllipse(p, r); break;
					case PointStyle.EmptySquare: g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height); break;
				}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Render(e.Graphics, ClientRectangle);
			base.OnPaint(e);
		}

		void Render(Graphics g, Rectangle bounds)
		{
			using (Brush bg = new SolidBrush(BackColor)) g.FillRectangle(bg, bounds);
			Rectangle pa = PlotLayout(bounds);
			Font capFont = CaptionFont ?? Font;
			if (!string.IsNullOrEmpty(Text))
			{
				int capY = CaptionPosition == CaptionPosition.Bottom ? bounds.Bottom - capFont.Height - 4 : bounds.Top + 2;
				Rectangle cr = new Rectangle(bounds.Left, capY, bounds.Width, capFont.Height + 2);
				if (CaptionBackColor.A > 0) using (Brush b = new SolidBrush(CaptionBackColor)) g.FillRectangle(b, cr);
				using (Brush b = new SolidBrush(CaptionForeColor))
				using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
					g.DrawString(Text, capFont, b, cr, sf);
			}
			using (Brush b = new SolidBrush(PlotAreaColor)) g.FillRectangle(b, pa);

			List<XAxis> xs = new List<XAxis>(XAxes); if (xs.Count == 0) xs.Add(defaultX);
			List<YAxis> ys = new List<YAxis>(YAxes); if (ys.Count == 0) ys.Add(defaultY);

			GraphicsState st = g.Save();
			g.SetClip(pa);
			foreach (XAxis a in xs) DrawGrid(g, pa, a, true);
			foreach (YAxis a in ys) DrawGrid(g, pa, a, false);
			foreach (XYAnnotation an in Annotations) if (an.Visible && IsBehind(an)) DrawAnnotationRange(g, pa, an);
			g.SmoothingMode = SmoothingMode.None;
			foreach (XYPlot p in AllPlots) if (p.Visible) DrawPlot(g, pa, p);
			foreach (XYAnnotation an in Annotations) if (an.Visible && !IsBehind(an)) DrawAnnotationRange(g, pa, an);
			foreach (XYCursor c in Cursors) if (c.Visible) DrawCursor(g, pa, c);
			foreach (XYAnnotation an in Annotations) if (an.Visible) DrawAnnotationCaption(g, pa, an);
			g.Restore(st);

			if (PlotAreaBorder != Border.None) ControlPaint.DrawBorder3D(g, Rectangle.Inflate(pa, 1, 1), Border3DStyle.SunkenOuter);
			else using (Pen p = new Pen(Color.Gray)) g.DrawRectangle(p, pa.X, pa.Y, pa.Width - 1, pa.Height - 1);

			int left = pa.Left, top = pa.Top, bottom = pa.Bottom;
			foreach (YAxis a in ys)
			{
				if (!a.Visible) continue;
				DrawYScale(g, pa, a, left);
				left -= AxisWidth(a);
			}
			foreach (XAxis a in xs)
			{
				if (!a.Visible) continue;
				bool t = a.Position == XAxisPosition.Top;
				int h = AxisHeight(a);
				DrawXScale(g, pa, a, t ? top : bottom, t);
				if (t) top -= h; else bottom += h;
			}
			if (Border == Border.Raised) ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Raised);
			else if (Border != Border.None) ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Sunken);
		}

		static bool IsBehind(XYAnnotation an)
		{
			XYRangeAnnotation r = an as XYRangeAnnotation;
			return r != null && r.RangeZOrder == AnnotationZOrder.BehindPlots;
		}

		void DrawGrid(Graphics g, Rectangle pa, Axis a, bool isX)
		{
			List<double> major = a.MajorTicks(isX ? pa.Width : pa.Height);
			if (a.MinorDivisions.GridVisible && major.Count > 1)
			{
				double step = (major[1] - major[0]) / Math.Max(1, a.AutoMinorDivisionFrequency);
				using (Pen p = MakePen(a.MinorDivisions.GridColor, 1, LineStyle.Dot))
					for (double v = major[0] - (major[1] - major[0]); v <= a.Range.Maximum; v += step)
						GridLine(g, pa, a, isX, v, p);
			}
			if (a.MajorDivisions.GridVisible)
				using (Pen p = MakePen(a.MajorDivisions.GridColor, 1, LineStyle.Dot))
					foreach (double v in major) GridLine(g, pa, a, isX, v, p);
			foreach (AxisCustomDivision d in a.CustomDivisions)
				if (d.GridVisible)
					using (Pen p = new Pen(d.GridColor, Math.Max(1, d.LineWidth)))
						GridLine(g, pa, a, isX, d.Value, p);
		}

		static void GridLine(Graphics g, Rectangle pa, Axis a, bool isX, double v, Pen p)
		{
			if (v < a.Range.Minimum || v > a.Range.Maximum) return;
			if (isX) { float x = ToX(pa, a, v); g.DrawLine(p, x, pa.Top, x, pa.Bottom); }
			else { float y = ToY(pa, a, v); g.DrawLine(p, pa.Left, y, pa.Right, y); }
		}

		void DrawYScale(Graphics g, Rectangle pa, YAxis a, int edge)
		{
			const int dir = -1;
			using (Brush tb = new SolidBrush(ForeColor))
			using (Pen tp = new Pen(a.MajorDivisions.TickColor))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
			{
				foreach (double v in a.MajorTicks(pa.Height))
				{
					float y = ToY(pa, a, v);
					if (a.MajorDivisions.TickVisible) g.DrawLine(tp, edge, y, edge + dir * a.MajorDivisions.TickLength, y);
					if (a.MajorDivisions.LabelVisible) g.DrawString(a.MajorDivisions.LabelFormat.FormatDouble(v), Font, tb, edge + dir * 6, y, sf);
				}
				foreach (AxisCustomDivision d in a.CustomDivisions)
				{
					if (d.Value < a.Range.Minimum || d.Value > a.Range.Maximum) continue;
					float y = ToY(pa, a, d.Value);
					if (d.TickVisible) using (Pen p = new Pen(d.TickColor, Math.Max(1, d.LineWidth))) g.DrawLine(p, edge, y, edge + dir * d.TickLength, y);
					if (d.LabelVisible && !string.IsNullOrEmpty(d.Text))
					{
						SizeF s = g.MeasureString(d.Text, Font);
						RectangleF lr = new RectangleF(edge - 6 - s.Width, y - s.Height / 2, s.Width, s.Height);
						if (d.LabelBackColor.A > 0) using (Brush b = new SolidBrush(d.LabelBackColor)) g.FillRectangle(b, lr);
						using (Brush b = new SolidBrush(d.LabelForeColor)) g.DrawString(d.Text, Font, b, lr.Location);
					}
				}
				if (!string.IsNullOrEmpty(a.Caption))
				{
					GraphicsState st = g.Save();
					int w = AxisWidth(a);
					g.TranslateTransform(edge - w, pa.Top + pa.Height / 2);
					g.RotateTransform(-90);
					using (Brush cb = new SolidBrush(ForeColor))
					using (StringFormat cf = new StringFormat { Alignment = StringAlignment.Center })
						g.DrawString(a.Caption, Font, cb, 0, 0, cf);
					g.Restore(st);
				}
			}
		}

		void DrawXScale(Graphics g, Rectangle pa, XAxis a, int edge, bool top)
		{
			int dir = top ? -1 : 1;
			using (Brush tb = new SolidBrush(ForeColor))
			using (Pen tp = new Pen(a.MajorDivisions.TickColor))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = top ? StringAlignment.Far : StringAlignment.Near })
			{
				foreach (double v in a.MajorTicks(pa.Width))
				{
					float x = ToX(pa, a, v);
					if (a.MajorDivisions.TickVisible) g.DrawLine(tp, x, edge, x, edge + dir * a.MajorDivisions.TickLength);
					if (a.MajorDivisions.LabelVisible) g.DrawString(a.MajorDivisions.LabelFormat.FormatDouble(v), Font, tb, x, edge + dir * 5, sf);
				}
				foreach (AxisCustomDivision d in a.CustomDivisions)
				{
					if (d.Value < a.Range.Minimum || d.Value > a.Range.Maximum) continue;
					float x = ToX(pa, a, d.Value);
					if (d.TickVisible) using (Pen p = new Pen(d.TickColor, Math.Max(1, d.LineWidth))) g.DrawLine(p, x, edge, x, edge + dir * d.TickLength);
					if (d.LabelVisible && !string.IsNullOrEmpty(d.Text))
						using (Brush b = new SolidBrush(d.LabelForeColor)) g.DrawString(d.Text, Font, b, x, edge + dir * 5, sf);
				}
				if (!string.IsNullOrEmpty(a.Caption))
					using (Brush cb = new SolidBrush(ForeColor))
						g.DrawString(a.Caption, Font, cb, pa.Left + pa.Width / 2f, edge + dir * (Font.Height + 6), sf);
			}
		}

		void DrawPlot(Graphics g, Rectangle pa, XYPlot p)
		{
			double[] xs, ys;
			p.Snapshot(out xs, out ys);
			if (xs.Length == 0) return;
			Axis xa = AxisOf(p), ya = AxisOf2(p);
			if (p.PointStyle == PointStyle.None && xs.Length > 4 * pa.Width && Ascending(xs))
				Decimate(pa, xa, ya, ref xs, ref ys);
			List<PointF> run = new List<PointF>();
			using (Pen pen = MakePen(p.LineColor, p.LineWidth, p.LineStyle))
			{
				for (int i = 0; i <= xs.Length; i++)
				{
					bool ok = i < xs.Length && !double.IsNaN(ys[i]) && !double.IsNaN(xs[i]);
					if (ok) run.Add(new PointF(ToX(pa, xa, xs[i]), ToY(pa, ya, ys[i])));
					if ((!ok || i == xs.Length) && run.Count > 0)
					{
						if (p.LineStyle != LineStyle.None && run.Count > 1) g.DrawLines(pen, run.ToArray());
						if (p.PointStyle != PointStyle.None) foreach (PointF pt in run) DrawPoint(g, p.PointStyle, p.PointColor, new Size(5, 5), pt);
						run.Clear();
					}
				}
			}
		}

		static bool Ascending(double[] xs)
		{
			for (int i = 1; i < xs.Length; i++) if (!(xs[i] >= xs[i - 1])) return false;
			return true;
		}

		/// <summary>Keeps first, lowest, highest and last sample of each pixel column (same picture, fewer points).</summary>
		static void Decimate(Rectangle pa, Axis xa, Axis ya, ref double[] xs, ref double[] ys)
		{
			List<double> ox = new List<double>(), oy = new List<double>();
			int i = 0, lastAdded = -1;
			while (i < xs.Length)
			{
				int col = (int)ToX(pa, xa, xs[i]), start = i, lo = i, hi = i;
				while (i < xs.Length && (int)ToX(pa, xa, xs[i]) == col && !double.IsNaN(ys[i]))
				{
					if (ys[i] < ys[lo]) lo = i;
					if (ys[i] > ys[hi]) hi = i;
					i++;
				}
				if (i == start) { ox.Add(xs[i]); oy.Add(ys[i]); lastAdded = i++; continue; }
				int last = i - 1;
				foreach (int k in new[] { start, Math.Min(lo, hi), Math.Max(lo, hi), last })
					if (k != lastAdded) { ox.Add(xs[k]); oy.Add(ys[k]); lastAdded = k; }
			}
			xs = ox.ToArray(); ys = oy.ToArray();
		}

		void DrawCursor(Graphics g, Rectangle pa, XYCursor c)
		{
			Axis xa = AxisOf(c), ya = AxisOf2(c);
			float x = ToX(pa, xa, c.XPosition), y = ToY(pa, ya, c.YPosition);
			using (Pen pen = MakePen(c.Color, c.LineWidth, c.LineStyle))
			{
				if (c.LineStyle != LineStyle.None)
				{
					if (c.HorizontalCrosshairMode == CursorCrosshairMode.Full) g.DrawLine(pen, pa.Left, y, pa.Right, y);
					else if (c.HorizontalCrosshairMode == CursorCrosshairMode.Custom && c.HorizontalCrosshairLength > 0)
						g.DrawLine(pen, x - c.HorizontalCrosshairLength / 2, y, x + c.HorizontalCrosshairLength / 2, y);
					if (c.VerticalCrosshairMode == CursorCrosshairMode.Full) g.DrawLine(pen, x, pa.Top, x, pa.Bottom);
					else if (c.VerticalCrosshairMode == CursorCrosshairMode.Custom && c.VerticalCrosshairLength > 0)
						g.DrawLine(pen, x, y - c.VerticalCrosshairLength / 2, x, y + c.VerticalCrosshairLength / 2);
				}
			}
			DrawPoint(g, c.PointStyle, c.Color, c.PointSize, new PointF(x, y));
			if (c.LabelVisible)
			{
				string lx = c.LabelXFormat != null ? c.LabelXFormat.FormatDouble(c.XPosition) : "";
				string ly = c.LabelYFormat != null ? c.LabelYFormat.FormatDouble(c.YPosition) : "";
				string text = lx.Length > 0 && ly.Length > 0 ? lx + ", " + ly : lx + ly;
				if (text.Length > 0)
				{
					SizeF s = g.MeasureString(text, Font);
					float tx = Math.Min(x + 4, pa.Right - s.Width), ty = Math.Max(y - s.Height - 2, pa.Top);
					using (Brush b = new SolidBrush(c.Color)) g.DrawString(text, Font, b, tx, ty);
				}
			}
		}

		RectangleF RangeRect(Rectangle pa, XYRangeAnnotation r)
		{
			Axis xa = AxisOf(r), ya = AxisOf2(r);
			float x1 = ToX(pa, xa, r.XRange.Minimum), x2 = ToX(pa, xa, r.XRange.Maximum);
			float y1 = ToY(pa, ya, r.YRange.Minimum), y2 = ToY(pa, ya, r.YRange.Maximum);
			RectangleF rr = RectangleF.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
			return RectangleF.Intersect(rr, new RectangleF(pa.Left, pa.Top, pa.Width - 1, pa.Height - 1));
		}

		void DrawAnnotationRange(Graphics g, Rectangle pa, XYAnnotation an)
		{
			XYRangeAnnotation r = an as XYRangeAnnotation;
			if (r == null) return;
			RectangleF rr = RangeRect(pa, r);
			if (rr.Width <= 0 && rr.Height <= 0) return;
			if (r.RangeFillStyle != FillStyle.None)
				using (Brush b = new SolidBrush(r.RangeFillColor.A == 255 ? Color.FromArgb(110, r.RangeFillColor) : r.RangeFillColor))
					g.FillRectangle(b, rr);
			if (r.RangeLineStyle != LineStyle.None)
				using (Pen p = MakePen(Color.Gray, r.RangeLineWidth, r.RangeLineStyle))
					g.DrawRectangle(p, rr.X, rr.Y, rr.Width, rr.Height);
		}

		/// <summary>Anchor point (range centre) and caption rectangle of an annotation.</summary>
		bool CaptionGeometry(Rectangle pa, XYAnnotation an, out PointF anchor, out RectangleF cap)
		{
			anchor = PointF.Empty; cap = RectangleF.Empty;
			RectangleF bounds;
			XYRangeAnnotation r = an as XYRangeAnnotation;
			if (r == null) return false;
			bounds = RangeRect(pa, r);
			// a range wholly outside the plot area shows no caption
			if (bounds == RectangleF.Empty) return false;
			anchor = new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
			if (string.IsNullOrEmpty(an.Caption)) return true;
			SizeF s = Measure(an.Caption, an.CaptionFont ?? Font);
			float x, y;
			switch (an.CaptionAlignment.Alignment)
			{
				case BoundsAlignment.TopLeft: x = bounds.Left; y = bounds.Top - s.Height; break;
				case BoundsAlignment.TopRight: x = bounds.Right - s.Width; y = bounds.Top - s.Height; break;
				default: x = anchor.X - s.Width / 2; y = bounds.Top - s.Height - 4; break;
			}
			x += an.CaptionAlignment.XOffset; y += an.CaptionAlignment.YOffset;
			x = Math.Max(pa.Left, Math.Min(x, pa.Right - s.Width));
			y = Math.Max(pa.Top, Math.Min(y, pa.Bottom - s.Height));
			cap = new RectangleF(x, y, s.Width, s.Height);
			return true;
		}

		void DrawAnnotationCaption(Graphics g, Rectangle pa, XYAnnotation an)
		{
			PointF anchor; RectangleF cap;
			if (!CaptionGeometry(pa, an, out anchor, out cap) || cap.IsEmpty) return;
			if (an.ArrowVisible && !cap.Contains(anchor))
			{
				PointF from = new PointF(cap.Left + cap.Width / 2, anchor.Y < cap.Top ? cap.Top : cap.Bottom);
				using (Pen p = new Pen(an.CaptionForeColor))
				{
					if (an.ArrowHeadStyle != ArrowStyle.None) p.CustomEndCap = new AdjustableArrowCap(3, 4, an.ArrowHeadStyle == ArrowStyle.SolidTriangle);
					g.DrawLine(p, from, anchor);
				}
			}
			using (Brush b = new SolidBrush(an.CaptionForeColor)) g.DrawString(an.Caption, an.CaptionFont ?? Font, b, cap.Location);
		}

		// ---------------------------------------------------------------- mouse

		bool Allowed(GraphInteractionModes m) { return (InteractionMode & m) != 0; }

		XYCursor HitCursor(Rectangle pa, Point m)
		{
			for (int i = Cursors.Count - 1; i >= 0; i--)
			{
				XYCursor c = Cursors[i];
				if (!c.Visible) continue;
				float x = ToX(pa, AxisOf(c), c.XPosition), y = ToY(pa, AxisOf2(c), c.YPosition);
				bool v = c.VerticalCrosshairMode == CursorCrosshairMode.Full && Math.Abs(m.X - x) <= 4;
				bool h = c.HorizontalCrosshairMode == CursorCrosshairMode.Full && Math.Abs(m.Y - y) <= 4;
				bool pt = Math.Abs(m.X - x) <= Math.Max(5, c.PointSize.Width) && Math.Abs(m.Y - y) <= Math.Max(5, c.PointSize.Height);
				if (v || h || pt) return c;
			}
			return null;
		}

		/// <summary>Where the cursor goes for mouse point m: free, snapped to the nearest point, or onto the plot.</summary>
		void CursorTarget(Rectangle pa, XYCursor c, Point m, out double x, out double y)
		{
			Axis xa = AxisOf(c), ya = AxisOf2(c);
			bool onlyX = c.HorizontalCrosshairMode == CursorCrosshairMode.None && c.VerticalCrosshairMode != CursorCrosshairMode.None;
			bool onlyY = c.VerticalCrosshairMode == CursorCrosshairMode.None && c.HorizontalCrosshairMode != CursorCrosshairMode.None;
			x = onlyY ? c.XPosition : FromX(pa, xa, m.X);
			y = onlyX ? c.YPosition : FromY(pa, ya, m.Y);
			if (c.Plot == null || c.Plot.HistoryCount == 0 || c.SnapMode == CursorSnapMode.Floating) return;
			double xs = pa.Width / Math.Max(1e-300, xa.Range.Maximum - xa.Range.Minimum);
			double ys = pa.Height / Math.Max(1e-300, ya.Range.Maximum - ya.Range.Minimum);
			if (c.SnapMode == CursorSnapMode.ToPlot || onlyX) ys = 0;
			if (onlyY) xs = 0;
			int i = c.Plot.NearestIndex(x, y, xs, ys);
			if (i < 0) return;
			double px, py;
			c.Plot.GetDataPoint(i, out px, out py);
			x = px; y = py;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (CanFocus) Focus();
			Rectangle pa = PlotAreaBounds;
			downInPlot = pa.Contains(e.Location);
			if (!downInPlot) return;
			if (PlotAreaMouseDown != null) PlotAreaMouseDown(this, e);
			if (e.Button != MouseButtons.Left) return;
			dragStart = e.Location;
			if (Allowed(GraphInteractionModes.DragCursor) && (dragCursor = HitCursor(pa, e.Location)) != null) return;
			if (Allowed(GraphInteractionModes.DragAnnotationCaption))
				for (int i = Annotations.Count - 1; i >= 0 && dragCaption == null; i--)
				{
					XYAnnotation an = Annotations[i];
					PointF a; RectangleF cap;
					if (an.Visible && an.InteractionMode == AnnotationInteractionMode.DragCaption && CaptionGeometry(pa, an, out a, out cap) && cap.Contains(e.Location))
						dragCaption = an;
				}
			if (dragCaption != null) return;
			switch (InteractionModeDefault)
			{
				case GraphDefaultInteractionMode.ZoomInXAndYAroundPoint:
					if (Allowed(GraphInteractionModes.ZoomAroundPoint)) ZoomAround(pa, e.Location, ModifierKeys == Keys.Shift ? 1 / ZoomFactor : ZoomFactor);
					break;
				case GraphDefaultInteractionMode.PanX: case GraphDefaultInteractionMode.PanAlongXAndY:
					if (Allowed(GraphInteractionModes.PanX | GraphInteractionModes.PanY))
					{
						panning = true;
						panStart = new Dictionary<Axis, Range>();
						foreach (XAxis a in XAxes) panStart[a] = a.Range;
						foreach (YAxis a in YAxes) panStart[a] = a.Range;
					}
					break;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Rectangle pa = PlotAreaBounds;
			if (pa.Contains(e.Location) && PlotAreaMouseMove != null) PlotAreaMouseMove(this, e);
			if (dragCursor != null)
			{
				double x, y;
				CursorTarget(pa, dragCursor, e.Location, out x, out y);
				dragCursor.MoveByUser(x, y);
			}
			else if (dragCaption != null)
			{
				AnnotationCaptionAlignment c = dragCaption.CaptionAlignment;
				dragCaption.CaptionAlignment = new AnnotationCaptionAlignment(c.Alignment, c.XOffset + e.X - dragStart.X, c.YOffset + e.Y - dragStart.Y);
				dragStart = e.Location;
				Invalidate();
			}
			else if (panning)
			{
				GraphDefaultInteractionMode m = InteractionModeDefault;
				SaveRanges();
				foreach (KeyValuePair<Axis, Range> kv in panStart)
				{
					bool isX = kv.Key is XAxis;
					if (isX ? !Allowed(GraphInteractionModes.PanX) : (m == GraphDefaultInteractionMode.PanX || !Allowed(GraphInteractionModes.PanY))) continue;
					double span = kv.Value.Maximum - kv.Value.Minimum;
					double d = isX ? -(e.X - dragStart.X) * span / pa.Width : (e.Y - dragStart.Y) * span / pa.Height;
					kv.Key.Mode = AxisMode.Fixed;
					kv.Key.Range = new Range(kv.Value.Minimum + d, kv.Value.Maximum + d);
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (downInPlot && PlotAreaMouseUp != null) PlotAreaMouseUp(this, e);
			dragCursor = null; dragCaption = null; panning = false; downInPlot = false;
		}

		void SaveRanges()
		{
			if (savedRanges != null) return;
			savedRanges = new Dictionary<Axis, Range>(); savedModes = new Dictionary<Axis, AxisMode>();
			foreach (XAxis a in XAxes) { savedRanges[a] = a.Range; savedModes[a] = a.Mode; }
			foreach (YAxis a in YAxes) { savedRanges[a] = a.Range; savedModes[a] = a.Mode; }
		}

		/// <summary>Zooms every axis by factor around the clicked point (factor &lt; 1 zooms out).</summary>
		void ZoomAround(Rectangle pa, Point m, float factor)
		{
			if (factor <= 0) return;
			SaveRanges();
			foreach (XAxis a in XAxes)
			{
				double c = FromX(pa, a, m.X), h = (a.Range.Maximum - a.Range.Minimum) / factor / 2;
				a.Mode = AxisMode.Fixed; a.Range = new Range(c - h, c + h);
			}
			foreach (YAxis a in YAxes)
			{
				double c = FromY(pa, a, m.Y), h = (a.Range.Maximum - a.Range.Minimum) / factor / 2;
				a.Mode = AxisMode.Fixed; a.Range = new Range(c - h, c + h);
			}
			if (Zoom != null) Zoom(this, new ActionEventArgs());
		}
	}

	/// <summary>A graph of one kind of plot; the Plot methods draw on its first plot, added when there is none.</summary>
	public abstract class XYGraph<TPlot> : XYGraph where TPlot : XYPlot, new()
	{
		internal XYGraph()
		{
			Plots = new NIItemCollection<TPlot>();
			Plots.added = p => p.owner = this;
			Plots.changed = RequestRedraw;
		}

		public NIItemCollection<TPlot> Plots { get; private set; }
		internal override IEnumerable<XYPlot> AllPlots { get { foreach (TPlot p in Plots) yield return p; } }

		internal TPlot First()
		{
			if (Plots.Count == 0) Plots.Add(new TPlot());
			return Plots[0];
		}
	}

	/// <summary>A graph of WaveformPlots (equally spaced samples).</summary>
	public class WaveformGraph : XYGraph<WaveformPlot>
	{
		public void PlotY(double[] yData, double start, double increment) { First().PlotY(yData, start, increment); }
		public void PlotYAppend(double yValue) { First().PlotYAppend(yValue); }
	}

	/// <summary>A graph of ScatterPlots (x/y pairs).</summary>
	public class ScatterGraph : XYGraph<ScatterPlot>
	{
		public void PlotXYAppend(double[] xData, double[] yData) { First().PlotXYAppend(xData, yData); }
	}
}
