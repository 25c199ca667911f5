using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;
using ActiproSoftware.UIStudio.Dock;
using IOBoard_Feature_ArbitraryWaveform;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Xceed.SmartUI.Controls.MenuBar;
using Microsoft.Win32;
using NationalInstruments.Analysis.SignalGeneration;
using Xceed.SmartUI.Style;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI;
using System.Data.OleDb;
using PlugIn;
using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.Monitoring;

namespace IOBoard_Feature_ArbitraryWaveform
{
	public partial class ArbitraryWaveform : UserControl, FeatureControl
	{
		#region Class variables

		Image draw_labelled_plot(XYGraph plot1, XYGraph plot2, Color backColor, Rectangle rct, Graphics grph, Font font)
		{
			//Blank the Background color for the plots
			Color clr1=plot1.PlotAreaColor;
			Color clr2 = plot2.PlotAreaColor;
			plot1.PlotAreaColor = backColor;
			plot2.PlotAreaColor = backColor;

			//Make a image representation of each plot
			MemoryStream myMemoryStreamPlot1 = new MemoryStream();
			MemoryStream myMemoryStreamPlot2 = new MemoryStream();
			plot1.ToStream(myMemoryStreamPlot1, ImageType.Bmp);
			plot2.ToStream(myMemoryStreamPlot2, ImageType.Bmp);

			//Reset Plot Background color
			plot1.PlotAreaColor = clr1;
			plot2.PlotAreaColor = clr2;

			//Combine Plots into one picture
			Image Bitmap_Plot1 = Image.FromStream(myMemoryStreamPlot1);
			Image Bitmap_Plot2 = Image.FromStream(myMemoryStreamPlot2);

			//Rescale image based on user selected size
			double rescaleRatio = (double)rct.Width / Bitmap_Plot1.Width;
			int rescaleWidth = (int)(Bitmap_Plot1.Width * rescaleRatio);
			int rescaleHeight1 = (int)(Bitmap_Plot1.Height * rescaleRatio);
			int rescaleHeight2 = (int)(Bitmap_Plot2.Height * rescaleRatio);


			//Add space for dual channel labels
			int dualChannelLabelHeight = 100;


			//Create a new bitmap that will contain both plots
			Bitmap bmpTemp = new Bitmap(Bitmap_Plot1.Width, Bitmap_Plot1.Height + Bitmap_Plot2.Height + dualChannelLabelHeight);
			if(grph == null)
				grph= Graphics.FromImage(bmpTemp);

			//Draw plot1 and plot2 on the bmpTemp image. This will scale the image as it fills the new image.
			grph.DrawImage(Bitmap_Plot1, rct.Left, rct.Top, rescaleWidth, rescaleHeight1);
			grph.DrawImage(Bitmap_Plot2, rct.Left, rct.Top+rescaleHeight1, rescaleWidth, rescaleHeight2);

			//Fill in a rectangle for the labels for each chanel
			grph.FillRectangle(Brushes.White, rct.Left, rct.Top + rescaleHeight1 + rescaleHeight2, rescaleWidth, dualChannelLabelHeight);



			//Draw the data inputs for each signals
			int xPos = rct.Left;

			for (int i = 0; i < USBDevice.AnalogOut.Channels.Length; i++)
			{

				//Determine the color of our signals
				Brush br = new SolidBrush(plots[i].LineColor);
				
				//Start our Data plotting in different rows for each channel
				int yPos = 10 + rct.Top + rescaleHeight1 + rescaleHeight2;


				//Add a channel label
				grph.DrawString("Channel " + (i + 1), font, br, xPos, yPos);
				yPos += 12;
				
				//Get the string data for each signal
				ArrayList sigLabels = builderChannels[i].Labels;

				foreach (string data in sigLabels)
				{
					//Draw the data into an image.
					grph.DrawString(data, font, br, xPos, yPos);
					yPos += 12;
				}

				//separate the signal data for the different channels using this number
				xPos += 300;
			}

			return bmpTemp;
		}
		
		
		
