/*
 * Runs the main window's program-level features end to end: saving and reloading a settings file,
 * handing a file from a second start to the running program, and the update check's reading of a
 * server reply. Private members of frmMain are reached by reflection, and each test closes what it
 * opened in a finally block.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using PlugIn;
using Xunit;

namespace IOBoard.Tests
{
	public class ProgramFilesTests
	{
		[Fact]
		public void SavedSettingsFileOpensItsWindowsWithTheirSettingsAndClosesAgain()
		{
			frmMain form = MainWindow.Start("ARM:ARM-0001");
			string path = Path.Combine(Path.GetTempPath(), "ProgramFilesTests.iob");
			try
			{
				FeatureControl generator = MainWindow.Open(form, "ARM-0001", "funcgen");
				JavaScriptObject settings = ProgramTests.Settings(generator);
				// The edited settings are read back into the panel, so the saved file must carry
				// Square.
				ProgramTests.First(settings)["Waveform"] = "Square";
				generator.readSettingsJSON(new SettingsFile(settings));
				MainWindow.Call(form, "saveSettingsFileJSON", path);

				JavaScriptObject file;
				using (JsonReader reader = new JsonReader(new StreamReader(path)))
					file = (JavaScriptObject)new JsonSerializer().Deserialize(reader);
				// Json.NET reads JSON integers as long, hence 1L.
				Assert.Equal(1L, file["HardwareCount"]);
				JavaScriptObject hardware = (JavaScriptObject)((JavaScriptArray)file["Hardware"])[0];
				Assert.Equal("Hardware 1", hardware["Name"]);
				Assert.Equal("Red IOBoard", hardware["ProductName"]);
				Assert.Equal("Square", ProgramTests.First((JavaScriptObject)((JavaScriptObject)hardware["OpenFeatures"])["funcgen"])["Waveform"]);

				// Triangle in the live panel, then the window closed: finding Square after the
				// load shows that the settings came from the file.
				ProgramTests.First(settings)["Waveform"] = "Triangle";
				generator.readSettingsJSON(new SettingsFile(settings));
				MainWindow.Dock(form).ToolWindows[0].Close();
				form.loadSettingsFile(path);
				Assert.Equal(1, MainWindow.Dock(form).ToolWindows.Count);
				FeatureControl reopened = (FeatureControl)MainWindow.Dock(form).ToolWindows[0].Tag;
				Assert.Equal("Square", ProgramTests.First(ProgramTests.Settings(reopened))["Waveform"]);
				Assert.EndsWith(" - " + path, form.Text);

				// Close Settings File: no file, and the title without it.
				form.loadSettingsFile("");
				Assert.Null(MainWindow.Field<string>(form, "settingsFilePath"));
				Assert.DoesNotContain(" - ", form.Text);
			}
			finally
			{
				form.Close();
				File.Delete(path);
			}
		}

		[Fact]
		public void SecondStartHandsItsSettingsFileToTheRunningProgram()
		{
			frmMain form = MainWindow.Start("ARM:ARM-0001");
			string path = Path.Combine(Path.GetTempPath(), "SecondStart.iob");
			// Private statics: the instance check and the lock it keeps, which the finally closes.
			MethodInfo isOnlyInstance = typeof(frmMain).GetMethod("IsOnlyInstance", BindingFlags.NonPublic | BindingFlags.Static);
			FieldInfo instanceLock = typeof(frmMain).GetField("instanceLock", BindingFlags.NonPublic | BindingFlags.Static);
			try
			{
				MainWindow.Open(form, "ARM-0001", "funcgen");
				MainWindow.Call(form, "saveSettingsFileJSON", path);
				MainWindow.Dock(form).ToolWindows[0].Close();
				// This process is the running program, as Main makes it (Mono names a process after its assembly).
				Assert.True((bool)isOnlyInstance.Invoke(null, new object[] { "IOBoard" }));
				// The second start hands the file over and exits; this window opens it.
				Process second = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(frmMain).Assembly.Location + "\" \"" + path + "\"") { UseShellExecute = false });
				DateTime end = DateTime.Now.AddSeconds(60);
				// Pumps messages until the second process has exited and a window has opened, or
				// until 60 s pass.
				while ((!second.HasExited || MainWindow.Dock(form).ToolWindows.Count == 0) && DateTime.Now < end)
					MainWindow.Pump();
				Assert.True(second.HasExited);
				Assert.Equal(1, MainWindow.Dock(form).ToolWindows.Count);
				Assert.EndsWith(" - " + path, form.Text);
			}
			finally
			{
				((FileStream)instanceLock.GetValue(null)).Close();
				form.Close();
				File.Delete(path);
			}
		}

		[Theory]
		[InlineData("Available|TRUE\nMessage|Version 2.0.0 is available.\nVersion|2.0.0\n", true, "Version", "2.0.0")]
		[InlineData("Available|FALSE\nMessage|You have the latest version.\n", false, "Message", "You have the latest version.")]
		[InlineData("<html>not an update reply</html>\n", null, null, null)]
		public void UpdateCheckReadsTheServersKeyValueLines(string body, bool? available, string key, string value)
		{
			// Port 0 lets the system pick a free port, read back below for the proxy address.
			TcpListener server = new TcpListener(IPAddress.Loopback, 0);
			server.Start();
			string request = null;
			Thread answer = new Thread(delegate()
			{
				using (TcpClient client = server.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					StringBuilder head = new StringBuilder();
					// Reads byte by byte up to the blank line that ends the headers; any body is
					// left unread.
					while (!head.ToString().EndsWith("\r\n\r\n"))
						head.Append((char)stream.ReadByte());
					request = head.ToString();
					byte[] data = Encoding.ASCII.GetBytes(body);
					// HTTP/1.0 with a length and Connection: close, then the test body, after
					// which the using block closes the client.
					byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(reply, 0, reply.Length);
					stream.Write(data, 0, data.Length);
				}
			});
			answer.Start();
			// With every request routed through this proxy, the update check arrives here whatever
			// host it names, and its request line holds the full URL that the asserts search.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
			string version;
			try
			{
				using (frmMain form = new frmMain(null))
				{
					version = form.ProductVersion;
					// The array keeps a reference to the Hashtable, so the asserts can read the
					// pairs the check stores in it.
					object[] args = { new Hashtable() };
					MethodInfo check = typeof(frmMain).GetMethod("checkForUpdates", BindingFlags.NonPublic | BindingFlags.Instance);
					if (available == null)
					{
						// The HTML body makes the check throw; reflection wraps the exception, so
						// its message is on the inner one.
						Exception e = Assert.Throws<TargetInvocationException>(() => check.Invoke(form, args));
						Assert.Equal("Could not connect to updates server", e.InnerException.Message);
					}
					else
					{
						Assert.Equal(available, check.Invoke(form, args));
						Assert.Equal(value, ((Hashtable)args[0])[key]);
					}
				}
				// Joined first, since request is set on the server thread.
				answer.Join();
				Assert.Contains("updatesv2.php?product=", request);
				Assert.Contains("&version=" + version + "&", request);
			}
			finally
			{
				server.Stop();
			}
		}
	}
}
