using System;
using System.Drawing;
using System.Windows.Forms;

namespace PlugIn
{
	/// <summary>
	/// The drivers' Device Info dialog: what a board reports about itself, a property a row, and OK.
	/// </summary>
	public class frmDeviceInfoList : System.Windows.Forms.Form
	{
		private ListView listView_info = new ListView();

		public frmDeviceInfoList()
		{
			listView_info.View = View.Details;
			listView_info.FullRowSelect = true;
			listView_info.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			listView_info.Columns.Add("Property", 130);
			listView_info.Columns.Add("Value", 240);
			listView_info.SetBounds(8, 8, 376, 184);
			Button button_ok = new Button();
			button_ok.Text = "OK";
			button_ok.DialogResult = DialogResult.OK;
			button_ok.SetBounds(309, 200, 75, 23);
			Controls.Add(listView_info);
			Controls.Add(button_ok);
			AcceptButton = button_ok;
			ClientSize = new Size(392, 231);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Device Info";
		}

		/// <summary>Lists the rows, each a property and its value.</summary>
		protected void AddRows(string[][] rows)
		{
			foreach (string[] row in rows)
				listView_info.Items.Add(new ListViewItem(row));
		}
	}
}
