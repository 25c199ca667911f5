using System;
using System.Drawing;
using System.Windows.Forms;

namespace IOBoard
{
	/// <summary>
	/// The splash screen: a borderless window in the middle of the screen showing the splash
	/// bitmap at a given opacity (the fade sets it step by step), with a status line that the
	/// loading steps write while they run on the UI thread.
	/// </summary>
	public class MyPerPixelAlphaForm : Form
	{
		/// <summary>
		/// The form that holds the status text; here the splash itself.
		/// </summary>
		public MyPerPixelAlphaForm textFrm;
		public Label label_splashStatus;

		public MyPerPixelAlphaForm(Form owner)
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Owner = owner;
			this.BackColor = Color.White;

			label_splashStatus = new Label();
			label_splashStatus.BackColor = Color.White;
			label_splashStatus.ForeColor = Color.Black;
			label_splashStatus.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
			// The status line lies over the "Starting..." text drawn on the bitmap at (224, 352).
			label_splashStatus.Location = new Point(224, 350);
			label_splashStatus.Size = new Size(240, 18);
			label_splashStatus.Visible = false;
			this.Controls.Add(label_splashStatus);

			textFrm = this;
		}

		/// <summary>
		/// Shows the bitmap at the given opacity (255 = opaque).
		/// </summary>
		public void SetBitmap(Bitmap bitmap, byte opacity)
		{
			if (this.BackgroundImage != bitmap)
			{
				this.BackgroundImage = bitmap;
				this.ClientSize = bitmap.Size;
				this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - bitmap.Width) / 2,
					(Screen.PrimaryScreen.WorkingArea.Height - bitmap.Height) / 2);
			}
			this.Opacity = opacity / 255.0;
			this.Refresh();
		}

		/// <summary>
		/// The status line, painted at once because the callers keep the UI thread busy.
		/// </summary>
		public string statusText
		{
			set
			{
				label_splashStatus.Text = value;
				label_splashStatus.Refresh();
			}
		}
	}
}
