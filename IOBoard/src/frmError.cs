/*
 * Lays out a resizable error window: the exception's Message above a read-only, unwrapped,
 * scrollable box holding the whole e.ToString() text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IOBoard
{
	/// <summary>
	/// Shown by Main for an exception that escapes the program: its message, and the full
	/// exception text (type, inner exceptions, stack) to copy into a bug report.
	/// </summary>
	public class frmError : Form
	{
		private Label label_message;
		private TextBox textBox_details;
		private Button button_close;

		public frmError(Exception e)
		{
			this.Text = "Error";
			this.ClientSize = new Size(520, 320);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.MinimizeBox = false;
			this.MaximizeBox = false;

			label_message = new Label();
			label_message.Location = new Point(12, 12);
			label_message.Size = new Size(496, 40);
			label_message.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			label_message.Text = "The program has stopped because of an error:\n" + e.Message;

			textBox_details = new TextBox();
			textBox_details.Location = new Point(12, 56);
			textBox_details.Size = new Size(496, 216);
			// Anchored on all sides, the details box grows with the window while the Close button
			// stays at the bottom right.
			textBox_details.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			textBox_details.Multiline = true;
			textBox_details.ReadOnly = true;
			textBox_details.ScrollBars = ScrollBars.Both;
			textBox_details.WordWrap = false;
			// CRLF is first cut to LF so the second Replace turns every line break, whichever form
			// it had, into exactly one Environment.NewLine; a multiline TextBox on Windows breaks
			// lines only at CRLF.
			textBox_details.Text = e.ToString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);

			button_close = new Button();
			button_close.Text = "Close";
			button_close.Location = new Point(433, 284);
			button_close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			button_close.DialogResult = DialogResult.OK;

			this.Controls.Add(label_message);
			this.Controls.Add(textBox_details);
			this.Controls.Add(button_close);
			// Enter and Esc both close the window.
			this.AcceptButton = button_close;
			this.CancelButton = button_close;
		}
	}
}
