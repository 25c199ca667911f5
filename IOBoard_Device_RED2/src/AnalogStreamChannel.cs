/*
 * Configures one analog input channel of a USB board. It turns the selected input source and the
 * span of the display vertical range into vendor control transfers on the shared device, and picks
 * calibration gain and offset values for that setting. Calibration tuples are loaded per channel
 * from a registry key named after the parent's device serial number, fall back to built-in
 * defaults, and can be overwritten or deleted through the internal calibration methods. Each
 * change of input, calibration or coupling reassigns DisplayVerticalRange to itself, which
 * recomputes the hardware setting and GainFactor/OffsetCorrection. It then reassigns the parent's
 * TriggerLevel to itself, which runs the parent's setter again with the new calibration in place.
 */
using System;
using System.Collections;
using PlugIn;
using NationalInstruments.VisaNS;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Globalization;

namespace IOBoard_Device_RED2
{
    /// <summary>
    /// Per-channel state. The parent passed to the constructor must be an AnalogStream, because the
    /// constructor casts it.
    /// </summary>
    class AnalogStreamChannel : IOBoardAnalogStreamChannel
    {
        /// <summary>
        /// Owning stream. Its Running flag decides whether a range update may be skipped, and its
        /// TriggerLevel is re-applied after each recalibration.
        /// </summary>
        private AnalogStream parent;
        /// <summary>
        /// Shared USB handle. Every ControlOut goes through RED2UsbRaw, which serialises transfers
        /// with a named mutex.
        /// </summary>
        private RED2UsbRaw device;
        private StreamChannelCoupling coupling = StreamChannelCoupling.AC;
        /// <summary>
        /// Selected input name, matched as exact strings: "A1 SE"/"A2 SE", "A1 DIF"/"A2 DIF",
        /// "AWG1" and "AWG2". The range setter also tests its "AWG" prefix and "DIF" suffix.
        /// </summary>
        private string inputChannel = "0";
        /// <summary>
        /// Channel number. It is sent as the index argument of control transfers, alone or ORed
        /// with 16 or 32, and appended to registry value names such as "range3 ch1".
        /// </summary>
        private int ch_index;
        private AnalogStreamRange range;
        private InputVoltage inputVoltageRange;
        /// <summary>
        /// Subtracted from the parent's trigger level whenever Coupling is set.
        /// </summary>
        internal double ACoffset = 0.0;
        /// <summary>
        /// Stays -1 while an AWG input is selected. Otherwise the range setter sets it to 5090,
        /// 5990 or 10000000, depending on the band.
        /// </summary>
        private double inputResistance = -1.0;
        /// <summary>
        /// Maps "AWG1", "AWG2" and "range1".."range7" to string arrays parsed with the invariant
        /// culture. Element 0 is the gain, element 1 the offset for single-ended or AWG input, and
        /// element 2 the offset for differential input.
        /// </summary>
        private Hashtable gain_offset_tuples;

        /// <summary>
        /// Last span the hardware was set up for. While the parent is running, setting the same
        /// span again skips reconfiguration. NaN at start never compares equal, so the first set
        /// always configures.
        /// </summary>
        private Double previous_Vrange = Double.NaN;

        // calibration gain and offset for the selected range
        internal Double GainFactor = 1.0;
        /// <summary>
        /// Both values are reset to 1 and 0 before each lookup, then overwritten from the matching
        /// tuple.
        /// </summary>
        internal Double OffsetCorrection = 0.0;

        /// <summary>
        /// Per-device key under HKEY_CURRENT_USER, created if absent. Range values are stored per
        /// channel, while AWG values are shared by every instance reading this key.
        /// </summary>
        private RegistryKey registry_calibration;

