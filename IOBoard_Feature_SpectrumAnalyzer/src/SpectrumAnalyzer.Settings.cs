/*
 * Saves the spectrum analyzer's on-screen state into a settings file and releases its device
 * resources. saveSettingsJSON first writes tool-window visibility and the four frequency fields at
 * top level. It then writes marker, control, cursor and menu state in named sections, each opened
 * with WriteBeginSection and closed with WriteEndSection, so the order of these calls sets the
 * nesting. Dispose detaches from the shared analog stream's events before it stops the collection
 * thread and the stream.
 */
using System;
using System.Windows.Forms;

using PlugIn;
using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.Shared;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;


namespace IOBoard_Feature_SpectrumAnalyzer
{
    public partial class SpectrumAnalyzer : System.Windows.Forms.UserControl, FeatureControl
    {
        public void saveSettingsJSON(ISettingsFile settings)
        {
            foreach (ToolWindow window in new ToolWindow[]{toolWindow_controls,
                                                         toolWindow_cursors,
                                                         toolWindow_freqspan,
                                                         toolWindow_markers })
            {
                // The key is the window name minus its prefix, so toolWindow_cursors becomes
                // "cursors_Window". Any window name shorter than the prefix would make Substring
                // throw.
                String s = window.Name.Substring("toolWindow_".Length) + "_Window";
                // Only whether the window is open is stored, not its docked position or size.
                settings.WriteValue(s, window.State != ToolWindowState.Closed);
            }
            // Invariant culture keeps the decimal separator as '.' whatever the machine's locale.
            // The unit text, such as the combo box's selection, is stored as a separate key.
            settings.WriteValue("StartFrequency", numericUpDown_startFreq.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            settings.WriteValue("StartFrequencyUnits", this.comboBox_startFreqUnits.Text);
            settings.WriteValue("CenterFrequency", numericUpDown_centerFreq.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            settings.WriteValue("CenterFrequencyUnits", this.comboBox_centerFreqUnits.Text);
            settings.WriteValue("StopFrequency", numericUpDown_stopFreq.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            settings.WriteValue("StopFrequencyUnits", this.comboBox_stopFreqUnits.Text);
            settings.WriteValue("SpanFrequency", numericUpDown_spanFreq.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            settings.WriteValue("SpanFrequencyUnits", comboBox_spanFreqUnits.Text);

            settings.WriteBeginSection("markers");
            settings.WriteValue("EnableMarker1", checkBox_enableMarker1.Checked);
            // Marker positions are passed as numbers, unlike the frequency fields, which are
            // formatted into strings first.
            settings.WriteValue("Marker1_X", marker1.XPosition);
            settings.WriteValue("Marker1_Y", marker1.YPosition);
            settings.WriteValue("EnableMarker2", checkBox_enableMarker2.Checked);
            settings.WriteValue("Marker2_X", marker2.XPosition);
            settings.WriteValue("Marker2_Y", marker2.YPosition);
            settings.WriteEndSection();

            settings.WriteBeginSection("controls");
            // The vertical scale mode and limits, plus each channel's input selection and enable
            // switch, are stored under "controls".
            settings.WriteValue("Mode", comboBox_verticalMode.Text);
            settings.WriteValue("Min", numericUpDown_verticalMin.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            settings.WriteValue("Max", numericUpDown_verticalMax.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            settings.WriteValue("Ch1Input", comboBox_inputCh1.Text);
            settings.WriteValue("Ch2Input", comboBox_inputCh2.Text);
            settings.WriteValue("Ch1Enable", switch_enableCh1.Value);
            settings.WriteValue("Ch2Enable", switch_enableCh2.Value);
            settings.WriteEndSection();

            settings.WriteBeginSection("cursors");
            settings.WriteValue("EnableHorizontal", checkBox_horizontalCursors.Checked);
            settings.WriteValue("Horizontal_1X", horizontalCursor1.XPosition);
            settings.WriteValue("Horizontal_1Y", horizontalCursor1.YPosition);
            settings.WriteValue("Horizontal_2X", horizontalCursor2.XPosition);
            settings.WriteValue("Horizontal_2Y", horizontalCursor2.YPosition);
            settings.WriteValue("EnableVertical", checkBox_verticalCursors.Checked);
            settings.WriteValue("Vertical_1X", verticalCursor1.XPosition);
            settings.WriteValue("Vertical_1Y", verticalCursor1.YPosition);
            settings.WriteValue("Vertical_2X", verticalCursor2.XPosition);
            settings.WriteValue("Vertical_2Y", verticalCursor2.YPosition);
            settings.WriteEndSection();

            settings.WriteBeginSection("menu");
            // For each popup menu, the first checked CheckMenuItem is stored under the popup's
            // Text as key. Items that are not CheckMenuItems are skipped. If none is checked, that
            // menu writes no key.
            foreach (PopupMenuItem item in new PopupMenuItem[]{popupMenuItem_dataMode,
                                                               popupMenuItem_averaging,
                                                               popupMenuItem_verticalUnits,
                                                               popupMenuItem_windowing,
                                                               popupMenuItem_peakThreshold})
            {
                foreach (SmartItem collectionitem in item.Items)
                {
                    if (collectionitem is CheckMenuItem)
                    {
                        CheckMenuItem checkmenu = (CheckMenuItem)collectionitem;
                        if (checkmenu.Checked)
                        {
                            if (item == popupMenuItem_averaging)
                            {
                                // Averaging stores the item's Tag rather than its caption, so
                                // every averaging item needs a non-null Tag for ToString to
                                // succeed.
                                settings.WriteValue(item.Text, collectionitem.Tag.ToString());
                            }
                            else
                            {
                                settings.WriteValue(item.Text, checkmenu.Text);
                            }
                            // Stopping at the first checked item means only one choice per popup
                            // is written, even if several are checked.
                            break;
                        }
                    }
                }
            }

            // These toggles use their captions as keys, so changing a caption changes the stored
            // key name.
            foreach (CheckMenuItem menu in new CheckMenuItem[]{checkMenuItem_peakThreshold_display,
                                                               checkMenuItem_displayOverlay1,
                                                               checkMenuItem_displayOverlay2})
            {
                settings.WriteValue(menu.Text, menu.Checked);
            }

            // The foreach casts each entry to CheckMenuItem, so any other item type in this menu
            // would throw InvalidCastException. These values stay inside the "menu" section
            // because they come before the final WriteEndSection.
            foreach (CheckMenuItem menu in menuTool_windows.Items)
            {
                settings.WriteValue(menu.Text, menu.Checked);
            }
            settings.WriteEndSection();
        }

        public String saveSettings()
        {
            return "";
        }
        public void readSettings() { }

        /// <summary>
        /// Returns the control itself, so the host can place it in its own layout.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are removed first, so events the stream raises while it stops do not
                // call back into a control that is being disposed.
                USBDevice.AnalogStream.OverrangeChanged -= AnalogStream_OverrangeChanged;
                USBDevice.AnalogStream.StreamStatusChanged -= AnalogStream_StreamStatusChanged;
                USBDevice.AnalogStream.SampleRateChanged -= AnalogStream_SampleRateChanged;

                // Each shutdown step has its own try block, so a failure in Abort or Stop does not
                // prevent the later steps. Their exceptions are discarded.
                try { DataCollectThread.Abort(); }
                catch (Exception) { }
                try { USBDevice.AnalogStream.Stop(); }
                catch (Exception) { }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class is disposed in both cases, whether or not managed resources were
            // released above.
            base.Dispose(disposing);
        }
    }
}
