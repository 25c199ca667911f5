using System;
using System.Text;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.Monitoring;
using NationalInstruments.Analysis.SignalGeneration;
using NationalInstruments.Analysis.SpectralMeasurements;
using Xunit;

namespace IOBoard.Tests
{
	// The analysis computations the drivers (AC coupling), the arbitrary waveform builder, the oscilloscope
	// measurements and the spectrum analyser rest on, against values worked out by hand.
	public class NiAnalysisTests
	{
		static void Equal(double[] expected, double[] actual, double tolerance = 1e-9) {
			Assert.Equal(expected.Length, actual.Length);
			for (int i = 0; i < expected.Length; i++)
				Assert.True(Math.Abs(expected[i] - actual[i]) <= tolerance, $"[{i}] expected {expected[i]}, got {actual[i]}");
		}

		[Fact]
		public void PeriodicSignals_FollowTheirShapes_AndCarryPhaseOverUntilReset() {
			// 1 Hz at 4 S/s: a quarter period per sample, starting at 90°.
			SineSignal sine = new SineSignal(1, 2, 90);
			Equal(new[] { 2.0, 0, -2, 0 }, sine.Generate(4, 4));
			Equal(new[] { 2.0, 0 }, sine.Generate(4, 2));
			sine.Reset();
			Equal(new[] { 2.0, 0, -2 }, sine.Generate(4, 3));

			Equal(new[] { 0, 0.5, -1, -0.5 }, new SawtoothSignal(1, 1, 0).Generate(4, 4));
			Equal(new[] { 1.0, 1, -1, -1, -1, -1, -1, -1 }, new SquareSignal(1, 1, 0, 25).Generate(8, 8));

			// The generator adds its signals sample by sample: sine + triangle.
			SignalGenerator generator = new SignalGenerator();
			SignalCollection signals = new SignalCollection { new SineSignal(1, 1, 0), new TriangleSignal(1, 1, 0) };
			generator.Signals.AddRange(signals);
			generator.SamplingRate = 4;
			generator.NumberOfSamples = 4;
			Equal(new[] { 0.0, 2, 0, -2 }, generator.Generate());
		}

		[Fact]
		public void ArbitrarySignal_PlaysTheTableOncePerPeriod_HeldOrInterpolated() {
			double[] table = { 0, 1, 0, -1 };
			ArbitrarySignal held = new ArbitrarySignal(table, 1);
			Equal(new[] { 0.0, 0, 1, 1, 0, 0, -1, -1 }, held.Generate(8, 8));
			ArbitrarySignal linear = new ArbitrarySignal(table, 1) { InterpolationType = InterpolationType.Linear };
			Equal(new[] { 0, 0.5, 1, 0.5 }, linear.Generate(8, 4));
			Equal(new[] { 0, -0.5, -1, -0.5 }, linear.Generate(8, 4));
		}

		[Fact]
		public void Noise_WithTheSameSeed_Repeats_AndKeepsItsRange() {
			double[] a = new GaussianNoiseSignal(0.5, 42).Generate(1000, 4000);
			GaussianNoiseSignal again = new GaussianNoiseSignal(0.5, 42);
			Equal(a, again.Generate(1000, 4000), 0);
			again.Reset();
			Equal(a, again.Generate(1000, 4000), 0);
			Measurements.ACDCEstimator(a, out double sd, out double mean);
			Assert.InRange(sd, 0.47, 0.53);
			Assert.InRange(mean, -0.03, 0.03);

			WhiteNoiseSignal auto = new WhiteNoiseSignal(0.25);
			Assert.True(auto.Seed > 0);
			double[] white = auto.Generate(1, 1000);
			Equal(white, new WhiteNoiseSignal(0.25, auto.Seed).Generate(1, 1000), 0);
			Assert.All(white, v => Assert.InRange(v, -0.25, 0.25));
			Assert.All(new UniformNoiseSignal(3).Generate(1, 1000), v => Assert.InRange(v, -1, 1));

			NoiseGenerator pink = new NoiseGenerator(7), pink2 = new NoiseGenerator(pink.Seed);
			for (int i = 0; i < 1000; i++) {
				double v = pink.pink();
				Assert.InRange(v, -0.25, 0.25);
				Assert.Equal(v, pink2.pink());
			}
		}

