/*
 * Wraps noise and sine generators so each can be turned into one pipe-separated string and rebuilt
 * from it. Each class implements ISignal by handing Reset and Generate to the wrapped generator,
 * adding amplitude scaling or a DC offset where the wrapped one lacks it. Serialize writes a type
 * tag and then the settings, with the noise classes writing the seed captured at construction. The
 * string constructor reads the same positions back, skipping the tag. Stored amplitude values use
 * each class's own scale, so a string is only valid when written and read by the same class.
 */
using System;
using NationalInstruments.Analysis.SignalGeneration;
using System.Xml.Serialization;
using PlugIn;


namespace IOBoard_Feature_ArbitraryWaveform
{
//SECTION: Serialization/Deserialization handling for data generator classes
//===========================================================================
	#region SERIALIZABLE DATA GENERATORS
    public interface ISerializeable
    {
        /// <summary>
        /// Returns the settings joined by '|', the first field being a type tag; the string
        /// constructor of the same class reads them back. Numbers are formatted and parsed with the
        /// current culture on both sides.
        /// </summary>
        string Serialize();
    }
	#region CAN BE USED AS-IS
    //CAN BE USED AS-IS, DO NOT REMOVE OR MODIFY
    //Uses Gaussian Noise Generator class from NI (NOT Serializable)
    class GaussianNoiseSignal_WithStdDevAndDuration : ISignal, ISerializeable
    {
        GaussianNoiseSignal gns;
        int seed_initial;
        /// <summary>
        /// Stored and carried through the string form as field four.
        /// </summary>
        double min_dur=0;
        public GaussianNoiseSignal_WithStdDevAndDuration(double standard_deviation, double min_duration)
        {
            gns=new GaussianNoiseSignal(standard_deviation);
            // Seed is read right after creation, so a constructor given no seed still records the
            // one the library picked, and Serialize can write it.
            seed_initial=gns.Seed;
            min_dur=min_duration;
        }
        public GaussianNoiseSignal_WithStdDevAndDuration(double standard_deviation, double min_duration,int seed)
        {
            gns=new GaussianNoiseSignal(standard_deviation,seed);
            seed_initial=gns.Seed;
            min_dur=min_duration;
        }
        public GaussianNoiseSignal_WithStdDevAndDuration(string str)
        {
            string[] ar=str.Split('|');
            // Expects Gaussian|stdDev|seed|minDuration; a string with fewer than four fields
            // throws IndexOutOfRangeException.
            gns=new GaussianNoiseSignal(Convert.ToDouble(ar[1]),Convert.ToInt32(ar[2]));
            seed_initial=gns.Seed;
            min_dur=Convert.ToDouble(ar[3]);
        }
        public string Serialize()
        {
            string[] ar={"Gaussian",StandardDeviation.ToString(),Seed.ToString(),min_dur.ToString()};
            return String.Join("|",ar);
        }
        public void Reset()
        {
            gns.Reset();
        }
        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            return gns.Generate(samplingRate,numberOfSamples);
        }
        public int    Seed              { get { return seed_initial; } }
        public double MinDuration       { get { return min_dur; } }
        public double StandardDeviation { get { return gns.StandardDeviation; } }
    }
    //Uses Uniform Noise Generator class from NI (NOT Serializable)
    class UniformNoiseSignal_WithAmplitudeAndDuration : ISignal, ISerializeable
    {
        UniformNoiseSignal uns;
        int seed_initial;
        /// <summary>
        /// Generate scales the raw uniform output by half of amp, so amp is the only setting that
        /// changes its size.
        /// </summary>
        double amp=1, min_dur=0;
        public UniformNoiseSignal_WithAmplitudeAndDuration(double amplitude, double min_duration)
        {
            uns=new UniformNoiseSignal();
            seed_initial=uns.Seed;
            amp=amplitude;
            min_dur=min_duration;
        }
        public UniformNoiseSignal_WithAmplitudeAndDuration(double amplitude, double min_duration, int seed)
        {
            uns=new UniformNoiseSignal(seed);
            seed_initial=uns.Seed;
            amp=amplitude;
            min_dur=min_duration;
        }
        public UniformNoiseSignal_WithAmplitudeAndDuration(string str)
        {
            string[] ar=str.Split('|');
            // Field order is Uniform|amp|seed|minDuration; amp is stored as given, since the
            // halving happens only in Generate.
            uns=new UniformNoiseSignal(Convert.ToInt32(ar[2]));
            seed_initial=uns.Seed;
            amp=Convert.ToDouble(ar[1]);
            min_dur=Convert.ToDouble(ar[3]);
        }
        public string Serialize()
        {
            string[] ar={"Uniform",amp.ToString(),Seed.ToString(),min_dur.ToString()};
            return String.Join("|",ar);
        }
        public void Reset()
        {
            uns.Reset();
        }
        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            // The library output spans -1 to 1, so half of amp gives amp V pk-pk, as the builder
            // lists it and as White and Pink noise take their amplitude.
            double[] d=uns.Generate(samplingRate,numberOfSamples);
            for (int i=0;i<d.Length;i++)
                d[i]*=amp/2;
            return d;
        }
        public int    Seed         { get { return seed_initial; } }
        public double Amplitude    { get { return amp; } }
        public double MinDuration  { get { return min_dur; } }
    }
    //Uses White Noise Generator class from NI (NOT Serializable)
    class WhiteNoiseSignal_WithAmplitudeAndDuration : ISignal, ISerializeable
    {
        WhiteNoiseSignal wns;
        int seed_initial;
        double min_dur=0;
        public WhiteNoiseSignal_WithAmplitudeAndDuration(double amplitude, double min_duration)
        {
            // The library generator holds half the amplitude and Amplitude doubles it back, so 4
            // passed in is held as 2 and reported as 4.
            wns=new WhiteNoiseSignal(amplitude/2);
            seed_initial=wns.Seed;
            min_dur=min_duration;
        }
        public WhiteNoiseSignal_WithAmplitudeAndDuration(double amplitude, double min_duration, int seed)
        {
            wns=new WhiteNoiseSignal(amplitude/2, seed);
            seed_initial=wns.Seed;
            min_dur=min_duration;
        }
        public WhiteNoiseSignal_WithAmplitudeAndDuration(string str)
        {
            string[] ar=str.Split('|');
            // Field two is the already halved value that Serialize wrote, so it goes to the
            // generator unchanged: 4 saved as 2 reloads as 2 and still reports 4.
            wns=new WhiteNoiseSignal(Convert.ToDouble(ar[1]),Convert.ToInt32(ar[2]));
            seed_initial=wns.Seed;
            min_dur=Convert.ToDouble(ar[3]);
        }
        public string Serialize()
        {
            string[] ar={"White",wns.Amplitude.ToString(),Seed.ToString(),min_dur.ToString()};
            return String.Join("|",ar);
        }
        public void Reset()
        {
            wns.Reset();
        }
        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            return wns.Generate(samplingRate,numberOfSamples);
        }
        public int    Seed         { get { return seed_initial; } }
        public double Amplitude    { get { return wns.Amplitude*2; } }
        public double MinDuration  { get { return min_dur; } }
    }
	#endregion
    //Uses NoiseGenerator class (NOT Serializable)
    class PinkNoiseSignal_WithAmplitudeAndDuration : ISignal, ISerializeable
    {
        NoiseGenerator ng;
        int seed_initial;
        double amp, min_dur=0;
        public PinkNoiseSignal_WithAmplitudeAndDuration(double amplitude, double min_duration)
        {
            ng=new NoiseGenerator();
            seed_initial=ng.Seed;
            // Pink keeps twice the amplitude in amp and multiplies each sample by it, so amplitude
            // 1 scales every pink() value by 2.
            amp=amplitude*2;
            min_dur=min_duration;
        }
        public PinkNoiseSignal_WithAmplitudeAndDuration(double amplitude, double min_duration, int seed)
        {
            ng=new NoiseGenerator(seed);
            seed_initial=ng.Seed;
            amp=amplitude*2;
            min_dur=min_duration;
        }
        public PinkNoiseSignal_WithAmplitudeAndDuration(string str)
        {
            string[] ar=str.Split('|');
            ng=new NoiseGenerator(Convert.ToInt32(ar[2]));
            seed_initial=ng.Seed;
            // Field two is the doubled amp that Serialize wrote, so it is assigned without
            // doubling again.
            amp=Convert.ToDouble(ar[1]);
            min_dur=Convert.ToDouble(ar[3]);
        }
        public string Serialize()
        {
            string[] ar={"Pink",amp.ToString(),Seed.ToString(),min_dur.ToString()};
            return String.Join("|",ar);
        }
        public void Reset()
        {
            ng.Reset();
        }
        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            // Draws one pink() value per sample, in order, from the wrapped generator; the array
            // size comes from numberOfSamples alone.
            double[] d=new double[numberOfSamples];
            for (int i=0;i<numberOfSamples;i++)
            {
                d[i]=amp*ng.pink();
            }
            return d;
        }
        public int          Seed         { get { return seed_initial; } }
        /// <summary>
        /// Halves amp back to the amplitude passed to the constructor.
        /// </summary>
        public double       Amplitude    { get { return amp/2; } }
        public double       MinDuration  { get { return min_dur; } }
    }

    //CAN BE USED AS-IS, DO NOT REMOVE OR MODIFY
    //Uses Sine Signal Generator class from NI (serializable, but no offset)
    class SineSignal_WithOffset : ISignal, ISerializeable
    {
        SineSignal ss;
        /// <summary>
        /// phase_initial keeps the phase given at construction, which Phase and Serialize report;
        /// offset is added after generation because the library sine has none.
        /// </summary>
        double phase_initial, offset=0;
        public  SineSignal_WithOffset(double frequency, double amplitude, double phase, double offset)
        {
            phase_initial=phase;
            ss=new SineSignal(frequency,amplitude,phase);
            this.offset=offset;
        }
        public SineSignal_WithOffset(string str)
        {
            string[] ar=str.Split('|');
            // Field order is Sine|frequency|amplitude|phase|offset.
            phase_initial = Convert.ToDouble(ar[3]);
            ss=new SineSignal(Convert.ToDouble(ar[1]),Convert.ToDouble(ar[2]),phase_initial);
            offset=Convert.ToDouble(ar[4]);
        }
        public string Serialize()
        {
            string[] ar ={"Sine",ss.Frequency.ToString(),ss.Amplitude.ToString(),Phase.ToString(),offset.ToString()};
            return String.Join("|",ar);            
        }
        public void Reset()
        {
            // Only the library sine is reset; offset and the stored phase stay as set.
            ss.Reset();
        }
        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            double[] d=ss.Generate(samplingRate,numberOfSamples);
            // For example amplitude 1 and offset 2.5 give samples between 1.5 and 3.5.
            for (int i=0;i<d.Length;i++)
                d[i]+=offset;
            return d;
        }
        public double Frequency {get {return ss.Frequency;}}
        public double Amplitude {get {return ss.Amplitude;}}
        public double Phase     {get {return phase_initial;}}
        public double Offset    {get {return offset;}}
    }
    #endregion
}
