using System;

namespace IOBoard
{
	/// <summary>
	/// What a second instance hands to the running one: the settings file path from its command
	/// line ("" when it only asks for the window to come to the front) and when it was sent.
	/// </summary>
	[Serializable]
	public class DataClassOpenSettingsFile
	{
		private string commandLine;
		private DateTime sent;

		public DataClassOpenSettingsFile(string commandLine, DateTime sent)
		{
			this.commandLine = commandLine;
			this.sent = sent;
		}

		public string CommandLine
		{
			get { return commandLine; }
		}
	}
}
