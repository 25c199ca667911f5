// Stand-in for the Xceed SmartUI tool bar (SmartToolBar, Tool, CheckTool, MenuTool, MixedTool),
// shown through a WinForms ToolStrip: tools show images/text/tool tips and click, check tools
// toggle, menu tools drop down their menu items.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.ToolBar
{
	public class SmartToolBar : SmartStripControl
	{
		public SmartToolBar() : base(new ToolStrip())
		{
			Dock = DockStyle.Top;
			Height = 26;
		}

		public SmartToolBar(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		internal override SmartItem CreateChild(string text)
		{
			return new Tool(text);
		}
	}

	public class Tool : SmartItem
	{
		public Tool() : base("")
		{
		}

		public Tool(string text) : base(text)
		{
		}

		internal override ToolStripItem CreateStripItem()
		{
			return new ToolStripButton();
		}

		internal override void UpdateStripItem(ToolStripItem t)
		{
			base.UpdateStripItem(t);
			if (Image != null && Text.Length > 0)
				t.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			else if (Image != null)
				t.DisplayStyle = ToolStripItemDisplayStyle.Image;
			else
				t.DisplayStyle = ToolStripItemDisplayStyle.Text;
		}
	}

	/// <summary>A two-state tool; a click toggles Checked (CheckedChanged), then raises Click.</summary>
	public class CheckTool : Tool
	{
		public CheckTool() : base("")
		{
		}

		public CheckTool(string text) : base(text)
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
			((ToolStripButton)t).Checked = isChecked;
		}
	}

	/// <summary>A tool that drops down menu items; OpeningDropDown is raised before it shows.</summary>
	public class MenuTool : Tool
	{
		public MenuTool() : base("")
		{
		}

		public MenuTool(string text) : base(text)
		{
		}

		public event EventHandler OpeningDropDown;

		internal override void RaiseOpeningDropDown()
		{
			if (OpeningDropDown != null) OpeningDropDown(this, EventArgs.Empty);
		}

		internal override SmartItem CreateChild(string text)
		{
			return new MenuBar.MenuItem(text);
		}

		internal override ToolStripItem CreateStripItem()
		{
			return new ToolStripDropDownButton();
		}
	}

	/// <summary>A menu tool whose button part clicks and whose arrow drops the menu down.</summary>
	public class MixedTool : MenuTool
	{
		public MixedTool() : base("")
		{
		}

		public MixedTool(string text) : base(text)
		{
		}

		internal override ToolStripItem CreateStripItem()
		{
			return new ToolStripSplitButton();
		}
	}
}
