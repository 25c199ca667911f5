using System;

namespace IOBoard
{
	/// <summary>
	/// Tag of a Device menu entry built from a driver's DeviceMenuItems: the device, the driver's
	/// item (whose handlers the click and the popup poll call) and the host passed to them.
	/// </summary>
	public struct DeviceMenuCustomItem
	{
		public PlugIn.DeviceInformation devInfo;
		public PlugIn.DeviceMenuItem devMenuItem;
		public PlugIn.IOBoardHost host;
	}
}
