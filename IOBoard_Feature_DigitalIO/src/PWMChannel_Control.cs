/*
 * Lets the user set one PWM generator channel by period or frequency, and by duty cycle, high time
 * and low time or by an offset, then draws one cycle of the result. Each value-box event turns the
 * user's number and unit into seconds or hertz and sends it to the channel through setPeriod,
 * setDutyCycle or updateHighTime. Those methods read the value back from the channel, rewrite
 * every related box with handlers detached, and redraw the plot. The PWMChannel setter must run
 * before any edit, because every update path reads or writes the channel. A bold label marks which
 * of the linked fields the user last edited.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using PlugIn;

namespace IOBoard_Feature_DigitalIO
{
    public partial class PWMChannel_Control : UserControl
    {
        /// <summary>
        /// Used only to number the group box title, which shows index + 1.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// Null until PWMChannel is assigned; every update path dereferences it.
        /// </summary>
        private IOBoardPWMGeneratorChannel channel;

        /// <summary>
        /// Logic levels used for the plot's high and low samples and for the y-axis range.
        /// </summary>
        private double logicHigh = 3.3;
        private double logicLow = 0;

        /// <summary>
        /// Unit factor last applied to each box's number, so a unit change can convert the number
        /// and keep the same quantity. The SelectedIndexChanged handlers update these factors when
        /// code changes the unit.
        /// </summary>
        double previous_period_multiplier = 1.0;
        double previous_freq_multiplier = 1.0;
        double previous_highTime_multiplier = 1.0;
        double previous_lowTime_multiplier = 1.0;
        /// <summary>
        /// Spacing in seconds between plotted samples; updatePlots widens it when one period would
        /// need more than 1000 samples.
        /// </summary>
        double sampleTime = 1;

        public PWMChannel_Control()
        {
            InitializeComponent();
            index = 0;

            // Selecting the first unit here fires SelectedIndexChanged while the box is unfocused,
            // which sets each previous multiplier to 1.0 before a channel exists.
            comboBox_periodUnits.SelectedIndex = 0;
            comboBox_frequencyUnits.SelectedIndex = 0;
            comboBox_highTimeUnits.SelectedIndex = 0;
            comboBox_lowTimeUnits.SelectedIndex = 0;
        }

        public PWMChannel_Control(int index)
        {
            InitializeComponent();
            this.index = index;

            // For example, index 0 gives "PWM Channel 1:".
            groupBox1.Text = "PWM Channel " + (index + 1).ToString() + ":";

            comboBox_periodUnits.SelectedIndex = 0;
            comboBox_frequencyUnits.SelectedIndex = 0;
            comboBox_highTimeUnits.SelectedIndex = 0;
            comboBox_lowTimeUnits.SelectedIndex = 0;
        }

        /// <summary>
        /// Assigning a channel pushes a default 1 ms period and 50 % duty cycle to it, which also
        /// fills every box and draws the first plot.
        /// </summary>
        public IOBoardPWMGeneratorChannel PWMChannel
        {
            set
            {
                channel = value;
                setPeriod(1e-3);
                setDutyCycle(50);
            }
        }
        public double LogicHighVoltage
        {
            set
            {
                logicHigh = value;
                // The y-axis is padded by 10 % of the swing on each side; with 3.3 V high and 0 V
                // low the margin is 0.33 and the range is -0.33 to 3.63.
                double margin = (logicHigh - logicLow) * 0.1;
                yAxis1.Range = new NationalInstruments.UI.Range(logicLow - margin, logicHigh + margin);
                // The annotations span the full logic swing so that they cover the plotted pulse.
                xyRangeAnnotationHigh.YRange = new NationalInstruments.UI.Range(logicLow, logicHigh);
                xyRangeAnnotationLow.YRange = new NationalInstruments.UI.Range(logicLow, logicHigh);
            }
            get
            {
                return logicHigh;
            }
        }

        public double LogicLowVoltage
        {
            set
            {
                logicLow = value;
                // Same padding as the LogicHighVoltage setter, recomputed with the new low level.
                double margin = (logicHigh - logicLow) * 0.1;
                yAxis1.Range = new NationalInstruments.UI.Range(logicLow - margin, logicHigh + margin);
                xyRangeAnnotationHigh.YRange = new NationalInstruments.UI.Range(logicLow, logicHigh);
                xyRangeAnnotationLow.YRange = new NationalInstruments.UI.Range(logicLow, logicHigh);
            }
            get
            {
                return logicLow;
            }
        }

        public double SampleTime
        {
            set
            {
                sampleTime = value;
            }
            get
            {
                return sampleTime;
            }
        }

        void updatePeriod()
        {
            // The value is read before the unit: under Mono reading it takes in the text typed
            // before Tab, whose ValueChanged may already set the period and change the unit shown.
            decimal value = numericUpDown_period.Value;
            // An unknown unit string gives a factor of 1.0, so the number is taken as seconds.
            double period_multiplier = unitsToMult_Time(comboBox_periodUnits.SelectedItem.ToString());
            double period = period_multiplier * (double)value;
            setPeriod(period);
        }
        void updateFrequency()
        {
            // As in updatePeriod, the value is read before the unit.
            decimal value = numericUpDown_frequency.Value;
            double freq_multiplier = unitsToMult_Freq(comboBox_frequencyUnits.SelectedItem.ToString());
            double freq = freq_multiplier * (double)value;
            // A frequency of 2.5 kHz gives 2500 Hz and a period of 0.0004 s.
            double period = 1.0 / freq;
            setPeriod(period);
        }
        /// <summary>
        /// Writes the period, then reads it back so every box shows the value the channel holds.
        /// For a 1 ms period at 50 % duty, this shows 1.000 ms, 1.000 kHz, and 500 μs for both high
        /// and low time.
        /// </summary>
        void setPeriod(double period)
        {
            channel.Period = period;
            double calc_period = channel.Period;
            double calc_freq = 1.0 / calc_period;
            // Handlers are detached so the programmatic writes below do not start another update
            // through setPeriod.
            numericUpDown_period.ValueChanged -= numericUpDown_period_ValueChanged;
            numericUpDown_frequency.ValueChanged -= numericUpDown_frequency_ValueChanged;
            numericUpDown_highTime.ValueChanged -= numericUpDown_highTime_ValueChanged;
            numericUpDown_lowTime.ValueChanged -= numericUpDown_lowTime_ValueChanged;

            setValueUnitsPair_Time(calc_period, numericUpDown_period, comboBox_periodUnits);
            setValueUnitsPair_Freq(calc_freq, numericUpDown_frequency, comboBox_frequencyUnits);

            // In duty-cycle mode, high and low time follow the period at the current duty
            // percentage. In offset mode the high-time box shows channel.Offset and the low-time
            // box is left as it was.
            double highTime;
            if (radioButton_dutycycle.Checked)
            {
                highTime = calc_period * ((double)numericUpDown_dutyCycle.Value / 100.0);
                double lowTime = calc_period - highTime;
                setValueUnitsPair_Time(highTime, numericUpDown_highTime, comboBox_highTimeUnits);
                setValueUnitsPair_Time(lowTime, numericUpDown_lowTime, comboBox_lowTimeUnits);
            }
            else
            {
                highTime = channel.Offset;
                setValueUnitsPair_Time(highTime, numericUpDown_highTime, comboBox_highTimeUnits);
            }

            numericUpDown_period.ValueChanged += numericUpDown_period_ValueChanged;
            numericUpDown_frequency.ValueChanged += numericUpDown_frequency_ValueChanged;
            numericUpDown_highTime.ValueChanged += numericUpDown_highTime_ValueChanged;
            numericUpDown_lowTime.ValueChanged += numericUpDown_lowTime_ValueChanged;

            // offsetMode comes from the offset radio button, which is the inverse of the
            // duty-cycle branch chosen above.
            updatePlots(calc_period, highTime, radioButton_offset.Checked);
        }

        /// <summary>
        /// Both boxes are read so that a high time longer than the period can grow the period to
        /// high plus low. Example: a 1 ms period, high time typed as 3 ms and low time 0.5 ms gives
        /// setPeriod(3.5 ms) and a duty cycle of about 85.714 %.
        /// </summary>
        void updateHighTime()
        {
            // As in updatePeriod, the typed value is read before the units.
            decimal value = numericUpDown_highTime.Value;
            double highTime_multiplier = unitsToMult_Time(comboBox_highTimeUnits.SelectedItem.ToString());
            double highTime = highTime_multiplier * (double)value;
            // The low time is read from its box even in offset mode, where that box is hidden and
            // only the duty-cycle branch uses the value.
            double lowTime_multiplier = unitsToMult_Time(comboBox_lowTimeUnits.SelectedItem.ToString());
            double lowTime = lowTime_multiplier * (double)numericUpDown_lowTime.Value;
            double calc_period = channel.Period;

            if (radioButton_dutycycle.Checked)
            {
                if (highTime > calc_period)
                {
                    setPeriod(highTime + lowTime);
                    calc_period = channel.Period;
                }
                double dutyCycle = 100 * highTime / calc_period;
                setDutyCycle(dutyCycle);
            }
            else
            {
                if (highTime > 0.5 * calc_period)
                {
                    setPeriod(2 * highTime);
                    calc_period = channel.Period;
                }
                channel.Offset = highTime;
                // Read back so the box shows the offset the channel holds, not the typed value.
                highTime = channel.Offset;
                numericUpDown_highTime.ValueChanged -= numericUpDown_highTime_ValueChanged;
                setValueUnitsPair_Time(highTime, numericUpDown_highTime, comboBox_highTimeUnits);
                numericUpDown_highTime.ValueChanged += numericUpDown_highTime_ValueChanged;
                updatePlots(calc_period, highTime, radioButton_offset.Checked);
            }

        }
        /// <summary>
        /// The duty cycle is derived from the remaining high part of the period. With a 1 ms period
        /// and 0.25 ms typed as low time, the result is 100 × 0.75 / 1 = 75 %. A low time above the
        /// period first raises the period to high plus low.
        /// </summary>
        void updateLowTime()
        {
            // As in updatePeriod, the typed value is read before the units.
            decimal value = numericUpDown_lowTime.Value;
            double highTime_multiplier = unitsToMult_Time(comboBox_highTimeUnits.SelectedItem.ToString());
            double highTime = highTime_multiplier * (double)numericUpDown_highTime.Value;
            double lowTime_multiplier = unitsToMult_Time(comboBox_lowTimeUnits.SelectedItem.ToString());
            double lowTime = lowTime_multiplier * (double)value;
            double calc_period = channel.Period;

            if (lowTime > calc_period)
            {
                setPeriod(highTime + lowTime);
                calc_period = channel.Period;
            }
            double dutyCycle = 100 * (calc_period - lowTime) / calc_period;
            setDutyCycle(dutyCycle);
        }
        /// <summary>
        /// Takes a percentage, while the channel holds a 0 to 1 fraction. The high and low times
        /// shown are derived from the fraction and period read back from the channel.
        /// </summary>
        void setDutyCycle(double dutyCycle)
        {
            channel.DutyCycle = dutyCycle / 100;
            double calc_dutyCycle = channel.DutyCycle;
            double calc_period = channel.Period;
            double calc_highTime = calc_period * calc_dutyCycle;
            double calc_lowTime = calc_period * (1 - calc_dutyCycle);
            // Detached for the same reason as in setPeriod; the period and frequency boxes are not
            // written here.
            numericUpDown_dutyCycle.ValueChanged -= numericUpDown_dutyCycle_ValueChanged;
            numericUpDown_highTime.ValueChanged -= numericUpDown_highTime_ValueChanged;
            numericUpDown_lowTime.ValueChanged -= numericUpDown_lowTime_ValueChanged;

            numericUpDown_dutyCycle.Value = (decimal)(calc_dutyCycle * 100);
            setValueUnitsPair_Time(calc_highTime, numericUpDown_highTime, comboBox_highTimeUnits);
            setValueUnitsPair_Time(calc_lowTime, numericUpDown_lowTime, comboBox_lowTimeUnits);

            numericUpDown_dutyCycle.ValueChanged += numericUpDown_dutyCycle_ValueChanged;
            numericUpDown_highTime.ValueChanged += numericUpDown_highTime_ValueChanged;
            numericUpDown_lowTime.ValueChanged += numericUpDown_lowTime_ValueChanged;

            updatePlots(calc_period, calc_highTime, radioButton_offset.Checked);
        }
        /// <summary>
        /// Acts only when the box has focus, so values set by code do not trigger an update. The
        /// bold label then marks frequency as the field the user set, which the units box handler
        /// uses.
        /// </summary>
        private void numericUpDown_frequency_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_frequency.Focused)
            {
                label_frequency.Font = new System.Drawing.Font(label_frequency.Font, FontStyle.Bold);
                label_period.Font = new System.Drawing.Font(label_period.Font, FontStyle.Regular);

                // Runs on every value change while focused, so the channel follows the box as the
                // user types or steps.
                updateFrequency();
            }
        }
        private void numericUpDown_period_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_period.Focused)
            {
                label_frequency.Font = new System.Drawing.Font(label_frequency.Font, FontStyle.Regular);
                label_period.Font = new System.Drawing.Font(label_period.Font, FontStyle.Bold);


                updatePeriod();
            }
        }

        /// <summary>
        /// Validating runs on focus loss, so the channel receives the final value even if no
        /// focused ValueChanged applied it.
        /// </summary>
        private void numericUpDown_frequency_Validating(object sender, CancelEventArgs e)
        {
            updateFrequency();
        }

        private void numericUpDown_period_Validating(object sender, CancelEventArgs e)
        {
            updatePeriod();
        }

        /// <summary>
        /// If frequency is the field the user set, the same number is taken in the new unit, which
        /// changes the period. Otherwise the number is converted to keep the same frequency: 2 kHz
        /// shown as Hz becomes 2000.
        /// </summary>
        private void comboBox_frequencyUnits_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (label_frequency.Font.Bold)
            {
                updateFrequency();
            }
            else
            {
                // The old quantity is computed with the old factor before that factor is replaced.
                double prev_val = (double)numericUpDown_frequency.Value * previous_freq_multiplier;
                previous_freq_multiplier = unitsToMult_Freq(comboBox_frequencyUnits.SelectedItem.ToString());
                numericUpDown_frequency.Value = (decimal)(prev_val / previous_freq_multiplier);
            }
        }
        /// <summary>
        /// Same rule as the frequency unit handler: a bold period label reapplies the number in the
        /// new unit, and otherwise the number is rescaled so the period is unchanged, as 2 ms shown
        /// as μs becomes 2000.
        /// </summary>
        private void comboBox_periodUnits_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (label_period.Font.Bold)
            {
                updatePeriod();
            }
            else
            {
                double prev_val = (double)numericUpDown_period.Value * previous_period_multiplier;
                previous_period_multiplier = unitsToMult_Time(comboBox_periodUnits.SelectedItem.ToString());
                numericUpDown_period.Value = (decimal)(prev_val / previous_period_multiplier);
            }
        }
        /// <summary>
        /// Maps a frequency unit name to hertz per unit, and any other string to 1.0.
        /// </summary>
        double unitsToMult_Freq(string units)
        {
            double mult = 1.0;
            switch (units)
            {
                case ("Hz"):
                    mult = 1.0;
                    break;
                case ("kHz"):
                    mult = 1000.0;
                    break;
                case ("MHz"):
                    mult = 1000000.0;
                    break;
            }
            return mult;
        }
        /// <summary>
        /// Maps a time unit name to seconds per unit, and any other string to 1.0.
        /// </summary>
        double unitsToMult_Time(string units)
        {
            double mult = 1.0;
            switch (units)
            {
                case ("s"):
                    mult = 1.0;
                    break;
                case ("ms"):
                    mult = 1e-3;
                    break;
                case ("μs"):
                    mult = 1e-6;
                    break;
                case ("ns"):
                    mult = 1e-9;
                    break;
                case ("ps"):
                    mult = 1e-12;
                    break;
                case ("fs"):
                    mult = 1e-15;
                    break;
            }
            return mult;
        }

        /// <summary>
        /// Picks the largest unit in which the value is at least 1, except that values under 1 μs
        /// are shown in ns, and rounds to 3 decimals. Example: 0.0025 s passes the 1e-3 test,
        /// becomes round(2500) / 1000 = 2.5, and is shown as ms. The assignment can throw if the
        /// scaled value falls outside the box's Minimum to Maximum range.
        /// </summary>
        void setValueUnitsPair_Time(double seconds, NumericUpDown valueNUD, ComboBox unitsCB)
        {
            // An infinite value, such as the frequency for a zero period, shows the box minimum in
            // seconds.
            if (double.IsInfinity(seconds))
            {
                valueNUD.Value = valueNUD.Minimum;
                unitsCB.SelectedItem = "s";
            }
            else if (seconds >= 1)
            {
                valueNUD.Value = (decimal)(Math.Round(seconds * 1e+3) / 1e+3);
                unitsCB.SelectedItem = "s";
            }
            else if (seconds >= 1e-3)
            {
                valueNUD.Value = (decimal)(Math.Round(seconds * 1e+3 * 1e+3) / 1e+3);
                unitsCB.SelectedItem = "ms";
            }
            else if (seconds >= 1e-6)
            {
                valueNUD.Value = (decimal)(Math.Round((seconds * 1e+6 * 1e+3)) / 1e3);
                unitsCB.SelectedItem = "μs";
            }
            else
            {
                valueNUD.Value = (decimal)(Math.Round((seconds * 1e+9 * 1e+3)) / 1e3);
                unitsCB.SelectedItem = "ns";
            }
        }
        /// <summary>
        /// Picks a unit so the shown number stays below 1000 and rounds to 3 decimals. For example,
        /// 2500 Hz is shown as 2.5 kHz and 400 Hz as 400 Hz.
        /// </summary>
        void setValueUnitsPair_Freq(double calc_freq, NumericUpDown valueNUD, ComboBox unitsCB)
        {
            if (double.IsInfinity(calc_freq))
            {
                valueNUD.Value = valueNUD.Minimum;
                unitsCB.SelectedItem = "Hz";
            }
            else if (calc_freq < 1e3)
            {
                valueNUD.Value = (decimal)(Math.Round(calc_freq * 1e+3) / 1e+3);
                unitsCB.SelectedItem = "Hz";
            }
            else if (calc_freq < 1e6)
            {
                valueNUD.Value = (decimal)(Math.Round((calc_freq / 1e3) * 1e+3) / 1e+3);
                unitsCB.SelectedItem = "kHz";
            }
            else if (calc_freq < 1e9)
            {
                valueNUD.Value = (decimal)(Math.Round((calc_freq / 1e+6) * 1e+3) / 1e+3);
                unitsCB.SelectedItem = "MHz";
            }
            else if (calc_freq < 1e12)
            {
                valueNUD.Value = (decimal)(Math.Round((calc_freq / 1e+9) * 1e+3) / 1e+3);
                unitsCB.SelectedItem = "GHz";
            }
            else
            {
                valueNUD.Value = (decimal)(Math.Round((calc_freq / 1e+12) * 1e3) / 1e+3);
                unitsCB.SelectedItem = "THz";
            }
        }
        /// <summary>
        /// Only changes made by code, while the box is unfocused, update the stored factor here. A
        /// user's pick is handled in SelectionChangeCommitted, which needs the old factor first.
        /// </summary>
        private void comboBox_frequencyUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!comboBox_frequencyUnits.Focused)
            {
                previous_freq_multiplier = unitsToMult_Freq(comboBox_frequencyUnits.SelectedItem.ToString());
            }
        }
        private void comboBox_periodUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!comboBox_periodUnits.Focused)
            {
                previous_period_multiplier = unitsToMult_Time(comboBox_periodUnits.SelectedItem.ToString());
            }
        }
        /// <summary>
        /// Same focus and bold-label rule as the frequency handler. This box shows a percentage,
        /// which goes directly to setDutyCycle.
        /// </summary>
        private void numericUpDown_dutyCycle_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_dutyCycle.Focused)
            {
                label_dutycycle.Font = new System.Drawing.Font(label_dutycycle.Font, FontStyle.Bold);
                label_hightime.Font = new System.Drawing.Font(label_hightime.Font, FontStyle.Regular);
                label_lowtime.Font = new System.Drawing.Font(label_lowtime.Font, FontStyle.Regular);
                // In offset mode this box is disabled, so a focused change occurs only in
                // duty-cycle mode.
                setDutyCycle((double)numericUpDown_dutyCycle.Value);
            }
        }

        /// <summary>
        /// Bolds High Time to mark it as the field the user set, then applies it through
        /// updateHighTime, which covers both modes.
        /// </summary>
        private void numericUpDown_highTime_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_highTime.Focused)
            {
                label_dutycycle.Font = new System.Drawing.Font(label_dutycycle.Font, FontStyle.Regular);
                label_hightime.Font = new System.Drawing.Font(label_hightime.Font, FontStyle.Bold);
                label_lowtime.Font = new System.Drawing.Font(label_lowtime.Font, FontStyle.Regular);

                updateHighTime();
            }
        }

        private void numericUpDown_lowTime_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_lowTime.Focused)
            {
                label_dutycycle.Font = new System.Drawing.Font(label_dutycycle.Font, FontStyle.Regular);
                label_hightime.Font = new System.Drawing.Font(label_hightime.Font, FontStyle.Regular);
                label_lowtime.Font = new System.Drawing.Font(label_lowtime.Font, FontStyle.Bold);

                updateLowTime();
            }
        }

        /// <summary>
        /// Each Validating handler reapplies its box when focus leaves, as for period and
        /// frequency.
        /// </summary>
        private void numericUpDown_dutyCycle_Validating(object sender, CancelEventArgs e)
        {
            setDutyCycle((double)numericUpDown_dutyCycle.Value);
        }

        private void numericUpDown_highTime_Validating(object sender, CancelEventArgs e)
        {
            updateHighTime();
        }

        private void numericUpDown_lowTime_Validating(object sender, CancelEventArgs e)
        {
            updateLowTime();
        }

        private void comboBox_highTimeUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!comboBox_highTimeUnits.Focused)
            {

                previous_highTime_multiplier = unitsToMult_Time(comboBox_highTimeUnits.SelectedItem.ToString());
            }
        }
        /// <summary>
        /// Unlike the period handler, the new factor is stored before branching. The old quantity
        /// therefore has to be saved first when the number is only to be rescaled.
        /// </summary>
        private void comboBox_highTimeUnits_SelectionChangeCommitted(object sender, EventArgs e)
        {
            double prev_val = 0.0;
            if (!label_hightime.Font.Bold)
            {
                prev_val = (double)numericUpDown_highTime.Value * previous_highTime_multiplier;
            }

            previous_highTime_multiplier = unitsToMult_Time(comboBox_highTimeUnits.SelectedItem.ToString());
            if (label_hightime.Font.Bold)
            {
                updateHighTime();
            }
            else
            {
                // Setting Value here from code does not call updateHighTime, because ValueChanged
                // acts only while the value box has focus.
                numericUpDown_highTime.Value = (decimal)(prev_val / previous_highTime_multiplier);
            }
        }
        private void comboBox_lowTimeUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!comboBox_lowTimeUnits.Focused)
            {
                previous_lowTime_multiplier = unitsToMult_Time(comboBox_lowTimeUnits.SelectedItem.ToString());
            }
        }
        /// <summary>
        /// Mirrors the high-time unit handler for the low-time box.
        /// </summary>
        private void comboBox_lowTimeUnits_SelectionChangeCommitted(object sender, EventArgs e)
        {
            double prev_val = 0.0;
            if (!label_lowtime.Font.Bold)
            {
                prev_val = (double)numericUpDown_lowTime.Value * previous_lowTime_multiplier;
            }

            previous_lowTime_multiplier = unitsToMult_Time(comboBox_lowTimeUnits.SelectedItem.ToString());
            if (label_lowtime.Font.Bold)
            {
                updateLowTime();
            }
            else
            {
                numericUpDown_lowTime.Value = (decimal)(prev_val / previous_lowTime_multiplier);
            }
        }

        /// <summary>
        /// Draws one period starting at x = 0, plus dotted copies one period before and after. The
        /// x-axis spans from -period / 1.5 to 1.75 × period; for 1 ms that is about -0.667 ms to
        /// 1.75 ms.
        /// </summary>
        void updatePlots(double rawPeriod, double rawHighTime, bool offsetMode)
        {
            xAxis1.Range = new NationalInstruments.UI.Range(-rawPeriod / 1.5, rawPeriod * 1.75);
            double[] waveform;
            double xStep = sampleTime;

            // Caps the plot at 1001 samples. With a 1e-6 s sample time, a 1 ms period needs
            // ceil(1000) = 1000 steps and keeps the step, while 2 ms would need 2000 and switches
            // to 1001 samples 2 μs apart.
            if (Math.Ceiling(rawPeriod / sampleTime) > 1000)
            {
                waveform = new double[1001];
                xStep = rawPeriod / 1000;
            }
            else
            {
                waveform = new double[(int)Math.Ceiling(rawPeriod / sampleTime) + 1];
            }

            int i = 0;
            // In offset mode the offset is drawn low and the pulse starts there, lasting DutyCycle
            // × period. In duty-cycle mode the pulse starts at zero and lasts rawHighTime.
            if (offsetMode)
            {
                double x;
                for (x = 0; x < rawHighTime; x += xStep)
                {
                    waveform[i++] = LogicLowVoltage;
                }

                double DutyCycle = channel.DutyCycle;
                for (; x < rawPeriod; x += xStep)
                {
                    if (x <= rawHighTime + DutyCycle * rawPeriod)
                    {
                        waveform[i++] = LogicHighVoltage;
                    }
                    else
                    {
                        waveform[i++] = LogicLowVoltage;
                    }
                }

                // The first sample is forced low in both modes, so each cycle starts with a rising
                // edge.
                waveform[0] = logicLow;
            }
            else
            {
                for (double x = 0; x < rawPeriod; x += xStep)
                {
                    if (x <= rawHighTime)
                    {
                        waveform[i++] = LogicHighVoltage;
                    }
                    else
                    {
                        waveform[i++] = LogicLowVoltage;
                    }
                }
                waveform[0] = logicLow;
            }

            waveformPlot_main.PlotY(waveform, 0, xStep);
            // The copies start one period before and after zero, since (Length - 1) × xStep equals
            // the period whenever it is a whole number of steps.
            waveformPlot_pre.PlotY(waveform, -(waveform.Length - 1) * xStep, xStep);
            waveformPlot_post.PlotY(waveform, (waveform.Length - 1) * xStep, xStep);


            ((ScaleCustomDivision)xAxis1.CustomDivisions[1]).Value = rawPeriod;
            xyRangeAnnotationHigh.XRange = new NationalInstruments.UI.Range(0, rawHighTime);
            // The low annotation keeps its old range when the high time fills the whole period,
            // which avoids an empty or inverted range.
            if (rawHighTime < rawPeriod) xyRangeAnnotationLow.XRange = new NationalInstruments.UI.Range(rawHighTime, rawPeriod);
        }

        /// <summary>
        /// Syncs the menu check with the annotations' current visibility before the menu is shown.
        /// </summary>
        private void contextMenuStrip_plot_Opening(object sender, CancelEventArgs e)
        {
            showAnnotationsToolStripMenuItem.Checked = (xyRangeAnnotationHigh.Visible && xyRangeAnnotationLow.Visible);
        }

        private void showAnnotationsToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void showAnnotationsToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The handler flips Checked itself, then shows or hides both annotations together.
        /// </summary>
        private void showAnnotationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAnnotationsToolStripMenuItem.Checked = !showAnnotationsToolStripMenuItem.Checked;
            xyRangeAnnotationHigh.Visible = showAnnotationsToolStripMenuItem.Checked;
            xyRangeAnnotationLow.Visible = showAnnotationsToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Stores the numbers and unit texts as displayed, so reading them back goes through the
        /// same unit conversions. In offset mode the high-time box is written under the offset
        /// keys, and the duty-cycle and low-time boxes are not saved.
        /// </summary>
        internal void saveSettingsJSON(ISettingsFile json)
        {
            json.WriteValue("period", numericUpDown_period.Value);
            json.WriteValue("periodUnits", comboBox_periodUnits.Text);

            json.WriteValue("frequency", numericUpDown_frequency.Value);
            json.WriteValue("frequencyUnits", comboBox_frequencyUnits.Text);

            bool offsetMode = radioButton_offset.Checked;
            json.WriteValue("offsetMode", offsetMode);
            if (!offsetMode)
            {
                json.WriteValue("dutyCycle", numericUpDown_dutyCycle.Value);

                json.WriteValue("highTime", numericUpDown_highTime.Value);
                json.WriteValue("highTimeUnits", comboBox_highTimeUnits.Text);

                json.WriteValue("lowTime", numericUpDown_lowTime.Value);
                json.WriteValue("lowTimeUnits", comboBox_lowTimeUnits.Text);
            }
            else
            {
                json.WriteValue("offset", numericUpDown_highTime.Value);
                json.WriteValue("offsetUnits", comboBox_highTimeUnits.Text);
            }
        }

        /// <summary>
        /// Order matters: the period is applied through updatePeriod before the duty-cycle or
        /// offset boxes are filled, and updateHighTime at the end pushes them to the channel.
        /// updatePeriod reads only the period box, so the loaded frequency is replaced by the one
        /// derived from the period.
        /// </summary>
        internal void readSettingsJSON(ISettingsFile json)
        {
            numericUpDown_period.Value = json.ReadDecimal("period");
            json.ReadTextControl("periodUnits", comboBox_periodUnits);

            numericUpDown_frequency.Value = json.ReadDecimal("frequency");
            json.ReadTextControl("frequencyUnits", comboBox_frequencyUnits);

            updatePeriod();
            try
            {
                // Setting the radio buttons fires their CheckedChanged handlers, which switch the
                // visible controls and reset the channel before the stored values are loaded.
                bool offsetMode = json.ReadBool("offsetMode");

                radioButton_dutycycle.Checked = !offsetMode;
                radioButton_offset.Checked = offsetMode;
                if (!offsetMode)
                {
                    numericUpDown_dutyCycle.Value = json.ReadDecimal("dutyCycle");

                    numericUpDown_highTime.Value = json.ReadDecimal("highTime");
                    json.ReadTextControl("highTimeUnits", comboBox_highTimeUnits);

                    numericUpDown_lowTime.Value = json.ReadDecimal("lowTime");
                    json.ReadTextControl("lowTimeUnits", comboBox_lowTimeUnits);
                }
                else
                {
                    numericUpDown_highTime.Value = json.ReadDecimal("offset");
                    json.ReadTextControl("offsetUnits", comboBox_highTimeUnits);
                }
            }
            catch (KeyNotFoundException) // this is to provide backwards compatibility
            {
                // In this fallback the radio buttons keep their current state and the duty-cycle
                // keys are read directly; a missing key here ends the read with the exception.
                numericUpDown_dutyCycle.Value = json.ReadDecimal("dutyCycle");

                numericUpDown_highTime.Value = json.ReadDecimal("highTime");
                json.ReadTextControl("highTimeUnits", comboBox_highTimeUnits);

                numericUpDown_lowTime.Value = json.ReadDecimal("lowTime");
                json.ReadTextControl("lowTimeUnits", comboBox_lowTimeUnits);
            }


            // Applies the loaded high time, and through it the duty cycle or offset, in whichever
            // mode is now selected.
            updateHighTime();
        }

        /// <summary>
        /// On a switch back to duty-cycle mode, the box is refilled from the channel's fraction and
        /// the low-time controls are shown again.
        /// </summary>
        private void radioButton_dutycycle_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_dutycycle.Checked)
            {
                numericUpDown_dutyCycle.Enabled = true;
                numericUpDown_dutyCycle.Value = (decimal)(channel.DutyCycle * 100);
                setDutyCycle(channel.DutyCycle * 100);

                label_lowtime.Visible = true;
                numericUpDown_lowTime.Visible = true;
                comboBox_lowTimeUnits.Visible = true;
                label_hightime.Text = "High Time:";
                label_OR1.Visible = true;
                label_OR2.Visible = true;
            }
        }

        /// <summary>
        /// Offset mode reuses the high-time box as the offset field and hides the low-time
        /// controls. The duty-cycle box is shown as 50 but disabled; it is set while unfocused, so
        /// the channel is not changed here.
        /// </summary>
        private void radioButton_offset_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_offset.Checked)
            {
                numericUpDown_dutyCycle.Enabled = false;
                numericUpDown_dutyCycle.Value = 50.0m;

                label_lowtime.Visible = false;
                numericUpDown_lowTime.Visible = false;
                comboBox_lowTimeUnits.Visible = false;
                label_hightime.Text = "Offset:";
                label_OR1.Visible = false;
                label_OR2.Visible = false;

                channel.Offset = 0; // so that the current duty cycle isn't used as the offset
                numericUpDown_highTime.Value = (decimal)channel.Offset;

                // Applies the zero offset through the offset branch, which also redraws the plot.
                updateHighTime();
            }
        }
    }
}
