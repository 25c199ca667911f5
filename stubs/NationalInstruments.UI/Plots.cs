// Stand-in for National Instruments Measurement Studio "NationalInstruments.UI": plots (data
// holders a graph draws), cursors and annotations.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI
{
	/// <summary>A plot: x/y data drawn on its axes in its colour and line style.</summary>
	public abstract class XYPlot : ILegendItemSource
	{
		internal readonly object sync = new object();
		internal List<double> xs = new List<double>(), ys = new List<double>();
		internal XYGraph owner;
		int historyCapacity = 1000;
		bool visible = true;

		protected XYPlot() { }
		protected XYPlot(XAxis xAxis, YAxis yAxis) { XAxis = xAxis; YAxis = yAxis; }

		public XAxis XAxis { get; set; }
		public YAxis YAxis { get; set; }
		public XYGraph Owner { get { return owner; } }
		public Color LineColor { get; set; } = Color.White;
		public float LineWidth { get; set; } = 1;
		public LineStyle LineStyle { get; set; } = LineStyle.Solid;
		public PointStyle PointStyle { get; set; } = PointStyle.None;
		public Color PointColor { get; set; } = Color.White;
		public bool CanScaleXAxis { get; set; } = true;
		public bool CanScaleYAxis { get; set; } = true;
		public bool ToolTipsEnabled { get; set; }
		public bool Visible
		{
			get { return visible; }
			set { if (visible != value) { visible = value; Redraw(); } }
		}

		/// <summary>Most points the plot keeps when data is appended; older points drop off the front.</summary>
		public int HistoryCapacity
		{
			get { return historyCapacity; }
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("value");
				historyCapacity = value;
				lock (sync) Trim();
			}
		}
		public int HistoryCount { get { lock (sync) return ys.Count; } }

		public double[] GetXData() { lock (sync) return xs.ToArray(); }
		public double[] GetYData() { lock (sync) return ys.ToArray(); }
		public void GetDataPoint(int index, out double x, out double y)
		{
			lock (sync) { x = xs[index]; y = ys[index]; }
		}

		public void ClearData()
		{
			lock (sync) { xs.Clear(); ys.Clear(); OnCleared(); }
			DataChanged();
		}

		internal virtual void OnCleared() { }

		internal void Trim()
		{
			int extra = ys.Count - historyCapacity;
			if (extra > 0) { xs.RemoveRange(0, extra); ys.RemoveRange(0, extra); }
		}

		internal void Snapshot(out double[] x, out double[] y) { lock (sync) { x = xs.ToArray(); y = ys.ToArray(); } }

		/// <summary>Index of the point nearest to (x, y), measured in the given pixel scales; -1 if empty.</summary>
		internal int NearestIndex(double x, double y, double xScale, double yScale)
		{
			lock (sync)
			{
				int best = -1; double bestD = double.MaxValue;
				for (int i = 0; i < xs.Count; i++)
				{
					double dx = (xs[i] - x) * xScale, dy = (ys[i] - y) * yScale;
					double d = dx * dx + dy * dy;
					if (d < bestD) { bestD = d; best = i; }
				}
				return best;
			}
		}

		internal void DataChanged() { if (owner != null) owner.OnPlotDataChanged(this); }
		internal void Redraw() { if (owner != null) owner.RequestRedraw(); }

		void ILegendItemSource.DrawLegendSample(Graphics g, Rectangle b)
		{
			int y = b.Top + b.Height / 2;
			if (LineStyle != LineStyle.None)
				using (Pen p = XYGraph.MakePen(LineColor, Math.Max(1, LineWidth), LineStyle))
					g.DrawLine(p, b.Left, y, b.Right, y);
			XYGraph.DrawPoint(g, PointStyle, PointColor, new Size(5, 5), new PointF(b.Left + b.Width / 2f, y));
		}
	}

	/// <summary>A plot of equally spaced samples: x = start + i*increment.</summary>
	public class WaveformPlot : XYPlot
	{
		double start, increment = 1;
		long next;

		public WaveformPlot() { }
		public WaveformPlot(XAxis xAxis, YAxis yAxis) : base(xAxis, yAxis) { }

		/// <summary>Replaces the data with yData (all of it, whatever HistoryCapacity says).</summary>
		public void PlotY(double[] yData, double start, double increment)
		{
			lock (sync)
			{
				this.start = start; this.increment = increment;
				xs.Clear(); ys.Clear();
				for (int i = 0; i < yData.Length; i++) { xs.Add(start + i * increment); ys.Add(yData[i]); }
				next = yData.Length;
			}
			DataChanged();
		}

		/// <summary>Adds a sample after the last one; keeps at most HistoryCapacity points.</summary>
		public void PlotYAppend(double yValue)
		{
			lock (sync)
			{
				xs.Add(start + next * increment); ys.Add(yValue); next++;
				Trim();
			}
			DataChanged();
		}

		internal override void OnCleared() { next = 0; start = 0; increment = 1; }
	}

	/// <summary>A plot of (x, y) pairs.</summary>
	public class ScatterPlot : XYPlot
	{
		public void PlotXY(double[] xData, double[] yData)
		{
			lock (sync)
			{
				xs.Clear(); ys.Clear();
				int n = Math.Min(xData.Length, yData.Length);
				for (int i = 0; i < n; i++) { xs.Add(xData[i]); ys.Add(yData[i]); }
			}
			DataChanged();
		}

		public void PlotXYAppend(double[] xData, double[] yData)
		{
			lock (sync)
			{
				int n = Math.Min(xData.Length, yData.Length);
				for (int i = 0; i < n; i++) { xs.Add(xData[i]); ys.Add(yData[i]); }
				Trim();
			}
			DataChanged();
		}
	}

	/// <summary>
	/// A cursor: a point with crosshair lines on a plot's axes. The user drags it (graph
	/// InteractionMode DragCursor); AfterMove is raised after such a move.
	/// </summary>
	public class XYCursor : ISupportInitialize, ILegendItemSource
	{
		double x, y;
		bool visible = true;
		internal XYGraph owner;

		public event AfterMoveXYCursorEventHandler AfterMove;

		public XYPlot Plot { get; set; }
		public double XPosition { get { return x; } set { if (x != value) { x = value; Moved(); } } }
		public double YPosition { get { return y; } set { if (y != value) { y = value; Moved(); } } }
		public bool Visible { get { return visible; } set { if (visible != value) { visible = value; Redraw(); } } }
		public bool LabelVisible { get; set; }
		public Color Color { get; set; } = Color.Red;
		public LineStyle LineStyle { get; set; } = LineStyle.Solid;
		public float LineWidth { get; set; } = 1;
		public PointStyle PointStyle { get; set; } = PointStyle.EmptyCircle;
		public Size PointSize { get; set; } = new Size(7, 7);
		public CursorSnapMode SnapMode { get; set; } = CursorSnapMode.Floating;
		public CursorCrosshairMode HorizontalCrosshairMode { get; set; }
		public CursorCrosshairMode VerticalCrosshairMode { get; set; }
		public float HorizontalCrosshairLength { get; set; } = 50;
		public float VerticalCrosshairLength { get; set; } = 50;
		public FormatString LabelXFormat { get; set; } = new FormatString();
		public FormatString LabelYFormat { get; set; } = new FormatString();
		public object Tag { get; set; }

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>Moves the cursor as a user move does: the graph's BeforeMoveCursor (may cancel), then AfterMove.</summary>
		internal void MoveByUser(double nx, double ny)
		{
			BeforeMoveXYCursorEventArgs be = new BeforeMoveXYCursorEventArgs(this, nx, ny);
			if (owner != null) owner.RaiseBeforeMoveCursor(be);
			if (be.Cancel) return;
			x = be.XPosition;
			y = be.YPosition;
			Moved();
		}

		/// <summary>A real change of position, from code or by the user: redraw, then AfterMove.</summary>
		void Moved()
		{
			Redraw();
			AfterMoveXYCursorEventArgs ae = new AfterMoveXYCursorEventArgs(this);
			if (AfterMove != null) AfterMove(this, ae);
			if (owner != null) owner.RaiseAfterMoveCursor(ae);
		}

		void Redraw() { if (owner != null) owner.RequestRedraw(); }

		void ILegendItemSource.DrawLegendSample(Graphics g, Rectangle b)
		{
			int cx = b.Left + b.Width / 2, cy = b.Top + b.Height / 2;
			using (Pen p = XYGraph.MakePen(Color, Math.Max(1, LineWidth), LineStyle))
			{
				if (HorizontalCrosshairMode != CursorCrosshairMode.None) g.DrawLine(p, b.Left, cy, b.Right, cy);
				if (VerticalCrosshairMode != CursorCrosshairMode.None) g.DrawLine(p, cx, b.Top, cx, b.Bottom);
			}
			XYGraph.DrawPoint(g, PointStyle, Color, new Size(5, 5), new PointF(cx, cy));
		}
	}

	/// <summary>Where an annotation's caption sits relative to its bounds, plus a pixel offset.</summary>
	public class AnnotationCaptionAlignment
	{
		public AnnotationCaptionAlignment(BoundsAlignment alignment, float xOffset, float yOffset)
		{
			Alignment = alignment; XOffset = xOffset; YOffset = yOffset;
		}
		public BoundsAlignment Alignment { get; private set; }
		public float XOffset { get; private set; }
		public float YOffset { get; private set; }
	}

	public abstract class XYAnnotation
	{
		bool visible = true;
		internal XYGraph owner;

		public XAxis XAxis { get; set; }
		public YAxis YAxis { get; set; }
		public bool Visible { get { return visible; } set { if (visible != value) { visible = value; if (owner != null) owner.RequestRedraw(); } } }
		public string Caption { get; set; } = "";
		public Font CaptionFont { get; set; }
		public Color CaptionForeColor { get; set; } = Color.White;
		public AnnotationCaptionAlignment CaptionAlignment { get; set; } = new AnnotationCaptionAlignment(BoundsAlignment.Auto, 0, 0);
		public AnnotationInteractionMode InteractionMode { get; set; } = AnnotationInteractionMode.DragCaption;
		public bool ArrowVisible { get; set; } = true;
		public ArrowStyle ArrowHeadStyle { get; set; } = ArrowStyle.SolidTriangle;
		public BoundsAlignment ArrowHeadAlignment { get; set; } = BoundsAlignment.Auto;
		public bool AutoHide { get; set; }
		public object Tag { get; set; }
	}

	/// <summary>A rectangular band XRange x YRange on the plot area, with an arrowed caption.</summary>
	public class XYRangeAnnotation : XYAnnotation
	{
		public Range XRange { get; set; } = new Range(0, 1);
		public Range YRange { get; set; } = new Range(0, 1);
		public Color RangeFillColor { get; set; } = Color.FromArgb(80, Color.Gray);
		public FillStyle RangeFillStyle { get; set; } = FillStyle.Solid;
		public LineStyle RangeLineStyle { get; set; } = LineStyle.Solid;
		public float RangeLineWidth { get; set; } = 1;
		public AnnotationZOrder RangeZOrder { get; set; } = AnnotationZOrder.AbovePlots;
	}
}
