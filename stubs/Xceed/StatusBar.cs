// Stand-in for the Xceed SmartUI status bar (SmartStatusBar, SpringPanel, Panel, ProgressPanel,
// DateTimePanel, ScrollStatePanel), shown through a WinForms StatusStrip: panels show text and
// images and click, the progress panel fills to Value/Maximum, the date/time panel keeps time.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.StatusBar
{
	public class SmartStatusBar : SmartStripControl
	{
		private readonly Timer clock = new Timer();

		public SmartStatusBar() : base(new StatusStrip())
		{
			((StatusStrip)strip).SizingGrip = false;
			Dock = DockStyle.Bottom;
			Height = 23;
			clock.Interval = 1000;
			clock.Tick += delegate { Tick(); };
			clock.Start();
		}

		public SmartStatusBar(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		internal override SmartItem CreateChild(string text)
		{
			return new Panel(text);
		}

		private void Tick()
		{
			foreach (SmartItem item in Items)
			{
				Panel p = item as Panel;
				if (p != null && p.stripItem != null) p.UpdateStripItem(p.stripItem);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) clock.Dispose();
			base.Dispose(disposing);
		}
	}

	public class Panel : SmartItem
	{
		public Panel() : base("")
		{
		}

		public Panel(string text) : base(text)
		{
		}

		internal override ToolStripItem CreateStripItem()
		{
			ToolStripStatusLabel l = new ToolStripStatusLabel();
			l.BorderSides = ToolStripStatusLabelBorderSides.All;
			l.BorderStyle = Border3DStyle.SunkenOuter;
			return l;
		}
	}

	/// <summary>A panel that takes the width the other panels leave.</summary>
	public class SpringPanel : Panel
	{
		internal override ToolStripItem CreateStripItem()
		{
			ToolStripStatusLabel l = (ToolStripStatusLabel)base.CreateStripItem();
			l.Spring = true;
			l.TextAlign = ContentAlignment.MiddleLeft;
			return l;
		}
	}

	/// <summary>A panel that shows its text over a bar filled to Value out of Maximum.</summary>
	public class ProgressPanel : Panel
	{
		private int maximum = 100;
		private int value;

		public ProgressPanel() : base("")
		{
		}

		public ProgressPanel(string text) : base(text)
		{
		}

		public int Maximum
		{
			get { return maximum; }
			set { maximum = value; OnChanged(); }
		}

		public int Value
		{
			get { return value; }
			set { this.value = value; OnChanged(); }
		}

		internal override ToolStripItem CreateStripItem()
		{
			ToolStripStatusLabel l = (ToolStripStatusLabel)base.CreateStripItem();
			l.AutoSize = false;
			l.Width = 150;
			l.Paint += delegate(object s, PaintEventArgs e)
			{
				if (maximum <= 0) return;
				int w = (int)((l.Width - 4) * Math.Max(0, Math.Min(value, maximum)) / (double)maximum);
				using (Brush b = new SolidBrush(Color.FromArgb(90, SystemColors.Highlight)))
					e.Graphics.FillRectangle(b, 2, 2, w, l.Height - 4);
			};
			return l;
		}

		internal override void UpdateStripItem(ToolStripItem t)
		{
			base.UpdateStripItem(t);
			t.Invalidate();
		}
	}

	/// <summary>A panel that shows the current date and time in Format.</summary>
	public class DateTimePanel : Panel
	{
		private string format = "G";

		public string Format
		{
			get { return format; }
			set { format = value; OnChanged(); }
		}

		internal override void UpdateStripItem(ToolStripItem t)
		{
			base.UpdateStripItem(t);
			t.Text = DateTime.Now.ToString(format);
		}
	}

	/// <summary>A panel whose text is shown while Scroll Lock is on.</summary>
	public class ScrollStatePanel : Panel
	{
		public ScrollStatePanel() : base("")
		{
		}

		public ScrollStatePanel(string text) : base(text)
		{
		}

		internal override void UpdateStripItem(ToolStripItem t)
		{
			base.UpdateStripItem(t);
			bool on;
			try
			{
				on = System.Windows.Forms.Control.IsKeyLocked(Keys.Scroll);
			}
			catch (Exception)
			{
				// the key state is not readable on every platform
				on = false;
			}
			t.ForeColor = on ? SystemColors.ControlText : SystemColors.GrayText;
		}
	}
}
