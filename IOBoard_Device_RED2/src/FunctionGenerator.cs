using System;
using PlugIn;

namespace IOBoard_Device_RED2
{
    /// <summary>
    /// A function generator built on analog out channel genNum: each change computes a whole
    /// number of periods of the wave at the channel's sample rate (as many as fit in its buffer),
    /// writes them looping and restarts the outputs.
    /// </summary>
    internal class FunctionGenerator : global::PlugIn.IOBoardFunctionGenerator
    {
        private Device USBDevice;
        private int genNum;

        private double frequency = 1000;
        private double phase = 0;
        private double offset = 0;
        private double pkpk = 1.0;
        private FunctionGeneratorWaveform type = FunctionGeneratorWaveform.Sine;

        public FunctionGenerator(Device USBDevice, int genNum)
        {
            this.USBDevice = USBDevice;
            this.genNum = genNum;
        }

        public double Frequency
        {
            get { return frequency; }
            set
            {
                frequency = value;
                update();
            }
        }

        /// <summary>
        /// Phase in degrees
        /// </summary>
        public double Phase
        {
            get { return phase; }
            set
            {
                phase = value;
                update();
            }
        }

        public FunctionGeneratorWaveform Waveform
        {
            get { return type; }
            set
            {
                type = value;
                update();
            }
        }

        public double Offset
        {
            get { return offset; }
            set
            {
                offset = value;
                update();
            }
        }

        public double PkPk
        {
            get { return pkpk; }
            set
            {
                pkpk = value;
                update();
            }
        }

        /// <summary>
        /// The frequency step of a full buffer at the channel's sample rate
        /// </summary>
        public double FrequencyResolution
        {
            get
            {
                IOBoardAnalogOutChannel channel = USBDevice.AnalogOut.Channels[genNum];
                return channel.SampleRate / channel.BufferSize;
            }
        }

        private void update()
        {
            IOBoardAnalogOutChannel channel = USBDevice.AnalogOut.Channels[genNum];
            double samplesPerWave = frequency > 0 ? channel.SampleRate / frequency : channel.BufferSize;
            // A whole number of periods in at most BufferSize samples; a period longer than the
            // buffer is cut at the buffer's end.
            int periods = (int)Math.Max(1, Math.Floor(channel.BufferSize / samplesPerWave));
            int count = (int)Math.Max(2, Math.Min(channel.BufferSize, Math.Round(periods * samplesPerWave)));
            double[] samples = new double[count];
            for (int i = 0; i < count; i++)
            {
                double cycle = (frequency > 0 ? periods * (double)i / count : 0) + phase / 360.0;
                cycle -= Math.Floor(cycle);
                double shape;
                switch (type)
                {
                    case FunctionGeneratorWaveform.Square:
                        shape = cycle < 0.5 ? 1 : -1;
                        break;
                    case FunctionGeneratorWaveform.Triangle:
                        shape = cycle < 0.25 ? 4 * cycle : cycle < 0.75 ? 2 - 4 * cycle : 4 * cycle - 4;
                        break;
                    default:
                        shape = Math.Sin(2 * Math.PI * cycle);
                        break;
                }
                samples[i] = offset + pkpk / 2 * shape;
            }
            USBDevice.AnalogOut.StopAllChannelsSynchronously();
            channel.Looping = true;
            channel.WriteData(samples);
            USBDevice.AnalogOut.StartAllChannelsSynchronously();
        }
    }
}
