// Stand-in for National Instruments Measurement Studio "NationalInstruments.UI.WindowsForms" value
// controls: the Boolean base with Led and Switch, Tank, and Legend, as small painted WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>
	/// An on/off control. Value changes by code or by a click (unless InteractionMode is
	/// Indicator); StateChanged and ValueChanged fire only when the value really changes.
	/// </summary>
	public abstract class Boolean : Control, ISupportInitialize
	{
		bool value, pressed;
		string caption = "";

		protected Boolean()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		public event ActionEventHandler StateChanged;
		public event EventHandler ValueChanged;

		public bool Value
		{
			get { return value; }
			set { SetValue(value); }
		}

		public BooleanInteractionMode InteractionMode { get; set; }
		public Color OnColor { get; set; } = Color.Lime;
		public Color OffColor { get; set; } = Color.FromArgb(0, 64, 0);
		public string Caption { get { return caption; } set { caption = value ?? ""; Invalidate(); } }
		public bool CaptionVisible { get; set; }
		public Color CaptionForeColor { get; set; } = Color.Black;
		public CaptionPosition CaptionPosition { get; set; } = CaptionPosition.Top;

		public void BeginInit() { }
		public void EndInit() { }

		void SetValue(bool v)
		{
			if (value == v) return;
			value = v;
			Invalidate();
			if (StateChanged != null) StateChanged(this, new ActionEventArgs());
			if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || !Enabled) return;
			pressed = true;
			if (InteractionMode == BooleanInteractionMode.SwitchWhenPressed || InteractionMode == BooleanInteractionMode.SwitchUntilReleased)
				SetValue(!value);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!pressed) return;
			pressed = false;
			if (InteractionMode == BooleanInteractionMode.SwitchUntilReleased
				|| (InteractionMode == BooleanInteractionMode.SwitchWhenReleased && ClientRectangle.Contains(e.Location)))
				SetValue(!value);
		}

		/// <summary>The part of the client area left for the control after the caption.</summary>
		protected Rectangle Body(Graphics g)
		{
			Rectangle r = ClientRectangle;
			if (!CaptionVisible || caption.Length == 0) return r;
			int h = Font.Height + 2;
			Rectangle cr;
			if (CaptionPosition == CaptionPosition.Bottom) { cr = new Rectangle(r.Left, r.Bottom - h, r.Width, h); r.Height -= h; }
			else { cr = new Rectangle(r.Left, r.Top, r.Width, h); r.Y += h; r.Height -= h; }
			using (Brush b = new SolidBrush(CaptionForeColor))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
				g.DrawString(caption, Font, b, cr, sf);
			return r;
		}
	}

	/// <summary>A lamp showing Value in OnColor or OffColor.</summary>
	public class Led : Boolean
	{
		public Led() { Size = new Size(32, 32); InteractionMode = BooleanInteractionMode.Indicator; }

		public LedStyle LedStyle { get; set; } = LedStyle.Round;

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle r = Body(g);
			int d = Math.Max(2, Math.Min(r.Width, r.Height) - 4);
			Rectangle lamp = new Rectangle(r.Left + (r.Width - d) / 2, r.Top + (r.Height - d) / 2, d, d);
			Color c = Value ? OnColor : OffColor;
			bool round = LedStyle == LedStyle.Round || LedStyle == LedStyle.Round3D;
			bool threeD = LedStyle == LedStyle.Round3D || LedStyle == LedStyle.Square3D;
			using (GraphicsPath path = new GraphicsPath())
			{
				if (round) path.AddEllipse(lamp); else path.AddRectangle(lamp);
				if (threeD)
					using (PathGradientBrush b = new PathGradientBrush(path))
					{
						b.CenterColor = ControlPaint.Light(c, 0.8f);
						b.CenterPoint = new PointF(lamp.Left + lamp.Width / 3f, lamp.Top + lamp.Height / 3f);
						b.SurroundColors = new[] { c };
						g.FillPath(b, path);
					}
				else using (Brush b = new SolidBrush(c)) g.FillPath(b, path);
				using (Pen p = new Pen(Color.DimGray, threeD ? 2 : 1)) g.DrawPath(p, path);
			}
			base.OnPaint(e);
		}
	}

	/// <summary>An on/off switch the user clicks to toggle.</summary>
	public class Switch : Boolean
	{
		public Switch() { Size = new Size(64, 32); InteractionMode = BooleanInteractionMode.SwitchWhenPressed; OnColor = Color.Lime; OffColor = Color.Gray; }

		public SwitchStyle SwitchStyle { get; set; } = SwitchStyle.VerticalToggle;

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = Body(g);
			r.Inflate(-2, -2);
			if (r.Width < 4 || r.Height < 4) return;
			bool horizontal = SwitchStyle == SwitchStyle.HorizontalSlide || SwitchStyle == SwitchStyle.HorizontalToggle;
			Rectangle track = horizontal ? new Rectangle(r.Left, r.Top + r.Height / 4, r.Width, r.Height / 2)
				: new Rectangle(r.Left + r.Width / 4, r.Top, r.Width / 2, r.Height);
			using (Brush b = new SolidBrush(Value ? OnColor : OffColor)) g.FillRectangle(b, track);
			ControlPaint.DrawBorder3D(g, track, Border3DStyle.Sunken);
			Rectangle knob = horizontal
				? new Rectangle(Value ? r.Right - r.Width / 2 : r.Left, r.Top, r.Width / 2, r.Height)
				: new Rectangle(r.Left, Value ? r.Top : r.Bottom - r.Height / 2, r.Width, r.Height / 2);
			using (Brush b = new SolidBrush(Enabled ? SystemColors.ControlLight : SystemColors.Control)) g.FillRectangle(b, knob);
			ControlPaint.DrawBorder3D(g, knob, Border3DStyle.Raised);
			base.OnPaint(e);
		}
	}

	/// <summary>A vertical tank filled from the bottom up to Value on a scale of Range.</summary>
	public class Tank : Control, ISupportInitialize
	{
		double value;
		Range range = new Range(0, 10);
		readonly ToolTip tip = new ToolTip();

		public Tank()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			Size = new Size(60, 150);
			RangeFills = new NIItemCollection<ScaleRangeFill>();
			RangeFills.changed = Invalidate;
		}

		public event EventHandler ValueChanged;

		/// <summary>The level, held inside Range.</summary>
		public double Value
		{
			get { return value; }
			set
			{
				double v = Math.Max(range.Minimum, Math.Min(range.Maximum, value));
				if (v == this.value) return;
				this.value = v;
				tip.SetToolTip(this, ToolTipFormat.FormatDouble(v));
				Invalidate();
				if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
		}
		public Range Range { get { return range; } set { range = value; Value = this.value; Invalidate(); } }
		public string Caption { get { return Text; } set { Text = value; Invalidate(); } }
		public CaptionPosition CaptionPosition { get; set; } = CaptionPosition.Top;
		public FillStyle FillStyle { get; set; } = FillStyle.Solid;
		static readonly Color FillColor = Color.RoyalBlue, TankColor = Color.White;
		public FormatString ToolTipFormat { get; set; } = new FormatString();
		public ScaleDivisions MajorDivisions { get; } = new ScaleDivisions(true);
		public ScaleDivisions MinorDivisions { get; } = new ScaleDivisions(false);
		public NIItemCollection<ScaleRangeFill> RangeFills { get; private set; }

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = ClientRectangle;
			int h = Font.Height + 2;
			if (!string.IsNullOrEmpty(Text))
			{
				Rectangle cr = CaptionPosition == CaptionPosition.Bottom ? new Rectangle(r.Left, r.Bottom - h, r.Width, h) : new Rectangle(r.Left, r.Top, r.Width, h);
				using (Brush b = new SolidBrush(ForeColor))
				using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
					g.DrawString(Text, Font, b, cr, sf);
				if (CaptionPosition == CaptionPosition.Bottom) r.Height -= h; else { r.Y += h; r.Height -= h; }
			}
			r.Inflate(0, -h / 2);
			int labelW = 0;
			if (MajorDivisions.LabelVisible)
				labelW = (int)g.MeasureString(MajorDivisions.LabelFormat.FormatDouble(range.Maximum), Font).Width + 6;
			Rectangle tank = new Rectangle(r.Left + labelW, r.Top, Math.Max(4, r.Width - labelW - 4), Math.Max(4, r.Height));
			using (Brush b = new SolidBrush(TankColor)) g.FillRectangle(b, tank);
			double span = range.Maximum - range.Minimum;
			Func<double, float> toY = v => (float)(tank.Bottom - (span == 0 ? 0 : (v - range.Minimum) / span) * tank.Height);
			foreach (ScaleRangeFill f in RangeFills)
			{
				if (!f.Visible) continue;
				float y1 = toY(Math.Max(range.Minimum, f.Range.Minimum)), y2 = toY(Math.Min(range.Maximum, f.Range.Maximum));
				RectangleF fr = new RectangleF(tank.Right + 1, y2, 3, y1 - y2);
				if (fr.Height > 0) using (Brush b = new LinearGradientBrush(new RectangleF(fr.X, fr.Y - 1, fr.Width, fr.Height + 2), f.Style.end, f.Style.start, 90f)) g.FillRectangle(b, fr);
			}
			float top = toY(value);
			RectangleF filled = new RectangleF(tank.Left, top, tank.Width, tank.Bottom - top);
			if (filled.Height > 0)
			{
				Color c = FillColor;
				foreach (ScaleRangeFill f in RangeFills)
					if (f.Visible && value >= f.Range.Minimum && value <= f.Range.Maximum) c = f.Style.end;
				using (Brush b = FillStyle == FillStyle.VerticalGradient
					? (Brush)new LinearGradientBrush(new RectangleF(tank.Left, tank.Top - 1, tank.Width, tank.Height + 2), ControlPaint.Light(c), c, 90f)
					: new SolidBrush(c))
					g.FillRectangle(b, filled);
			}
			ControlPaint.DrawBorder3D(g, tank, Border3DStyle.Sunken);
			if (MajorDivisions.LabelVisible && span > 0)
				using (Brush b = new SolidBrush(ForeColor))
				using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
					for (int i = 0; i <= 4; i++)
					{
						double v = range.Minimum + span * i / 4;
						g.DrawString(MajorDivisions.LabelFormat.FormatDouble(v), Font, b, tank.Left - 3, toY(v), sf);
					}
			base.OnPaint(e);
		}
	}

	/// <summary>A list of items, each a sample of its source's line and point style with a text.</summary>
	public class Legend : Control, ISupportInitialize
	{
		public Legend()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			Size = new Size(150, 100);
			Items = new NIItemCollection<LegendItem>();
			Items.changed = Invalidate;
		}

		public NIItemCollection<LegendItem> Items { get; private set; }
		public string Caption { get { return Text; } set { Text = value; Invalidate(); } }
		public Border Border { get; set; } = Border.None;
		static readonly Size ItemLayoutSize = new Size(24, 12);

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int y = 2, row = Math.Max(Font.Height, ItemLayoutSize.Height) + 4;
			using (Brush fb = new SolidBrush(ForeColor))
			{
				foreach (LegendItem item in Items)
				{
					if (!item.Visible) continue;
					Rectangle sample = new Rectangle(4, y + (row - ItemLayoutSize.Height) / 2, ItemLayoutSize.Width, ItemLayoutSize.Height);
					if (item.Source != null) item.Source.DrawLegendSample(g, sample);
					g.DrawString(item.Text ?? "", Font, fb, sample.Right + 6, y + (row - Font.Height) / 2);
					y += row;
				}
			}
			if (Border != Border.None) ControlPaint.DrawBorder3D(g, ClientRectangle, Border == Border.Raised ? Border3DStyle.Raised : Border3DStyle.Sunken);
			base.OnPaint(e);
		}
	}
}
