/*
 * Saves and restores the oscilloscope control's on-screen state as named values: tool window
 * visibility, channel switches, combo box choices, axis ranges, trigger level, cursor positions,
 * menu options and trace colors. saveSettingsJSON writes each value through an ISettingsFile and
 * builds most value names from the control names. readSettings asks host.SettingsFileSettings for
 * the same names for the current device, reapplies each one it finds and skips the rest. Restoring
 * usually sets a control and then calls its event handler directly, so that the dependent display
 * and device state follow. Both methods must build identical names, and the read order matters
 * because later steps check switch states and driver features settled earlier.
 */
using System;
using System.Text;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ActiproSoftware.Shared.Rendering;
using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using PlugIn;

namespace IOBoard_Feature_Oscilloscope
{
	public partial class Oscilloscope : System.Windows.Forms.UserControl, global::PlugIn.FeatureControl
	{
		/// <summary>
		/// Writes every value unconditionally, except Channel2Mode and TraceDrawMode, which are
		/// written only when one of their menu items is checked.
		/// </summary>
		public void saveSettingsJSON(global::PlugIn.ISettingsFile settings)
		{
			// Each window's state is stored as a bool (true = hidden) under its name minus
			// "toolWindow_" plus "_Window", e.g. "channel1_Window". readSettings looks these names
			// up in windowNames, so the two lists must match.
			ActiproSoftware.UIStudio.Dock.ToolWindow[] oscWindows = new ActiproSoftware.UIStudio.Dock.ToolWindow[] { toolWindow_channel1, toolWindow_channel2, toolWindow_mathChannel, toolWindow_horizontal, toolWindow_trigger, toolWindow_cursors, toolWindow_measurements };
			for (int i = 0; i < oscWindows.Length; i++)
			{
				ActiproSoftware.UIStudio.Dock.ToolWindow oscWindow = oscWindows[i];

				string valueName = oscWindow.Name.Substring("toolWindow_".Length) + "_Window";
				settings.WriteValue(valueName, oscWindow.State == ActiproSoftware.UIStudio.Dock.ToolWindowState.Hidden);
			}

			NationalInstruments.UI.WindowsForms.Switch[] switches = new NationalInstruments.UI.WindowsForms.Switch[] { switch_enableCh1, switch_enableCh2, switch_enableMath };
			for (int i = 0; i < switches.Length; i++)
			{
				NationalInstruments.UI.WindowsForms.Switch switch_ = switches[i];

				// "switch_enableCh1" minus "switch_e" is "nableCh1", so prefixing "E" gives
				// "EnableCh1"; readSettings builds the same name in the same way.
				string valueName = "E" + switch_.Name.Substring("switch_e".Length);
				settings.WriteValue(valueName, switch_.Value);
				// The on/off value and the switch's own Enabled flag are stored separately,
				// because readSettings restores them separately.
				settings.WriteValue(valueName + ".Enabled", switch_.Enabled);
			}

			ComboBox[] comboBoxes = new ComboBox[] { comboBox_voltsDivCh1, comboBox_couplingCh1, comboBox_inputCh1, // Channel 1
				comboBox_voltsDivCh2, comboBox_couplingCh2, comboBox_inputCh2, // Channel 2
				comboBox_voltsDivMath, comboBox_operationMath, // Math channel
				comboBox_timeDiv, comboBox_horizontalMode, // Horizontal
				comboBox_triggerMode, comboBox_triggerSource, comboBox_triggerExternal, comboBox_triggerSlope, // Trigger
				comboBox_measSource1, comboBox_measType1, comboBox_measSource2, comboBox_measType2, comboBox_measSource3, comboBox_measType3, comboBox_measSource4, comboBox_measType4,
			};
			for (int i = 0; i < comboBoxes.Length; i++)
			{
				ComboBox comboBox = comboBoxes[i];
				// Strips "comboBox_" and upper-cases the first character, so
				// "comboBox_voltsDivCh1" becomes "VoltsDivCh1" and "comboBox_measType3" becomes
				// "MeasType3"; these are the keys readSettings queries.
				StringBuilder valueName = new StringBuilder(comboBox.Name.Substring("comboBox_".Length));
				valueName[0] = valueName.ToString().ToUpper()[0];

				settings.WriteValue(valueName.ToString(), comboBox.Text);
				// Only per-channel boxes (VoltsDivCh1, CouplingCh2, InputCh1, VoltsDivMath,
				// OperationMath and so on) get a ".Enabled" entry; horizontal, trigger and
				// measurement names don't end in Ch1, Ch2 or Math.
				if (valueName.ToString().EndsWith("Ch1") || valueName.ToString().EndsWith("Ch2") || valueName.ToString().EndsWith("Math"))
					settings.WriteValue(valueName + ".Enabled", comboBox.Enabled);
			}

			settings.WriteValue("TriggerLevel", triggerCursor.YPosition);
			// Each axis range is stored as separate Min and Max values; readSettings restores a
			// range only when both are present.
			settings.WriteValue("HorizontalOffsetMin", xAxis_plots.Range.Minimum);
			settings.WriteValue("HorizontalOffsetMax", xAxis_plots.Range.Maximum);
			settings.WriteValue("Ch1OffsetMin", yAxisCh1.Range.Minimum);
			settings.WriteValue("Ch1OffsetMax", yAxisCh1.Range.Maximum);
			settings.WriteValue("Ch2OffsetMin", yAxisCh2.Range.Minimum);
			settings.WriteValue("Ch2OffsetMax", yAxisCh2.Range.Maximum);
			settings.WriteValue("MathOffsetMin", yAxisMath.Range.Minimum);
			settings.WriteValue("MathOffsetMax", yAxisMath.Range.Maximum);
			settings.WriteValue("EnableCursors", this.checkBox_enableCursors.Checked);

			NationalInstruments.UI.XYCursor[] cursors = new NationalInstruments.UI.XYCursor[] { userCursorCh1_1, userCursorCh1_2, userCursorCh2_1, userCursorCh2_2, userCursorXY_1, userCursorXY_2 };
			for (int i = 0; i < cursors.Length; i++)
			{
				NationalInstruments.UI.XYCursor cursor = cursors[i];
				// The key is the cursor's Tag text plus "X" or "Y", so the six Tags must differ,
				// or their entries overwrite each other.
				settings.WriteValue(cursor.Tag + "X", cursor.XPosition);
				settings.WriteValue(cursor.Tag + "Y", cursor.YPosition);
			}

			settings.WriteValue("DisplayPointMarkers", this.checkMenuItem_displayPointMarkers.Checked);
			// readSettings recognises only the factors 1, 2, 4, 8, 16, 32, 64 and 128 when reading
			// this back.
			settings.WriteValue("Averaging", USBDevice.AnalogStream.Averaging);
			// Only channel 1's line width is saved; readSettings applies it through the trace
			// width menu handlers.
			settings.WriteValue("TraceWidth", ch1Plot.LineWidth);
			// If neither item is checked, no Channel2Mode entry is written, and readSettings then
			// leaves these menu items as they are.
			if (checkMenuItem_ch2ModeRaw.Checked)
				settings.WriteValue("Channel2Mode", "Raw");
			else if (checkMenuItem_ch2ModeInterpolated.Checked)
				settings.WriteValue("Channel2Mode", "Interpolated");
			if (checkMenuItem_drawVectors.Checked)
				settings.WriteValue("TraceDrawMode", "Vectors");
			else if (checkMenuItem_drawPoints.Checked)
				settings.WriteValue("TraceDrawMode", "Points");

			// Colors are saved as signed 32-bit ARGB integers, which readSettings turns back into
			// colors with Color.FromArgb.
			settings.WriteValue("ColorCh1", ch1Plot.LineColor.ToArgb());
			settings.WriteValue("ColorCh2", ch2Plot.LineColor.ToArgb());
			settings.WriteValue("ColorMath", mathPlot.LineColor.ToArgb());
		}

