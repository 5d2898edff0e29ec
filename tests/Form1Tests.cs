/*
 * Drives Form1 through its buttons and checks its labels and enabled states after each step, with
 * each test getting a freshly shown form that Dispose tears down. Dialogs the form opens are
 * answered by a timer that fires inside their modal loop, so a click returns only after its dialog
 * has closed. Timing is observed by pumping messages in Wait rather than by sleeping, so the
 * form's timers and events keep running. The tests expect tone.mp3 next to the test assembly and
 * write exports to uniquely named temp files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
namespace xlTap.Tests {
    public class Form1Tests : IDisposable {
        readonly Form1 form = new Form1();
        readonly string tone = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tone.mp3");

        public Form1Tests() {
            form.Show();
        }

        public void Dispose() {
            form.Dispose();
        }

        /// <summary>
        /// Looks only at the form's direct children by Name, so a nested control comes back null
        /// and the cast in Click then throws.
        /// </summary>
        Control Find(string name) {
            return form.Controls[name];
        }

        void Click(string name) {
            ((Button)Find(name)).PerformClick();
        }

        // Mono's file dialogs are forms of their own: a timer started before the click fires inside
        // the dialog's loop, puts the path into the focused file-name box and presses Open or Save,
        // or presses Cancel when there is no path.
        void ClickAnswering(string name, string path) {
            // The timer must start before the click, because the click blocks until the dialog
            // closes; ticks that find no other open form just wait for the next one.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form);
                if (dialog == null) {
                    return;
                }
                timer.Stop();
                if (path == null) {
                    dialog.CancelButton.PerformClick();
                } else {
                    dialog.ActiveControl.Text = path;
                    dialog.AcceptButton.PerformClick();
                }
            };
            timer.Start();
            Click(name);
            // By here the dialog has closed, and disposing the timer also stops any further ticks.
            timer.Dispose();
        }

        /// <summary>
        /// Pumps the message queue for the given time so the form's timers and pending events run;
        /// Thread.Sleep alone would freeze them.
        /// </summary>
        void Wait(int milliseconds) {
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds) {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        void PlayTone() {
            ClickAnswering("btnAudio", tone);
            Click("btnPlay");
            // A short pump lets playback start before the test checks its state.
            Wait(50);
        }

        // Returns the clock's text, which the tap records as its mark.
        string Tap() {
            Click("btnTap");
            return Find("lblTime").Text;
        }

        [Fact]
        public void StartsAndChoosesAnAudioFile() {
            Assert.Equal("XLTap", form.Text);
            Assert.Equal("Select Audio File", Find("lblAudioPath").Text);
            Assert.True(Find("btnAudio").Enabled);
            Assert.False(Find("btnPlay").Enabled || Find("btnTap").Enabled || Find("btnExport").Enabled);
            ClickAnswering("btnAudio", tone);
            Assert.Equal(tone, Find("lblAudioPath").Text);
            Assert.True(Find("btnPlay").Enabled);
        }

        [Fact]
        public void CancellingTheOpenDialogChoosesNothing() {
            ClickAnswering("btnAudio", null);
            Assert.Equal("Select Audio File", Find("lblAudioPath").Text);
            Assert.False(Find("btnPlay").Enabled);
        }

        [Fact]
        public void PlayRunsTheClockAndStopHaltsIt() {
            PlayTone();
            Assert.Equal("Stop", Find("btnPlay").Text);
            Assert.Equal("# Taps: 0", Find("lblNumTaps").Text);
            Assert.True(Find("btnTap").Enabled);
            Assert.False(Find("btnAudio").Enabled || Find("btnExport").Enabled);
            Assert.Same(Find("focusHolder"), form.ActiveControl);
            Wait(300);
            // After 300 ms of pumping, the clock must read at least 0.25, which leaves slack below
            // the time waited.
            Assert.InRange(double.Parse(Find("lblTime").Text), 0.25, 5);
            Assert.Equal("0:00", Find("lblHumanTime").Text);
            Click("btnPlay");
            string stoppedAt = Find("lblTime").Text;
            Wait(100);
            Assert.Equal("Play", Find("btnPlay").Text);
            Assert.Equal(stoppedAt, Find("lblTime").Text);
            Assert.False(Find("btnExport").Enabled);
            Click("btnPlay");
            Wait(50);
            // Playing again restarts the clock, so after 50 ms it must read less than where it
            // stopped.
            Assert.True(double.Parse(Find("lblTime").Text) < double.Parse(stoppedAt));
            Click("btnPlay");
        }

        [Fact]
        public void ClicksAndKeysRecordTaps() {
            PlayTone();
            // Each key reaches the focused control's KeyDown as X's key events would; SendKeys
            // finds no active window here.
            for (int i = 0; i < 2; i++) {
                // OnKeyDown is protected, so it is called through reflection; the two presses plus
                // the Tap below make the three taps counted.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form.ActiveControl, new object[] { new KeyEventArgs(Keys.A) });
            }
            Tap();
            Wait(50);
            Assert.Equal("# Taps: 3", Find("lblNumTaps").Text);
            Click("btnPlay");
            Assert.True(Find("btnExport").Enabled);
            Click("btnPlay");
            Wait(50);
            // Starting play again clears the recorded taps.
            Assert.Equal("# Taps: 0", Find("lblNumTaps").Text);
            Click("btnPlay");
        }

        /// <summary>
        /// The state the form returns to after a successful export.
        /// </summary>
        void AssertReadyForANewFile() {
            Assert.Equal("Select Audio File", Find("lblAudioPath").Text);
            Assert.Equal("0:00", Find("lblHumanTime").Text);
            Assert.Equal("# Taps: 0", Find("lblNumTaps").Text);
            Assert.False(Find("btnExport").Enabled);
            Assert.True(Find("btnAudio").Enabled);
        }

        [Fact]
        public void ExportWritesOneLinePerTapAndResets() {
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            PlayTone();
            string first = Tap();
            Wait(50);
            string second = Tap();
            Click("btnPlay");
            ClickAnswering("btnExport", saved);
            // Each line holds a tap's start, its mark and its label, separated by tabs: the first
            // tap starts at 0.00, and each later one starts at the previous tap's mark.
            Assert.Equal(new[] { "0.00\t" + first + "\tTap 0", first + "\t" + second + "\tTap 1" },
                File.ReadAllLines(saved));
            AssertReadyForANewFile();
            File.Delete(saved);
        }

        [Fact]
        public void CancellingExportKeepsTheTapsForAnotherExport() {
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            PlayTone();
            string mark = Tap();
            Click("btnPlay");
            ClickAnswering("btnExport", null);
            // A cancelled save leaves the chosen file and the taps in place.
            Assert.Equal(tone, Find("lblAudioPath").Text);
            Assert.True(Find("btnExport").Enabled);
            ClickAnswering("btnExport", saved);
            Assert.Equal(new[] { "0.00\t" + mark + "\tTap 0" }, File.ReadAllLines(saved));
            File.Delete(saved);
        }
    }
}
