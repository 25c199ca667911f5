using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using vbAccelerator.Components.Win32;
using Xunit;

namespace IOBoard.Tests
{
	public class CopyDataTests
	{
		// The sender of the second process: what a second program instance does in Main.
		const string SenderSource =
			"class Sender { static void Main(string[] a) {" +
			" var c = new vbAccelerator.Components.Win32.CopyData(); c.Channels.Add(a[0]);" +
			" c.Channels[a[0]].Send(new string[] { a[1], System.Diagnostics.Process.GetCurrentProcess().Id.ToString() }); } }";

		[Fact]
		public void CopyDataDeliversAnObjectFromAnotherProcessOnTheFormThread()
		{
			string channel = "CopyDataTest_" + Guid.NewGuid().ToString("N");
			string dir = Path.Combine(Path.GetTempPath(), channel);
			Directory.CreateDirectory(dir);
			string lib = typeof(CopyData).Assembly.Location;
			File.WriteAllText(Path.Combine(dir, "Sender.cs"), SenderSource);
			Assert.Equal(0, Run("mcs", "-r:" + lib + " -out:" + Path.Combine(dir, "Sender.exe") + " " + Path.Combine(dir, "Sender.cs"), null));

			using (Form form = new Form())
			using (CopyData copyData = new CopyData())
			{
				copyData.AssignHandle(form.Handle);
				copyData.Channels.Add(channel);
				string[] got = null;
				string gotChannel = null;
				int thread = -1;
				copyData.DataReceived += delegate(object sender, vbAccelerator.Components.Win32.DataReceivedEventArgs e)
				{
					got = (string[])e.Data;
					gotChannel = e.ChannelName;
					thread = Thread.CurrentThread.ManagedThreadId;
				};

				int pid = -1;
				Assert.Equal(0, Run("mono", Path.Combine(dir, "Sender.exe") + " " + channel + " /tmp/a.iob", Path.GetDirectoryName(lib), p => pid = p));
				DateTime end = DateTime.Now.AddSeconds(10);
				while (got == null && DateTime.Now < end)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
				Assert.Equal(new[] { "/tmp/a.iob", pid.ToString() }, got);
				Assert.Equal(channel, gotChannel);
				Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
			}
			Directory.Delete(dir, true);
			// Dispose took the registration back: its channel folder is empty.
			Directory.Delete(Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(
				Environment.SpecialFolder.LocalApplicationData), "vbAccelerator"), "CopyData"), channel));
		}

		static int Run(string file, string args, string monoPath, Action<int> started = null)
		{
			ProcessStartInfo psi = new ProcessStartInfo(file, args);
			psi.UseShellExecute = false;
			if (monoPath != null)
				psi.EnvironmentVariables["MONO_PATH"] = monoPath;
			using (Process p = Process.Start(psi))
			{
				if (started != null)
					started(p.Id);
				Assert.True(p.WaitForExit(60000));
				return p.ExitCode;
			}
		}
	}
}
