/*
 * Records tap times against audio playback. Play opens the chosen file with NAudio, starts output,
 * and restarts a Stopwatch and a UI timer; each tap on the big button or key press in focusHolder
 * appends the currently displayed seconds to timingMarks. Export writes neighbouring marks as
 * tab-separated start, end and label lines, then resets the labels and the file choice.
 * buttonMaintenance derives which buttons are enabled from three pieces of shared state (whether a
 * file is chosen, whether the stopwatch runs and whether marks exist), and it is called after most
 * state changes.
 */
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace xlTap {
    public partial class Form1 : Form {
        /// <summary>
        /// Both objects are created on each Play press and disposed on Stop, so the Stop branch
        /// relies on a preceding Play.
        /// </summary>
        IWavePlayer waveOutDevice;
        AudioFileReader audioFileReader;
        Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// Each mark is the text last written to lblTime, so it has at most three decimals.
        /// </summary>
        LinkedList<String> timingMarks = new LinkedList<String>();

        public Form1() {
            InitializeComponent();
            // An empty FileName means no file is chosen, which btnPlay_Click and buttonMaintenance
            // both test.
            ofdAudio.FileName = "";
            buttonMaintenance();
        }

        private void btnAudio_Click(object sender, EventArgs e) {
            try {
                ofdAudio.Filter = "MP3 (.mp3)|*.mp3|All Files (*.*)|*.*";
                ofdAudio.FilterIndex = 1;
                ofdAudio.ShowDialog();
                // Only a nonempty name replaces the label text.
                if (ofdAudio.FileName.Length > 0) {
                    lblAudioPath.Text = ofdAudio.FileName;
                }
                buttonMaintenance();
            } catch (Exception ex) {
                Trace.WriteLine("Exception in btnAudio_Click: " + ex.Message);
                throw ex;
            }
        }

        private void btnPlay_Click(object sender, EventArgs e) {
            if (ofdAudio.FileName.Length == 0) {
                MessageBox.Show("You must select an audio file first!", "Warning");
                return;
            }
            // The button caption doubles as the play or stop state.
            if (btnPlay.Text.Equals("Play")) {
                waveOutDevice = new WaveOut();
                audioFileReader = new AudioFileReader(ofdAudio.FileName);
                waveOutDevice.Init(audioFileReader);
                waveOutDevice.Play();
                btnPlay.Text = "Stop";
                lblNumTaps.Text = "# Taps: 0";
                lblHumanTime.Text = "0:00";
                lblTime.Text = "0";
                // Starting playback discards the earlier marks.
                timingMarks.Clear();
                stopWatch.Reset();
                stopWatch.Start();
                timer.Start();
                focusHolder.Focus();
            } else {
                waveOutDevice.Stop();
                waveOutDevice.Dispose();
                audioFileReader.Dispose();
                btnPlay.Text = "Play";
                stopWatch.Stop();
                timer.Stop();
            }
            buttonMaintenance();
        }

        private void timer_Tick(object sender, EventArgs e) {
            // Rounded to milliseconds, so 65432.7 ms becomes 65.433.
            double elapsedSeconds = Math.Round(stopWatch.Elapsed.TotalMilliseconds / 1000.0,3);
            lblTime.Text = elapsedSeconds.ToString();
            lblNumTaps.Text = "# Taps: " + timingMarks.Count();
            // Truncated to whole seconds for the m:ss label, so 65.433 becomes 65 s and is shown
            // as 1:05.
            TimeSpan t = new TimeSpan(0, 0, (int)elapsedSeconds);
            lblHumanTime.Text = String.Format("{0}:{1:00}", (int)t.TotalMinutes, t.Seconds);
        }

        private void btnTap_Click(object sender, EventArgs e) {

            recordTap();
        }

        private void recordTap() {
            // Takes the value the timer last displayed, not the stopwatch itself, so a mark can
            // trail the tap by up to one tick.
            timingMarks.AddLast(lblTime.Text);
            buttonMaintenance();
        }

        private void btnExport_Click(object sender, EventArgs e) {
            sfdExport.Filter = "TXT (.txt)|*.txt|All Files (*.*)|*.*";
            sfdExport.FilterIndex = 1;
            // Interval 0 always starts at 0.00, put in front of a copy so timingMarks stays as it is.
            if (sfdExport.ShowDialog() == DialogResult.OK) {
                string[] fromStart = new[] { "0.00" }.Concat(timingMarks).ToArray<string>();
                using (StreamWriter sw = new StreamWriter(sfdExport.FileName)) {
                    // Each pair of neighbouring values becomes one interval, so marks 1.5 and 3.2
                    // give 0.00 to 1.5 as Tap 0 and 1.5 to 3.2 as Tap 1. With no marks, the loop
                    // writes nothing.
                    for (int i = 0; i < fromStart.Count() -1; i++) {
                        sw.WriteLine(String.Format("{0}\t{1}\t{2}", fromStart[i], fromStart[i + 1], "Tap " + i));
                    }
                }
            } else {
                // Cancelled: the marks, the file and Export stay, so the taps can still be saved.
                return;
            }
            ofdAudio.FileName = "";
            lblAudioPath.Text = "Select Audio File";
            lblHumanTime.Text = "0:00";
            lblNumTaps.Text = "# Taps: 0";
            lblTime.Text = "0";
            buttonMaintenance();
            // timingMarks still holds the marks, so buttonMaintenance would enable Export and
            // disable the file button. These two lines set both buttons after it runs.
            btnExport.Enabled = false;
            btnAudio.Enabled = true;
            sfdExport.FileName = "";
        }

        private void Form1_Load(object sender, EventArgs e) {
            buttonMaintenance();
        }

        private void buttonMaintenance() {
            // Export needs at least one mark and a stopped recording. The file can be changed only
            // when nothing is running and no marks are held.
            btnExport.Enabled = (timingMarks.Count == 0 || stopWatch.IsRunning) ? false : true;
            btnPlay.Enabled = (ofdAudio.FileName.Length == 0) ? false : true;
            btnTap.Enabled = (stopWatch.IsRunning) ? true : false;
            btnAudio.Enabled = (!stopWatch.IsRunning && timingMarks.Count() == 0) ? true : false;
        }

        private void focusHolder_KeyDown(object sender, KeyEventArgs e) {
            recordTap();
        }

        private void focusHolder_KeyDown_1(object sender, KeyEventArgs e) {
            // Key taps land in focusHolder. Clearing it stops typed keys from piling up in the
            // box, and the focus stays in it for the next key.
            recordTap();
            focusHolder.Clear();
            focusHolder.Focus();
        }
    }
}
