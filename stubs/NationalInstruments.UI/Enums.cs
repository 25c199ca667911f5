// Stand-in for National Instruments Measurement Studio "NationalInstruments.UI": the enumerations,
// event delegates and event argument types that the feature plug-ins name.
using System;

namespace NationalInstruments.UI
{
	public enum AxisMode { Fixed, FixedStatic, AutoScaleLoose, AutoScaleExact }
	public enum LineStyle { Solid, None, Dash, Dot, DashDot, DashDotDot }
	public enum PointStyle { None, Plus, Cross, EmptyCircle, SolidCircle, EmptySquare, SolidSquare }
	public enum CursorSnapMode { Floating, NearestPoint, ToPlot, Fixed }
	public enum CursorCrosshairMode { Full, None, Custom }
	public enum Border { None, Raised, Sunken, Etched, Solid }
	public enum ImageType { Bmp, Png, Jpeg, Gif }
	public enum LedStyle { Round, Round3D, Square, Square3D }
	public enum SwitchStyle { HorizontalSlide, VerticalSlide, HorizontalToggle, VerticalToggle }
	public enum BooleanInteractionMode { SwitchWhenPressed, SwitchWhenReleased, SwitchUntilReleased, Indicator }
	public enum ArrowStyle { None, SolidTriangle, LineTriangle }
	public enum BoundsAlignment { None, Auto, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
	public enum CaptionPosition { Top, Bottom, Left, Right }
	public enum FillStyle { None, Solid, VerticalGradient, HorizontalGradient }
	public enum XAxisPosition { Bottom, Top }
	public enum YAxisPosition { Left, Right }
	public enum ScaleInteractionMode { None, EditRange }
	public enum AnnotationInteractionMode { None, DragCaption }
	public enum AnnotationZOrder { AbovePlots, BehindPlots }
	public enum FormatStringMode { Numeric, Engineering }

	/// <summary>What a mouse drag in the plot area does when it does not grab a cursor or caption.</summary>
	public enum GraphDefaultInteractionMode { None, ZoomX, ZoomY, ZoomXY, ZoomAroundPoint, ZoomInXAndYAroundPoint, PanX, PanY, PanAlongXAndY, PointSelection }

	[Flags]
	public enum GraphInteractionModes
	{
		None = 0, ZoomX = 1, ZoomY = 2, ZoomAroundPoint = 4, PanX = 8, PanY = 16, DragCursor = 32, DragAnnotationCaption = 64,
		EditRange = 128, ZoomXY = ZoomX | ZoomY
	}

	public class ActionEventArgs : EventArgs { }
	public delegate void ActionEventHandler(object sender, ActionEventArgs e);

	public class XAxisEventArgs : EventArgs
	{
		public XAxisEventArgs(XAxis axis) { XAxis = axis; }
		public XAxis XAxis { get; private set; }
	}
	public delegate void XAxisEventHandler(object sender, XAxisEventArgs e);

	public class YAxisEventArgs : EventArgs
	{
		public YAxisEventArgs(YAxis axis) { YAxis = axis; }
		public YAxis YAxis { get; private set; }
	}
	public delegate void YAxisEventHandler(object sender, YAxisEventArgs e);

	public class AfterMoveXYCursorEventArgs : EventArgs
	{
		public AfterMoveXYCursorEventArgs(XYCursor cursor) { Cursor = cursor; }
		public XYCursor Cursor { get; private set; }
	}
	public delegate void AfterMoveXYCursorEventHandler(object sender, AfterMoveXYCursorEventArgs e);

	public class BeforeMoveXYCursorEventArgs : System.ComponentModel.CancelEventArgs
	{
		public BeforeMoveXYCursorEventArgs(XYCursor cursor, double x, double y) { Cursor = cursor; XPosition = x; YPosition = y; }
		public XYCursor Cursor { get; private set; }
		/// <summary>Where the cursor is about to go.</summary>
		public double XPosition { get; set; }
		public double YPosition { get; set; }
	}
	public delegate void BeforeMoveXYCursorEventHandler(object sender, BeforeMoveXYCursorEventArgs e);

	public class XYPlotDataChangedEventArgs : EventArgs
	{
		public XYPlotDataChangedEventArgs(XYPlot plot) { Plot = plot; }
		public XYPlot Plot { get; private set; }
	}
	public delegate void XYPlotDataChangedEventHandler(object sender, XYPlotDataChangedEventArgs e);
}
