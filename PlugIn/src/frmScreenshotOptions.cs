using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PlugIn
{
	/// <summary>
	/// Screenshot dialog the features show before saving a graph as an image: file name, image
	/// type (FilterIndex 1 PNG, 2 BMP, 3 JPEG, 4 GIF, the order of the file filter), the
	/// background colour of the plot area and whether the file is opened afterwards.
	/// </summary>
	public class frmScreenshotOptions : System.Windows.Forms.Form
	{
		private const string filter = "PNG image (*.png)|*.png|Bitmap image (*.bmp)|*.bmp|JPEG image (*.jpg)|*.jpg|GIF image (*.gif)|*.gif";
		private static readonly string[] extensions = { ".png", ".bmp", ".jpg", ".gif" };

		private TextBox textBox_fileName;
		private Button button_browse;
		private ComboBox comboBox_type;
		private Button button_backgroundColor;
		private CheckBox checkBox_openAfterSaving;
		private Button button_save;
		private Button button_cancel;

		public frmScreenshotOptions()
		{
			Label label_file = new Label();
			label_file.Text = "File:";
			label_file.AutoSize = true;
			label_file.Location = new Point(10, 15);

			textBox_fileName = new TextBox();
			textBox_fileName.Location = new Point(90, 12);
			textBox_fileName.Size = new Size(210, 20);
			textBox_fileName.TextChanged += new EventHandler(textBox_fileName_TextChanged);

			button_browse = new Button();
			button_browse.Text = "Browse...";
			button_browse.Location = new Point(310, 10);
			button_browse.Size = new Size(75, 23);
			button_browse.Click += new EventHandler(button_browse_Click);

			Label label_type = new Label();
			label_type.Text = "Image type:";
			label_type.AutoSize = true;
			label_type.Location = new Point(10, 48);

			comboBox_type = new ComboBox();
			comboBox_type.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_type.Items.AddRange(new object[] { "PNG", "BMP", "JPEG", "GIF" });
			comboBox_type.SelectedIndex = 0;
			comboBox_type.Location = new Point(90, 45);
			comboBox_type.Size = new Size(100, 21);
			comboBox_type.SelectedIndexChanged += new EventHandler(comboBox_type_SelectedIndexChanged);

			Label label_background = new Label();
			label_background.Text = "Background:";
			label_background.AutoSize = true;
			label_background.Location = new Point(10, 81);

			// The default is the plot area colour the graphs of 007 and 010 draw on (black, which
			// they keep), so every trace, channel 1's white one too, shows as on screen.
			button_backgroundColor = new Button();
			button_backgroundColor.BackColor = Color.Black;
			button_backgroundColor.FlatStyle = FlatStyle.Flat;
			button_backgroundColor.Location = new Point(90, 76);
			button_backgroundColor.Size = new Size(100, 23);
			button_backgroundColor.Click += new EventHandler(button_backgroundColor_Click);

			checkBox_openAfterSaving = new CheckBox();
			checkBox_openAfterSaving.Text = "Open the image after saving";
			checkBox_openAfterSaving.AutoSize = true;
			checkBox_openAfterSaving.Location = new Point(10, 112);

			button_save = new Button();
			button_save.Text = "Save";
			button_save.Location = new Point(229, 142);
			button_save.Size = new Size(75, 23);
			button_save.Enabled = false;
			button_save.DialogResult = DialogResult.OK;

			button_cancel = new Button();
			button_cancel.Text = "Cancel";
			button_cancel.Location = new Point(310, 142);
			button_cancel.Size = new Size(75, 23);
			button_cancel.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange(new Control[] { label_file, textBox_fileName, button_browse, label_type, comboBox_type,
				label_background, button_backgroundColor, checkBox_openAfterSaving, button_save, button_cancel });
			this.AcceptButton = button_save;
			this.CancelButton = button_cancel;
			this.ClientSize = new Size(395, 177);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Save Screenshot";
		}

		public string Filename
		{
			get { return textBox_fileName.Text; }
		}

		public Color BackgroundColor
		{
			get { return button_backgroundColor.BackColor; }
		}

		/// <summary>
		/// 1-based, in the order of the file filter: 1 PNG, 2 BMP, 3 JPEG, 4 GIF.
		/// </summary>
		public int FilterIndex
		{
			get { return comboBox_type.SelectedIndex + 1; }
		}

		public bool OpenAfterSaving
		{
			get { return checkBox_openAfterSaving.Checked; }
		}

		private void button_browse_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = filter;
			dialog.FilterIndex = FilterIndex;
			dialog.FileName = textBox_fileName.Text;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				textBox_fileName.Text = dialog.FileName;
				comboBox_type.SelectedIndex = dialog.FilterIndex - 1;
			}
		}

		/// <summary>
		/// A typed or chosen name takes the extension of the selected image type.
		/// </summary>
		private void comboBox_type_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (textBox_fileName.Text.Trim().Length > 0)
				textBox_fileName.Text = Path.ChangeExtension(textBox_fileName.Text, extensions[comboBox_type.SelectedIndex]);
		}

		private void textBox_fileName_TextChanged(object sender, EventArgs e)
		{
			button_save.Enabled = textBox_fileName.Text.Trim().Length > 0;
		}

		private void button_backgroundColor_Click(object sender, EventArgs e)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = button_backgroundColor.BackColor;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				button_backgroundColor.BackColor = dialog.Color;
		}
	}
}
