/*
 * Wraps the library's triangle generator and adds a constant offset to every sample it produces.
 * The starting phase is kept apart from the generator, so the pipe-separated record written by
 * Serialize holds the phase the signal was created with. The string constructor parses that record
 * back in the same order.
 */
using System;
using System.Linq;
using NationalInstruments.Analysis.SignalGeneration;

namespace IOBoard_Feature_ArbitraryWaveform
{
    class TriangleSignal_WithOffset:ISignal,ISerializeable
    {
        TriangleSignal ts;
        /// <summary>
        /// Phase given at construction. Serialize writes this value rather than reading one from
        /// the generator.
        /// </summary>
        double phase_initial;
        double offset = 0;

        public TriangleSignal_WithOffset(double frequency, double amplitude, double phase, double offset)
        {
            phase_initial = phase;
            ts = new TriangleSignal(frequency, amplitude, phase);
            this.offset = offset;
        }
         public TriangleSignal_WithOffset(string str)
        {
            // Record layout is tag, frequency, amplitude, phase, offset. The tag at index 0 is not
            // checked.
            string[] ss = str.Split('|');
            phase_initial = Convert.ToDouble(ss[3]);
            ts= new TriangleSignal(Convert.ToDouble(ss[1]), Convert.ToDouble(ss[2]), phase_initial);
            offset = Convert.ToDouble(ss[4]);
        }
        #region ISerializeable Members

        public string Serialize()
        {
            string[] ss = new string[] { "Triangle", this.ts.Frequency.ToString(), this.ts.Amplitude.ToString(), this.Phase.ToString(), this.offset.ToString() };
            return string.Join("|", ss);
        }

        #endregion
        #region ISignal Members

        public void Reset()
        {
            // Restarts the wrapped generator, so the next Generate begins from its initial state.
            ts.Reset();
        }

        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            double[] ss = this.ts.Generate(samplingRate, numberOfSamples);
            for (int i = 0; i < ss.Length; i++)
            {
                // For example, a sample of 0.5 with offset -1.0 becomes -0.5.
                ss[i] += offset;
            }
            return ss;
        }

        #endregion
        public double Frequency
        {
            get { return ts.Frequency; }
        }
        public double Amplitude
        {
            get { return ts.Amplitude; }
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
