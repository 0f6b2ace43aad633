/*
 * Drives Main's private handlers by reflection while the form is linked to a loopback Unit, then
 * checks what the controls show and the "ADDR=VALUE" frames the Unit recorded. Connected builds a
 * new Unit and form for each test, links them, and clears the frames sent during the link, so each
 * test sees only what its own steps send. Expect then compares those frames in order, so an extra,
 * absent or reordered frame fails the test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CSharpWin;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    public class ControlTests
    {
        /// <summary>
        /// The colour the tests find on a label whose channel is live: a mute click turns the label
        /// away from it, and an unmute click or a mouse-up brings it back.
        /// </summary>
        static readonly Color Red = Color.FromArgb(110, 50, 50);

        /// <summary>
        /// Runs the form connected to a test unit, with the frames of the connect cleared.
        /// </summary>
        static void Connected(Action<Main, Unit> job)
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                // Without this Clear, whatever the connect itself sent would lead every list that
                // Expect compares.
                unit.Clear();
                job(form, unit);
            }
        }

        static void Expect(Unit unit, params string[] frames)
        {
            // Frames arrive on the Unit's socket thread, so this pumps the message loop for up to
            // two seconds until enough are in. If extra frames push the count past the goal, the
            // exact comparison below still fails.
            Assert.True(F.Until(() => unit.Frames.Length >= frames.Length));
            Assert.Equal(frames, unit.Frames);
        }

        [Fact]
        public void LevelSliderShowsSendsAndMouseUpUnmutes()
        {
            Connected((form, unit) =>
            {
                F.Call(form, "label8_Click", null, null);
                TrackBarEx level = F.Get<TrackBarEx>(form, "tb01");
                // Setting Value alone sends nothing; the tbs call sends 40 as "01=28" (0x28 is 40)
                // and shows it in decimal as "40".
                level.Value = 40;
                F.Call(form, "tbs", level, EventArgs.Empty);
                Assert.Equal("40", F.Get<Label>(form, "lb01").Text);
                F.Call(form, "tb_MouseUp", level, null);
                Assert.Equal(Red, F.Get<Label>(form, "label8").ForeColor);
                Assert.Equal(0, F.Get<int>(form, "micmute"));
                // In order: the mute from label8 sends 00, the slide sends 28, and the mouse-up
                // that unmutes sends the level 28 again.
                Expect(unit, "01=00", "01=28", "01=28");
            });
        }

        [Fact]
        public void MuteLabelsSilenceThenRestoreTheSlider()
        {
            Connected((form, unit) =>
            {
                F.Call(form, "label1_Click", null, null);
                Assert.NotEqual(Red, F.Get<Label>(form, "label1").ForeColor);
                F.Call(form, "label1_Click", null, null);
                Assert.Equal(Red, F.Get<Label>(form, "label1").ForeColor);
                F.Call(form, "label23_MouseDown", null, null);
                F.Call(form, "label23_MouseDown", null, null);
                // label1 mutes register 03 with 00, and its second click restores the default 10;
                // label23 does the same on 6D, restoring 56.
                Expect(unit, "03=00", "03=10", "6D=00", "6D=56");
            });
        }

        [Fact]
        public void LinkLabelsCopyALevelAcross()
        {
            Connected((form, unit) =>
            {
                // Assigning Value directly runs no handler, so only the two link clicks send
                // anything.
                F.Get<TrackBarEx>(form, "tb03").Value = 40;
                F.Call(form, "label4_Click", null, EventArgs.Empty);
                F.Get<TrackBarEx>(form, "tb01").Value = 85;
                F.Call(form, "label6_Click", null, EventArgs.Empty);
                Assert.Equal(45, F.Get<TrackBarEx>(form, "tb10").Value);
                Assert.Equal("86", F.Get<Label>(form, "lb09").Text);
                // Each click sends the copied level in hex: tb10's 45 goes out as 2D, and lb09's
                // decimal 86 goes out as 56.
                Expect(unit, "10=2D", "09=56");
            });
        }

        [Fact]
        public void PhaseLabelsFlipAndSendTheMaskBetweenLevels()
        {
            Connected((form, unit) =>
            {
                Label phase = F.Get<Label>(form, "mainphasel");
                F.Call(form, "mainphasel_MouseDown", phase, null);
                Assert.Equal("-", phase.Text);
                // The flip drops 0E to 00, sends the phase mask on 5F, then brings 0E back to 56.
                Expect(unit, "0E=00", "5F=10", "0E=56");
                unit.Clear();
                F.Call(form, "micphase_MouseDown", null, null);
                string[] frames = unit.Frames;
                int mask = Array.IndexOf(frames, "5F=18");
                // The mask, now 18, must follow at least one channel-01 frame. How many frames
                // come before and after it is not fixed, so they are checked by prefix rather than
                // with Expect.
                Assert.True(mask > 0);
                Assert.All(frames.Take(mask).Concat(frames.Skip(mask + 1)), f => Assert.StartsWith("01=", f));
                Assert.Equal("01=10", frames.Last());
                unit.Clear();
                F.Call(form, "label151_Click", null, null);
                F.Call(form, "label51_Click", null, null);
                F.Call(form, "label51_Click", null, null);
                // label151 sends 26=00 once; label51 toggles register 13 between 01 and 00.
                Expect(unit, "26=00", "13=01", "13=00");
            });
        }

        [Fact]
        public void OptionRadiosSendTheirCodes()
        {
            Connected((form, unit) =>
            {
                // Setting Checked runs the radio's change handler, so each of these lines can send
                // a frame.
                F.Find<RadioButton>(form, "radioButton3").Checked = true;
                F.Get<CheckBox>(form, "rbmicopt").Checked = true;
                Assert.False(F.Find<RadioButton>(form, "radioButton3").Enabled);
                Assert.True(F.Find<RadioButton>(form, "radioButton1").Checked);
                F.Find<RadioButton>(form, "rinon").Checked = true;
                F.Find<RadioButton>(form, "radioButton6").Checked = true;
                F.Find<RadioButton>(form, "radioButton11").Checked = true;
                F.Find<RadioButton>(form, "radioButton12").Checked = true;
                F.Find<RadioButton>(form, "radioButton16").Checked = true;
                // Nothing waits on a frame count here; the wait ends when the last radio's E3=00
                // arrives, and then the whole list is compared.
                Assert.True(F.Until(() => unit.Frames.LastOrDefault() == "E3=00"));
                // The option moves INPUT from OFF to MODE-0; the button left sends nothing.
                Assert.Equal(new[] { "11=02", "11=00", "11=10", "6F=01", "12=01", "0D=01", "25=01", "E3=00" }, unit.Frames);
            });
        }

        [Fact]
        public void SensitivityButtonSendsE2()
        {
            Connected((form, unit) =>
            {
                // OnClick is protected on Button, so it is invoked by reflection; each button
                // sends E2 with its own value.
                F.Call(F.Find<Button>(form, "button9"), "OnClick", EventArgs.Empty);
                F.Call(F.Find<Button>(form, "button24"), "OnClick", EventArgs.Empty);
                Expect(unit, "E2=18", "E2=07");
            });
        }

        [Fact]
        public void DelaySliderMovesItsSpeakerAndResetClearsAll()
        {
            Connected((form, unit) =>
            {
                Control speaker = F.Get<Panel>(form, "musicLP");
                Point at = speaker.Location;
                TrackBarEx delay = F.Get<TrackBarEx>(form, "tb33");
                delay.Value = 10;
                // The Scroll handler moves the speaker panel and sends 33=0A and A3=00; ms33 is
                // compared on its first four characters only.
                F.Call(form, "trackBar33_Scroll", delay, null);
                Assert.NotEqual(at, speaker.Location);
                Assert.Equal("2.70", F.Get<Label>(form, "ms33").Text.Substring(0, 4));
                Expect(unit, "33=0A", "A3=00");
                unit.Clear();
                F.Call(form, "boxreset_Click", null, null);
                Assert.Equal(0, delay.Value);
                Assert.Equal(at, speaker.Location);
                // Reset returns the slider to 0 and the speaker to its starting place, and the
                // wait is for exactly 14 frames, among them 33=00.
                Assert.True(F.Until(() => unit.Frames.Length == 14));
                Assert.Contains("33=00", unit.Frames);
            });
        }

        [Fact]
        public void DraggingASpeakerMovesItsSlider()
        {
            Connected((form, unit) =>
            {
                form.Show();
                Panel box = F.Get<Panel>(form, "pbox");
                Cursor.Position = box.PointToScreen(new Point(300, 300));
                F.Call(form, "aroundRP_MouseDown", null, null);
                Cursor.Position = box.PointToScreen(new Point(360, 360));
                // The event args carry location 0,0, so the drag from 300,300 to 360,360 can reach
                // tb35 only through the cursor position set above.
                F.Call(form, "aroundRP_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                int value = F.Get<TrackBarEx>(form, "tb35").Value;
                Assert.True(value > 0);
                // The expected frame is built from the slider's own value in X2 form, so any
                // distance the drag yields is accepted.
                Expect(unit, "35=" + value.ToString("X2"), "A5=00");
            });
        }

        [Fact]
        public void CopyP11SendsAndRunsTheProgressBar()
        {
            Connected((form, unit) =>
            {
                F.Call(form, "bcopyp11_Click", null, EventArgs.Empty);
                // The bar stands at 100 by the time the click handler returns.
                Assert.Equal(100, F.Get<ProgressBar>(form, "progressBar1").Value);
                Expect(unit, "6C=01");
            });
        }

        [Fact]
        public void HelpWithoutItsFileSaysSo()
        {
            using (Main form = new Main())
            {
                // Answer is armed before the click, so its timer can press the default button of
                // the message box the handler opens.
                var seen = F.Answer(null);
                F.Call(form, "bhelp_Click", null, EventArgs.Empty);
                // Single requires exactly one modal window, and its title and texts must include
                // "DSP HELP".
                Assert.Contains("DSP HELP", seen.Single());
            }
        }
    }
}
