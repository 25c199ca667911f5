// Stand-in for National Instruments Measurement Studio "NationalInstruments.Analysis.Dsp": the scaled
// window functions the spectrum displays apply before their amplitude spectrum. Written from the callers.
using System;

namespace NationalInstruments.Analysis.Dsp
{
    /// <summary>
    /// A cosine-sum window w[i] = Σk (−1)^k·a_k·cos(2πki/N) (periodic form), applied in place scaled by
    /// 1/coherent gain, so a tone keeps the level it has under the rectangular window.
    /// </summary>
    public class ScaledWindow
    {
        readonly double[] coefficients;

        ScaledWindow(params double[] coefficients)
        {
            this.coefficients = coefficients;
        }

        public static ScaledWindow CreateRectangularWindow() { return new ScaledWindow(1.0); }
        public static ScaledWindow CreateHanningWindow() { return new ScaledWindow(0.5, 0.5); }
        public static ScaledWindow CreateHammingWindow() { return new ScaledWindow(0.54, 0.46); }
        public static ScaledWindow CreateBlackmanHarrisWindow() { return new ScaledWindow(0.42323, 0.49755, 0.07922); }
        public static ScaledWindow CreateExactBlackmanWindow() { return new ScaledWindow(7938.0 / 18608, 9240.0 / 18608, 1430.0 / 18608); }
        public static ScaledWindow CreateBlackmanWindow() { return new ScaledWindow(0.42, 0.50, 0.08); }
        public static ScaledWindow CreateFlatTopWindow() { return new ScaledWindow(0.21557895, 0.41663158, 0.277263158, 0.083578947, 0.006947368); }
        public static ScaledWindow CreateBlackmanHarris4TermWindow() { return new ScaledWindow(0.35875, 0.48829, 0.14128, 0.01168); }
        public static ScaledWindow CreateBlackmanHarris7TermWindow()
        {
            return new ScaledWindow(0.27105140069342, 0.43329793923448, 0.21812299954311, 0.06592544638803,
                0.01081174209837, 0.00077658482522, 0.00001388721735);
        }
        public static ScaledWindow CreateLowSideLobeWindow() { return new ScaledWindow(0.323215218, 0.471492057, 0.17553428, 0.028497078, 0.001261367); }

        /// <summary>
        /// Multiplies x by w/CG in place. equivalentNoiseBandwidth = N·Σw²/(Σw)² in bins (Hanning 1.5);
        /// coherentGain = Σw/N of the unscaled window (Hanning 0.5).
        /// </summary>
        public void Apply(double[] x, out double equivalentNoiseBandwidth, out double coherentGain)
        {
            int n = x.Length;
            double[] w = new double[n];
            double sum = 0, sumSquares = 0;
            for (int i = 0; i < n; i++)
            {
                double v = 0, sign = 1;
                for (int k = 0; k < coefficients.Length; k++, sign = -sign)
                    v += sign * coefficients[k] * Math.Cos(2 * Math.PI * k * i / n);
                w[i] = v;
                sum += v;
                sumSquares += v * v;
            }
            coherentGain = sum / n;
            equivalentNoiseBandwidth = n * sumSquares / (sum * sum);
            for (int i = 0; i < n; i++)
                x[i] *= w[i] / coherentGain;
        }
    }
}
