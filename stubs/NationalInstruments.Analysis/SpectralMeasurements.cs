// Stand-in for National Instruments Measurement Studio "NationalInstruments.Analysis.SpectralMeasurements":
// AC/DC estimation, the single-sided amplitude/phase spectrum (FFT by MathNet.Numerics, any record length)
// and the conversion of that spectrum into display units. Written from the callers.
using System;
using System.Numerics;
using System.Text;
using MathNet.Numerics.IntegralTransforms;

namespace NationalInstruments.Analysis.SpectralMeasurements
{
    /// <summary>What the spectrum passed to SpectrumUnitConversion holds.</summary>
    public enum SpectrumType
    {
        /// <summary>Amplitudes in volts rms, as AmplitudePhaseSpectrum returns them.</summary>
        Amplitude
    }

    /// <summary>Linear volts, decibels relative to 1 V, or decibels relative to 1 mW into 50 Ω.</summary>
    public enum ScalingMode
    {
        Linear,
        DB,
        Dbm
    }

    /// <summary>Rms or peak volts (a sine of peak A has rms A/√2).</summary>
    public enum DisplayUnits
    {
        VoltsRms,
        VoltsPeak
    }

    public static class Measurements
    {
        /// <summary>Load that dBm is referred to.</summary>
        const double DbmLoadOhms = 50.0;
        /// <summary>Lowest level reported in the decibel modes, in place of −∞ for an empty bin.</summary>
        const double DbFloor = -300.0;

        /// <summary>
        /// The FFT runs on the caller's thread, as one call of the library does, so that a thread
        /// abort reaches the caller as ThreadAbortException and not wrapped by a task.
        /// </summary>
        static Measurements()
        {
            MathNet.Numerics.Control.UseSingleThread();
        }

        /// <summary>dc = mean of x; ac = rms of x about that mean. Both 0 for an empty record.</summary>
        public static void ACDCEstimator(double[] x, out double ac, out double dc)
        {
            ac = 0;
            dc = 0;
            if (x.Length == 0)
                return;
            double sum = 0;
            foreach (double v in x)
                sum += v;
            dc = sum / x.Length;
            double squares = 0;
            foreach (double v in x)
                squares += (v - dc) * (v - dc);
            ac = Math.Sqrt(squares / x.Length);
        }

        /// <summary>
        /// Single-sided spectrum of x sampled every dt: N/2 bins for even N, (N+1)/2 for odd N.
        /// amplitudeSpectrum in volts rms (bin 0 = |X0|/N, bin k = √2·|Xk|/N), phaseSpectrum in radians
        /// (unwrapped when asked), df = 1/(N·dt) in the reciprocal of dt's unit.
        /// </summary>
        public static void AmplitudePhaseSpectrum(double[] x, bool unwrapPhase, double dt,
            out double[] amplitudeSpectrum, out double[] phaseSpectrum, out double df)
        {
            int n = x.Length;
            int bins = (n + 1) / 2;
            amplitudeSpectrum = new double[bins];
            phaseSpectrum = new double[bins];
            df = 1.0 / (n * dt);
            if (n == 0)
                return;

            Complex[] spectrum = new Complex[n];
            for (int i = 0; i < n; i++)
                spectrum[i] = new Complex(x[i], 0);
            Fourier.Forward(spectrum, FourierOptions.Matlab);

            for (int k = 0; k < bins; k++)
            {
                double magnitude = spectrum[k].Magnitude / n;
                amplitudeSpectrum[k] = k == 0 ? magnitude : Math.Sqrt(2) * magnitude;
                phaseSpectrum[k] = Math.Atan2(spectrum[k].Imaginary, spectrum[k].Real);
            }
            if (unwrapPhase)
            {
                double correction = 0;
                for (int k = 1; k < bins; k++)
                {
                    double jump = phaseSpectrum[k] + correction - phaseSpectrum[k - 1];
                    correction -= 2 * Math.PI * Math.Round(jump / (2 * Math.PI));
                    phaseSpectrum[k] += correction;
                }
            }
        }

        /// <summary>
        /// Converts an amplitude spectrum in volts rms into the display unit and writes the unit's name
        /// ("Vrms", "Vpk", "dBVrms", "dBVpk", "dBm") into unit. Peak volts are √2·rms except the DC bin
        /// (index 0). The window's bandwidth and gain only matter for density units, which are not offered.
        /// </summary>
        public static double[] SpectrumUnitConversion(double[] spectrum, SpectrumType spectrumType, ScalingMode scalingMode,
            DisplayUnits displayUnits, double df, double equivalentNoiseBandwidth, double coherentGain, StringBuilder unit)
        {
            bool peak = displayUnits == DisplayUnits.VoltsPeak && scalingMode != ScalingMode.Dbm;
            double[] result = new double[spectrum.Length];
            for (int k = 0; k < spectrum.Length; k++)
            {
                double volts = peak && k > 0 ? Math.Sqrt(2) * spectrum[k] : spectrum[k];
                switch (scalingMode)
                {
                    case ScalingMode.DB:
                        result[k] = Math.Max(DbFloor, 20 * Math.Log10(Math.Abs(volts)));
                        break;
                    case ScalingMode.Dbm:
                        result[k] = Math.Max(DbFloor, 10 * Math.Log10(volts * volts / DbmLoadOhms / 1e-3));
                        break;
                    default:
                        result[k] = volts;
                        break;
                }
            }

            string name = scalingMode == ScalingMode.Dbm ? "dBm" : (scalingMode == ScalingMode.DB ? "dB" : "")
                + (peak ? "Vpk" : "Vrms");
            unit.Length = 0;
            unit.Append(name);
            return result;
        }
    }
}
