// Stand-in for ActiproSoftware.Drawing (background fills, gradients, simple borders) and the
// shared helpers of the UIStudio stand-ins (tab headers, renderer base). Own code on GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ActiproSoftware.Drawing
{
	/// <summary>Something that paints a rectangle's background.</summary>
	public abstract class BackgroundFill
	{
		public abstract void Draw(Graphics g, Rectangle bounds);
	}

	public class SolidColorBackgroundFill : BackgroundFill
	{
		public SolidColorBackgroundFill(Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }

		public override void Draw(Graphics g, Rectangle bounds)
		{
			using (Brush b = new SolidBrush(Color))
				g.FillRectangle(b, bounds);
		}
	}

	/// <summary>A colour at a relative position (0..1) of a gradient.</summary>
	public class LinearGradientColorPosition
	{
		public LinearGradientColorPosition(Color color, float position)
		{
			Color = color;
			Position = position;
		}

		public Color Color { get; set; }
		public float Position { get; set; }
	}

	/// <summary>A linear gradient from StartColor over IntermediateColors to EndColor at Angle.</summary>
	public class MultiColorLinearGradient : BackgroundFill
	{
		public float Angle { get; set; }
		public Color StartColor { get; set; }
		public Color EndColor { get; set; }
		public LinearGradientColorPosition[] IntermediateColors { get; set; }

		public override void Draw(Graphics g, Rectangle bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0) return;
			using (LinearGradientBrush b = new LinearGradientBrush(bounds, StartColor, EndColor, Angle))
			{
				List<Color> colors = new List<Color>();
				List<float> positions = new List<float>();
				colors.Add(StartColor);
				positions.Add(0f);
				if (IntermediateColors != null)
					foreach (LinearGradientColorPosition p in IntermediateColors)
						if (p.Position > 0f && p.Position < 1f)
						{
							colors.Add(p.Color);
							positions.Add(p.Position);
						}
				colors.Add(EndColor);
				positions.Add(1f);
				ColorBlend blend = new ColorBlend(colors.Count);
				blend.Colors = colors.ToArray();
				blend.Positions = positions.ToArray();
				b.InterpolationColors = blend;
				g.FillRectangle(b, bounds);
			}
		}
	}

	public enum SimpleBorderStyle
	{
		None,
		Solid,
		Solid1,
		FixedSingle,
		Etched
	}

	/// <summary>A one-line frame around a control.</summary>
	public class SimpleBorder
	{
		public SimpleBorder(SimpleBorderStyle style, Color color)
		{
			Style = style;
			Color = color;
		}

		public SimpleBorderStyle Style { get; set; }
		public Color Color { get; set; }

		public void Draw(Graphics g, Rectangle bounds)
		{
			if (Style == SimpleBorderStyle.None || bounds.Width <= 1 || bounds.Height <= 1) return;
			if (Style == SimpleBorderStyle.Etched)
			{
				ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Etched);
				return;
			}
			using (Pen p = new Pen(Color))
				g.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}
	}
}

namespace ActiproSoftware.Shared.Rendering
{
	/// <summary>Base of the renderers: fills a hot or pressed button with the configured fill.</summary>
	public abstract class RendererBase
	{
		protected static void FillButton(Graphics g, Rectangle r, ActiproSoftware.Drawing.BackgroundFill fill, Color fallback)
		{
			if (fill != null)
				fill.Draw(g, r);
			else
				using (Brush b = new SolidBrush(fallback))
					g.FillRectangle(b, r);
			using (Pen p = new Pen(SystemColors.ControlDarkDark))
				g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
		}
	}
}

namespace ActiproSoftware.Shared
{
	/// <summary>Lays out, paints and hit-tests a row of tab headers (tab strips, tool window tabs).</summary>
	public static class TabHeaders
	{
		public static Rectangle[] Layout(string[] texts, Font font, Rectangle area, int maxExtent)
		{
			Rectangle[] r = new Rectangle[texts.Length];
			int x = area.X;
			for (int i = 0; i < texts.Length; i++)
			{
				int w = TextRenderer.MeasureText(texts[i].Length > 0 ? texts[i] : " ", font).Width + 16;
				if (maxExtent > 0) w = Math.Min(w, maxExtent);
				r[i] = new Rectangle(x, area.Y, w, area.Height);
				x += w;
			}
			// squeeze the tabs when they do not fit
			if (x > area.Right && texts.Length > 0)
			{
				int w = Math.Max(20, area.Width / texts.Length);
				for (int i = 0; i < r.Length; i++) r[i] = new Rectangle(area.X + i * w, area.Y, w, area.Height);
			}
			return r;
		}

		public static void Paint(Graphics g, string[] texts, Rectangle[] rects, int selected, int hot, Font font, ActiproSoftware.Drawing.BackgroundFill hotFill, bool onTop)
		{
			for (int i = 0; i < rects.Length; i++)
			{
				Rectangle r = rects[i];
				if (i == selected)
					g.FillRectangle(SystemBrushes.Window, r);
				else if (i == hot && hotFill != null)
					hotFill.Draw(g, r);
				else
					g.FillRectangle(SystemBrushes.Control, r);
				using (Pen p = new Pen(SystemColors.ControlDark))
				{
					g.DrawLine(p, r.Left, r.Top, r.Left, r.Bottom - 1);
					g.DrawLine(p, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
					if (onTop)
						g.DrawLine(p, r.Left, r.Top, r.Right - 1, r.Top);
					else
						g.DrawLine(p, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
				}
				Font f = i == selected ? new Font(font, FontStyle.Bold) : font;
				TextRenderer.DrawText(g, texts[i], f, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
				if (f != font) f.Dispose();
			}
		}

		public static int HitTest(Rectangle[] rects, Point p)
		{
			if (rects == null) return -1;
			for (int i = 0; i < rects.Length; i++)
				if (rects[i].Contains(p)) return i;
			return -1;
		}
	}
}
