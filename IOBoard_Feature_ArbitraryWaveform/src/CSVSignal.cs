/*
 * Holds one channel of sample data, tagged CSV in its saved record, and plays it back as a
 * repeating waveform through the library's arbitrary-signal generator, linearly resampled to the
 * caller's rate. Serialize writes a pipe-separated record that includes the path. The string
 * constructor rebuilds the signal from that record plus the channel arrays that the caller reads
 * from the file again. No amplitude is stored or rescaled.
 */
using System;
using System.Linq;
using NationalInstruments.Analysis.SignalGeneration;

namespace IOBoard_Feature_ArbitraryWaveform
{
    class CSVSignal : ISignal, ISerializeable
    {
        /// <summary>
        /// The string constructor stores the caller's array for the chosen channel itself, not a
        /// copy.
        /// </summary>
        double[] data;
        string originalFileName = "";
        public enum eChannelName { Left, Right }
        eChannelName chanName = eChannelName.Left;
        double sampleRate = 0;
        #region Constructors
        public CSVSignal(double[] data,double sampleRate)
        {
            this.data = data;
            this.sampleRate = sampleRate;
        }
        /// <summary>
        /// Parses "CSV|sampleRate|channel|path"; the channel name is matched ignoring case and the
        /// path is kept whole so the file can be read again on the next restore.
        /// </summary>
        public CSVSignal(double[][] dataAllChannels, string str)
        {
            string[] ss = str.Split('|');
            sampleRate = Convert.ToDouble(ss[1]);
            chanName = (eChannelName)Enum.Parse(typeof(eChannelName), ss[2], true);
            originalFileName = ss[3];
            switch (chanName)
            {
                case eChannelName.Left:
                    // Left selects index 0 and Right selects index 1 of the channel arrays.
                    data = dataAllChannels[0];
                    break;
                case eChannelName.Right:
                    data = dataAllChannels[1];
                    break;
                default:
                    break;
            }
        }
       #endregion
        #region ISerializeable Members

        public string Serialize()
        {
            // The field order matches what the string constructor reads: tag, sample rate,
            // channel, path.
            string[] ss = new string[] { "CSV", this.sampleRate.ToString(), this.chanName.ToString(), this.originalFileName };
            return string.Join("|", ss);
        }

        #endregion
        #region ISignal Members

        public void Reset()
        {
        }
  
        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            double[] ret = new double[numberOfSamples];
            // One generator period spans the whole array. For example, 1000 samples at a rate of
            // 1000 give 1 Hz, so the data repeat once per second.
            ArbitrarySignal ars = new ArbitrarySignal(data, sampleRate / data.Length);
            ars.InterpolationType = InterpolationType.Linear;
            double[] generated = ars.Generate(samplingRate, numberOfSamples);
            // The returned array always has numberOfSamples entries and is zero-padded if the
            // generator returned fewer.
            Array.Copy(generated, ret, Math.Min(numberOfSamples, generated.Length));
            return ret;
        }

        #endregion
        #region Properties
        #region 只读
        public int SamplesCount
        {
            get { return data.Length; }
        }
        #endregion 
        #region 存储
        public string OriginalFileName
        {
            get { return originalFileName; }
            set { originalFileName = value; }
        }
        public eChannelName ChannelName
        {
            set { chanName = value; }
            get { return chanName; }
        }
        public double SampleRate
        {
            set { sampleRate = value; }
            get { return sampleRate; }
        }
        #endregion
        #endregion
    }
}