		/// <summary>
		/// Each lookup returns null when the name is absent, and that step is then skipped, leaving
		/// the control unchanged; only savedVal[0] is used. There is no catch here, so a
		/// FormatException from any Convert call on bad text ends the remaining restore steps.
		/// </summary>
		public void readSettings()
		{
			string[] savedVal;

			#region toolWindows
			string[] windowNames = new string[] { "channel1", "channel2", "mathChannel", "horizontal", "trigger", "cursors", "measurements" };
			// Maps each window name to its hidden flag and passes the whole table to
			// setToolWindowStates at once.
			Hashtable windowStates = new Hashtable();
			foreach (string window in windowNames)
			{
				bool hidden;

				// Missing entries default to docked (not hidden). Every window gets a
				// Hashtable entry, so setToolWindowStates always receives all seven.
				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", window + "_Window")) != null)
					hidden = System.Convert.ToBoolean(savedVal[0].ToLower());
				else
					hidden = false;

				windowStates.Add(window, hidden);
			}
			setToolWindowStates(windowStates);
			#endregion

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "TimeDiv")) != null)
			{
				this.comboBox_timeDiv.Text = savedVal[0];
				// The handler is called directly with null EventArgs after Text is set, so the
				// handlers used in this method must accept a null second argument.
				comboBox_timeDiv_SelectedIndexChanged(this.comboBox_timeDiv, null);
			}
			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "HorizontalMode")) != null)
			{
				this.comboBox_horizontalMode.Text = savedVal[0];
				comboBox_horizontalMode_SelectedIndexChanged(this.comboBox_horizontalMode, null);
			}

			NationalInstruments.UI.WindowsForms.Switch[] switches = new NationalInstruments.UI.WindowsForms.Switch[] { switch_enableCh1, switch_enableCh2, switch_enableMath };
			for (int i = 0; i < switches.Length; i++)
			{
				NationalInstruments.UI.WindowsForms.Switch switch_ = switches[i];
				string switchName = "E" + switch_.Name.Substring("switch_e".Length);

				// Only "true" or "false", in any case, change the switch; any other text leaves
				// its current value.
				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", switchName)) != null)
				{
					if (savedVal[0].ToLower().Equals("true"))
						switch_.Value = true;
					else if (savedVal[0].ToLower().Equals("false"))
					{
						// If we're on an Analog Stream device, we cannot disable a plot (must be at least one enabled)
						if (switch_ == switch_enableCh1 && !device.USBDriver.SupportsFeature("ScopeCh1Disable"))
							switch_.Value = true;
						else
							switch_.Value = false;
					}
				}

				// When no ".Enabled" entry exists, the Ch1 and Ch2 switches are enabled, and the
				// math switch depends on the channel 2 mode and the driver.
				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", switchName + ".Enabled")) != null)
				{
					if (savedVal[0].ToLower().Equals("true"))
						switch_.Enabled = true;
					else if (savedVal[0].ToLower().Equals("false"))
						switch_.Enabled = false;
				}
				else
				{
					if (switch_ != switch_enableMath)
					{
						switch_.Enabled = true;
					}
					else
					{
						// Math channel isn't supported in Raw Channel 2 mode
						if (!checkMenuItem_ch2ModeInterpolated.Checked && !device.USBDriver.SupportsFeature("ScopeSimultaneousSampling"))
						{
							// checkMenuItem_ch2ModeInterpolated still holds its state from before
							// this call here, because the saved Channel2Mode is applied further
							// down.
							switch_enableMath.Value = false;
							switch_enableMath.Enabled = false;
						}
						else
						{
							switch_enableMath.Enabled = true;
						}
					}
				}
			}

			// If we're on an Analog Stream device, we cannot disable a plot (must be at least one enabled)
			if (!device.USBDriver.SupportsFeature("ScopeCh1Disable"))
			{
				// Overrides whatever the switch loop restored for math: with Ch2 off on such a
				// device, math is turned off and its switch disabled.
				if (!switch_enableCh2.Value)
				{
					switch_enableMath.Value = false;
					switch_enableMath.Enabled = false;
				}
			}

			ComboBox[] voltsDivBoxes = new ComboBox[] { comboBox_voltsDivCh1, comboBox_voltsDivCh2, comboBox_voltsDivMath };
			ComboBox[] couplings = new ComboBox[] { comboBox_couplingCh1, comboBox_couplingCh2 };
			ComboBox[] inputs = new ComboBox[] { comboBox_inputCh1, comboBox_inputCh2 };

			string[] chans = new string[] { "Ch1", "Ch2", "Math" };
			// Index i pairs switches[i], chans[i] and voltsDivBoxes[i], so all three arrays must
			// keep the order Ch1, Ch2, Math.
			for (int i = 0; i < 3; i++)
			{
				NationalInstruments.UI.WindowsForms.Switch switch_ = switches[i];
				string chan = chans[i];
				ComboBox voltDiv = voltsDivBoxes[i];

				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "VoltsDiv" + chan)) != null)
				{
					voltDiv.Text = savedVal[0];
					// SelectionChangeCommitted is raised only by user actions in WinForms, so
					// setting Text here needs the explicit handler call.
					comboBox_voltsDiv_SelectionChangeCommitted(voltDiv, null);
				}

				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "VoltsDiv" + chan + ".Enabled")) != null)
				{
					// A saved "true" enables the box only while its channel's switch is on, and
					// otherwise leaves Enabled as it was; a saved "false" disables the box
					// regardless.
					if (savedVal[0].ToLower().Equals("true") && switch_.Value)
						voltDiv.Enabled = true;
					else if (savedVal[0].ToLower().Equals("false"))
						voltDiv.Enabled = false;
				}
				else
				{
					// With no entry, the box is enabled only for a channel that is on; for a
					// channel that is off it is left as it was, not disabled.
					if (switch_.Value)
					{
						voltDiv.Enabled = true;
					}
				}
			}

			// Only Ch1 and Ch2 have coupling and input boxes, so this loop stops at 2 and leaves
			// out the math channel.
			for (int i = 0; i < 2; i++)
			{
				NationalInstruments.UI.WindowsForms.Switch switch_ = switches[i];
				string chan = chans[i];

				ComboBox coupling = couplings[i];
				ComboBox input = inputs[i];

				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "Coupling" + chan)) != null)
				{
					coupling.Text = savedVal[0];
					// Each channel has its own coupling and input handler, chosen here by the
					// index.
					if (i == 0)
						comboBox_couplingCh1_SelectionChangeCommitted(coupling, null);
					else
						comboBox_couplingCh2_SelectionChangeCommitted(coupling, null);
				}

				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "Coupling" + chan + ".Enabled")) != null)
				{
					if (savedVal[0].ToLower().Equals("true") && switch_.Value)
						coupling.Enabled = true;
					else if (savedVal[0].ToLower().Equals("false"))
						coupling.Enabled = false;
				}
				else
				{
					if (switch_.Value)
					{
						coupling.Enabled = true;
					}
				}

				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "Input" + chan)) != null)
				{
					input.Text = savedVal[0];
					if (i == 0)
						comboBox_inputCh1_SelectionChangeCommitted(input, null);
					else
						comboBox_inputCh2_SelectionChangeCommitted(input, null);
				}

				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "Input" + chan + ".Enabled")) != null)
				{
					if (savedVal[0].ToLower().Equals("true") && switch_.Value)
						input.Enabled = true;
					else if (savedVal[0].ToLower().Equals("false"))
						input.Enabled = false;
				}
				else
				{
					if (switch_.Value)
					{
						input.Enabled = true;
					}
				}
			}

			// Runs after the switch loop and the Analog Stream check, so switch_enableMath.Value
			// is already final when the Enabled rule below tests it.
			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "OperationMath")) != null)
			{
				comboBox_operationMath.Text = savedVal[0];
				comboBox_operationMath_SelectionChangeCommitted(comboBox_operationMath, null);
			}

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "OperationMath.Enabled")) != null)
			{
				if (savedVal[0].ToLower().Equals("true") && switch_enableMath.Value)
					comboBox_operationMath.Enabled = true;
				else if (savedVal[0].ToLower().Equals("false"))
					comboBox_operationMath.Enabled = false;
			}
			else
			{
				if (switch_enableMath.Value)
				{
					comboBox_operationMath.Enabled = true;
				}
			}

			#region Trigger
			// Restores trigger mode, source, external input and slope in that order, each followed
			// by its handler.
			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "TriggerMode")) != null)
			{
				this.comboBox_triggerMode.Text = savedVal[0];
				comboBox_triggerMode_SelectionChangeCommitted(this.comboBox_triggerMode, null);
			}

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "TriggerSource")) != null)
			{
				this.comboBox_triggerSource.Text = savedVal[0];
				comboBox_triggerSource_SelectedIndexChanged(this.comboBox_triggerSource, null);
			}

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "TriggerExternal")) != null)
			{
				this.comboBox_triggerExternal.Text = savedVal[0];
				comboBox_triggerExternal_SelectedIndexChanged(this.comboBox_triggerExternal, null);
			}

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "TriggerSlope")) != null)
			{
				this.comboBox_triggerSlope.Text = savedVal[0];
				comboBox_triggerSlope_SelectionChangeCommitted(this.comboBox_triggerSlope, null);
			}

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "TriggerLevel")) != null)
			{
				// The level is applied by moving the trigger cursor directly, with no handler
				// call.
				triggerCursor.YPosition = System.Convert.ToDouble(savedVal[0]);
			}
			#endregion

			#region Offset/Range
			// valueNames[i] pairs with axiss[i], giving for example "Ch2OffsetMin" and
			// "Ch2OffsetMax" for yAxisCh2.
			string[] valueNames = new string[] { "HorizontalOffset", "Ch1Offset", "Ch2Offset", "MathOffset" };
			NationalInstruments.UI.Axis[] axiss = new NationalInstruments.UI.Axis[] { this.xAxis_plots, this.yAxisCh1, this.yAxisCh2, this.yAxisMath };
			for (int i = 0; i < axiss.Length; i++)
			{
				string[] savedValMin = host.SettingsFileSettings(device, "Oscilloscope", valueNames[i] + "Min");
				string[] savedValMax = host.SettingsFileSettings(device, "Oscilloscope", valueNames[i] + "Max");

				// If either bound is missing, the axis keeps its current range.
				if (savedValMin != null && savedValMax != null)
				{
					double minVal = System.Convert.ToDouble(savedValMin[0]);
					double maxVal = System.Convert.ToDouble(savedValMax[0]);

					Range range = new Range(minVal, maxVal);
					axiss[i].Range = range;
				}
			}
			#endregion

			#region Measurements
			ComboBox[] comboBoxs = new ComboBox[] { comboBox_measSource1, comboBox_measType1, comboBox_measSource2, comboBox_measType2, comboBox_measSource3, comboBox_measType3, comboBox_measSource4, comboBox_measType4 };
			foreach (ComboBox comboBox in comboBoxs)
			{
				// "comboBox_measType3" minus "comboBox_m" is "easType3", and the "M" prefix gives
				// "MeasType3", the key saveSettingsJSON wrote. Only Text is set; no handler is
				// called for these boxes.
				StringBuilder sb = new StringBuilder("M" + comboBox.Name.Substring("comboBox_m".Length));

				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", sb.ToString())) != null)
				{
					comboBox.Text = savedVal[0];
				}
			}
			#endregion

			#region Cursors
			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "EnableCursors")) != null)
			{
				// Convert.ToBoolean accepts "True" or "false" in any case, so this works without
				// the lower-casing used for window states.
				checkBox_enableCursors.Checked = System.Convert.ToBoolean(savedVal[0]);
			}

			NationalInstruments.UI.XYCursor[] cursors = new NationalInstruments.UI.XYCursor[] { userCursorCh1_1, userCursorCh1_2, userCursorCh2_1, userCursorCh2_2, userCursorXY_1, userCursorXY_2 };
			for (int i = 0; i < cursors.Length; i++)
			{
				NationalInstruments.UI.XYCursor cursor = cursors[i];

				// X and Y are restored independently, so a cursor with only one stored coordinate
				// keeps its other position.
				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", cursor.Tag + "X")) != null)
				{
					cursor.XPosition = System.Convert.ToDouble(savedVal[0]);
				}
				if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", cursor.Tag + "Y")) != null)
				{
					cursor.YPosition = System.Convert.ToDouble(savedVal[0]);
				}
			}
			#endregion

			#region Menu Checks

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "DisplayPointMarkers")) != null)
			{
				this.checkMenuItem_displayPointMarkers.Checked = System.Convert.ToBoolean(savedVal[0]);
			}

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "Averaging")) != null)
			{
				// ToUInt16 throws OverflowException for negative values or values above 65535, and
				// FormatException for text that isn't an integer. Values not listed below are
				// ignored, and a saved 1 selects the Off item.
				uint averaging = System.Convert.ToUInt16(savedVal[0]);
				switch (averaging)
				{
					case 1:
						// The shared averaging handler gets the matching menu item as its sender.
						checkMenuItem_averaging_Click(this.checkMenuItem_averagingOff, null);
						break;
					case 2:
						checkMenuItem_averaging_Click(this.checkMenuItem_averaging2, null);
						break;
					case 4:
						checkMenuItem_averaging_Click(this.checkMenuItem_averaging4, null);
						break;
					case 8:
						checkMenuItem_averaging_Click(this.checkMenuItem_averaging8, null);
						break;
					case 16:
						checkMenuItem_averaging_Click(this.checkMenuItem_averaging16, null);
						break;
					case 32:
						checkMenuItem_averaging_Click(this.checkMenuItem_averaging32, null);
						break;
					case 64:
						checkMenuItem_averaging_Click(this.checkMenuItem_averaging64, null);
						break;
					case 128:
						checkMenuItem_averaging_Click(this.checkMenuItem_averaging128, null);
						break;
				}
			}

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "TraceWidth")) != null)
			{
				// A width with a fractional part, such as "1.5", makes ToUInt16 throw
				// FormatException; whole widths other than 1, 2, 4 and 8 are ignored.
				uint traceWidth = System.Convert.ToUInt16(savedVal[0]);
				switch (traceWidth)
				{
					case 1:
						// Each width has its own handler, so sender is passed as null.
						checkMenuItem_traceWidth1_Click(null, null);
						break;
					case 2:
						checkMenuItem_traceWidth2_Click(null, null);
						break;
					case 4:
						checkMenuItem_traceWidth4_Click(null, null);
						break;
					case 8:
						checkMenuItem_traceWidth8_Click(null, null);
						break;
				}
			}

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "Channel2Mode")) != null)
			{
				// Compares case-sensitively and sets both check marks directly, without a handler,
				// so exactly one is checked; any other text leaves both unchanged.
				if (savedVal[0].Equals("Raw"))
				{
					checkMenuItem_ch2ModeRaw.Checked = true;
					checkMenuItem_ch2ModeInterpolated.Checked = false;
				}
				else if (savedVal[0].Equals("Interpolated"))
				{
					checkMenuItem_ch2ModeRaw.Checked = false;
					checkMenuItem_ch2ModeInterpolated.Checked = true;
				}
			}

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "TraceDrawMode")) != null)
			{
				if (savedVal[0].Equals("Vectors"))
				{
					// Both draw modes share one handler, which gets the chosen menu item as its
					// sender.
					checkMenuItem_drawVectorsPoints_Click(this.checkMenuItem_drawVectors, null);
				}
				else if (savedVal[0].Equals("Points"))
				{
					checkMenuItem_drawVectorsPoints_Click(this.checkMenuItem_drawPoints, null);
				}
			}
			#endregion

			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "ColorCh1")) != null)
			{
				// ToInt32 parses the signed ARGB value saveSettingsJSON wrote (opaque red is
				// -65536); the color is applied through the changeColor helper rather than by
				// setting LineColor directly.
				changeColor_ch1(Color.FromArgb(System.Convert.ToInt32(savedVal[0])));
			}
			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "ColorCh2")) != null)
			{
				changeColor_ch2(Color.FromArgb(System.Convert.ToInt32(savedVal[0])));
			}
			if ((savedVal = host.SettingsFileSettings(device, "Oscilloscope", "ColorMath")) != null)
			{
				changeColor_math(Color.FromArgb(System.Convert.ToInt32(savedVal[0])));
			}
		}
	}
}
