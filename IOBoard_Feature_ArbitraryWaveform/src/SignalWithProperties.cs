using System;
using NationalInstruments.Analysis.SignalGeneration;

namespace IOBoard_Feature_ArbitraryWaveform
{
    /// <summary>
    /// A builder list entry: the component's signal with the shortest record it needs, given
    /// either as a duration in seconds (one period, a noise or file length) or as a number of
    /// points (DC). Generating, resetting and serializing go to the wrapped signal.
    /// </summary>
    class SignalWithProperties : ISignal, ISerializeable
    {
        SignalBuilderChannel owner;
        ISignal signal;
        double minDuration = 0;
        long minSamples = -1;

        public SignalWithProperties(SignalBuilderChannel owner, double minDuration, ISignal signal)
        {
            this.owner = owner;
            this.minDuration = minDuration;
            this.signal = signal;
        }

        public SignalWithProperties(SignalBuilderChannel owner, long minSamples, ISignal signal)
        {
            this.owner = owner;
            this.minSamples = minSamples;
            this.signal = signal;
        }

        /// <summary>
        /// Samples the component needs at the given rate: 1 ms at 100 kS/s is 100 samples; a
        /// point count is the same at any rate.
        /// </summary>
        public int OneCycleLengthAtRate(double rate)
        {
            if (minSamples >= 0)
                return (int)minSamples;
            return (int)Math.Round(minDuration * rate);
        }

        public ISignal Signal
        {
            get { return signal; }
        }

        #region ISignal Members

        public void Reset()
        {
            signal.Reset();
        }

        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            return signal.Generate(samplingRate, numberOfSamples);
        }

        #endregion

        #region ISerializeable Members

        public string Serialize()
        {
            return ((ISerializeable)signal).Serialize();
        }

        #endregion
    }
}
