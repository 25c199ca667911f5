using System;

namespace IOBoard
{
	/// <summary>
	/// Show commands of a window (the nCmdShow values).
	/// </summary>
	public enum WindowShowStyle
	{
		Hide = 0,
		ShowNormal = 1,
		ShowMinimized = 2,
		ShowMaximized = 3,
		ShowNormalNoActivate = 4,
		Show = 5,
		Minimize = 6,
		ShowMinNoActivate = 7,
		ShowNoActivate = 8,
		Restore = 9,
		ShowDefault = 10,
		ForceMinimized = 11
	}
}
