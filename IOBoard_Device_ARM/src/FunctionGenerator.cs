/*
 * Controls one signal-generator channel of a native board library. It converts between
 * double-valued settings (frequency, phase, waveform, peak-to-peak, offset) and the library's
 * calls. The constructor reads the channel's current settings from the device and turns the stored
 * gain and offset bytes back into values with fitted polynomials. Each setter then writes its
 * value straight to the device. Offset depends on the peak-to-peak value and the device frequency
 * depends on the waveform, so the PkPk and Waveform setters re-apply Offset and Frequency after
 * writing their own value.
 */
using System;
using System.Runtime.InteropServices;
using PlugIn;

namespace IOBoard_Device_ARM
{
    public class FunctionGenerator : global::PlugIn.IOBoardFunctionGenerator
    {
        /// <summary>
        /// Native device handle and generator index, passed unchanged to every imported call.
        /// </summary>
        private IntPtr device;
        private double frequency = 0;
        private double phase = 0;
        /// <summary>
        /// Cached values held in the units the public properties use, not the raw device bytes.
        /// </summary>
        private double offset;
        private double pkpk;
        private FunctionGeneratorWaveform type = FunctionGeneratorWaveform.Sine;
        private int genNum = 0;


        public FunctionGenerator(IntPtr device, int genNum) {
            this.device = device;
            this.genNum = genNum;

            int intType = 0;
            // Fills frequency and phase directly from the device; the waveform comes back as a
            // plain int.
            getFuncGenValues(device, genNum, ref frequency, ref phase, ref intType);
            // An out-of-range phase is reset through the property, so 0 is also written to the
            // device.
            if (phase < 0 || phase > 360) {
                Phase = 0;
            }
            try {
                type = (FunctionGeneratorWaveform)intType;
            } catch (Exception) {
                Waveform = FunctionGeneratorWaveform.Sine;
            }
            double gainValue = GetFuncGenGain(device, genNum);
            // Maps the device's gain byte to a peak-to-peak value with a tenth-degree fitted
            // polynomial, rounded to two decimals. This is the approximate inverse of the
            // polynomial in the PkPk setter.
            pkpk = 1.7682e-20*Math.Pow(gainValue, 10) - 2.141e-17*Math.Pow(gainValue, 9) + 1.1152e-14*Math.Pow(gainValue, 8) - 3.2645e-12*Math.Pow(gainValue, 7) + 5.8872e-10*Math.Pow(gainValue, 6) - 6.7411e-08*Math.Pow(gainValue, 5) + 4.8649e-06*Math.Pow(gainValue, 4) - 0.00021143*Math.Pow(gainValue, 3) + 0.0049698*Math.Pow(gainValue, 2) - 0.046985*gainValue + 0.38404;
            pkpk = Math.Round(pkpk, 2);

            double offsetValue = GetFuncGenOffset (device, genNum);
            // The offset byte is first turned into an offset that ignores gain. The part that
            // depends on pk-pk is then added back, the same way the Offset setter removes it.
            double offsetWithoutGain = -2.7872e-5*offsetValue*offsetValue + 0.022228*offsetValue - 1.8099;
            offset = 0.5775 * pkpk + offsetWithoutGain - 0.447;
            offset = Math.Round(offset, 2);

        }

        public double Frequency {
            get {
                return frequency;
            }
            set {
                frequency = value;
                // The device is given twice the requested frequency for a triangle wave, for
                // example 1000 is sent as 2000. The Frequency getter still returns 1000.
                if (Waveform == FunctionGeneratorWaveform.Triangle) {
                    SetFuncGenFreq(device, genNum, 2.0 * frequency);
                } else {
                    SetFuncGenFreq(device, genNum, frequency);
                }
            }
        }

        public double Phase {
            get {
                return phase;
            }

            set {
                phase = value;
                SetFuncGenPhase(device, genNum, phase);
            }
        }

        public FunctionGeneratorWaveform Waveform {
            get {
                double cFrequency = 0;
                double cPhase = 0;
                int cType = 0;
                // Queries the device on each read instead of returning the cached type field.
                // Frequency's setter therefore sees the waveform the device currently reports.
                getFuncGenValues(device, genNum, ref cFrequency, ref cPhase, ref cType);
                return (FunctionGeneratorWaveform)cType;
            }

            set {
                type = value;
                SetFuncGenType(device, genNum, (int)type);
                // Frequency is sent again after the type is written, so the triangle doubling
                // matches the new waveform.
                Frequency = Frequency;
            }
        }

