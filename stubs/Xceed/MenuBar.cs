// Stand-in for the Xceed SmartUI menu bar (SmartMenuBar, MainMenuItem, MenuItem, PopupMenuItem,
// CheckMenuItem, SeparatorMenuItem), shown through a WinForms MenuStrip: menus open, items show
// text, images and check marks, and a click raises the item's Click and the bar's ItemClick.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.MenuBar
{
	public class SmartMenuBar : SmartStripControl
	{
		public SmartMenuBar() : base(new MenuStrip())
		{
			Dock = DockStyle.Top;
			Height = 24;
		}

		public SmartMenuBar(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		internal override SmartItem CreateChild(string text)
		{
			return new MainMenuItem(text);
		}
	}

	public class MenuItem : SmartItem
	{
		public MenuItem() : base("")
		{
		}

		public MenuItem(string text) : base(text)
		{
		}

		internal override SmartItem CreateChild(string text)
		{
			return new MenuItem(text);
		}
	}

	/// <summary>A menu item that opens a sub-menu; OpeningDropDown is raised before it shows.</summary>
	public class PopupMenuItem : MenuItem
	{
		public PopupMenuItem() : base("")
		{
		}

		public PopupMenuItem(string text) : base(text)
		{
		}

		public event EventHandler OpeningDropDown;

		internal override void RaiseOpeningDropDown()
		{
			if (OpeningDropDown != null) OpeningDropDown(this, EventArgs.Empty);
		}
	}

	/// <summary>A top-level entry of the menu bar.</summary>
	public class MainMenuItem : PopupMenuItem
	{
		public MainMenuItem() : base("")
		{
		}

		public MainMenuItem(string text) : base(text)
		{
		}
	}

	/// <summary>A menu item with a check mark; a click toggles Checked, then raises Click.</summary>
	public class CheckMenuItem : MenuItem
	{
		public CheckMenuItem() : base("")
		{
		}

		public CheckMenuItem(string text) : base(text)
		{
		}

		public bool Checked
		{
			get { return isChecked; }
			set { SetChecked(value); }
		}

		public event EventHandler CheckedChanged
		{
			add { checkedChanged += value; }
			remove { checkedChanged -= value; }
		}

		internal override void PerformUserClick()
		{
			PerformToggleClick();
		}

		internal override void UpdateStripItem(ToolStripItem t)
		{
			base.UpdateStripItem(t);
			((ToolStripMenuItem)t).Checked = isChecked;
		}
	}

	public class SeparatorMenuItem : MenuItem
	{
		public SeparatorMenuItem() : base("")
		{
		}

		internal override ToolStripItem CreateStripItem()
		{
			return new ToolStripSeparator();
		}

		internal override void UpdateStripItem(ToolStripItem t)
		{
		}
	}
}
