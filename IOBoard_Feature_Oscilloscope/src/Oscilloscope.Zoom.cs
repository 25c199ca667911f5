/*
 * Keeps a zoom graph in step with the oscilloscope's main graph and handles the display, overlay,
 * window, pan, print and screenshot commands around it. Turning zoom on copies each main plot's
 * samples, axis ranges, division settings and cursor X positions into the zoom graph.
 * Range-changed handlers then keep the zoom annotation, grid divisions and per-division labels
 * current. Cursor moves on the zoom graph are copied back to the main cursors, but only while the
 * zoom graph has focus, which it takes on mouse movement. Print and screenshot both choose the
 * waveform or scatter graph from the horizontal mode and render it through draw_labelled_plot.
 */
using System;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;
using System.Windows.Forms;
using PlugIn;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IOBoard_Feature_Oscilloscope
{
    public partial class Oscilloscope : UserControl, FeatureControl
    {

        #region Private Methods

        #region Zoom Controls

        /// <summary>
        /// Both branches end by relaying out the panel. Other handlers call this with null
        /// arguments, so it must not use sender or e.
        /// </summary>
        private void checkTool_zoom_CheckedChanged(object sender, EventArgs e)
		{
			if(checkTool_zoom.Checked == true)
			{
				waveformGraph_zoom.Visible = true;
				xyRangeAnnotation_zoom.Visible = true;
				if(switch_enableCh1.Value == true)
					label_zoomCh1VDiv.Visible = true;
				if(switch_enableCh2.Value == true)
					label_zoomCh2VDiv.Visible = true;
				label_zoomTDiv.Visible = true;



				if(ch1Plot.HistoryCount > 0)
				{
					// GetDataPoint(1, ...) takes the X of the sample at index 1; one step dt before
					// it is the start of the copied trace. It is guarded only by HistoryCount > 0,
					// so a plot holding exactly one sample reaches index 1.
					ch1Plot.GetDataPoint(1,out double xVal, out double yVal);

					// The copied trace starts at xVal - dt and steps by dt; with xVal = 0.5 and dt
					// = 0.1 it starts at 0.4, so sample 1 lands at 0.5 as in the main plot.
					waveformPlot_zoom_ch1.PlotY(ch1Plot.GetYData(),xVal - dt,dt);
				}
				if(ch2Plot.HistoryCount > 0)
				{
					ch2Plot.GetDataPoint(1,out double xVal, out double yVal);

					waveformPlot_zoom_ch2.PlotY(ch2Plot.GetYData(),xVal - dt,dt);
				}
				if(mathPlot.HistoryCount > 0)
				{
					mathPlot.GetDataPoint(1,out double xVal, out double yVal);

					waveformPlot_zoom_math.PlotY(mathPlot.GetYData(),xVal - dt,dt);
				}

				// The zoom ranges are taken from the main axes only while the annotation's X
				// maximum is infinite; otherwise the range the user last zoomed to is kept.
				if(double.IsInfinity(xyRangeAnnotation_zoom.XRange.Maximum) == true)
				{
					xAxis_zoom_primary.Range = xAxis_plots.Range;
					yAxis_zoom_grid.Range = yAxis_grid.Range;
				}

				// Only X positions are copied here; Y positions flow only the other way, from zoom
				// cursors back to the main ones.
				userCursorZoom_ch1_1.XPosition = userCursorCh1_1.XPosition;
				userCursorZoom_ch1_2.XPosition = userCursorCh1_2.XPosition;
				userCursorZoom_ch2_1.XPosition = userCursorCh2_1.XPosition;
				userCursorZoom_ch2_2.XPosition = userCursorCh2_2.XPosition;

				updateYAxis(yAxisCh1);
				updateYAxis(yAxisCh2);
				updateYAxis(yAxisMath);


				xAxis_zoom_primary.MajorDivisions.Interval = xAxis_plots.MajorDivisions.Interval;
				xAxis_zoom_primary.MajorDivisions.Base = xAxis_plots.MajorDivisions.Base;

				// X uses the main axis's custom division 0 but the Y grid uses the main grid's
				// custom division 3, the same source the Y range handler re-applies.
				xAxis_zoom_primary.CustomDivisions[0].Value = xAxis_plots.CustomDivisions[0].Value;
				yAxis_zoom_grid.MajorDivisions.Interval = yAxis_grid.MajorDivisions.Interval;
				yAxis_zoom_grid.MajorDivisions.Base = yAxis_grid.MajorDivisions.Base;
				yAxis_zoom_grid.CustomDivisions[0].Value = yAxis_grid.CustomDivisions[3].Value;

				panel_zoomPan.Visible = true;
			}
			else
			{
				waveformGraph_zoom.Visible = false;
				xyRangeAnnotation_zoom.Visible = false;
				label_zoomCh1VDiv.Visible = false;
				label_zoomCh2VDiv.Visible = false;
				label_zoomTDiv.Visible = false;
				panel_zoomPan.Visible = false;
			}
			// Called on both show and hide so the panel lays out again with the zoom graph's new
			// visibility.
			panel_main_SizeChanged(null,null);
		}

        
		/// <summary>
		/// The grid divisions are recomputed only when the grid axis changed, but both V/div labels
		/// are refreshed on every Y axis change. With a range of -4 to 4 and verticalDivisions = 8,
		/// the interval is 1.
		/// </summary>
		private void waveformGraph_zoom_YAxisRangeChanged(object sender, NationalInstruments.UI.YAxisEventArgs e)
		{
			if(e.YAxis.Equals(yAxis_zoom_grid) == true)
			{
				xyRangeAnnotation_zoom.YRange = yAxis_zoom_grid.Range;
	
				// Re-applying the custom division before using it as the base keeps the major
				// gridlines anchored to the main grid's reference line.
				yAxis_zoom_grid.CustomDivisions[0].Value = yAxis_grid.CustomDivisions[3].Value;
				yAxis_zoom_grid.MajorDivisions.Base = yAxis_zoom_grid.CustomDivisions[0].Value;
				yAxis_zoom_grid.MajorDivisions.Interval = Math.Abs(yAxis_zoom_grid.Range.Maximum - yAxis_zoom_grid.Range.Minimum)/verticalDivisions;
				
			}
			
			double ch1VDiv = Math.Abs(yAxis_zoom_ch1.Range.Maximum - yAxis_zoom_ch1.Range.Minimum)/verticalDivisions;
			double ch2VDiv = Math.Abs(yAxis_zoom_ch2.Range.Maximum - yAxis_zoom_ch2.Range.Minimum)/verticalDivisions;

			label_zoomCh1VDiv.Text = "Channel 1: " + voltageToString(ch1VDiv) + "/Div";
			label_zoomCh2VDiv.Text = "Channel 2: " + voltageToString(ch2VDiv) + "/Div";

		}

		

		/// <summary>
		/// The time per division is the visible span over horizontalDivisions; a span of 0 to 0.01
		/// with 10 divisions gives 0.001, formatted by timeToString.
		/// </summary>
		private void waveformGraph_zoom_XAxisRangeChanged(object sender, NationalInstruments.UI.XAxisEventArgs e)
		{
			xyRangeAnnotation_zoom.XRange = xAxis_zoom_primary.Range;
				
			xAxis_zoom_primary.MajorDivisions.Base = xAxis_zoom_primary.CustomDivisions[0].Value;
			xAxis_zoom_primary.MajorDivisions.Interval = Math.Abs(xAxis_zoom_primary.Range.Maximum - xAxis_zoom_primary.Range.Minimum)/horizontalDivisions;
			
			label_zoomTDiv.Text = "Time/Div: " + timeToString(xAxis_zoom_primary.MajorDivisions.Interval) + "/Div";
		}
		
		

		private void waveformGraph_zoom_Zoom(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
		}

        /// <summary>
        /// Restores the main ranges, then reruns the toggle handler. That copies data and cursors
        /// again when zoom is on, and only hides and relays out when it is off.
        /// </summary>
        private void menuItemResetZoom_Click(object sender, EventArgs e)
		{
			xAxis_zoom_primary.Range = xAxis_plots.Range;
			yAxis_zoom_grid.Range = yAxis_grid.Range;
			checkTool_zoom_CheckedChanged(null,null);
		}

		
		/// <summary>
		/// The focus check limits copying to moves made on the zoom graph itself, which gains focus
		/// in its PlotAreaMouseMove handler.
		/// </summary>
		private void waveformGraph_zoom_AfterMoveCursor(object sender, NationalInstruments.UI.AfterMoveXYCursorEventArgs e)
		{
			if(waveformGraph_zoom.Focused == false)
				return;

			if( e.Cursor.Equals(userCursorZoom_ch1_1) == true)
			{
				userCursorCh1_1.XPosition = userCursorZoom_ch1_1.XPosition;
				userCursorCh1_1.YPosition = userCursorZoom_ch1_1.YPosition;
			}
			else if( e.Cursor.Equals(userCursorZoom_ch1_2) == true)
			{
				userCursorCh1_2.XPosition = userCursorZoom_ch1_2.XPosition;
				userCursorCh1_2.YPosition = userCursorZoom_ch1_2.YPosition;
			}
			else if( e.Cursor.Equals(userCursorZoom_ch2_1) == true)
			{
				userCursorCh2_1.XPosition = userCursorZoom_ch2_1.XPosition;
				userCursorCh2_1.YPosition = userCursorZoom_ch2_1.YPosition;
			}
			else if( e.Cursor.Equals(userCursorZoom_ch2_2) == true)
			{
				userCursorCh2_2.XPosition = userCursorZoom_ch2_2.XPosition;
				userCursorCh2_2.YPosition = userCursorZoom_ch2_2.YPosition;
			}
		}
		
		private void waveformGraph_zoom_Enter(object sender, EventArgs e)
		{
		}
		
		private void waveformGraph_zoom_Leave(object sender, EventArgs e)
		{

		}

		private void waveformGraph_zoom_PlotAreaMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			waveformGraph_zoom.Focus();
		}

		/// <summary>
		/// The main graph takes focus only while the host reports focus.
		/// </summary>
		private void waveformGraph_PlotAreaMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(host.HasFocus == true)
				waveformGraph.Focus();
		}

		/// <summary>
		/// The overlay's visibility follows the check only for enabled channels; a disabled
		/// channel's overlays keep their current visibility.
		/// </summary>
		private void checkMenuItem_displayOverlay1_CheckedChanged(object sender, EventArgs e)
		{
			if(switch_enableCh1.Value == true)
			{
				ch1Plot_saved1.Visible = checkMenuItem_displayOverlay1.Checked;
				plotCh1_zoom_saved1.Visible = checkMenuItem_displayOverlay1.Checked;
			}
			if(switch_enableCh2.Value == true)
			{
				ch2Plot_saved1.Visible = checkMenuItem_displayOverlay1.Checked;
				plotCh2_zoom_saved1.Visible = checkMenuItem_displayOverlay1.Checked;
			}
		}

		private void checkMenuItem_displayOverlay2_CheckedChanged(object sender, EventArgs e)
		{
			if(switch_enableCh1.Value == true)
			{
				ch1Plot_saved2.Visible = checkMenuItem_displayOverlay2.Checked;
				plotCh1_zoom_saved2.Visible = checkMenuItem_displayOverlay2.Checked;
			}
			if(switch_enableCh2.Value == true)
			{
				ch2Plot_saved2.Visible = checkMenuItem_displayOverlay2.Checked;
				plotCh2_zoom_saved2.Visible = checkMenuItem_displayOverlay2.Checked;
			}
		}

		/// <summary>
		/// Snapshots the current channel 1 and 2 samples into the main and zoom overlay plots,
		/// starting at X = 0 with spacing dt. The math trace is not saved.
		/// </summary>
		private void menuItem_saveOverlay1_Click(object sender, SmartItemClickEventArgs e)
		{
			ch1Plot_saved1.PlotY(ch1Plot.GetYData(),0,dt);
			plotCh1_zoom_saved1.PlotY(ch1Plot.GetYData(),0,dt);

			ch2Plot_saved1.PlotY(ch2Plot.GetYData(),0,dt);
			plotCh2_zoom_saved1.PlotY(ch2Plot.GetYData(),0,dt);
		}


		private void menuItem_saveOverlay2_Click(object sender, SmartItemClickEventArgs e)
		{
			ch1Plot_saved2.PlotY(ch1Plot.GetYData(),0,dt);
			plotCh1_zoom_saved2.PlotY(ch1Plot.GetYData(),0,dt);

			ch2Plot_saved2.PlotY(ch2Plot.GetYData(),0,dt);
			plotCh2_zoom_saved2.PlotY(ch2Plot.GetYData(),0,dt);
		}

		private void comboBox_operationMath_SelectionChangeCommitted(object sender, EventArgs e)
		{
			
		}



		#region Menu "Windows"




		/// <summary>
		/// The item's Tag holds the docking tool window it controls: checked floats the window,
		/// unchecked hides it.
		/// </summary>
		private void menuTool_windowItem_Click(object sender, SmartItemClickEventArgs e)
		{
			CheckMenuItem menuItem = (CheckMenuItem)sender;
			ActiproSoftware.UIStudio.Dock.ToolWindow toolW = (ActiproSoftware.UIStudio.Dock.ToolWindow)menuItem.Tag;
			if(menuItem.Checked)
			{
				toolW.State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Floating;
			}
			else
			{
				toolW.State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Hidden;
			}
			
		}

		/// <summary>
		/// Before the menu opens, each item's check is set from its window's actual visibility.
		/// Every item must be a CheckMenuItem tagged with a ToolWindow.
		/// </summary>
		private void menuTool_windows_OpeningDropDown(object sender, EventArgs e)
		{
			
			foreach (CheckMenuItem entry in menuTool_windows.Items)
			{
				ActiproSoftware.UIStudio.Dock.ToolWindow toolW = (ActiproSoftware.UIStudio.Dock.ToolWindow)entry.Tag;

				if(toolW.Visible == true)
				{
					entry.Checked = true;
				}
				else
				{
					entry.Checked = false;
				}
			}
		}

		#endregion

		/// <summary>
		/// Shifts the visible X range by 1/400 of its span. For a range of 0 to 0.04, dx is 0.0001
		/// and the new range is 0.0001 to 0.0401.
		/// </summary>
		private void button_horizontalLeft_Click(object sender, EventArgs e)
		{
			double dx = Math.Abs(xAxis_plots.Range.Maximum - xAxis_plots.Range.Minimum)/400;
			Range newRange = new Range(xAxis_plots.Range.Minimum+dx,xAxis_plots.Range.Maximum+dx);
			xAxis_plots.Range = newRange;
		}

		private void button_horizontalRight_Click(object sender, EventArgs e)
		{
			double dx = Math.Abs(xAxis_plots.Range.Maximum - xAxis_plots.Range.Minimum)/400;
			// This is the mirror of the left button: it subtracts dx from both ends.
			Range newRange = new Range(xAxis_plots.Range.Minimum-dx,xAxis_plots.Range.Maximum-dx);
			xAxis_plots.Range = newRange;
		}

		private void label_horizontalOffset_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the label right-aligned against the main panel's client width.
			label_horizontalOffset.Left = panel_main.ClientSize.Width -  label_horizontalOffset.Width;
		}

		/// <summary>
		/// One handler serves both draw-mode items. Any sender other than the points item selects
		/// vectors. Points draws empty circles with no line; vectors draws solid lines with no
		/// markers.
		/// </summary>
		private void checkMenuItem_drawVectorsPoints_Click(object sender, SmartItemClickEventArgs e)
		{
			CheckMenuItem menuItem = (CheckMenuItem)sender;

			if(menuItem.Equals(checkMenuItem_drawPoints) == true)
			{
				checkMenuItem_drawPoints.Checked = true;
				checkMenuItem_drawVectors.Checked = false;

				ch1Plot.LineStyle = LineStyle.None;
				ch1Plot.PointStyle = PointStyle.EmptyCircle;

				ch2Plot.LineStyle = LineStyle.None;
				ch2Plot.PointStyle = PointStyle.EmptyCircle;

				mathPlot.LineStyle = LineStyle.None;
				mathPlot.PointStyle = PointStyle.EmptyCircle;

                scatterPlot1.LineStyle = LineStyle.None;
                scatterPlot1.PointStyle = PointStyle.EmptyCircle;

		
			}
			else
			{
				checkMenuItem_drawPoints.Checked = false;
				checkMenuItem_drawVectors.Checked = true;

				ch1Plot.LineStyle = LineStyle.Solid;
				ch1Plot.PointStyle = PointStyle.None;

				ch2Plot.LineStyle = LineStyle.Solid;
				ch2Plot.PointStyle = PointStyle.None;

				mathPlot.LineStyle = LineStyle.Solid;
				mathPlot.PointStyle = PointStyle.None;

                scatterPlot1.LineStyle = LineStyle.Solid;
                scatterPlot1.PointStyle = PointStyle.None;

			}
			
			// The zoom plots copy the main styles after they are set; scatterPlot1 has no zoom
			// counterpart.
			waveformPlot_zoom_ch1.LineStyle = ch1Plot.LineStyle;
			waveformPlot_zoom_ch1.PointStyle = ch1Plot.PointStyle;
			waveformPlot_zoom_ch1.PointColor = ch1Plot.PointColor;

			waveformPlot_zoom_ch2.LineStyle = ch2Plot.LineStyle;
			waveformPlot_zoom_ch2.PointStyle = ch2Plot.PointStyle;
			waveformPlot_zoom_ch2.PointColor = ch2Plot.PointColor;

			waveformPlot_zoom_math.LineStyle = mathPlot.LineStyle;
			waveformPlot_zoom_math.PointStyle = mathPlot.PointStyle;
			waveformPlot_zoom_math.PointColor = mathPlot.PointColor;
		}

		/// <summary>
		/// The check marks come from ch1Plot alone: a solid line means vectors, anything else means
		/// points.
		/// </summary>
		private void popupMenuItem_drawMode_OpeningDropDown(object sender, EventArgs e)
		{
			checkMenuItem_drawVectors.Checked = false;
			checkMenuItem_drawPoints.Checked = false;
			if(ch1Plot.LineStyle == LineStyle.Solid)
            {
				checkMenuItem_drawVectors.Checked = true;
            }
            else
            {
				checkMenuItem_drawPoints.Checked = true;
            }
			
		}
		

		private void menuTool1_OpeningDropDown(object sender, EventArgs e)
		{
			// Point markers can be toggled only in vector mode, while ch1Plot draws a solid line.
			if(ch1Plot.LineStyle == LineStyle.Solid)
				checkMenuItem_displayPointMarkers.Enabled = true;
			else
				checkMenuItem_displayPointMarkers.Enabled = false;
		}

        private void toolWindow_cursors_Click(object sender, EventArgs e)
        {
        }

		private void tool_clearScreen_Click(object sender, SmartItemClickEventArgs e)
		{
			// Clears the scatter plot and both waveform graphs; the zoom graph is filled again the
			// next time zoom is switched on.
			scatterPlot1.ClearData();
			waveformGraph.ClearData();
			waveformGraph_zoom.ClearData();
		}
	
		private void tool_print_Click(object sender, SmartItemClickEventArgs e)
		{

			if(printDialog1.ShowDialog() == DialogResult.OK)
			{
				// Under Mono printing needs an installed CUPS printer; without one there is
				// nothing to print to
				try {
				// Uses the printer chosen in the dialog; the page itself is drawn by the PrintPage
				// handler.
				printDocument1.PrinterSettings = printDialog1.PrinterSettings;	
		
				printDocument1.DocumentName = "Mobile Studio Desktop - Oscilloscope";
				
						
				printDocument1.Print();
				}
				catch(InvalidPrinterException ex) { MessageBox.Show(ex.Message, "Print", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
			}
		}
		

		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			
			NationalInstruments.UI.WindowsForms.XYGraph 		graphToPrint = null;
			// Horizontal mode index 0 prints the waveform graph; any other index prints the
			// scatter graph.
			if(comboBox_horizontalMode.SelectedIndex == 0)
			{
				graphToPrint = waveformGraph;
			}
			else
			{
				graphToPrint = scatterGraph;
			}

			Color backColor = Color.White;
			Rectangle graphRect = e.MarginBounds;
			Graphics graphics = e.Graphics;
			Font font = new Font("Verdana",8, FontStyle.Regular);
			// The graph is drawn into the page's margin bounds on the printer's Graphics, and the
			// title goes at the top-left of the full page.
			Image bitmap = draw_labelled_plot(graphToPrint,backColor,graphRect,graphics,font);
			graphics.DrawString("Mobile Studio Desktop - Oscilloscope", font, Brushes.Maroon, e.PageBounds.Left, e.PageBounds.Top);
		}

		private void tool_screenshot_Click(object sender, SmartItemClickEventArgs e)
		{
			frmScreenshotOptions frm = new frmScreenshotOptions();
			if(frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				string file = frm.Filename;

				NationalInstruments.UI.WindowsForms.XYGraph graphToSave = null;
				if(comboBox_horizontalMode.SelectedIndex == 0)
				{
					graphToSave = waveformGraph;
				}
				else
				{
					graphToSave = scatterGraph;
				}
				Color backColor = frm.BackgroundColor;

				// The image is sized to the graph control on screen, and a null Graphics is passed
				// instead of a printer surface.
				Rectangle graphRect = new Rectangle(0,0,graphToSave.Width,graphToSave.Height);
				Graphics graphics = null;
				Font font = new Font("Verdana",8, FontStyle.Regular);
				Image bitmap = draw_labelled_plot(graphToSave,backColor,graphRect,graphics,font);


				// Filter indices 1 to 4 map to PNG, BMP, JPEG and GIF; any other index writes no
				// file.
				if(frm.FilterIndex == 1)
				{
					bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
				}
				else if(frm.FilterIndex == 2)
				{
					bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
				}
				else if(frm.FilterIndex == 3)
				{
					bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
				else if(frm.FilterIndex == 4)
				{
					bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Gif);
				}



				if(frm.OpenAfterSaving == true)
				{
					// Opening needs a program for the file type (xdg-open under Mono); the image is
					// saved either way
					try { System.Diagnostics.Process.Start(file); }
					catch(System.ComponentModel.Win32Exception) { }
				}
			}
		}
		#endregion








        #endregion
    }
}
