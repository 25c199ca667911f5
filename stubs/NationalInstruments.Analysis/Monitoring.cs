// Stand-in for National Instruments Measurement Studio "NationalInstruments.Analysis.Monitoring": the peak
// and valley detector the oscilloscope and spectrum displays call. Written from the callers.
using System;
using System.Collections.Generic;

namespace NationalInstruments.Analysis.Monitoring
{
    public enum PeakPolarity
    {
        /// <summary>Maxima at or above the threshold.</summary>
        Peaks,
        /// <summary>Minima at or below the threshold.</summary>
        Valleys
    }

    /// <summary>
    /// Fits a least-squares parabola y = a + b·t + c·t² to every run of width samples (t = −h..h about the
    /// run's centre). A peak (valley) is a run whose fitted vertex lies within half a sample of its centre,
    /// with c &lt; 0 (c &gt; 0) and a fitted level at or above (at or below) the threshold. Each is reported
    /// once, at its fractional sample index, with the fitted level and second derivative 2c.
    /// </summary>
    public class PeakDetector
    {
        readonly double threshold;
        readonly int width;
        readonly PeakPolarity polarity;

        public PeakDetector(double threshold, int width, PeakPolarity polarity)
        {
            this.threshold = threshold;
            this.width = Math.Max(width, 3);
            this.polarity = polarity;
        }

        /// <summary>
        /// Finds the peaks (or valleys) of data in index order; the arrays are empty when there are none.
        /// Every call treats data as a whole record.
        /// </summary>
        public void Detect(double[] data, bool finalBlock, out double[] amplitudes, out double[] locations, out double[] secondDerivatives)
        {
            List<double> amplitude = new List<double>(), location = new List<double>(), second = new List<double>();
            double h = (width - 1) / 2.0;
            double s0 = width, s2 = 0, s4 = 0;
            for (int j = 0; j < width; j++)
            {
                double t = j - h;
                s2 += t * t;
                s4 += t * t * t * t;
            }
            double determinant = s0 * s4 - s2 * s2;

            for (int start = 0; start + width <= data.Length; start++)
            {
                double y0 = 0, y1 = 0, y2 = 0;
                for (int j = 0; j < width; j++)
                {
                    double t = j - h, y = data[start + j];
                    y0 += y;
                    y1 += t * y;
                    y2 += t * t * y;
                }
                double b = y1 / s2;
                double c = (s0 * y2 - s2 * y0) / determinant;
                double a = (y0 - c * s2) / s0;
                if (polarity == PeakPolarity.Peaks ? c >= 0 : c <= 0)
                    continue;
                double vertex = -b / (2 * c);
                if (vertex < -0.5 || vertex >= 0.5)
                    continue;
                double level = a + b * vertex + c * vertex * vertex;
                if (polarity == PeakPolarity.Peaks ? level < threshold : level > threshold)
                    continue;
                amplitude.Add(level);
                location.Add(start + h + vertex);
                second.Add(2 * c);
            }
            amplitudes = amplitude.ToArray();
            locations = location.ToArray();
            secondDerivatives = second.ToArray();
        }
    }
}
