/*
 * Wraps the library's sawtooth generator and adds a constant offset to every sample it produces.
 * The starting phase is kept separately, so the saved pipe-separated record holds the phase the
 * signal was created with. The string constructor parses that record back.
 */
using System;
using System.Linq;
using NationalInstruments.Analysis.SignalGeneration;

namespace IOBoard_Feature_ArbitraryWaveform
{
    class SawtoothSignal_WithOffset:ISignal,ISerializeable
    {
        SawtoothSignal ss;
        /// <summary>
        /// Phase given at construction. Serialize writes this value rather than reading one from
        /// the generator.
        /// </summary>
        double phase_initial;
        double offset = 0;

        public SawtoothSignal_WithOffset(double frequency, double amplitude, double phase, double offset)
        {
            ss = new SawtoothSignal(frequency, amplitude, phase);
            phase_initial = phase;
            this.offset = offset;
        }
        public SawtoothSignal_WithOffset(string str)
        {
            // Record layout is tag, frequency, amplitude, phase, offset. The tag at index 0 is not
            // checked.
            string[] ss = str.Split('|');
            phase_initial = Convert.ToDouble(ss[3]);
            this.ss = new SawtoothSignal(Convert.ToDouble(ss[1]), Convert.ToDouble(ss[2]), phase_initial);
            offset =  Convert.ToDouble(ss[4]);
        }
        #region ISerializeable Members

        public string Serialize()
        {
            string[] ss = new string[] { "Sawtooth", this.ss.Frequency.ToString(), this.ss.Amplitude.ToString(), this.Phase.ToString(), this.offset.ToString() };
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
                // For example, a sample of -1.0 with offset 2.5 becomes 1.5.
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
        public double Offset
        {
            get { return offset; }
        }
    }
}
