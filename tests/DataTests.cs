/*
 * Checks how Main reads, writes and sends register images: opening a .pat file, saving and loading
 * .main and .sw presets, effect presets, the readdata parser, the savedata writer, and the
 * frequency, level and Q conversions. Temp gives each file a fresh directory under the temporary
 * path, so tests can reuse names such as preset.pat without clashing. F.Answer types the path into
 * the file dialog that the next handler opens, and a linked Unit records what each load sends.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CSharpWin;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        static string Temp(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "dsptests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void OpenPatClampsShowsAndSendsEveryRegister()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                // The default image with three edits: 01 beyond its limit, 03 within it, and the
                // second-bank register 17F set to 32.
                string image = F.Get<string>(form, "opendata").Replace("01=10", "01=60").Replace("03=10", "03=20").Replace("17F=4B", "17F=32");
                string path = Temp("preset.pat");
                // Two blank lines more than maxdata and opendata hold.
                File.WriteAllText(path, image + "\r\n\r\n");
                // Cleared after the link and before the open, so the frames checked below are only
                // those the load sends.
                unit.Clear();
                F.Answer(path);
                F.Call(form, "mopen_Click", null, null);
                // 01=60 is over maxdata's 56: opendata's 10 stands; 03=20 is within it.
                Assert.Equal(0x10, F.Get<TrackBarEx>(form, "tb01").Value);
                Assert.Equal(0x20, F.Get<TrackBarEx>(form, "tb03").Value);
                Assert.Equal("5.0", F.Get<TextBox>(form, "ib17F").Text);
                // After a load, lbinf shows the message held in ceworddqjqcw, and lbdoc shows the
                // file name without its directory.
                Assert.Equal(F.Get<string>(form, "ceworddqjqcw"), F.Get<Label>(form, "lbinf").Text);
                Assert.Equal("preset.pat", F.Get<Label>(form, "lbdoc").Text);
                // The load must send at least 0xEF + 0x100 frames, that is 495, before their
                // contents are checked.
                Assert.True(F.Until(() => unit.Frames.Length >= 0xEF + 0x100));
                // The frame carries the value that stood after the limit check, 10 and not 60; no
                // frame is addressed to F0.
                Assert.Contains("01=10", unit.Frames);
                Assert.Contains("17F=32", unit.Frames);
                Assert.DoesNotContain(unit.Frames, f => f.StartsWith("F0="));
            }
        }

        [Fact]
        public void OpenAcceptsAnUpperCaseExtension()
        {
            using (Main form = new Main())
            {
                string path = Temp("preset.PAT");
                File.WriteAllText(path, F.Get<string>(form, "opendata").Replace("03=10", "03=20"));
                var seen = F.Answer(path);
                F.Call(form, "mopen_Click", null, null);
                // The dialog's result and text show that the path with the upper-case .PAT was
                // accepted, and tb03 shows the edited 20.
                Assert.StartsWith("OK ", seen.Single());
                Assert.Contains(path, seen.Single());
                Assert.Equal(0x20, F.Get<TrackBarEx>(form, "tb03").Value);
            }
        }

        [Fact]
        public void MainPresetSavesAndLoadsBack()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                // send stores each value in pdata as well as sending it, so these two edits are
                // what the save writes out.
                F.Call(form, "send", "07", "33");
                F.Call(form, "send", "112", "0C");
                string path = Temp("room.main");
                F.Answer(path);
                F.Call(form, "mainout_clik", null, null);
                string saved = File.ReadAllText(path);
                // A .main file lists its registers in a fixed order of its own, not by address,
                // and it ends at 12D.
                Assert.StartsWith("07=33\r\n08=56\r\n0E=56\r\n0F=56\r\n5F=00\r\n12E=00\r\n12F=FF\r\nA9=00\r\nAA=00\r\n110=19\r\n111=4B\r\n112=0C\r\n", saved);
                Assert.EndsWith("12D=0A\r\n", saved);

                // Both values are changed again before the load, so the checks below show that the
                // load, not the earlier send, sets them.
                F.Call(form, "send", "07", "10");
                F.Call(form, "send", "112", "0A");
                unit.Clear();
                F.Answer(path);
                F.Call(form, "mainin_clik", null, null);
                Assert.Equal(0x33, F.Get<TrackBarEx>(form, "tb07").Value);
                Assert.Equal(0x0C, F.Get<int[]>(form, "pdata")[0x112]);
                // The loaded values are also sent to the Unit.
                Assert.True(F.Until(() => unit.Frames.Contains("112=0C") && unit.Frames.Contains("07=33")));
            }
        }

        [Fact]
        public void SwPresetLoadsAndSends()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                string path = Temp("deep.sw");
                File.WriteAllText(path, "06=20\r\n1CF=14\r\n9E=02\r\n");
                unit.Clear();
                F.Answer(path);
                F.Call(form, "swin_clik", null, null);
                Assert.Equal(0x20, F.Get<TrackBarEx>(form, "tb06").Value);
                // The file gives 1CF=14, that is 20, yet tb1CF holds 40, so this slider's scale is
                // not one-to-one with its register.
                Assert.Equal(40, F.Get<TrackBarEx>(form, "tb1CF").Value);
                Assert.Equal(2, F.Find<ComboBox>(form, "comboBox9E").SelectedIndex);
                // 9E=02 both selects the combo item and sets swlcom.
                Assert.Equal(2, F.Get<int>(form, "swlcom"));
                Assert.True(F.Until(() => unit.Frames.Length == 3));
                // Exactly the file's three frames are sent, in the file's order.
                Assert.Equal(new[] { "06=20", "1CF=14", "9E=02" }, unit.Frames);
            }
        }

        [Fact]
        public void EffectPresetHighlightsAndReachesTheUnit()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                unit.Clear();
                Label hall = F.Get<Label>(form, "lbhall1"), stage = F.Get<Label>(form, "lbstage");
                // The handler takes the clicked label from its sender. A click on stage and then
                // on hall leaves only hall highlighted, sets tb22 to 41 and sends the preset,
                // including 1F1=F6.
                F.Call(form, "lbhall1_Click", stage, EventArgs.Empty);
                F.Call(form, "lbhall1_Click", hall, EventArgs.Empty);
                Assert.NotEqual(Color.Transparent, hall.BackColor);
                Assert.Equal(Color.Transparent, stage.BackColor);
                Assert.Equal(0x41, F.Get<TrackBarEx>(form, "tb22").Value);
                Assert.True(F.Until(() => unit.Frames.Contains("1F1=F6") && unit.Frames.Contains("22=41")));
                // A second click on the highlighted preset clears its highlight.
                F.Call(form, "lbhall1_Click", hall, EventArgs.Empty);
                Assert.Equal(Color.Transparent, hall.BackColor);
            }
        }

        [Fact]
        public void ReaddataSkipsBlankEmptyAndBadLines()
        {
            using (Main form = new Main())
            {
                // The blank line, the lone "=", the bad value and the bad address are skipped. The
                // lower-case "0e=2a" is read, and the last line needs no line break.
                F.Call(form, "readdata", "\r\n=\r\n0E=zz\r\nqq=10\r\n0e=2a\r\n0F=1B");
                int[] image = F.Get<int[]>(form, "pdata");
                Assert.Equal(0x2A, image[0x0E]);
                Assert.Equal(0x1B, image[0x0F]);
                Assert.Equal(0x2A, F.Get<TrackBarEx>(form, "tb0E").Value);
                // lb0F shows the value in decimal: 0x1B is 27.
                Assert.Equal("27", F.Find<Label>(form, "lb0F").Text);
                // Register 01 is not in the text, so it keeps its default of 10.
                Assert.Equal(0x10, image[0x01]);
            }
        }

        [Fact]
        public void SavedataWritesEveryRegisterInOrder()
        {
            using (Main form = new Main())
            {
                // Both ends of the range are written, each in upper-case hex and followed by CRLF,
                // so 0E to 10 gives three lines.
                Assert.Equal("0E=56\r\n0F=56\r\n10=1E\r\n", F.Call(form, "savedata", 0x0E, 0x10));
                Assert.Equal(511, ((string)F.Call(form, "savedata", 1, 511)).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
            }
        }

        [Fact]
        public void ConversionsFollowTheTables()
        {
            using (Main form = new Main())
            {
                Assert.Equal(18, F.Call(form, "hexValueTOHZ", "00"));
                Assert.Equal(20000, F.Call(form, "hexValueTOHZ", "ff"));
                for (int i = 0; i < 256; i++)
                {
                    // Every code from 00 to FF must come back unchanged after conversion to hertz
                    // and back.
                    Assert.Equal(i, F.Call(form, "HZToIntVal", F.Call(form, "hexValueTOHZ", i.ToString("X2"))));
                }
                Assert.Equal(136, F.Call(form, "HZToIntVal", 1010));
                // Code 4B is 0 dB; code 0 gives 15 and code 100 gives -5.
                Assert.Equal(0.0, F.Call(form, "hexValueToDB", 0x4B));
                Assert.Equal(15.0, F.Call(form, "hexValueToDB", 0));
                Assert.Equal(-5.0, F.Call(form, "hexValueToDB", 100));
                Assert.Equal(0.6, F.Call(form, "IntToQ", 6));
            }
        }
    }
}
