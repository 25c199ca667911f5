using System;
using System.Drawing;
using System.Windows.Forms;

namespace MobileStudioComponents
{
    /// <summary>
    /// A number box with a unit chooser beside it. Value is held in the base unit (the first unit,
    /// factor 1); the text is read back when the box is left or Enter is pressed, and text that is
    /// not a number puts the last value back. Min/Max bound the value.
    /// </summary>
    public class UnitValueTextBox : UserControl
    {
        private TextBox textBox_value;
        private ComboBox comboBox_units;
        private string[] unitNames;
        private double[] unitFactors;
        private double value = 0;
        private double min = double.MinValue;
        private double max = double.MaxValue;
        private bool showing = false;

        protected UnitValueTextBox(string[] unitNames, double[] unitFactors)
        {
            this.unitNames = unitNames;
            this.unitFactors = unitFactors;

            textBox_value = new TextBox();
            textBox_value.Dock = DockStyle.Fill;
            textBox_value.TextAlign = HorizontalAlignment.Right;
            textBox_value.Leave += new EventHandler(textBox_value_Leave);
            textBox_value.KeyDown += new KeyEventHandler(textBox_value_KeyDown);

            comboBox_units = new ComboBox();
            comboBox_units.Dock = DockStyle.Right;
            comboBox_units.Width = 60;
            comboBox_units.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_units.Items.AddRange(unitNames);
            comboBox_units.SelectedIndex = 0;
            comboBox_units.Enabled = unitNames.Length > 1;
            comboBox_units.SelectedIndexChanged += new EventHandler(comboBox_units_SelectedIndexChanged);

            this.Controls.Add(textBox_value);
            this.Controls.Add(comboBox_units);
            this.Size = new Size(241, 27);
            ShowValue();
        }

        /// <summary>
        /// The value in the base unit, kept within Min..Max.
        /// </summary>
        public double Value
        {
            get { return value; }
            set
            {
                this.value = Math.Max(min, Math.Min(max, value));
                ShowValue();
            }
        }

        public double Min
        {
            get { return min; }
            set { min = value; Value = this.value; }
        }

        public double Max
        {
            get { return max; }
            set { max = value; Value = this.value; }
        }

        /// <summary>
        /// Shows the value in the largest unit it reaches (1500 Hz as 1.5 kHz, 0.2 V as 200 mV).
        /// </summary>
        private void ShowValue()
        {
            int unit = 0;
            double best = 0;
            for (int u = 0; u < unitFactors.Length; u++)
            {
                if (Math.Abs(value) >= unitFactors[u] && unitFactors[u] > best)
                {
                    unit = u;
                    best = unitFactors[u];
                }
            }
            showing = true;
            comboBox_units.SelectedIndex = unit;
            showing = false;
            textBox_value.Text = (value / unitFactors[unit]).ToString("G6");
            textBox_value.BackColor = SystemColors.Window;
        }

        private void ReadText()
        {
            double entered;
            if (double.TryParse(textBox_value.Text, out entered))
                Value = entered * unitFactors[comboBox_units.SelectedIndex];
            else
                ShowValue();
        }

        private void textBox_value_Leave(object sender, EventArgs e)
        {
            ReadText();
        }

        private void textBox_value_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                ReadText();
        }

        private void comboBox_units_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A unit chosen by the user applies to the number shown.
            if (!showing)
                ReadText();
        }
    }

    /// <summary>
    /// Frequency entry in Hz, shown as Hz, kHz or MHz.
    /// </summary>
    public class FrequencyTextBox : UnitValueTextBox
    {
        public FrequencyTextBox()
            : base(new string[] { "Hz", "kHz", "MHz" }, new double[] { 1, 1e3, 1e6 })
        {
            Min = 0;
        }
    }
}

namespace IOBoard_Feature_ArbitraryWaveform
{
    /// <summary>
    /// Voltage entry in volts, shown as V or mV.
    /// </summary>
    public class VoltageTextBox : MobileStudioComponents.UnitValueTextBox
    {
        public VoltageTextBox()
            : base(new string[] { "V", "mV" }, new double[] { 1, 1e-3 })
        {
        }
    }

    /// <summary>
    /// Phase entry in degrees.
    /// </summary>
    public class PhaseTextBox : MobileStudioComponents.UnitValueTextBox
    {
        public PhaseTextBox()
            : base(new string[] { "°" }, new double[] { 1 })
        {
        }
    }
}