        public double Offset {
            get {
                return offset;
            }
            set {
                // For example, with pkpk 1.0 and value 0.5, offsetWithoutGain is 0.3695.
                // gainedOffset is then about 114.54, and the byte sent is 115.
                double offsetWithoutGain = (value - (0.5775 * pkpk - 0.447));
                double gainedOffset = 5.8141*offsetWithoutGain*offsetWithoutGain + 58.759*offsetWithoutGain + 92.033;
                byte offsetByte = 0;
                // Only values whose byte form falls within 0 to 255 are accepted. On rejection the
                // cached offset and the device stay unchanged.
                if (gainedOffset < 0) {
                    throw new ArgumentOutOfRangeException("Offset", value, "The offset value was set too low");
                }
                if (gainedOffset > 255) {
                    throw new ArgumentOutOfRangeException("Offset", value, "The offset value was set too high");
                }
                offset = value;
                offsetByte = (byte)Math.Round(gainedOffset, 0);
                SetFuncGenOffset(device, genNum, offsetByte);
            }
        }

        public double PkPk {
            get {
                return pkpk;
            }
            set {
                double pkpkWithoutGain;
                // Accepted range is 0.370865 to 1.23. The value is converted to a gain byte by a
                // tenth-degree fitted polynomial and rounded.
                if (value < 0.370865) {
                    throw new ArgumentOutOfRangeException("PkPk", value, "The Pk-Pk value was set too low");
                }
                if (value > 1.23) {
                    throw new ArgumentOutOfRangeException("PkPk", value, "The Pk-Pk value was set too high");
                }
                pkpk = value;
                byte gain = 0;
                pkpkWithoutGain = -74.904 * Math.Pow(pkpk, 10) + 1256.4 * Math.Pow(pkpk, 9) - 9225.5 * Math.Pow(pkpk, 8) + 38980 * Math.Pow(pkpk, 7) - 104760 * Math.Pow(pkpk, 6) + 186820 * Math.Pow(pkpk, 5) - 223720 * Math.Pow(pkpk, 4) + 177780 * Math.Pow(pkpk, 3) - 90104 * Math.Pow(pkpk, 2) + 26648 * pkpk - 3398.6;
                gain = (byte)Math.Round(pkpkWithoutGain, 0);
                SetFuncGenGain(device, genNum, gain);
                // The current offset is re-encoded because its byte depends on pkpk. If that byte
                // now falls outside 0 to 255, this throws after the new gain has already been
                // sent.
                Offset = Offset;
            }
        }

        public double FrequencyResolution {
            get {
                return 0.004;
            }
        }

        /// <summary>
        /// Each import takes the device handle and generator index. Offset and gain are exchanged
        /// as single bytes.
        /// </summary>
        [DllImport("IOBoard_ARM.dll", EntryPoint = "setFuncGen")]
        private static extern bool SetFuncGen(IntPtr device, int genNum, double frequency, double phase, int type);

        [DllImport("IOBoard_ARM.dll", EntryPoint = "setFuncGenType")]
        private static extern bool SetFuncGenType(IntPtr device, int genNum, int type);

        [DllImport("IOBoard_ARM.dll", EntryPoint = "setFuncGenFreq")]
        private static extern bool SetFuncGenFreq(IntPtr device, int genNum, double frequency);

        [DllImport("IOBoard_ARM.dll", EntryPoint = "setFuncGenPhase")]
        private static extern bool SetFuncGenPhase(IntPtr device, int genNum, double phase);

        [DllImport("IOBoard_ARM.dll", EntryPoint = "getFuncGenValues")]
        private static extern bool getFuncGenValues(IntPtr USBDevice, int genNum, ref double frequency, ref double phase, ref int type);

        [DllImport("IOBoard_ARM.dll", EntryPoint = "setFuncGenOffset")]
        private static extern bool SetFuncGenOffset(IntPtr device, int genNum, byte offset);

        [DllImport("IOBoard_ARM.dll", EntryPoint = "getFuncGenOffset")]
        private static extern byte GetFuncGenOffset(IntPtr device, int genNum);

        [DllImport("IOBoard_ARM.dll", EntryPoint = "setFuncGenGain")]
        private static extern bool SetFuncGenGain(IntPtr device, int genNum, byte gain);

        [DllImport("IOBoard_ARM.dll", EntryPoint = "getFuncGenGain")]
        private static extern byte GetFuncGenGain(IntPtr device, int genNum);

    }
}
