/*
 * Holds one channel of sampled data and plays it back as a repeating waveform through the analysis
 * library's arbitrary-signal generator, which resamples it by linear interpolation to whatever
 * rate the caller asks for. The peak absolute sample value is tracked as the amplitude, and
 * setting a new amplitude rescales every sample in place. Serialize writes a pipe-separated record
 * that includes the file path. The string constructor rebuilds the signal from that record plus
 * the channel arrays that the caller reads from the file again.
 */
using System;
using System.Linq;

using NationalInstruments.Analysis.SignalGeneration;

namespace IOBoard_Feature_ArbitraryWaveform
{
    class AudioSignal : ISignal, ISerializeable, ICloneable
    {
        /// <summary>
        /// Samples of the chosen channel. The string constructor stores the caller's channel array
        /// itself rather than a copy, so later amplitude changes rescale that array too.
        /// </summary>
        double[] data;
        string originalFileName = "";
        public enum eChannelName { Left, Right }
        eChannelName chanName = eChannelName.Left;
        double sampleRate = 0;
        /// <summary>
        /// Peak absolute sample value. The Amplitude setter keeps it in step with data.
        /// </summary>
        double amplitude = 0;
        #region Constructors
        public AudioSignal(double[] data, double sampleRate)
        {
            this.data = data;
            this.sampleRate = sampleRate;
            amplitude = get_abs_amplitude();
        }
        /// <summary>
        /// Parses "Audio|sampleRate|channel|amplitude|path"; the channel name is matched ignoring
        /// case, and the path is kept whole so the file can be read again on the next restore.
        /// The file's data are scaled to the saved amplitude.
        /// </summary>
        public AudioSignal(double[][] dataAllChannels, string str)
        {
            string[] ss = str.Split('|');
            sampleRate = Convert.ToDouble(ss[1]);
            chanName = (eChannelName)Enum.Parse(typeof(eChannelName), ss[2], true);
            double savedAmplitude = Convert.ToDouble(ss[3]);
            originalFileName = ss[4];
            switch (chanName)
            {
                case eChannelName.Left:
                    // Left maps to index 0 and Right to index 1 of the caller's channel arrays.
                    data = dataAllChannels[0];
                    break;
                case eChannelName.Right:
                    data = dataAllChannels[1];
                    break;
                default:
                    break;
            }
            // Take the file's own peak first, so that assigning the saved value scales the
            // samples. For example, a file peaking at 0.5 and restored with 2.000 has every sample
            // multiplied by 4.
            amplitude = get_abs_amplitude();
            Amplitude = savedAmplitude;
        }
        /// <summary>
        /// Takes the amplitude as given without scanning the data again. Clone relies on this.
        /// </summary>
        private AudioSignal(double[] data, string originalFileName, eChannelName chanName, double sampleRate, double amplitude)
        {
            this.data = data;
            this.originalFileName = originalFileName;
            this.chanName = chanName;
            this.sampleRate = sampleRate;
            this.amplitude = amplitude;
        }
        #endregion
        #region ICloneable Members

        public object Clone()
        {
            // Copies the sample array, so scaling the clone leaves this signal's samples
            // unchanged.
            return new AudioSignal((double[])(data.Clone()), originalFileName, chanName, sampleRate, amplitude);
        }

        #endregion
        #region ISerializeable Members

        public string Serialize()
        {
            // The amplitude is written with three decimals, so the restored peak can differ
            // slightly from the live one.
            string[] ss = new string[] { "Audio", this.sampleRate.ToString(), this.chanName.ToString(), amplitude.ToString("#0.000"), this.originalFileName };
            return string.Join("|", ss);
        }

        #endregion
        #region ISignal Members

        /// <summary>
        /// Generate builds a fresh generator on every call, so there is no position to clear.
        /// </summary>
        public void Reset()
        {
        }

        public double Amplitude
        {
            get { return amplitude; }
            set
            {
                // Ratio of the new peak to the old one. For example, peak 0.8 set to 1.6 gives
                // norm 2, which doubles each sample.
                double norm = value / amplitude;
                amplitude = value;
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] *= norm;
                }
            }
        }
        private double get_abs_amplitude()
        {
            double minAmplitude, maxAmplitude;
            minAmplitude = maxAmplitude = data[0];
            foreach (double item in data)
            {
                minAmplitude = Math.Min(minAmplitude, item);
                maxAmplitude = Math.Max(maxAmplitude, item);
            }
            // Returns the larger magnitude of the two extremes: min -0.8 and max 0.5 give 0.8. An
            // empty array throws on data[0].
            return Math.Max(Math.Abs(minAmplitude), Math.Abs(maxAmplitude));
        }
        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            double[] ret = new double[numberOfSamples];
            // A frequency of sampleRate / length makes one waveform period span the whole array.
            // For example, 88200 samples at 44100 Hz give 0.5 Hz, so the data repeat every 2 s.
            ArbitrarySignal ars = new ArbitrarySignal(data, sampleRate / data.Length);
            ars.InterpolationType = InterpolationType.Linear;
            double[] generated = ars.Generate(samplingRate, numberOfSamples);
            // ret always has numberOfSamples entries. If the generator returns fewer, the
            // remaining entries stay zero.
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
            get { return sampleRate; }
        }
        #endregion
        #endregion
    }
}
