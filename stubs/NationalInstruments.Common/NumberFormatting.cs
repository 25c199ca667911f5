// Stand-in for part of National Instruments Measurement Studio "NationalInstruments.Common":
// the number formatting (engineering prefixes) and the scale spacing that the UI stand-in's
// graphs, cursors and value controls share. The project imports the namespaces
// `NationalInstruments` and `NationalInstruments.Common`; these helpers give them their content.
using System;
using System.Globalization;

namespace NationalInstruments
{
	/// <summary>Formats a value with an SI prefix (p, n, µ, m, k, M, G).</summary>
	public static class EngineeringNotation
	{
		static readonly string[] prefixes = { "f", "p", "n", "µ", "m", "", "k", "M", "G", "T" };

		/// <summary>Value scaled to 1..1000 with <paramref name="digits"/> decimals, its prefix, then the unit.</summary>
		public static string Format(double value, int digits, string unit)
		{
			if (double.IsNaN(value) || double.IsInfinity(value))
				return value.ToString(CultureInfo.CurrentCulture) + unit;
			int exp = 0;
			if (value != 0)
				exp = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3);
			exp = Math.Max(-5, Math.Min(4, exp));
			double scaled = value / Math.Pow(1000, exp);
			// rounding may carry to 1000 (999.999 -> "1000.00"): move to the next prefix
			if (Math.Abs(Math.Round(scaled, digits)) >= 1000 && exp < 4) { exp++; scaled /= 1000; }
			return scaled.ToString("F" + digits, CultureInfo.CurrentCulture) + prefixes[exp + 5] + unit;
		}
	}
}

namespace NationalInstruments.Common
{
	/// <summary>Round tick spacing for a numeric scale.</summary>
	public static class ScaleSpacing
	{
		/// <summary>A 1-2-5 step so that about <paramref name="count"/> steps cover <paramref name="span"/>.</summary>
		public static double NiceStep(double span, int count)
		{
			span = Math.Abs(span);
			if (span == 0 || double.IsNaN(span) || double.IsInfinity(span) || count < 1)
				return 1;
			double raw = span / count;
			double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double f = raw / mag;
			return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
		}

		/// <summary>Widens [min,max] outwards to whole steps of NiceStep (a "loose" autoscale).</summary>
		public static void Loosen(ref double min, ref double max, int count)
		{
			double step = NiceStep(max - min, count);
			min = Math.Floor(min / step + 1e-9) * step;
			max = Math.Ceiling(max / step - 1e-9) * step;
		}
	}
}
