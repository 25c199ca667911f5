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
    /// run's centre). A peak (valley) lies where the fitted slope b turns from rising to falling (falling
    /// to rising) from one run to the next, flat runs (b = 0, as on a quantized top) passed over: where
    /// the slope, taken as linear between the two runs' centres, is zero. Each is reported once, from the
    /// run centred nearest to that point: at its parabola's vertex (c &lt; 0, or c &gt; 0 for a valley)
    /// when that lies within the run, else at the point itself, as a fractional sample index, with the
    /// fitted level there and second derivative 2c, when that level is at or above (at or below) the
    /// threshold.
    /// </summary>
    public class PeakDetector
    {
        readonly double threshold;
        readonly int width;
        readonly PeakPolarity polarity;
        readonly double h, s2, determinant;

        public PeakDetector(double threshold, int width, PeakPolarity polarity)
        {
            this.threshold = threshold;
            this.width = Math.Max(width, 3);
            this.polarity = polarity;
            h = (this.width - 1) / 2.0;
            double s4 = 0;
            for (int j = 0; j < this.width; j++)
            {
                double t = j - h;
                s2 += t * t;
                s4 += t * t * t * t;
            }
            determinant = this.width * s4 - s2 * s2;
        }

        /// <summary>
        /// Finds the peaks (or valleys) of data in index order; the arrays are empty when there are none.
        /// Every call treats data as a whole record.
        /// </summary>
        public void Detect(double[] data, bool finalBlock, out double[] amplitudes, out double[] locations, out double[] secondDerivatives)
        {
            List<double> amplitude = new List<double>(), location = new List<double>(), second = new List<double>();
            // The slope of the last run that was not flat, and that run's centre
            double lastSlope = 0, lastCentre = 0;

            for (int start = 0; start + width <= data.Length; start++)
            {
                double a, b, c;
                Fit(data, start, out a, out b, out c);
                if (b == 0)
                    continue;
                double previousSlope = lastSlope, previousCentre = lastCentre;
                lastSlope = b;
                lastCentre = start + h;
                if (polarity == PeakPolarity.Peaks ? previousSlope <= 0 || b > 0 : previousSlope >= 0 || b < 0)
                    continue;
                double at = previousCentre + (lastCentre - previousCentre) * previousSlope / (previousSlope - b);
                int nearest = Math.Max(0, Math.Min(data.Length - width, (int)Math.Round(at - h)));
                Fit(data, nearest, out a, out b, out c);
                double t = at - nearest - h;
                // The vertex of that run's parabola where it has one within the run (not on a flat top)
                if ((polarity == PeakPolarity.Peaks ? c < 0 : c > 0) && Math.Abs(b / (2 * c)) <= h)
                    t = -b / (2 * c);
                double level = a + b * t + c * t * t;
                if (polarity == PeakPolarity.Peaks ? level < threshold : level > threshold)
                    continue;
                amplitude.Add(level);
                location.Add(nearest + h + t);
                second.Add(2 * c);
            }
            amplitudes = amplitude.ToArray();
            locations = location.ToArray();
            secondDerivatives = second.ToArray();
        }

        /// <summary>The parabola through the width samples from start; a flat run gives b exactly 0.</summary>
        void Fit(double[] data, int start, out double a, out double b, out double c)
        {
            double y0 = 0, y1 = 0, y2 = 0;
            for (int j = 0; j < width; j++)
            {
                double t = j - h, y = data[start + j];
                y0 += y;
                y2 += t * t * y;
            }
            // The slope from the samples mirrored about the centre, so equal samples cancel exactly
            for (int j = 0; j < width / 2; j++)
                y1 += (h - j) * (data[start + width - 1 - j] - data[start + j]);
            b = y1 / s2;
            c = (width * y2 - s2 * y0) / determinant;
            a = (y0 - c * s2) / width;
        }
    }
}
