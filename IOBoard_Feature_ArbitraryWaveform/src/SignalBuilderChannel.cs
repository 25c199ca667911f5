/*
 * A user control that keeps one output channel's list of generated signals, lets the user check,
 * delete or clear them, and previews a signal in a popup graph when the pointer hovers over it.
 * AddSignal wraps each signal with a duration and adds it as a checked list item. Each check
 * change, delete, clear or sample-rate change recomputes the longest one-cycle sample count and
 * raises SignalsChanged with the channel index, so the owner can rebuild the output from Signals
 * and Labels. GreyedOut overlays a faded snapshot of the control, and a click on that overlay
 * raises GreyedOutClicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Analysis.SignalGeneration;
using NationalInstruments.Analysis;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.CheckedListBox;

namespace IOBoard_Feature_ArbitraryWaveform
{
    public partial class SignalBuilderChannel : UserControl
    {
        /// <summary>
        /// Raised with this channel's index after the signal set or sample rate changes, so one
        /// handler can serve several channels.
        /// </summary>
        public event delegate_SignalsChanged SignalsChanged;
        public delegate void delegate_SignalsChanged(int index);
        /// <summary>
        /// Raised with this channel's index when the user clicks the greyed-out overlay.
        /// </summary>
        public event delegate_GreyedOutClicked GreyedOutClicked;
        public delegate void delegate_GreyedOutClicked(int index);

        /// <summary>
        /// Channel number passed to both events; it is 0 unless set through the constructor or
        /// Index.
        /// </summary>
        private int index = 0;
        
        /// <summary>
        /// Writing this field directly skips the longest-record recompute and the SignalsChanged
        /// event that the SampleRate setter performs.
        /// </summary>
        internal double sampleRate = 0;

        /// <summary>
        /// Cached result of updateLongestRecord, read through NumberOfSamples; it is 0 when no item
        /// is checked.
        /// </summary>
        private int longest_record = 0;
        /// <summary>
        /// Item under the last right-click, removed later by the context menu's Delete Signal
        /// entry.
        /// </summary>
        private CheckedListBoxItem lastRightClickedItem = null;

        public SignalBuilderChannel()
        {
            InitializeComponent();
            index = 0;
            // The preview form gets the list box itself, and hover handlers reuse this one
            // instance instead of creating a form per hover.
            fps = new Form_previewSignal(smartCheckedListBox1);
        }

        public SignalBuilderChannel(int Index)
        {
            InitializeComponent();
            index = Index;
            fps = new Form_previewSignal(smartCheckedListBox1);
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        /// <summary>
        /// Builds a display text and a SignalWithProperties wrapper for each supported signal type,
        /// then adds them as a checked list item. Amplitudes are shown doubled as peak-to-peak, so
        /// an amplitude of 1.5 appears as "3V pk-pk". Periodic signals get a duration of
        /// 1/Frequency, for example 0.02 s at 50 Hz. Noise signals use MinDuration, DC uses
        /// MinimumRecordLength, and file-based signals use the time from the first to the last
        /// sample.
        /// </summary>
        public void AddSignal(ISignal Signal)
        {
            string displayText = "";
            SignalWithProperties swp = null;

            if (Signal is SineSignal_WithOffset)  // Is signal seen as sine signal (with offset)?
            {
                displayText = "Sine: ";
                displayText = displayText + ((SineSignal_WithOffset)Signal).Frequency.ToString() + " Hz, ";
                displayText = displayText + (((SineSignal_WithOffset)Signal).Amplitude * 2).ToString() + "V pk-pk, ";
                displayText = displayText + ((SineSignal_WithOffset)Signal).Offset.ToString() + "V offset, ";
                displayText = displayText + ((SineSignal_WithOffset)Signal).Phase.ToString() + "° phase";

                swp = new SignalWithProperties(this, 1 / ((SineSignal_WithOffset)Signal).Frequency, Signal);
            }
            else if (Signal is SquareSignal_WithOffset)  // Is signal seen as square signal (with offset)?
            {
                displayText = "Square: ";
                displayText = displayText + ((SquareSignal_WithOffset)Signal).Frequency.ToString() + " Hz, ";
                displayText = displayText + (((SquareSignal_WithOffset)Signal).Amplitude * 2).ToString() + "V pk-pk, ";
                displayText = displayText + ((SquareSignal_WithOffset)Signal).Offset.ToString() + "V offset, ";
                displayText = displayText + ((SquareSignal_WithOffset)Signal).DutyCycle.ToString() + "% duty, ";
                displayText = displayText + ((SquareSignal_WithOffset)Signal).Phase.ToString() + "° phase";

                swp = new SignalWithProperties(this, 1 / ((SquareSignal_WithOffset)Signal).Frequency, Signal);
            }
            else if (Signal is TriangleSignal_WithOffset)  // Is signal seen as triangle signal (with offset)?
            {
                displayText = "Triangle: ";
                displayText = displayText + ((TriangleSignal_WithOffset)Signal).Frequency.ToString() + " Hz, ";
                displayText = displayText + (((TriangleSignal_WithOffset)Signal).Amplitude * 2).ToString() + "V pk-pk, ";
                displayText = displayText + ((TriangleSignal_WithOffset)Signal).Offset.ToString() + "V offset, ";
                displayText = displayText + ((TriangleSignal_WithOffset)Signal).Phase.ToString() + "° phase";

                swp = new SignalWithProperties(this, 1 / ((TriangleSignal_WithOffset)Signal).Frequency, Signal);
            }
            else if (Signal is SawtoothSignal_WithOffset)  // Is signal seen as sawtooth signal (with offset)?
            {
                displayText = "Sawtooth: ";
                displayText = displayText + ((SawtoothSignal_WithOffset)Signal).Frequency.ToString() + " Hz, ";
                displayText = displayText + (((SawtoothSignal_WithOffset)Signal).Amplitude * 2).ToString() + "V pk-pk, ";
                displayText = displayText + ((SawtoothSignal_WithOffset)Signal).Offset.ToString() + "V offset, ";
                displayText = displayText + ((SawtoothSignal_WithOffset)Signal).Phase.ToString() + "° phase";

                swp = new SignalWithProperties(this, 1 / ((SawtoothSignal_WithOffset)Signal).Frequency, Signal);
            }
            else if (Signal is GaussianNoiseSignal_WithStdDevAndDuration)  // Is signal seen as gaussian noise signal?
            {
                GaussianNoiseSignal_WithStdDevAndDuration g = (GaussianNoiseSignal_WithStdDevAndDuration)Signal;
                displayText = "Gaussian Noise: ";
                displayText = displayText + g.StandardDeviation.ToString() + " std dev";
                displayText = displayText + " (Seed = " + g.Seed + ")";

                swp = new SignalWithProperties(this, g.MinDuration, Signal);
            }
            else if (Signal is UniformNoiseSignal_WithAmplitudeAndDuration)  // Is signal seen as uniform noise signal?
            {
                UniformNoiseSignal_WithAmplitudeAndDuration u = (UniformNoiseSignal_WithAmplitudeAndDuration)Signal;
                displayText = "Uniform Noise: ";
                displayText = displayText + u.Amplitude.ToString() + "V pk-pk";
                displayText = displayText + " (Seed = " + u.Seed + ")";

                swp = new SignalWithProperties(this, u.MinDuration, Signal);
            }
            else if (Signal is WhiteNoiseSignal_WithAmplitudeAndDuration)  // Is signal seen as white noise signal?
            {
                WhiteNoiseSignal_WithAmplitudeAndDuration w = (WhiteNoiseSignal_WithAmplitudeAndDuration)Signal;
                displayText = "White Noise: ";
                displayText = displayText + w.Amplitude.ToString() + "V pk-pk";
                displayText = displayText + " (Seed = " + w.Seed + ")";

                swp = new SignalWithProperties(this, w.MinDuration, Signal);
            }
            else if (Signal is PinkNoiseSignal_WithAmplitudeAndDuration)  // Is signal seen as pink noise signal?
            {
                PinkNoiseSignal_WithAmplitudeAndDuration p = (PinkNoiseSignal_WithAmplitudeAndDuration)Signal;
                displayText = "Pink Noise: ";
                displayText = displayText + p.Amplitude.ToString() + "V pk-pk";
                displayText = displayText + " (Seed = " + p.Seed + ")";

                swp = new SignalWithProperties(this, p.MinDuration, Signal);
            }
            else if (Signal is DCSignal)  // Is signal seen as DC?
            {
                displayText = "DC: ";
                displayText = displayText + ((DCSignal)Signal).Level.ToString() + " V";

                swp = new SignalWithProperties(this, ((DCSignal)Signal).MinimumRecordLength, Signal);
            }
            else if (Signal is AudioSignal)
            {
                AudioSignal a = (AudioSignal)Signal;
                displayText = "Audio: ";
                displayText = displayText + System.IO.Path.GetFileName(a.OriginalFileName) + ", ";
                displayText = displayText + a.ChannelName + ", ";
                displayText = displayText + a.SampleRate.ToString() + " Hz sample rate, ";
                displayText = displayText + a.Amplitude.ToString() + "V amplitude";

                // (SamplesCount - 1) / SampleRate is the span between the first and last sample;
                // 1001 samples at 1000 Hz give 1 second.
                swp = new SignalWithProperties(this, (a.SamplesCount - 1) / a.SampleRate, Signal);
            }
            else if (Signal is CSVSignal)
            {
                CSVSignal c = (CSVSignal)Signal;
                displayText = "CSV: ";
                displayText = displayText + System.IO.Path.GetFileName(c.OriginalFileName) + ", ";
                displayText = displayText + c.ChannelName + ", ";
                displayText = displayText + c.SampleRate.ToString() + " Hz sample rate";

                swp = new SignalWithProperties(this, (c.SamplesCount - 1) / c.SampleRate, Signal);
            }
            else
            {
                // An unsupported type returns before anything is added, so the text built here is
                // never shown and no event fires.
                displayText = "Unknown signal type: " + Signal.GetType().ToString();
                return;
            }

            // The wrapper is kept in Tag; Signals, SerializedSignals, the hover preview and the
            // length calculations all read it back from there.
            CheckedListBoxItem clbi = new CheckedListBoxItem();
            clbi.Tag = swp;
            clbi.Text = displayText;
            clbi.CheckedChanged += new EventHandler(clbi_CheckedChanged);
            clbi.MouseUp += new MouseEventHandler(clbi_MouseUp);
            clbi.MouseHover += new EventHandler(clbi_MouseHover);
            this.smartCheckedListBox1.Items.Add(clbi);
            // Checking comes after the handlers are attached and the item is in the list, so
            // clbi_CheckedChanged can run, recompute the longest record with the new item
            // included, and notify the owner.
            clbi.Checked = true;
        }

        /// <summary>
        /// Chooses a plotting rate that keeps a preview near 2000 points. With SampleRate 100000
        /// and NumberOfSamples 10000, the rate becomes 100000 * 2000 / 10000 = 20000, so the same
        /// time span is drawn with about a fifth as many points.
        /// </summary>
        internal double calc_rate_for_plots()
        {
            int numSamplesDesired = 2000;
            double display_rate;

            // if signal set to be playing, base the signal graph refresh rate based on how many pts are in 1 period
            if (NumberOfSamples > numSamplesDesired)
                display_rate = SampleRate * numSamplesDesired / NumberOfSamples;

            // otherwise just assume the user wants to see an output with freq = sample rate (~ 1 period)
            else
                display_rate = SampleRate; // otherwise always default to waveforms that represent ~ 1 period
            return display_rate;
        }

        void clbi_MouseHover(object sender, EventArgs e)
        {
            // The item is found from the position stored by smartCheckedListBox1_MouseMove, not
            // from the event arguments.
            CheckedListBoxItem clbi = (CheckedListBoxItem)smartCheckedListBox1.GetItemAtPoint(lastMousePoisition);
            SignalWithProperties swp = (SignalWithProperties)clbi.Tag;

            // might be possible that the signal's phase state is morphed from generating other signals that started simultaneously
            swp.Reset();

            double[] y;
            double display_rate = calc_rate_for_plots();

            // only do this if it's a valid signal that will generate points that can be plotted!
            if (NumberOfSamples == 0)
            {
                // With no checked record length to match, the hovered signal's own one-cycle
                // length is plotted; a length of 0 or less leaves the graph unchanged and the
                // preview is not shown.
                int l = swp.OneCycleLengthAtRate(display_rate);
                if (l > 0)
                {
                    y = swp.Generate(display_rate, l);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Every previewed signal is generated to the length of the longest checked signal
                // at the display rate, so previews share one time span.
                y = swp.Generate(display_rate, NumberOfSamplesAtRate(display_rate)); // show what the user wants to see ... if it's way too little, then it'll be plotted as such!
            }

            // The x axis starts at 0 with a step of 1/display_rate, so the axis reads in seconds.
            fps.waveformGraph1.PlotY(y, 0, 1 / display_rate);
            if (!fps.Visible)
                fps.Show(this);
            
            // Places the preview at the pointer, but moves it up when its bottom would pass the
            // screen point mapped from this control's Top + Height.
            fps.Top = Math.Min(smartCheckedListBox1.PointToScreen(lastMousePoisition).Y, smartCheckedListBox1.PointToScreen(new Point(0, this.Top + this.Height)).Y - fps.Height);
            fps.Left = smartCheckedListBox1.PointToScreen(lastMousePoisition).X;

        }

        void clbi_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-click on an item records it and opens the menu; other buttons fall
            // through to normal list behaviour.
            if (e.Button == MouseButtons.Right && sender is CheckedListBoxItem)
            {
                lastRightClickedItem = (CheckedListBoxItem)sender;
                this.contextMenuStrip_checkedList.Show(this.smartCheckedListBox1, e.Location);
            }
        }

        void clbi_CheckedChanged(object sender, EventArgs e)
        {
            // The preview is hidden because its plot may no longer match the checked set or the
            // record length.
            fps.Hide();
            updateLongestRecord();
            if (SignalsChanged != null)
                SignalsChanged(index);
        }

        /// <summary>
        /// Empties the list and resets the cached length without raising SignalsChanged;
        /// button_clear_Click raises the event itself after calling this.
        /// </summary>
        public void ClearSignals()
        {
            this.smartCheckedListBox1.Items.Clear();
            longest_record = 0;
        }

        /// <summary>
        /// Returns a new collection on each call holding the wrappers of checked items only, in
        /// list order.
        /// </summary>
        public SignalCollection Signals
        {
            get
            {
                SignalCollection sc = new SignalCollection();
                foreach (CheckedListBoxItem clbi in smartCheckedListBox1.Items)
                {
                    if (clbi.Checked)
                        sc.Add((ISignal)(SignalWithProperties)clbi.Tag);
                }
                return sc;
            }
        }

        /// <summary>
        /// Display texts of checked items in the same order and with the same filter as Signals, so
        /// the same index refers to the same signal in both.
        /// </summary>
        public System.Collections.ArrayList Labels
        {
            get
            {
                System.Collections.ArrayList labels = new System.Collections.ArrayList();
                foreach (CheckedListBoxItem clbi in smartCheckedListBox1.Items)
                {
                    if (clbi.Checked)
                        labels.Add(clbi.Text);
                }
                return labels;
            }
        }

        /// <summary>
        /// Unlike Signals, this covers every item, checked or not. A wrapper that implements
        /// ISerializeable contributes its serialized form; any other contributes its display text.
        /// </summary>
        public System.Collections.ArrayList SerializedSignals
        {
            get
            {
                System.Collections.ArrayList serializedSignals = new System.Collections.ArrayList();
                ISignal sig;
                foreach (CheckedListBoxItem clbi in smartCheckedListBox1.Items)
                {
                    sig = (SignalWithProperties)clbi.Tag;
                    if (sig is ISerializeable)
                        serializedSignals.Add(((ISerializeable)sig).Serialize());
                    else
                        serializedSignals.Add(clbi.Text);
                }
                return serializedSignals;
            }
        }

        /// <summary>
        /// Changing the rate changes every one-cycle length, so the setter recomputes the longest
        /// record and notifies the owner.
        /// </summary>
        public double SampleRate
        {
            get
            {
                return sampleRate;
            }
            set
            {
                sampleRate = value;
                updateLongestRecord();
                if (SignalsChanged != null)
                    SignalsChanged(index);
            }
        }

        private void checkedListBox_signals_ItemCheck(object sender, ItemCheckEventArgs e)
        {

        }

        private void button_clear_Click(object sender, EventArgs e)
        {
            ClearSignals();
            if (SignalsChanged != null)
                SignalsChanged(index);
        }

        private void deleteSignalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            smartCheckedListBox1.Items.Remove(lastRightClickedItem);
            updateLongestRecord();
            if (SignalsChanged != null)
                SignalsChanged(index);
        }

        /// <summary>
        /// Longest one-cycle sample count among checked signals at SampleRate, as cached by
        /// updateLongestRecord.
        /// </summary>
        public int NumberOfSamples
        {
            get
            {
                return longest_record;
            }
        }

        /// <summary>
        /// Clears bold on every item, then bolds the checked item with the most one-cycle samples
        /// at sampleRate, marking which signal sets the record length. With lengths 20 and 100, the
        /// second item is bolded and longest_record becomes 100. The strict greater-than keeps the
        /// first item on a tie, and unchecked items are neither counted nor bolded.
        /// </summary>
        private void updateLongestRecord()
        {
            CheckedListBoxItem longest_item = null;
            longest_record = 0;
            foreach (CheckedListBoxItem clbi in smartCheckedListBox1.Items)
            {
                clbi.Font = new Font(clbi.Font, clbi.Font.Style & ~FontStyle.Bold);
                if (clbi.Checked)
                {
                    SignalWithProperties swp = (SignalWithProperties)clbi.Tag;
                    int samples_length = swp.OneCycleLengthAtRate(sampleRate);
                    if (samples_length > longest_record)
                    {
                        longest_record = samples_length;
                        longest_item = clbi;
                    }
                }
            }
            if (longest_item != null)
                longest_item.Font = new Font(longest_item.Font, longest_item.Font.Style | FontStyle.Bold);
        }

        /// <summary>
        /// Same maximum as updateLongestRecord but at a given rate, over checked signals only. It
        /// neither touches fonts nor changes the cached value; the parameter hides the sampleRate
        /// field inside this method.
        /// </summary>
        public int NumberOfSamplesAtRate(double sampleRate)
        {
            int longest_record_r = 0;
            foreach (SignalWithProperties swp in this.Signals)
            {
                int samples_length = swp.OneCycleLengthAtRate(sampleRate);
                if (samples_length > longest_record_r)
                {
                    longest_record_r = samples_length;
                }
            }
            return longest_record_r;
        }

        private void SignalBuilderChannel_Load(object sender, EventArgs e)
        {

        }

        private void SignalBuilderChannel_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Popup preview shared by all items; several handlers hide it whenever the pointer, focus
        /// or signal set moves away from what it shows.
        /// </summary>
        private Form_previewSignal fps;
        /// <summary>
        /// Pointer position in list coordinates from the last MouseMove; the hover handler uses it
        /// to find the hovered item and to place the preview.
        /// </summary>
        private Point lastMousePoisition = new Point();
        /// <summary>
        /// Item under the pointer at the last move, or null; a change hides the preview.
        /// </summary>
        private CheckedListBoxItem lastMouseOverItem = null;

        /// <summary>
        /// The overlay label's visibility is the greyed-out state. Setting true while it is already
        /// shown keeps the existing snapshot, setting true while hidden takes a new one, and
        /// setting false only hides the label.
        /// </summary>
        public bool GreyedOut
        {
            get
            {
                return label_greyout.Visible;
            }
            set
            {
                if (value && !label_greyout.Visible)
                {
                    recaptureGreyOut();
                }
                else if (!value)
                {
                    label_greyout.Visible = false;
                }
            }
        }

        /// <summary>
        /// Renders the control into a bitmap and redraws it through a colour matrix that leaves
        /// red, green and blue unchanged and alters only alpha. The result becomes the label's
        /// background, and the label is sized to cover the whole control. The selection is cleared
        /// first so no highlight is captured. The label is the first control added, so it stays
        /// above the list and the button.
        /// </summary>
        private void recaptureGreyOut()
        {
            Bitmap bm = new Bitmap(this.Width, this.Height);
            smartCheckedListBox1.SelectedItem = null;
            this.DrawToBitmap(bm, new Rectangle(0, 0, this.Width, this.Height));

            System.Drawing.Imaging.ImageAttributes imgAttr = new System.Drawing.Imaging.ImageAttributes();
            float[][] colorAdjust = {
                                        new float[]{1, 0, 0, 0, 0},
                                        new float[]{0, 1, 0, 0, 0},
                                        new float[]{0, 0, 1, 0, 0},
                                        new float[]{0, 0, 0, 180, 0},
                                        new float[]{0, 0, 0, 0, 1}};
            System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(colorAdjust);
            imgAttr.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            Image greyedImage = new Bitmap(bm.Width, bm.Height);
            Graphics greyedGraphics = Graphics.FromImage(greyedImage);
            greyedGraphics.DrawImage(bm, new Rectangle(0, 0, greyedImage.Width, greyedImage.Height), 0, 0, bm.Width, bm.Height, GraphicsUnit.Pixel, imgAttr);
            label_greyout.BackgroundImage = greyedImage;
            greyedGraphics.Dispose();
            label_greyout.Left = 0;
            label_greyout.Top = 0;
            label_greyout.Width = this.Width;
            label_greyout.Height = this.Height;
            label_greyout.Visible = true;
        }

        /// <summary>
        /// Text drawn centred over the snapshot, since the designer sets the label to MiddleCenter
        /// alignment.
        /// </summary>
        public string GreyedOutText
        {
            get
            {
                return this.label_greyout.Text;
            }
            set
            {
                this.label_greyout.Text = value;
            }
        }

        private void label_greyout_Click(object sender, EventArgs e)
        {
            if (GreyedOutClicked != null)
                GreyedOutClicked(index);
        }

        private void label_greyout_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// A move onto a different item, or off all items, hides the preview so the next hover
        /// shows a fresh plot. A move within the same item shifts the preview using the position
        /// stored by the previous move, because the stored position is only updated at the end of
        /// this handler.
        /// </summary>
        private void smartCheckedListBox1_MouseMove(object sender, MouseEventArgs e)
        {
            CheckedListBoxItem clbi = (CheckedListBoxItem)smartCheckedListBox1.GetItemAtPoint(e.Location);
            if (clbi != lastMouseOverItem)
            {
                lastMouseOverItem = clbi;
                fps.Hide();
            }
            else if (e.Location != lastMousePoisition)
            {
                fps.Top = Math.Min(smartCheckedListBox1.PointToScreen(lastMousePoisition).Y, smartCheckedListBox1.PointToScreen(new Point(0, this.Top + this.Height)).Y - fps.Height);
                fps.Left = smartCheckedListBox1.PointToScreen(lastMousePoisition).X;
            }
            lastMousePoisition = e.Location;


        }

        private void smartCheckedListBox1_Leave(object sender, EventArgs e)
        {
            fps.Hide();
        }

        private void SignalBuilderChannel_Leave(object sender, EventArgs e)
        {
            fps.Hide();
        }

        private void smartCheckedListBox1_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When greyed out, the overlay is redrawn at the new size. The label is hidden first so
        /// the old overlay is not captured in the snapshot. Zero width or height is skipped because
        /// a Bitmap cannot be created with a zero dimension.
        /// </summary>
        private void SignalBuilderChannel_Resize(object sender, EventArgs e)
        {
            if (GreyedOut && this.Width > 0 && this.Height > 0)
            {
                this.label_greyout.Visible = false;
                recaptureGreyOut();
            }
        }
    }
}
