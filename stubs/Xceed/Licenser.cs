// Stand-in for the licence holders of Xceed SmartUI, Xceed Editors and Xceed DockingWindows:
// the program sets each key once at start-up; the stand-in only keeps it.
namespace Xceed.SmartUI
{
	public static class Licenser
	{
		public static string LicenseKey { get; set; }
	}
}

namespace Xceed.Editors
{
	public static class Licenser
	{
		public static string LicenseKey { get; set; }
	}
}

namespace Xceed.DockingWindows
{
	public static class Licenser
	{
		public static string LicenseKey { get; set; }
	}

	/// <summary>Xceed DockingWindows tool window: the program only tests its visibility.</summary>
	public class ToolWindow : System.Windows.Forms.Control
	{
	}
}

namespace Xceed.UI
{
	/// <summary>Look of the Xceed editors (the stand-in draws one look).</summary>
	public enum UIStyle
	{
		WindowsClassic,
		Office2003,
		VisualStudio2003
	}
}

namespace Xceed.SmartUI.UIStyle
{
	/// <summary>Look of the SmartUI controls (the stand-in draws one look).</summary>
	public enum UIStyle
	{
		WindowsClassic,
		Office2003,
		VisualStudio2003
	}
}
