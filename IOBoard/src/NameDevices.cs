using System;

namespace IOBoard
{
	/// <summary>
	/// One device entry of a settings file being saved: the board it was taken from and the name
	/// the entry is written under ("Hardware n" unless the user renames it).
	/// </summary>
	public struct NameDevices
	{
		public string SerialNumber;
		public string ProductName;
		public string name;
	}
}
