using System;
using System.Reflection;
using System.Windows.Forms;

namespace PlugIn
{
	/// <summary>
	/// About panel a plug-in returns from AboutControl(): it names the plug-in assembly that
	/// created it and shows that assembly's version.
	/// </summary>
	public class ctlAbout : System.Windows.Forms.UserControl
	{
		private Label label_name;
		private Label label_version;

		// NoInlining keeps the plug-in's AboutControl() as the calling method.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ctlAbout()
		{
			AssemblyName asmName = Assembly.GetCallingAssembly().GetName();

			label_name = new Label();
			label_name.AutoSize = true;
			label_name.Location = new System.Drawing.Point(8, 8);
			label_name.Text = asmName.Name;

			label_version = new Label();
			label_version.AutoSize = true;
			label_version.Location = new System.Drawing.Point(8, 30);
			label_version.Text = "Version " + asmName.Version.ToString();

			this.Controls.Add(label_name);
			this.Controls.Add(label_version);
			this.Name = "ctlAbout";
			this.Size = new System.Drawing.Size(300, 56);
		}
	}
}
