/*
 * Wraps the library's square-wave generator, which has a duty cycle, and adds a constant offset to
 * every sample it produces. The starting phase is stored apart from the generator, so the
 * pipe-separated record written by Serialize holds the phase the signal was created with. The
 * string constructor reads that record back in the same field order.
 */
using System;
using System.Linq;
using NationalInstruments.Analysis.SignalGeneration;

namespace IOBoard_Feature_ArbitraryWaveform
{
    class SquareSignal_WithOffset : ISignal, ISerializeable
    {
        NationalInstruments.Analysis.SignalGeneration.SquareSignal ss;
        /// <summary>
        /// Phase given at construction. Serialize writes this value instead of one read from the
        /// generator.
        /// </summary>
        double phase_initial;
        double offset = 0;

        public SquareSignal_WithOffset(double frequency, double amplitude, double phase, double dutyCycle, double offset)
        {
            phase_initial = phase;
            ss = new SquareSignal(frequency, amplitude, phase, dutyCycle);
            this.offset = offset;
        }
        public SquareSignal_WithOffset(string str)
        {
            // Record layout is tag, frequency, amplitude, phase, duty cycle, offset. Index 0 is
            // not checked, and the order must match Serialize.
            string[] ss = str.Split('|');
            phase_initial = Convert.ToDouble(ss[3]);
            this.ss = new SquareSignal(Convert.ToDouble(ss[1]), Convert.ToDouble(ss[2]), phase_initial, Convert.ToDouble(ss[4]));
            offset = Convert.ToDouble(ss[5]);
        }
        #region ISerializeable Members

        public string Serialize()
        {
            string[] ss = new string[] { "Square", this.ss.Frequency.ToString(), this.ss.Amplitude.ToString(), this.Phase.ToString(), this.ss.DutyCycle.ToString(), this.offset.ToString() };
            return string.Join("|", ss);
        }

        #endregion
        #region ISignal Members

        public void Reset()
        {
            // Restarts the wrapped generator, so the next Generate begins from its initial state.
            ss.Reset();
        }

        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            // The local array shadows the field, so the generator is reached through this.ss.
            double[] ss = this.ss.Generate(samplingRate, numberOfSamples);
            for (int i = 0; i < ss.Length; i++)
            {
                // For example, a low sample of -2.0 with offset 2.0 becomes 0, so the wave swings
                // between 0 and 4 at amplitude 2.
                ss[i] += offset;
            }
            return ss;
        }

        #endregion

        public double Frequency
        {
            get { return ss.Frequency; }
        }
        public double Amplitude
        {
            get { return ss.Amplitude; }
        }
        public double Phase
        {
            get { return phase_initial; }
        }
        public double DutyCycle
        {
            get { return ss.DutyCycle; }
        }
        public double Offset
        {
            get { return offset; }
        }
    }
}