		#region DataSaving
		/// <summary>
		/// Save the current data in the plot to a file.
		/// </summary>
		void tool_saveData_Click(object sender, SmartItemClickEventArgs e)
		{
			double[] yData1;
			double[] yData2;


			//Check the buttons to see if data reconstruction is not enabled.
			if (builderChannels[0].GreyedOut)
				yData1 = drawn_samples(0);
			else
				yData1 = generate_samples(0, builderChannels[0].SampleRate, 1);


			if (builderChannels.Length < 2)
				yData2 = new double[0];
			else if (builderChannels[1].GreyedOut)
				yData2 = drawn_samples(1);
			else
				yData2 = generate_samples(1, builderChannels[1].SampleRate, 1);

			if (yData1.Length == 0 && yData2.Length == 0)
			{
				MessageBox.Show("No data has been generated", "Save Data",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			//Get the amount of samples from both plots
			int allPlotLen = Math.Max(yData1.Length, yData2.Length);

			//Allow user to select options to decimate or save as different file types
			frmFileSaveOptions frm = new frmFileSaveOptions(allPlotLen);
			frm.ShowDialog(this);

			//Check the user pressed save, otherwise, ignore
			if (frm.Result == DialogResult.OK)
			{
				this.Cursor = Cursors.WaitCursor;

				//Create file and save data
				if (File.Exists(frm.FileName))
				{
					File.Delete(frm.FileName);
				}

				using (FileStream fs = File.Create(frm.FileName))
				{

					#region Save as text file
					//Write Header for 2-Channel Data
					double deltaTime1 = 1 / builderChannels[0].SampleRate;
					double deltaTime2;

					//If both channels are the same, just use 1 time signal. Otherwise, use 2 time signals to align both channels with their indivudual channels
					if (builderChannels.Length < 2 || channelControls[0].SelectedSampleRate == channelControls[1].SelectedSampleRate)
					{
						deltaTime2=deltaTime1;
					}
					else
					{
						deltaTime2=1/builderChannels[1].SampleRate;
					}

					//Get the total data log length.
					int yPoints1 = yData1.Length;
					int yPoints2 = yData2.Length;

					//Create the data header
					byte[] buffer = System.Text.Encoding.ASCII.GetBytes("Time:,Ch1:");

					fs.Write(buffer, 0, buffer.Length);

					if(yPoints1==yPoints2 && deltaTime1==deltaTime2)
					{
						buffer = System.Text.Encoding.ASCII.GetBytes(",Ch2:");
					}
					else
					{
						buffer = System.Text.Encoding.ASCII.GetBytes(",Time 2:,Ch2:");
					}

					fs.Write(buffer, 0, buffer.Length);
					fs.Write(System.Text.Encoding.ASCII.GetBytes("\n"), 0, 1);


					//Save all our data into a single file
					int decimateRate=1;
					if(frm.Decimate)
						decimateRate = frm.DecimateRate;

					if (yPoints1 == yPoints2 && deltaTime1 == deltaTime2)
					{
						//Write the data as variables (Time, Ch1 Value, Ch2 Value)
						for (int i = 0; i < yData1.Length; i+=decimateRate)
						{
							buffer = System.Text.Encoding.ASCII.GetBytes((deltaTime1 * i).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + yData1[i].ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture));
							fs.Write(buffer, 0, buffer.Length);

							buffer = System.Text.Encoding.ASCII.GetBytes("," + yData2[i].ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture));
							fs.Write(buffer, 0, buffer.Length);

							fs.Write(System.Text.Encoding.ASCII.GetBytes("\n"), 0, 1);
						}
					}
					else
					{
						int yMinPoint=Math.Min(yPoints1,yPoints2);
						int yMaxPoint=Math.Max(yPoints1,yPoints2);

						//Write the data as variables (Time, Ch1 Value, Time 2, Ch2 Value)
						int i;
						for (i = 0; i < yMinPoint; i+=decimateRate)
						{
							buffer = System.Text.Encoding.ASCII.GetBytes((deltaTime1 * i).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + yData1[i].ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture));
							fs.Write(buffer, 0, buffer.Length);

							buffer = System.Text.Encoding.ASCII.GetBytes("," + (deltaTime2 * i).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +yData2[i].ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture));
							fs.Write(buffer, 0, buffer.Length);

							fs.Write(System.Text.Encoding.ASCII.GetBytes("\n"), 0, 1);
						}

							//Data exists on Ch1
						if (yPoints1 > yPoints2)
						{
							//Add Ch1 data
							for (; i < yMaxPoint; i += decimateRate)
							{
								buffer = System.Text.Encoding.ASCII.GetBytes((deltaTime1 * i).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + yData1[i].ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture));
								fs.Write(buffer, 0, buffer.Length);

								buffer = System.Text.Encoding.ASCII.GetBytes(",,");
								fs.Write(buffer, 0, buffer.Length);

								fs.Write(System.Text.Encoding.ASCII.GetBytes("\n"), 0, 1);
							}
						}

						//Data exists on Ch2
						else
						{
							//Add Ch2 data
							for (; i < yMaxPoint; i += decimateRate)
							{
								buffer = System.Text.Encoding.ASCII.GetBytes(",");
								fs.Write(buffer, 0, buffer.Length);

								buffer = System.Text.Encoding.ASCII.GetBytes("," + (deltaTime2 * i).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + yData2[i].ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture));
								fs.Write(buffer, 0, buffer.Length);

								fs.Write(System.Text.Encoding.ASCII.GetBytes("\n"), 0, 1);
							}
						}
					}
					#endregion
				}

				this.Cursor = Cursors.Default;
			}
		}
		#endregion
		#endregion

		//---UI CODE---


		#region Event Handlers
		void numericUpDown_freq_ValueChanged(object sender, EventArgs e)
		{
			updateFreqRange();
		}

		void comboBox_freq_SelectedIndexChanged(object sender, EventArgs e)
		{
			updateFreqRange();
		}

		void updateFreqRange()
		{
			double minFreq = (double)numericUpDown_freqMin.Value * System.Math.Pow(1000, comboBox_freqMinUnits.SelectedIndex);
			double maxFreq = (double)numericUpDown_freqMax.Value * System.Math.Pow(1000, comboBox_freqMaxUnits.SelectedIndex);


			//Check that our min frequency is less than our max frequency. otherwise, mark the maximum value in red
			if (minFreq >= maxFreq || maxFreq>(1/(USBDevice.AnalogStream.DataRatePeriod)/2))
			{
				numericUpDown_freqMax.BackColor = Color.Red;
			}
			else
			{

				numericUpDown_freqMax.BackColor = Color.White;
				//Set new frequency range
				if (maxFreq >= 100000)
				{
					waveformPlot_fft1.XAxis.Caption = "kHz";
					waveformPlot_fft1.XAxis.Range = new Range(minFreq / 1000, maxFreq / 1000);
				}
				else
				{
					waveformPlot_fft1.XAxis.Caption = "Hz";
					waveformPlot_fft1.XAxis.Range = new Range(minFreq, maxFreq);
				}

				//Update all channel plots
				for (int plotIndex = 0; plotIndex < plots.Length; plotIndex++)
				{
					replot_fft(plotIndex);
				}
			}
		}

		public void UpdateSamplingRates()
		{
			//Update the sampling rates based upon the rates available on each output channel
			if (USBDevice.AnalogOut != null)
			{
				for (int i = 0; i < channelControls.Length; i++)
				{
					channelControls[i].SampleRateItems.Clear();

					string[] availableRates = USBDevice.AnalogOut.Channels[i].AvailableSampleRates;
					foreach (string samplingRate in availableRates)
					{
						channelControls[i].SampleRateItems.Add(samplingRate);
					}

					channelControls[i].SelectedSampleRate = (string)channelControls[i].SampleRateItems[0];
					sendData(i);
				}
			}
		}
		public void RefreshOutputs()
		{
			for (int i = 0; i < USBDevice.AnalogOut.Channels.Length; i++)
				sendData(i);

			USBDevice.AnalogOut.StartAllChannelsSynchronously();
		}



		internal delegate void delegate_ClearData();
		internal delegate void delegate_PlotY(double[] yData, double start, double increment);
		internal delegate void delegate_PlotYAppend(double yData);
		internal delegate void delegate_replot_continuation(int index);

		/// <summary>
		/// Make the associated window visible by bringing it to the front, otherwise make it hidden.
		/// </summary>
		void menuTool_windowItem_Click(object sender, SmartItemClickEventArgs e)
		{
			CheckMenuItem item = (CheckMenuItem)sender;
			ToolWindow window = (ToolWindow)item.Tag;


			if (item.Checked)
			{
				window.State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Visible;
			}
			else
			{
				window.State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Hidden;
			}
		}

		/// <summary>
		/// Check the open state of the window drop-down menu, then update the checklist context accordingly.
		/// </summary>
		void menuTool_windows_OpeningDropDown(object sender, EventArgs e)
		{
			foreach (CheckMenuItem item in menuTool_windows.Items)
			{
				ToolWindow window = (ToolWindow)item.Tag;

				if (window.Visible)
				{
					item.Checked = true;
				}
				else
				{
					item.Checked = false;
				}
			}
		}
		#endregion


	}
}
