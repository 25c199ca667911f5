using System.Collections.Generic;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.OutlookShortcutBar;
using Xunit;
using Shortcut = Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut;

namespace IOBoard.Tests
{
	/// <summary>The behaviours of the Xceed and Actipro stand-ins that the main program rests on.</summary>
	public class UiStubsTests
	{
		[Fact]
		public void MenuItemClick_ReachesHandler_CheckToggledFirst() {
			SmartMenuBar bar = new SmartMenuBar(null);
			MainMenuItem device = new MainMenuItem("&Device");
			bar.Items.Add(device);
			// as frmMain.refreshDeviceMenu: Items.Add(string) makes a MenuItem, Tag and Click set on it
			int index = device.Items.Add("Device Info");
			device.Items[index].Tag = "ARM-0001";
			CheckMenuItem check = new CheckMenuItem("Option");
			device.Items.Add(check);
			List<string> seen = new List<string>();
			device.Items[index].Click += delegate(object s, SmartItemClickEventArgs e) {
				seen.Add(((Xceed.SmartUI.Controls.MenuBar.MenuItem)s).Text + "/" + e.Item.Tag);
			};
			check.Click += delegate(object s, SmartItemClickEventArgs e) { seen.Add("checked=" + ((CheckMenuItem)s).Checked); };

			// the user clicks both entries of the Device menu
			ToolStripMenuItem top = (ToolStripMenuItem)((MenuStrip)bar.Controls[0]).Items[0];
			Assert.Equal("&Device", top.Text);
			top.DropDownItems[0].PerformClick();
			top.DropDownItems[1].PerformClick();

			Assert.Equal(new[] { "Device Info/ARM-0001", "checked=True" }, seen);
			bar.Dispose();
		}

		[Fact]
		public void OutlookGroup_ShortcutsAndTags_RoundTrip() {
			SmartOutlookShortcutBar bar = new SmartOutlookShortcutBar(null);
			// as frmMain.RefreshDevices: a group per device, a shortcut per feature
			int g = bar.Items.Add("ARM\n(ARM-0001)");
			bar.Items[g].Tag = 17;
			foreach (string label in new[] { "Oscilloscope", "Analog I/O" }) {
				Shortcut s = new Shortcut();
				s.Text = label;
				int i = bar.Items[g].Items.Add(s);
				((Group)bar.Items[g]).Items[i].Tag = label + "-tag";
			}
			int g2 = bar.Items.Add("RED2\n(RED2-0001)");
			((Group)bar.Items[g]).Expanded = true;
			((Group)bar.Items[g2]).Expanded = true;

			Assert.False(((Group)bar.Items[g]).Expanded);
			Assert.Equal(17, bar.Items[g].Tag);
			List<string> tags = new List<string>();
			foreach (SmartItem item in bar.Items)
				foreach (Shortcut s in item.Items)
					tags.Add(s.Text + "=" + ((SmartItem)s).Tag);
			Assert.Equal(new[] { "Oscilloscope=Oscilloscope-tag", "Analog I/O=Analog I/O-tag" }, tags);
			bar.Dispose();
		}

		[Fact]
		public void ClosingToolWindow_RaisesWindowClosed_AndLeavesToolWindows() {
			Form host = new Form();
			DockManager dm = new DockManager();
			dm.HostContainerControl = host;
			List<string> closed = new List<string>();
			dm.WindowClosed += delegate(object s, TabbedMdiWindowEventArgs e) {
				ToolWindow w = (ToolWindow)e.TabbedMdiWindow;
				closed.Add(w.Key + ":" + w.Tag + ":" + dm.ToolWindows.Count);
			};
			Label content = new Label();
			ToolWindow left = new ToolWindow(dm, "Osc-1", "Oscilloscope", ToolWindowDockStyle.Docked, content);
			left.Tag = "feature";
			ToolWindow bottom = new ToolWindow(dm, "AIO-1", "Analog IO", ToolWindowDockStyle.Docked, new Label());
			bottom.DockTo(dm, DockOperationType.SplitBottom);
			Assert.Same(content, left.Controls[0]);
			Assert.Equal(2, dm.ToolWindows.Count);

			// as frmMain_Closing: close index 0 until the list is empty
			while (dm.ToolWindows.Count > 0)
				((TabbedMdiWindow)dm.ToolWindows[0]).Close();

			Assert.Equal(new[] { "Osc-1:feature:1", "AIO-1::0" }, closed);
			Assert.Equal(ToolWindowState.Closed, left.State);
			host.Dispose();
		}
	}
}