        /// <summary>
        /// Order matters here. The parent must be cast first because the key path uses its USB
        /// device's serial number, and the key must exist before initGainsAndOffsets reads it.
        /// </summary>
        public AnalogStreamChannel(IOBoardAnalogStream parent, RED2UsbRaw dev, int index)
        {
            this.parent = (AnalogStream)parent;
            device = dev;
            ch_index = index;
            // Left unbounded in both directions; nothing in this class narrows it.
            inputVoltageRange.Positive = Double.PositiveInfinity;
            inputVoltageRange.Negative = Double.NegativeInfinity;

            registry_calibration = Registry.CurrentUser.CreateSubKey(@"Software\Selladex\Mobile Studio Desktop\Devices\" + this.parent.USBDevice.SerialNumber() + @"\Analog Calibration");
            initGainsAndOffsets();
        }

        public StreamChannelCoupling Coupling
        {
            get
            {
                return coupling;
            }
            set
            {
                coupling = value;
                // Each set subtracts ACoffset from the parent's trigger level, whatever the old or
                // new coupling.
                parent.TriggerLevel -= ACoffset;
                // Outside DC_1MOhm_10X the current input is re-applied, which resends the source
                // selection and recalibrates the range.
                if (!(coupling == StreamChannelCoupling.DC_1MOhm_10X))
                {
                    InputChannel = InputChannel;
                }
            }
        }

        public String InputChannel
        {
            get
            {
                return inputChannel;
            }
            set
            {
                inputChannel = value;

                // With DC_1MOhm_10X coupling only the name is stored. No transfer is sent and the
                // calibration is not redone.
                if (coupling != StreamChannelCoupling.DC_1MOhm_10X)
                {
                    // Request 0x21 selects the source with data values 1 to 4. An unknown name
                    // falls back to the same value as the single-ended inputs.
                    switch (inputChannel)
                    {
                        case "A1 SE":
                        case "A2 SE":
                            device.ControlOut(0x43, 0x21, 1, (short)ch_index);
                            break;
                        case "A1 DIF":
                        case "A2 DIF":
                            device.ControlOut(0x43, 0x21, 2, (short)ch_index);
                            break;
                        case "AWG1":
                            device.ControlOut(0x43, 0x21, 3, (short)ch_index);
                            break;
                        case "AWG2":
                            device.ControlOut(0x43, 0x21, 4, (short)ch_index);
                            break;
                        default:
                            device.ControlOut(0x43, 0x21, 1, (short)ch_index);
                            break;
                    }
                    // MinValue can never equal a rounded absolute span, so the self-assignment
                    // below recalculates even while running.
                    previous_Vrange = Double.MinValue;
                    DisplayVerticalRange = DisplayVerticalRange;
                    parent.TriggerLevel = parent.TriggerLevel;
                }
            }
        }

        /// <summary>
        /// Always 0, whatever input is selected.
        /// </summary>
        public UInt32 InputChannelNumber
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Each entry is the registry value under that name, or the default array if the value is
        /// absent. Readers later cast entries to String[], so stored values must be string arrays,
        /// which SetValue writes as REG_MULTI_SZ.
        /// </summary>
        private void initGainsAndOffsets()
        {
            gain_offset_tuples = new Hashtable();
            gain_offset_tuples["AWG1"] = registry_calibration.GetValue("AWG1", new String[] { "-1.568", "0.002" });
            gain_offset_tuples["AWG2"] = registry_calibration.GetValue("AWG2", new String[] { "-1.568", "0.002" });
            gain_offset_tuples["range1"] = registry_calibration.GetValue("range1 ch" + ch_index, new String[] { "42.5", "0.002", "0.002" });
            gain_offset_tuples["range2"] = registry_calibration.GetValue("range2 ch" + ch_index, new String[] { "7.716", "0.019", "0.018" });
            gain_offset_tuples["range3"] = registry_calibration.GetValue("range3 ch" + ch_index, new String[] { "1.369", "0.022", "0.020" });
            gain_offset_tuples["range4"] = registry_calibration.GetValue("range4 ch" + ch_index, new String[] { "0.312", "-0.013", "-0.0228" });
            gain_offset_tuples["range5"] = registry_calibration.GetValue("range5 ch" + ch_index, new String[] { "0.1604", "-0.022", "-0.047" });
            gain_offset_tuples["range6"] = registry_calibration.GetValue("range6 ch" + ch_index, new String[] { "0.0235", "-0.186", "-0.356" });
            gain_offset_tuples["range7"] = registry_calibration.GetValue("range7 ch" + ch_index, new String[] { "0.003", "0", "0" });
        }

        /// <summary>
        /// Deleting with throwOnMissingValue false tolerates values that were never written.
        /// Afterwards the defaults reload and the range is reapplied. AWG1 and AWG2 are not
        /// channel-specific, so deleting them affects every instance reading this key.
        /// </summary>
        internal void resetGainsAndOffsets()
        {
            registry_calibration.DeleteValue("AWG1", false);
            registry_calibration.DeleteValue("AWG2", false);
            registry_calibration.DeleteValue("range1 ch" + ch_index, false);
            registry_calibration.DeleteValue("range2 ch" + ch_index, false);
            registry_calibration.DeleteValue("range3 ch" + ch_index, false);
            registry_calibration.DeleteValue("range4 ch" + ch_index, false);
            registry_calibration.DeleteValue("range5 ch" + ch_index, false);
            registry_calibration.DeleteValue("range6 ch" + ch_index, false);
            registry_calibration.DeleteValue("range7 ch" + ch_index, false);
            initGainsAndOffsets();
            // -1 cannot equal a span, since spans are absolute values, so this forces the range
            // setter to reconfigure.
            previous_Vrange = -1.0;
            DisplayVerticalRange = DisplayVerticalRange;
        }

        /// <summary>
        /// Returns the live table itself, so a caller's edits to it change the active calibration
        /// without reaching the registry.
        /// </summary>
        internal Hashtable getGainsAndOffsetsAll()
        {
            return gain_offset_tuples;
        }

        /// <summary>
        /// Returns null for a name not in the table.
        /// </summary>
        internal String[] getGainsAndOffsets(String name)
        {
            return (String[])gain_offset_tuples[name];
        }

        /// <summary>
        /// The table keeps the bare name, while range entries get " ch" plus the index in the
        /// registry, matching what initGainsAndOffsets reads. For example, "range2" on channel 1 is
        /// stored as "range2 ch1".
        /// </summary>
        internal void setGainAndOffsetsTuple(String name, String[] value)
        {
            gain_offset_tuples[name] = value;
            if (!name.StartsWith("AWG")) name += " ch" + ch_index;
            registry_calibration.SetValue(name, value);
            previous_Vrange = -1.0;
            DisplayVerticalRange = DisplayVerticalRange;
            parent.TriggerLevel = parent.TriggerLevel;
        }

        public Double InputResistance
        {
            get
            {
                return inputResistance;
            }
        }

        public AnalogStreamRange DisplayVerticalRange
        {
            get
            {
                return range;
            }
            set
            {
                range = value;
                // The span is |max - min| after rounding each bound to two decimals. Maximum 2.004
                // and Minimum -2.996 give 2.00 - (-3.00) = 5.00, which falls in the range3 band
                // (over 1.3, not over 6).
                Double vRange = Math.Round(Math.Abs(Math.Round(range.Maximum, 2) - Math.Round(range.Minimum, 2)), 2);
                // When stopped, every set reconfigures. When running, only a change of span does,
                // so repeated sets with the same span during acquisition send no transfers.
                if (!parent.Running || previous_Vrange != vRange)
                {
                    previous_Vrange = vRange;
                    GainFactor = 1.0;
                    OffsetCorrection = 0.0;
                    // AWG inputs ignore the span. Only the generator tuple's gain and offset
                    // apply, and no range transfer is sent.
                    if (inputChannel.StartsWith("AWG"))
                    {
                        String[] temp;
                        // Character 3 of the name picks the tuple: "1" uses AWG1, and any other
                        // character uses AWG2.
                        if (inputChannel.Substring(3, 1).Equals("1"))
                            temp = (String[])gain_offset_tuples["AWG1"];
                        else
                            temp = (String[])gain_offset_tuples["AWG2"];
                        GainFactor = Convert.ToDouble(temp[0], CultureInfo.InvariantCulture);
                        OffsetCorrection = Convert.ToDouble(temp[1], CultureInfo.InvariantCulture);
                        inputResistance = -1.0;
                    }
                    else
                    {
                        // Seven bands are tested from largest down, so the first threshold the
                        // span exceeds wins: over 32 range1, over 6 range2, over 1.3 range3, over
                        // 0.7 range4, over 0.07 range5, over 0.007 range6, else range7 (including
                        // a zero span).
                        if (vRange > 32.0)
                        {
                            // Each band sends three writes with request 0x22: to the plain channel
                            // index, the index ORed with 16, and the index ORed with 32. Each
                            // write carries a band-specific data value, and the third also depends
                            // on single-ended versus differential input.
                            device.ControlOut(0x43, 0x22, 0, (short)ch_index);
                            device.ControlOut(0x43, 0x22, 2, (short)(16 | ch_index));
                            String[] temp = (String[])gain_offset_tuples["range1"];
                            GainFactor = Convert.ToDouble(temp[0], CultureInfo.InvariantCulture);
                            // Single-ended inputs take offset element 1 and differential inputs
                            // (names ending in DIF) take element 2. The gain element is shared by
                            // both.
                            if (!inputChannel.EndsWith("DIF"))
                            {
                                device.ControlOut(0x43, 0x22, 2, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[1], CultureInfo.InvariantCulture);
                                inputResistance = 5090.0;
                            }
                            else
                            {
                                device.ControlOut(0x43, 0x22, 2, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[2], CultureInfo.InvariantCulture);
                                inputResistance = 5090.0;
                            }
                        }
                        else if (vRange > 6.0)
                        {
                            device.ControlOut(0x43, 0x22, 0, (short)ch_index);
                            device.ControlOut(0x43, 0x22, 1, (short)(16 | ch_index));
                            String[] temp = (String[])gain_offset_tuples["range2"];
                            GainFactor = Convert.ToDouble(temp[0], CultureInfo.InvariantCulture);
                            if (!inputChannel.EndsWith("DIF"))
                            {
                                device.ControlOut(0x43, 0x22, 2, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[1], CultureInfo.InvariantCulture);
                                inputResistance = 5990.0;
                            }
                            else
                            {
                                device.ControlOut(0x43, 0x22, 1, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[2], CultureInfo.InvariantCulture);
                                inputResistance = 5990.0;
                            }
                        }
                        else if (vRange > 1.3)
                        {
                            device.ControlOut(0x43, 0x22, 0, (short)ch_index);
                            device.ControlOut(0x43, 0x22, 0, (short)(16 | ch_index));
                            String[] temp = (String[])gain_offset_tuples["range3"];
                            GainFactor = Convert.ToDouble(temp[0], CultureInfo.InvariantCulture);
                            if (!inputChannel.EndsWith("DIF"))
                            {
                                device.ControlOut(0x43, 0x22, 2, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[1], CultureInfo.InvariantCulture);
                                inputResistance = 10000000.0;
                            }
                            else
                            {
                                device.ControlOut(0x43, 0x22, 0, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[2], CultureInfo.InvariantCulture);
                                inputResistance = 10000000.0;
                            }
                        }
                        else if (vRange > 0.7)
                        {
                            device.ControlOut(0x43, 0x22, 1, (short)ch_index);
                            device.ControlOut(0x43, 0x22, 0, (short)(16 | ch_index));
                            String[] temp = (String[])gain_offset_tuples["range4"];
                            GainFactor = Convert.ToDouble(temp[0], CultureInfo.InvariantCulture);
                            if (!inputChannel.EndsWith("DIF"))
                            {
                                device.ControlOut(0x43, 0x22, 2, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[1], CultureInfo.InvariantCulture);
                                inputResistance = 10000000.0;
                            }
                            else
                            {
                                device.ControlOut(0x43, 0x22, 0, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[2], CultureInfo.InvariantCulture);
                                inputResistance = 10000000.0;
                            }
                        }
                        else if (vRange > 0.07)
                        {
                            device.ControlOut(0x43, 0x22, 2, (short)ch_index);
                            device.ControlOut(0x43, 0x22, 0, (short)(16 | ch_index));
                            String[] temp = (String[])gain_offset_tuples["range5"];
                            GainFactor = Convert.ToDouble(temp[0], CultureInfo.InvariantCulture);
                            if (!inputChannel.EndsWith("DIF"))
                            {
                                device.ControlOut(0x43, 0x22, 2, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[1], CultureInfo.InvariantCulture);
                                inputResistance = 10000000.0;
                            }
                            else
                            {
                                device.ControlOut(0x43, 0x22, 0, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[2], CultureInfo.InvariantCulture);
                                inputResistance = 10000000.0;
                            }
                        }
                        else if (vRange > 0.007)
                        {
                            device.ControlOut(0x43, 0x22, 3, (short)ch_index);
                            device.ControlOut(0x43, 0x22, 0, (short)(16 | ch_index));
                            String[] temp = (String[])gain_offset_tuples["range6"];
                            GainFactor = Convert.ToDouble(temp[0], CultureInfo.InvariantCulture);
                            if (!inputChannel.EndsWith("DIF"))
                            {
                                device.ControlOut(0x43, 0x22, 2, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[1], CultureInfo.InvariantCulture);
                                inputResistance = 10000000.0;
                            }
                            else
                            {
                                device.ControlOut(0x43, 0x22, 0, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[2], CultureInfo.InvariantCulture);
                                inputResistance = 10000000.0;
                            }
                        }
                        else
                        {
                            device.ControlOut(0x43, 0x22, 4, (short)ch_index);
                            device.ControlOut(0x43, 0x22, 0, (short)(16 | ch_index));
                            String[] temp = (String[])gain_offset_tuples["range7"];
                            GainFactor = Convert.ToDouble(temp[0], CultureInfo.InvariantCulture);
                            if (!inputChannel.EndsWith("DIF"))
                            {
                                device.ControlOut(0x43, 0x22, 2, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[1], CultureInfo.InvariantCulture);
                                inputResistance = 10000000.0;
                            }
                            else
                            {
                                device.ControlOut(0x43, 0x22, 0, (short)(32 | ch_index));
                                OffsetCorrection = Convert.ToDouble(temp[2], CultureInfo.InvariantCulture);
                                inputResistance = 10000000.0;
                            }
                        }
                    }
                    // Runs only when the calibration was recomputed, so the parent's trigger
                    // setter sees the new gain and offset.
                    parent.TriggerLevel = parent.TriggerLevel;
                }
            }
        }
        /// <summary>
        /// Stays at plus and minus infinity as set by the constructor.
        /// </summary>
        public InputVoltage InputVoltageRange
        {
            get
            {
                return inputVoltageRange;
            }
        }
    }
}
