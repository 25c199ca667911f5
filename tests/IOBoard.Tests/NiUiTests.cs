using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Xunit;

namespace IOBoard.Tests
{
	/// <summary>The stand-in behaviours the features rest on (NationalInstruments.UI).</summary>
	public class NiUiTests
	{
		// 008 writes a pin only from Led.ValueChanged; a repeat of the same value must not write again.
		[Fact]
		public void Led_RaisesValueChangedOnlyOnRealChange() {
			Led led = new Led();
			int changed = 0, states = 0;
			led.ValueChanged += (s, e) => changed++;
			led.StateChanged += (s, e) => states++;
			led.Value = false;
			led.Value = true;
			led.Value = true;
			led.Value = false;
			Assert.Equal(2, changed);
			Assert.Equal(2, states);
		}

		// 006 averages "the last N points" over the plot history: 1000 points unless set otherwise.
		[Fact]
		public void WaveformPlot_KeepsHistoryCapacityOnAppend() {
			WaveformPlot plot = new WaveformPlot();
			for (int i = 0; i < 1200; i++)
				plot.PlotYAppend(i);
			double[] y = plot.GetYData();
			Assert.Equal(1000, y.Length);
			Assert.Equal(200, y[0]);
			Assert.Equal(1199, y[999]);
			plot.HistoryCapacity = 10;
			Assert.Equal(1190, plot.GetYData()[0]);
		}

		class DragGraph : WaveformGraph
		{
			public void Drag(Point from, Point to) {
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
				OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
			}
		}

		// 010/011/012 update their readouts and the trigger level from AfterMove, for moves by the
		// user and from code (010 moves the trigger cursor from its Up/Down/50% buttons); only a
		// real change raises it, so a handler that sets the position it already has ends there.
		[Fact]
		public void XYCursor_AfterMoveOnRealMoves() {
			DragGraph g = new DragGraph { Size = new Size(400, 300) };
			XAxis x = new XAxis();
			YAxis y = new YAxis();
			g.XAxes.Add(x);
			g.YAxes.Add(y);
			XYCursor c = new XYCursor { VerticalCrosshairMode = CursorCrosshairMode.None };  // a level line
			g.Cursors.Add(c);
			int graphEvents = 0, cursorEvents = 0;
			g.AfterMoveCursor += (s, e) => { Assert.Same(c, e.Cursor); graphEvents++; };
			c.AfterMove += (s, e) => cursorEvents++;
			c.YPosition = 5;
			c.YPosition = 5;
			Assert.Equal(1, graphEvents);
			Assert.Equal(1, cursorEvents);

			Rectangle pa = g.PlotAreaBounds;
			int lineY = pa.Top + pa.Height / 2;                       // 5 on the default 0..10 range
			g.Drag(new Point(pa.Left + 50, lineY), new Point(pa.Left + 50, pa.Top + pa.Height / 4));
			Assert.Equal(2, graphEvents);
			Assert.Equal(2, cursorEvents);
			Assert.InRange(c.YPosition, 7.4, 7.6);
			Assert.Equal(0, c.XPosition);                            // a level line moves only in y
		}
	}
}
