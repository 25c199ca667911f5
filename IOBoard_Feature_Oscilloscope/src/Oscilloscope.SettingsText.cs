/*
 * Turns the oscilloscope's on-screen state into text and releases device resources when the
 * control is disposed. saveSettings builds one key=value entry per line, each ending in "\r\n".
 * Most keys come from fixed arrays of tool windows, switches, combo boxes and cursors; trigger
 * level, axis ranges, menu choices, averaging, trace width and colours are written one by one.
 * Dispose removes the handlers on the device's analog stream, aborts the scope thread and stops
 * the stream before disposing child components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using PlugIn;
using Xceed.SmartUI.Controls.MenuBar;
using NationalInstruments.Common;

namespace IOBoard_Feature_Oscilloscope
{
    public partial class Oscilloscope : UserControl, FeatureControl
    {
        /// <summary>
        /// Returns the system control so it can be docked
        /// in the IOBoardStudio host application.
        /// </summary>
        public System.Windows.Forms.Control Control { get { return this; } }

        #region Save and Load Settings
        /// <summary>
        /// Returns the current settings as text so the
        /// host application can save them to disk.
        /// </summary>
        public string saveSettings()
        {
            // The text is built by repeated concatenation, so entry order follows the order of the
            // statements below.
            string settings = "";

            // Tool Window Settings
            foreach (ToolWindow window in new ToolWindow[] { toolWindow_channel1, toolWindow_channel2, toolWindow_mathChannel, toolWindow_horizontal, toolWindow_trigger, toolWindow_cursors, toolWindow_measurements })
            {
                // The key comes from the control's name, e.g. "toolWindow_trigger" becomes
                // "trigger_Window"; a name shorter than the prefix makes Substring throw.
                string name = window.Name.Substring("toolWindow_".Length);
                settings += name + "_Window=";
                // Stores only whether the window is hidden, as True or False, the meaning
                // readSettings gives the value.
                settings += (window.State == ToolWindowState.Hidden);
                settings += "\r\n";
            }

            // Enable Switches
            foreach (Switch switch_ in new Switch[] { switch_enableCh1, switch_enableCh2, switch_enableMath })
            {
                // Cutting "switch_e" and adding "E" back gives a capital E, e.g.
                // "switch_enableCh1" gives "nableCh1", then "EnableCh1".
                string name = "E" + switch_.Name.Substring("switch_e".Length);
                settings += name + "=" + switch_.Value.ToString() + "\r\n";
                settings += name + ".Enabled=" + switch_.Enabled.ToString() + "\r\n";
            }

            // Control Boxes
            foreach (ComboBox comboBox_ in new ComboBox[] { comboBox_voltsDivCh1, comboBox_couplingCh1, comboBox_inputCh1, comboBox_voltsDivCh2, comboBox_couplingCh2, comboBox_inputCh2, comboBox_voltsDivMath, comboBox_operationMath, 
                 comboBox_timeDiv, comboBox_horizontalMode, comboBox_triggerMode, comboBox_triggerSource, comboBox_triggerExternal, comboBox_triggerSlope, comboBox_measSource1, comboBox_measType1, comboBox_measSource2,
                 comboBox_measType2, comboBox_measSource3, comboBox_measType3, comboBox_measSource4, comboBox_measType4})
            {
                // E.g. "comboBox_voltsDivCh1" gives "voltsDivCh1", and the next line makes it
                // "VoltsDivCh1"; an empty remainder would throw at index 0.
                System.Text.StringBuilder name = new System.Text.StringBuilder(comboBox_.Name.Substring("comboBox_".Length));
                name[0] = name.ToString().ToUpper()[0];
                // The shown Text is stored, not an index. Only names ending in Ch1, Ch2 or Math
                // also get a ".Enabled" entry, so horizontal, trigger and measurement boxes store
                // none.
                settings += name + "=" + comboBox_.Text + "\r\n";

                // Save the enabled state of each channel control
                if (name.ToString().EndsWith("Ch1") || name.ToString().EndsWith("Ch2") || name.ToString().EndsWith("Math"))
                    settings += name + ".Enabled=" + comboBox_.Enabled.ToString() + "\r\n";
            }

            // Trigger Level
            settings += "TriggerLevel=" + triggerCursor.YPosition + "\r\n";

            // Axis Limits
            settings += "HorizontalOffsetMin=" + xAxis_plots.Range.Minimum + "\r\n";
            // Doubles are concatenated with default formatting, so the decimal separator follows
            // the current culture.
            settings += "HorizontalOffsetMax=" + xAxis_plots.Range.Maximum + "\r\n";
            settings += "Ch1OffsetMin=" + yAxisCh1.Range.Minimum + "\r\n";
            settings += "Ch1OffsetMax=" + yAxisCh1.Range.Maximum + "\r\n";
            settings += "Ch2OffsetMin=" + yAxisCh2.Range.Minimum + "\r\n";
            settings += "Ch2OffsetMax=" + yAxisCh2.Range.Maximum + "\r\n";
            settings += "MathOffsetMin=" + yAxisMath.Range.Minimum + "\r\n";
            settings += "MathOffsetMax=" + yAxisMath.Range.Maximum + "\r\n";

            // Enable Cursors
            settings += "EnableCursors=" + checkBox_enableCursors.Checked.ToString() + "\r\n";
            // Keys come from each cursor's Tag; a null Tag yields bare "X=" and "Y=" keys, and
            // equal Tags yield duplicate keys.
            foreach (XYCursor cursor_ in new XYCursor[] { userCursorCh1_1, userCursorCh1_2, userCursorCh2_1, userCursorCh2_2, userCursorXY_1, userCursorXY_2 })
            {
                settings += cursor_.Tag + "X=" + cursor_.XPosition + "\r\n";
                settings += cursor_.Tag + "Y=" + cursor_.YPosition + "\r\n";
            }

            // Display Point Markers
            settings += "DisplayPointMarkers=" + this.checkMenuItem_displayPointMarkers.Checked + "\r\n";
            
            // Averaging
            settings += "Averaging=" + USBDevice.AnalogStream.Averaging + "\r\n";

            // Trace Widths
            settings += "TraceWidth=" + ch1Plot.LineWidth + "\r\n";

            // Channel 2 Mode (Raw/Interpolated)
            if (this.checkMenuItem_ch2ModeRaw.Checked == true)
                settings += "Channel2Mode=" + "Raw" + "\r\n";
            else if (this.checkMenuItem_ch2ModeInterpolated.Checked == true)
                settings += "Channel2Mode=" + "Interpolated" + "\r\n";

            // Trace Draw Style (Vectors\Points)
            if (this.checkMenuItem_drawVectors.Checked == true)
                settings += "TraceDrawMode=" + "Vectors" + "\r\n";
            else if (this.checkMenuItem_drawPoints.Checked == true)
                settings += "TraceDrawMode=" + "Points" + "\r\n";

            // Trace Colors
            settings += "ColorCh1=" + ch1Plot.LineColor.ToArgb() + "\r\n";
            // ToArgb stores the colour as a signed int, e.g. opaque red (0xFFFF0000) is written as
            // -65536.
            settings += "ColorCh2=" + ch2Plot.LineColor.ToArgb() + "\r\n";
            settings += "ColorMath=" + mathPlot.LineColor.ToArgb() + "\r\n";

            // If neither menu item of the Channel2Mode or TraceDrawMode pair is checked, that key
            // is left out of the text.
            return settings;
        }
        #endregion

        /// <summary>
        /// Standard dispose pattern; with disposing false only the base class cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribe from events.
                this.USBDevice.AnalogStream.SampleRateChanged -= new global::PlugIn.delegate_SampleRateChanged(AnalogStream_SampleRateChanged);
                // Removal with a new delegate works because delegates with the same target and
                // method compare equal.
                this.USBDevice.AnalogStream.StreamStatusChanged -= new global::PlugIn.delegate_StreamStatusChanged(AnalogStream_StreamStatusChanged);
                this.USBDevice.AnalogStream.OverrangeChanged -= new global::PlugIn.delegate_OverrangeChanged(AnalogStream_OverrangeChanged);
                try
                {
                    // Any exception from Abort is swallowed, so a failure here, including a null
                    // thread, does not stop the stream shutdown that follows.
                    this.ScopeThread.Abort();
                }
                catch (Exception)
                {
                }
                try
                {
                    // Failures stopping the stream are ignored so the components below are still
                    // disposed.
                    this.USBDevice.AnalogStream.Stop();
                }
                catch (Exception)
                {
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // Runs for both disposing values so the base control always releases its own
            // resources.
            base.Dispose(disposing);
        }
    }
}
