namespace IOBoard_Feature_Oscilloscope.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx (the zoom-tool button images).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("IOBoard_Feature_Oscilloscope.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap BreakpointHS
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BreakpointHS"); }
        }

        internal static global::System.Drawing.Bitmap PointerHS
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PointerHS"); }
        }

        internal static global::System.Drawing.Bitmap PointerZoomOutHS
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PointerZoomOutHS"); }
        }

        internal static global::System.Drawing.Bitmap ZoomHS
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ZoomHS"); }
        }
    }
}
