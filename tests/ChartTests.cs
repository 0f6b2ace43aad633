/*
 * Drive the Main form's charts, sliders, view buttons and undo ring, reaching its members by name,
 * and check what they draw, show and send. Drawing is checked by comparing the raw pixels of the
 * chart buffer before and after a change, or by counting colours copied from the screen. Tests
 * that send frames pair the form with a Unit and clear its recorded frames just before the step
 * under test, so only that step's frames are asserted.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CSharpWin;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    public class ChartTests
    {
        /// <summary>
        /// The pixels of the chart drawn last (the form's bg buffer).
        /// </summary>
        static byte[] Picture(Main form)
        {
            // The buffer is rendered into a fresh bitmap and copied out as 32-bit ARGB bytes,
            // Stride times Height of them, so two pictures compare byte for byte.
            using (Bitmap b = new Bitmap(620, 420))
            {
                using (Graphics g = Graphics.FromImage(b)) F.Get<BufferedGraphics>(form, "bg").Render(g);
                BitmapData d = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                byte[] bytes = new byte[d.Stride * d.Height];
                Marshal.Copy(d.Scan0, bytes, 0, bytes.Length);
                b.UnlockBits(d);
                return bytes;
            }
        }

        [Fact]
        public void GainSliderRedrawsItsChartAndSends()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                F.Call(form, "toolStripButton9_Click", null, null);
                byte[] before = Picture(form);
                Control point = F.Get<Panel>(form, "chatp1").Controls["chatp1_141_1"];
                int y = point.Top;
                unit.Clear();
                F.Slide(form, "tb141", 130);
                // Slider 130 is in tenths of a dB, so the box shows 13.0 and the register is 75 -
                // 13 × 5 = 10, the 0x0A expected in the frames.
                Assert.Equal("13.0", F.Get<TextBox>(form, "ib141").Text);
                // More gain moves the band's point up, to a smaller Top.
                Assert.True(point.Top < y);
                Assert.False(before.SequenceEqual(Picture(form)));
                Assert.True(F.Until(() => unit.Frames.Contains("141=0A")));
            }
        }

        [Fact]
        public void CutSliderAndSlopeSendTheHzIndex()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                unit.Clear();
                F.Slide(form, "tb17C", 1000);
                Assert.Equal("1000", F.Get<TextBox>(form, "ib17C").Text);
                Assert.True(F.Get<Panel>(form, "chatp1").Controls["chatp1_17C_L"].Left > 300);
                F.Set(form, "currentPanel", F.Get<Panel>(form, "chatp2"));
                F.Call(form, "toolStripButton9_Click", null, null);
                byte[] before = Picture(form);
                // The assertions below expect this index change alone to set mmlcom and alter the
                // chart.
                F.Find<ComboBox>(form, "comboBoxA0").SelectedIndex = 0;
                Assert.Equal(0, F.Get<int>(form, "mmlcom"));
                Assert.False(before.SequenceEqual(Picture(form)));
                Assert.True(F.Until(() => unit.Frames.Length == 3));
                // Exactly these three frames, in this order, follow the slider and combo changes;
                // 1000 Hz goes out as index 0x88.
                Assert.Equal(new[] { "17C=88", "A0=00", "19C=00" }, unit.Frames);
            }
        }

        [Fact]
        public void ShelfToggleChangesTheCurveAndBack()
        {
            using (Main form = new Main())
            {
                F.Slide(form, "tb17F", 100);
                byte[] peak = Picture(form);
                F.Call(form, "label101_Click", null, null);
                Assert.Equal("L01", F.Get<Label>(form, "p17F").Text);
                Assert.False(peak.SequenceEqual(Picture(form)));
                F.Call(form, "label101_Click", null, null);
                Assert.Equal("P01", F.Get<Label>(form, "p17F").Text);
                // Toggling back gives the identical picture, so the curve is drawn the same way
                // from the same state each time.
                Assert.True(peak.SequenceEqual(Picture(form)));
            }
        }

        [Fact]
        public void ViewButtonsSwitchTheChartsAndControls()
        {
            using (Main form = new Main())
            {
                F.Call(form, "mic3eq", null, null);
                Assert.Same(F.Get<Panel>(form, "chatp8"), F.Get<Panel>(form, "currentPanel"));
                Assert.False(F.Get<TextBox>(form, "ib140").Enabled);
                F.Call(form, "micloud", null, null);
                Assert.Same(F.Get<Panel>(form, "chatp9"), F.Get<Panel>(form, "currentPanel"));
                // Pressing micloud again returns to chatp1 and re-enables the ib140 box that
                // mic3eq turned off.
                F.Call(form, "micloud", null, null);
                Assert.Same(F.Get<Panel>(form, "chatp1"), F.Get<Panel>(form, "currentPanel"));
                Assert.True(F.Get<TextBox>(form, "ib140").Enabled);
                Panel loud = F.Get<Panel>(form, "chatp10");
                // The form is shown and the tab selected because the final check reads real screen
                // pixels, not the buffer.
                form.Show();
                F.Find<TabControl>(form, "tabs").SelectedIndex = 1;
                F.Call(form, "musloud", null, null);
                Assert.Same(loud, F.Get<Panel>(form, "currentPanel"));
                Assert.False(F.Get<TrackBarEx>(form, "tb17F").Enabled);
                // The chart is on screen: its background and its curve are there.
                Assert.True(F.Until(() => OnScreen(loud, Color.FromArgb(36, 40, 46)) > 50000 && OnScreen(loud, Color.FromArgb(44, 199, 88)) > 500));
            }
        }

        /// <summary>
        /// How many of the screen's pixels where the panel stands have the colour.
        /// </summary>
        static int OnScreen(Panel p, Color color)
        {
            using (Bitmap b = new Bitmap(p.Width, p.Height))
            {
                // Copies the screen area under the panel, so anything covering the window there is
                // counted too; each pixel must match the colour exactly.
                using (Graphics g = Graphics.FromImage(b)) g.CopyFromScreen(p.PointToScreen(Point.Empty), Point.Empty, p.Size);
                int count = 0;
                for (int x = 0; x < b.Width; x++)
                    for (int y = 0; y < b.Height; y++)
                        if (b.GetPixel(x, y).ToArgb() == color.ToArgb()) count++;
                return count;
            }
        }

        [Fact]
        public void ClickingAPointSelectsItAndEmptySpaceClears()
        {
            using (Main form = new Main())
            {
                Panel chart = F.Get<Panel>(form, "chatp8");
                Control point = chart.Controls["chatp8_104_2"];
                // The click lands 8 pixels inside the point, in chart coordinates, while the later
                // click at (2, 2) is expected to hit no point and clear the selection.
                F.Call(form, "chat_MouseDown", chart, new MouseEventArgs(MouseButtons.Left, 1, point.Left + 8, point.Top + 8, 0));
                Assert.Same(point, F.Get<Panel>(form, "selected_pt_pl"));
                byte[] selected = Picture(form);
                F.Call(form, "timer4_Tick", null, EventArgs.Empty);
                F.Call(form, "timer4_Tick", null, EventArgs.Empty);
                F.Call(form, "chat_MouseDown", chart, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Assert.Null(F.Get<Panel>(form, "selected_pt_pl"));
                Assert.False(selected.SequenceEqual(Picture(form)));
            }
        }

        [Fact]
        public void UndoAndRedoStepThroughTheEdits()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                TrackBarEx gain = F.Get<TrackBarEx>(form, "tb141");
                F.Slide(form, "tb141", 130);
                F.Slide(form, "tb141", 100);
                unit.Clear();
                F.Call(form, "undo_Click", null, null);
                Assert.Equal("13.0", F.Get<TextBox>(form, "ib141").Text);
                // Undo from the second edit returns to the first: 13.0 dB, register 0x0A. The next
                // undo reaches the starting 0 dB, which is 0x4B.
                Assert.Equal(0x0A, F.Get<int[]>(form, "pdata")[0x141]);
                F.Call(form, "undo_Click", null, null);
                Assert.Equal("0.0", F.Get<TextBox>(form, "ib141").Text);
                F.Call(form, "redo_Click", null, null);
                // Three redos against two edits: the extra one leaves the newest state, 10.0 dB,
                // register 0x19, slider 100.
                F.Call(form, "redo_Click", null, null);
                F.Call(form, "redo_Click", null, null);
                Assert.Equal(0x19, F.Get<int[]>(form, "pdata")[0x141]);
                Assert.Equal(100, gain.Value);
                Assert.True(F.Until(() => unit.Frames.Contains("141=0A") && unit.Frames.Contains("141=4B") && unit.Frames.Last(f => f.StartsWith("141=")) == "141=19"));
            }
        }

        [Fact]
        public void UndoRingWrapsAndStopsAtItsOldestStep()
        {
            using (Main form = new Main())
            {
                // Edit i sets slider 150 - 2i tenths of a dB, which is register i: for i = 11, 75
                // - 128 / 2 = 11 = 0x0B.
                for (int i = 1; i <= 11; i++) F.Slide(form, "tb141", 150 - 2 * i);
                // Eleven edits fill slots 2..10, 1 and 2 again: the newest is slot 2.
                Assert.Equal(2, F.Get<int>(form, "redo_page"));
                Assert.Contains("141=0B", F.Get<string>(form, "sys2"));
                for (int i = 0; i < 12; i++) F.Call(form, "undo_Click", null, null);
                // Undo stops at slot 3, the oldest step kept: the second edit.
                Assert.Equal(3, F.Get<int>(form, "redo_workpage"));
                Assert.Equal(0x02, F.Get<int[]>(form, "pdata")[0x141]);
            }
        }

        [Fact]
        public void CompressorSliderDrawsItsChannelAndSends()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                unit.Clear();
                // The slider value 60 goes out unchanged as 0x3C.
                F.Slide(form, "tb44", 60);
                Assert.Equal(1, F.Get<int>(form, "inoyx2"));
                Assert.Equal(Color.FromArgb(110, 50, 50), F.Get<Label>(form, "lbyxmain").ForeColor);
                Assert.True(F.Until(() => unit.Frames.Contains("44=3C")));
            }
        }

        [Fact]
        public void EveryChartHasItsBandsAndCutsAsPoints()
        {
            using (Main form = new Main())
            {
                // Each entry gives the chart, its first band register, its band count, then the
                // optional low and high cut registers.
                string[] expected = { "chatp1 141 20 17C 17D", "chatp2 17F 10 19C 19D", "chatp7 111 10 12E 12F", "chatp8 101 5", "chatp10 131 5" };
                foreach (string line in expected)
                {
                    string[] e = line.Split(' ');
                    Panel chart = F.Get<Panel>(form, e[0]);
                    int first = Convert.ToInt32(e[1], 16), n = int.Parse(e[2]);
                    // Band k (from 0) is register first + 3k with suffix k + 1, so chatp1's
                    // twentieth band is 141 + 57 = 17A, named chatp1_17A_20.
                    var names = Enumerable.Range(0, n).Select(k => e[0] + "_" + (first + 3 * k).ToString("X2") + "_" + (k + 1)).ToList();
                    if (e.Length > 3) names.AddRange(new[] { e[0] + "_" + e[3] + "_L", e[0] + "_" + e[4] + "_H" });
                    // Compares the whole child list in order, so an extra, missing or reordered
                    // point fails.
                    Assert.Equal(names, chart.Controls.Cast<Control>().Select(c => c.Name));
                }
            }
        }
    }
}