		[Fact]
		public void AcDcEstimator_GivesRmsAboutTheMeanFirst_ThenTheMean() {
			double[] x = new double[8];
			for (int i = 0; i < 8; i++)
				x[i] = 3 + 2 * Math.Sin(2 * Math.PI * i / 8);
			Measurements.ACDCEstimator(x, out double ac, out double dc);
			Assert.Equal(Math.Sqrt(2), ac, 9);
			Assert.Equal(3, dc, 9);
		}

		[Fact]
		public void Spectrum_OfAKnownTone_GivesItsBinAndLevel_InEveryUnit() {
			// 2 V peak at 5 Hz on 1 V DC, 50 samples at 50 S/s (not a power of two): df = 1 Hz, 25 bins.
			double[] x = new double[50];
			for (int i = 0; i < 50; i++)
				x[i] = 1 + 2 * Math.Cos(2 * Math.PI * 5 * i / 50);
			ScaledWindow.CreateHanningWindow().Apply(x, out double enbw, out double cg);
			Assert.Equal(1.5, enbw, 9);
			Assert.Equal(0.5, cg, 9);

			Measurements.AmplitudePhaseSpectrum(x, true, 1.0 / 50, out double[] amp, out double[] phase, out double df);
			Assert.Equal(25, amp.Length);
			Assert.Equal(1, df, 9);
			Assert.Equal(1, amp[0], 9);                // DC level
			Assert.Equal(Math.Sqrt(2), amp[5], 9);     // 2 Vpk = 1.414 Vrms (the scaled window keeps the level)
			Assert.Equal(0, amp[10], 9);               // Hann leaks only into the neighbouring bins

			StringBuilder unit = new StringBuilder("V");
			double[] vpk = Measurements.SpectrumUnitConversion(amp, SpectrumType.Amplitude, ScalingMode.Linear, DisplayUnits.VoltsPeak, df, enbw, cg, unit);
			Assert.Equal("Vpk", unit.ToString());
			Assert.Equal(2, vpk[5], 9);
			Assert.Equal(1, vpk[0], 9);
			double[] db = Measurements.SpectrumUnitConversion(amp, SpectrumType.Amplitude, ScalingMode.DB, DisplayUnits.VoltsRms, df, enbw, cg, unit);
			Assert.Equal("dBVrms", unit.ToString());
			Assert.Equal(3.0103, db[5], 4);            // 20·log10(√2)
			Assert.Equal(-300, db[10]);                // an empty bin is floored, not −∞
			double[] dbm = Measurements.SpectrumUnitConversion(amp, SpectrumType.Amplitude, ScalingMode.Dbm, DisplayUnits.VoltsRms, df, enbw, cg, unit);
			Assert.Equal("dBm", unit.ToString());
			Assert.Equal(16.0206, dbm[5], 4);          // 10·log10(2 V² / 50 Ω / 1 mW)
		}

		[Fact]
		public void PeakDetector_FindsFittedPeaksAndValleys_AtFractionalIndices() {
			double[] y = new double[10];
			for (int i = 0; i < 10; i++)
				y[i] = 10 - (i - 4.3) * (i - 4.3);
			new PeakDetector(5, 3, PeakPolarity.Peaks).Detect(y, true, out double[] amp, out double[] loc, out double[] d2);
			Equal(new[] { 10.0 }, amp);
			Equal(new[] { 4.3 }, loc);
			Equal(new[] { -2.0 }, d2);
			new PeakDetector(11, 3, PeakPolarity.Peaks).Detect(y, true, out amp, out loc, out d2);
			Assert.Empty(amp);
			Assert.Empty(loc);

			// Two periods of a sine (20 samples each), peaks and valleys about the mean, width 11 as the oscilloscope uses.
			double[] s = new double[45];
			for (int i = 0; i < 45; i++)
				s[i] = Math.Sin(2 * Math.PI * i / 20);
			new PeakDetector(0, 11, PeakPolarity.Peaks).Detect(s, true, out amp, out loc, out d2);
			Equal(new[] { 5.0, 25 }, loc);
			new PeakDetector(0, 11, PeakPolarity.Valleys).Detect(s, true, out amp, out loc, out d2);
			Equal(new[] { 15.0, 35 }, loc);
		}
	}
}
