// Stand-in for the Xceed Editors vertical scroll bar (WinVerticalScrollBar): a WinForms VScrollBar
// inside a control of its own, whose Scroll event reaches the caller with this control as sender.
using System;
using System.Windows.Forms;

namespace Xceed.Editors
{
	public class WinVerticalScrollBar : Control
	{
		private readonly VScrollBar bar = new VScrollBar();

		public WinVerticalScrollBar()
		{
			bar.Dock = DockStyle.Fill;
			bar.Scroll += delegate(object s, ScrollEventArgs e) { OnScroll(e); };
			Controls.Add(bar);
		}

		public int Minimum
		{
			get { return bar.Minimum; }
			set { bar.Minimum = value; }
		}

		public int Maximum
		{
			get { return bar.Maximum; }
			set { bar.Maximum = value; }
		}

		public int Value
		{
			get { return bar.Value; }
			set { bar.Value = value; }
		}

		public int LargeChange
		{
			get { return bar.LargeChange; }
			set { bar.LargeChange = value; }
		}

		public int SmallChange
		{
			get { return bar.SmallChange; }
			set { bar.SmallChange = value; }
		}

		/// <summary>Whether the bar takes the focus when clicked.</summary>
		public new bool CanSelect
		{
			get { return bar.TabStop; }
			set { bar.TabStop = value; TabStop = value; }
		}

		public Xceed.UI.UIStyle UIStyle { get; set; }

		public event ScrollEventHandler Scroll;

		protected virtual void OnScroll(ScrollEventArgs e)
		{
			if (Scroll != null) Scroll(this, e);
		}
	}
}
