using System;

namespace IOBoard
{
	/// <summary>
	/// One hardware block of a text settings file: the devices it applies to, its sections as
	/// rows of { section name, section text of "name = value" lines } (row 0 is the hardware
	/// header holding the "OpenFeature = key" lines) and the block's title.
	/// </summary>
	public class HardwareFileSettings
	{
		public PlugIn.DeviceInformation[] devices;
		public string[,] settingsFromFile;
		public string hardwareText;
	}
}
