// Stand-in for vbAccelerator.Components.Win32.CopyData: named channels that carry [Serializable]
// objects from one process of this user to the windows of others that listen on the same channel
// (the original used WM_COPYDATA). A CopyData with a window handle assigned listens on a
// 127.0.0.1 port, written as a file named by the port under
// <LocalApplicationData>/vbAccelerator/CopyData/<channel>/ for each of its channels. Send connects
// to every port registered for the channel (except its own) and passes the channel name and the
// object, serialized with BinaryFormatter. DataReceived is raised on the thread of the window whose
// handle was assigned.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

namespace vbAccelerator.Components.Win32
{
	public delegate void DataReceivedEventHandler(object sender, DataReceivedEventArgs e);

	public class DataReceivedEventArgs : EventArgs
	{
		private string channelName;
		private object data;

		public DataReceivedEventArgs(string channelName, object data)
		{
			this.channelName = channelName;
			this.data = data;
		}

		public string ChannelName
		{
			get { return channelName; }
		}

		public object Data
		{
			get { return data; }
		}
	}

	public class CopyData : IDisposable
	{
		private CopyDataChannels channels;
		private IntPtr handle = IntPtr.Zero;
		private Control owner;
		private SynchronizationContext context;
		private TcpListener listener;
		private int port;

		public event DataReceivedEventHandler DataReceived;

		public CopyData()
		{
			channels = new CopyDataChannels(this);
		}

		public CopyDataChannels Channels
		{
			get { return channels; }
		}

		internal int Port
		{
			get { return port; }
		}

		/// <summary>
		/// Makes this instance receive on its channels for the window with this handle.
		/// </summary>
		public void AssignHandle(IntPtr handle)
		{
			ReleaseHandle();
			this.handle = handle;
			owner = Control.FromHandle(handle);
			context = SynchronizationContext.Current;
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Thread accept = new Thread(new ThreadStart(acceptLoop));
			accept.IsBackground = true;
			accept.Name = "CopyData listener";
			accept.Start();
			foreach (CopyDataChannel channel in channels)
			{
				channel.Register();
			}
		}

		private void ReleaseHandle()
		{
			if (listener == null)
			{
				return;
			}
			foreach (CopyDataChannel channel in channels)
			{
				channel.Unregister();
			}
			listener.Stop();
			listener = null;
			port = 0;
			handle = IntPtr.Zero;
		}

		internal static string ChannelFolder(string channelName)
		{
			return Path.Combine(Path.Combine(Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				"vbAccelerator"), "CopyData"), channelName);
		}

		private void acceptLoop()
		{
			TcpListener l = listener;
			while (true)
			{
				TcpClient client;
				try
				{
					client = l.AcceptTcpClient();
				}
				catch (Exception)
				{
					return; // stopped
				}
				ThreadPool.QueueUserWorkItem(new WaitCallback(receive), client);
			}
		}

		private void receive(object state)
		{
			TcpClient client = (TcpClient)state;
			string channelName;
			object data;
			try
			{
				client.ReceiveTimeout = 10000;
				NetworkStream stream = client.GetStream();
				BinaryReader reader = new BinaryReader(stream);
				channelName = reader.ReadString();
				byte[] payload = reader.ReadBytes(reader.ReadInt32());
				data = new BinaryFormatter().Deserialize(new MemoryStream(payload));
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				client.Close();
			}
			if (channels[channelName] == null)
			{
				return;
			}
			DataReceivedEventArgs e = new DataReceivedEventArgs(channelName, data);
			Control target = owner;
			if (target != null && target.IsHandleCreated && !target.IsDisposed)
			{
				// DataReceived runs on the window's thread after Send has already returned.
				// WM_COPYDATA is a sent message, so there the sender waits until the handlers have
				// run; here it does not.
				target.BeginInvoke(new DataReceivedEventHandler(OnDataReceived), new object[] { this, e });
			}
			else if (context != null)
			{
				context.Post(delegate { OnDataReceived(this, e); }, null);
			}
			else
			{
				OnDataReceived(this, e);
			}
		}

		private void OnDataReceived(object sender, DataReceivedEventArgs e)
		{
			if (DataReceived != null)
			{
				DataReceived(this, e);
			}
		}

		public void Dispose()
		{
			ReleaseHandle();
			channels.Clear();
		}
	}

	public class CopyDataChannels : IEnumerable
	{
		private CopyData owner;
		private Hashtable channels = new Hashtable();

		internal CopyDataChannels(CopyData owner)
		{
			this.owner = owner;
		}

		public CopyDataChannel Add(string channelName)
		{
			CopyDataChannel channel = this[channelName];
			if (channel == null)
			{
				channel = new CopyDataChannel(owner, channelName);
				channels[channelName] = channel;
				channel.Register();
			}
			return channel;
		}

		private void Remove(string channelName)
		{
			CopyDataChannel channel = this[channelName];
			if (channel != null)
			{
				channel.Unregister();
				channels.Remove(channelName);
			}
		}

		internal void Clear()
		{
			foreach (CopyDataChannel channel in new ArrayList(channels.Values))
			{
				Remove(channel.ChannelName);
			}
		}

		public CopyDataChannel this[string channelName]
		{
			get { return (CopyDataChannel)channels[channelName]; }
		}

		public IEnumerator GetEnumerator()
		{
			return new ArrayList(channels.Values).GetEnumerator();
		}
	}

	public class CopyDataChannel
	{
		private CopyData owner;
		private string channelName;
		private string registration;

		internal CopyDataChannel(CopyData owner, string channelName)
		{
			this.owner = owner;
			this.channelName = channelName;
		}

		public string ChannelName
		{
			get { return channelName; }
		}

		internal void Register()
		{
			if (owner.Port == 0 || registration != null)
			{
				return;
			}
			string folder = CopyData.ChannelFolder(channelName);
			Directory.CreateDirectory(folder);
			registration = Path.Combine(folder, owner.Port.ToString());
			File.WriteAllText(registration, System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
		}

		internal void Unregister()
		{
			if (registration == null)
			{
				return;
			}
			deleteRegistration(registration);
			registration = null;
		}

		/// <summary>
		/// Sends the object to every other listener on this channel.
		/// </summary>
		public void Send(object data)
		{
			MemoryStream buffer = new MemoryStream();
			new BinaryFormatter().Serialize(buffer, data);
			byte[] payload = buffer.ToArray();

			string folder = CopyData.ChannelFolder(channelName);
			if (!Directory.Exists(folder))
			{
				return;
			}
			foreach (string file in Directory.GetFiles(folder))
			{
				int port;
				// The sender's own port is skipped, so an instance never receives what it sends
				// itself.
				if (!int.TryParse(Path.GetFileName(file), out port) || port == owner.Port)
				{
					continue;
				}
				try
				{
					// the registering process has ended without removing its file
					System.Diagnostics.Process.GetProcessById(int.Parse(File.ReadAllText(file)));
				}
				catch (Exception)
				{
					deleteRegistration(file);
					continue;
				}
				try
				{
					using (TcpClient client = new TcpClient())
					{
						client.Connect(IPAddress.Loopback, port);
						client.SendTimeout = 10000;
						BinaryWriter writer = new BinaryWriter(client.GetStream());
						writer.Write(channelName);
						writer.Write(payload.Length);
						writer.Write(payload);
						writer.Flush();
					}
				}
				catch (SocketException)
				{
					// nobody listens there any more: a stale registration
					deleteRegistration(file);
				}
			}
		}

		private static void deleteRegistration(string file)
		{
			try
			{
				File.Delete(file);
			}
			catch (IOException)
			{
			}
		}
	}
}
