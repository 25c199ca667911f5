// Stand-in for National Instruments Measurement Studio "NationalInstruments.UI": ranges, number
// formats, axes with their divisions, and the collection type the graphs and legends use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI
{
	/// <summary>An immutable interval [Minimum, Maximum].</summary>
	public sealed class Range
	{
		public static readonly Range All = new Range(double.NegativeInfinity, double.PositiveInfinity);

		public Range(double minimum, double maximum) { Minimum = minimum; Maximum = maximum; }
		public double Minimum { get; private set; }
		public double Maximum { get; private set; }
		public double Interval { get { return Maximum - Minimum; } }

		public override bool Equals(object obj)
		{
			Range r = obj as Range;
			return r != null && r.Minimum.Equals(Minimum) && r.Maximum.Equals(Maximum);
		}
		public override int GetHashCode() { return Minimum.GetHashCode() ^ (Maximum.GetHashCode() * 31); }
		public override string ToString() { return Minimum.ToString(CultureInfo.CurrentCulture) + ", " + Maximum.ToString(CultureInfo.CurrentCulture); }
	}

	/// <summary>
	/// A display format. Numeric: a .NET custom numeric format ('text' is literal, e.g. "0'%'").
	/// Engineering: "S&lt;n&gt;'unit'" = SI prefix with n decimals, then the unit. "_" shows nothing.
	/// </summary>
	public class FormatString
	{
		public FormatString() : this(FormatStringMode.Numeric, "G5") { }
		public FormatString(FormatStringMode mode, string format) { Mode = mode; Format = format; }
		public FormatStringMode Mode { get; set; }
		public string Format { get; set; }

		public string FormatDouble(double value)
		{
			string f = Format ?? "";
			if (f == "_")
				return "";
			if (Mode == FormatStringMode.Engineering)
			{
				int i = 0, digits = 2;
				if (i < f.Length && (f[i] == 'S' || f[i] == 's' || f[i] == 'E' || f[i] == 'e'))
				{
					i++;
					int start = i;
					while (i < f.Length && char.IsDigit(f[i])) i++;
					if (i > start) digits = int.Parse(f.Substring(start, i - start), CultureInfo.InvariantCulture);
				}
				return EngineeringNotation.Format(value, digits, f.Substring(i).Replace("'", ""));
			}
			try { return value.ToString(f, CultureInfo.CurrentCulture); }
			catch (FormatException) { return value.ToString(CultureInfo.CurrentCulture); }
		}
		public override string ToString() { return Format; }
	}

	/// <summary>Major or minor divisions of a scale.</summary>
	public class ScaleDivisions
	{
		internal readonly bool major;
		internal ScaleDivisions(bool major)
		{
			this.major = major;
			LabelVisible = TickVisible = major;
			TickLength = major ? 5 : 3;
			Interval = major ? 1 : 0.5;
		}
		public double Base { get; set; }
		public double Interval { get; set; }
		public bool GridVisible { get; set; }
		public bool LabelVisible { get; set; }
		public bool TickVisible { get; set; }
		public float TickLength { get; set; }
		public Color GridColor { get; set; } = Color.FromArgb(90, 90, 90);
		public Color TickColor { get; set; } = Color.Gray;
		public FormatString LabelFormat { get; set; } = new FormatString();
	}

	/// <summary>A tick, label and grid line at a chosen value of a scale.</summary>
	public class ScaleCustomDivision
	{
		public ScaleCustomDivision() { }
		public ScaleCustomDivision(double value, string text) { Value = value; Text = text; }
		public double Value { get; set; }
		public string Text { get; set; } = "";
		public bool LabelVisible { get; set; } = true;
		public bool TickVisible { get; set; } = true;
		public bool GridVisible { get; set; }
		public Color LabelBackColor { get; set; } = Color.Transparent;
		public Color LabelForeColor { get; set; } = Color.Black;
		public Color TickColor { get; set; } = Color.Gray;
		public Color GridColor { get; set; } = Color.Gray;
		public float TickLength { get; set; } = 5;
		public float LineWidth { get; set; } = 1;
	}

	public class AxisCustomDivision : ScaleCustomDivision
	{
		public AxisCustomDivision() { }
		public AxisCustomDivision(double value, string text) : base(value, text) { }
	}

	/// <summary>A list that tells its owner when it changes (graph collections, legend items...).</summary>
	public class NIItemCollection<T> : Collection<T>
	{
		internal Action<T> added;
		internal System.Action changed;
		public void AddRange(T[] items) { foreach (T t in items) Add(t); }
		public T[] ToArray() { T[] a = new T[Count]; CopyTo(a, 0); return a; }
		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			if (added != null) added(item);
			if (changed != null) changed();
		}
		protected override void RemoveItem(int index) { base.RemoveItem(index); if (changed != null) changed(); }
		protected override void ClearItems() { base.ClearItems(); if (changed != null) changed(); }
		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			if (added != null) added(item);
			if (changed != null) changed();
		}
	}

	/// <summary>Common part of XAxis and YAxis. The range is 0..10 until set.</summary>
	public abstract class Axis
	{
		Range range = new Range(0, 10);
		AxisMode mode = AxisMode.AutoScaleLoose;
		internal XYGraph owner;

		protected Axis()
		{
			CustomDivisions = new NIItemCollection<AxisCustomDivision>();
			CustomDivisions.changed = Invalidate;
		}

		public Range Range
		{
			get { return range; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				if (value.Equals(range)) return;
				range = value;
				if (owner != null) owner.OnAxisRangeChanged(this);
			}
		}
		/// <summary>Range as the graph shows it now (zoom and pan act on Range itself).</summary>
		internal void SetRangeFromData(double min, double max)
		{
			if (!(max > min)) { double c = min; min = c - (c == 0 ? 1 : Math.Abs(c) * 0.1); max = c + (c == 0 ? 1 : Math.Abs(c) * 0.1); }
			if (Mode == AxisMode.AutoScaleLoose) Common.ScaleSpacing.Loosen(ref min, ref max, 8);
			Range = new Range(min, max);
		}

		/// <summary>AutoScaleLoose unless set; an AutoScale mode rescales to the data at once.</summary>
		public AxisMode Mode
		{
			get { return mode; }
			set
			{
				mode = value;
				if (owner != null && (value == AxisMode.AutoScaleLoose || value == AxisMode.AutoScaleExact)) owner.AutoScale();
			}
		}
		public bool AutoSpacing { get; set; } = true;
		public bool Visible { get; set; } = true;
		public string Caption { get; set; } = "";
		public int AutoMinorDivisionFrequency { get; set; } = 2;
		public ScaleInteractionMode InteractionMode { get; set; }
		public ScaleDivisions MajorDivisions { get; } = new ScaleDivisions(true);
		public ScaleDivisions MinorDivisions { get; } = new ScaleDivisions(false);
		public NIItemCollection<AxisCustomDivision> CustomDivisions { get; private set; }

		public void Invalidate() { if (owner != null) owner.RequestRedraw(); }

		/// <summary>The major tick values inside the range (Base/Interval, or automatic 1-2-5 spacing).</summary>
		internal List<double> MajorTicks(int pixels)
		{
			List<double> ticks = new List<double>();
			double min = range.Minimum, max = range.Maximum;
			if (double.IsInfinity(min) || double.IsInfinity(max) || !(max > min)) return ticks;
			double step, origin;
			if (AutoSpacing || MajorDivisions.Interval <= 0)
			{
				step = Common.ScaleSpacing.NiceStep(max - min, Math.Max(2, pixels / 60));
				origin = 0;
			}
			else
			{
				step = MajorDivisions.Interval;
				origin = MajorDivisions.Base;
			}
			if ((max - min) / step > 200) step = (max - min) / 200;
			double first = Math.Ceiling((min - origin) / step - 1e-9);
			for (double k = first; origin + k * step <= max + step * 1e-9; k++)
			{
				double v = origin + k * step;
				ticks.Add(Math.Abs(v) < step * 1e-9 ? 0 : v);
			}
			return ticks;
		}
	}

	public class XAxis : Axis
	{
		public XAxisPosition Position { get; set; }
	}

	public class YAxis : Axis
	{
		public YAxisPosition Position { get; set; }
	}

	/// <summary>One fill band of a value control's scale.</summary>
	public class ScaleRangeFill
	{
		public ScaleRangeFill() { }
		public ScaleRangeFill(Range range, ScaleRangeFillStyle style) { Range = range; Style = style; }
		public Range Range { get; set; } = new Range(0, 10);
		public ScaleRangeFillStyle Style { get; set; } = ScaleRangeFillStyle.CreateSolidStyle(Color.Blue);
		public bool Visible { get; set; } = true;
	}

	/// <summary>How a ScaleRangeFill is painted: a solid colour or a two-colour gradient.</summary>
	public class ScaleRangeFillStyle
	{
		internal Color start, end;
		internal double pointRatio;
		ScaleRangeFillStyle(Color start, Color end, double pointRatio) { this.start = start; this.end = end; this.pointRatio = pointRatio; }
		internal static ScaleRangeFillStyle CreateSolidStyle(Color color) { return new ScaleRangeFillStyle(color, color, 0.5); }
		public static ScaleRangeFillStyle CreateGradientStyle(Color start, Color end, double gradientPointRatio)
		{
			return new ScaleRangeFillStyle(start, end, gradientPointRatio);
		}
	}

	/// <summary>Anything a Legend item can show a sample of (plots and cursors).</summary>
	public interface ILegendItemSource
	{
		void DrawLegendSample(Graphics g, Rectangle bounds);
	}

	public class LegendItem
	{
		public LegendItem() { }
		public LegendItem(ILegendItemSource source, string text) { Source = source; Text = text; }
		public ILegendItemSource Source { get; set; }
		public string Text { get; set; } = "";
		public bool Visible { get; set; } = true;
	}
}
