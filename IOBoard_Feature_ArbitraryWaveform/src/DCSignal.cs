/*
 * Produces a constant signal at a fixed level. It saves itself as a pipe-separated record of the
 * level and the minimum record length, and the string constructor parses that record back.
 */
using System;
using System.Linq;
using NationalInstruments.Analysis.SignalGeneration;

namespace IOBoard_Feature_ArbitraryWaveform
{
    class DCSignal : ISignal, ISerializeable
    {
        double level = 0;
        /// <summary>
        /// Kept for the saved record and exposed to callers through MinimumRecordLength. The length
        /// that Generate produces comes from its numberOfSamples argument.
        /// </summary>
        long minimumRecordLength = 0;

        public DCSignal(double level, long minimumRecordLength)
        {
            this.level = level;
            this.minimumRecordLength = minimumRecordLength;
        }
        public DCSignal(string str)
        {
            string[] ss = str.Split('|');
            // Index 0 is the type tag and is not checked here.
            level = Convert.ToDouble(ss[1]);
            minimumRecordLength = Convert.ToInt64(ss[2]);
        }
        #region ISerializeable Members

        public string Serialize()
        {
            string[] ss = new string[] { "DC", this.level.ToString(), this.minimumRecordLength.ToString() };
            return string.Join("|", ss);
        }

        #endregion
        #region ISignal Members

        public void Reset()
        {
        }

        /// <summary>
        /// The sample rate has no effect here. Every one of the numberOfSamples entries equals
        /// level.
        /// </summary>
        public double[] Generate(double sampleRate, long numberOfSamples)
        {
            double[] data = new double[numberOfSamples];
            for (int i = 0; i < data.Length; i++)
			{
    			 data[i]=level;
			}
            return data;
        }

        #endregion

        public double Level
        {
            get { return level; }
        }
        public long MinimumRecordLength
        {
            get { return minimumRecordLength; }
        }
    }
}
