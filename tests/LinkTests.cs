/*
 * Tests the link between Main and the unit: the SEARCH over Wi-Fi to a loopback Unit and its
 * failure cases, the status reads and the access code, the mode radios, writing the name, closing,
 * and the second register bank. The Unit answers the handshake from fixed bytes, the status reads
 * from its Status array and the name dump from its Names array, and records every other frame.
 * Each test can therefore set up what the form will read and then check what it wrote.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    public class LinkTests
    {
        [Fact]
        public void SearchConnectsAndReadsTheProgramName()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                // The name dump returns Names whole, and the form takes the program name from
                // offset 63 onward.
                Encoding.ASCII.GetBytes("KARAOKE").CopyTo(unit.Names, 63);
                F.Connect(form, unit);
                Assert.True(F.Get<bool>(form, "serport"));
                Assert.Equal(F.Get<string>(form, "cewordnjcg"), F.Get<Label>(form, "lbinf").Text);
                Assert.Equal("KARAOKE", F.Get<TextBox>(form, "dspname").Text);
            }
        }

        [Fact]
        public void SearchWithNoUnitSaysNotConnected()
        {
            int port;
            // Disposing the Unit stops its listener, so nothing answers on that port when the form
            // tries to connect.
            using (Unit gone = new Unit()) port = gone.Port;
            using (Main form = new Main())
            {
                F.Set(form, "setwifi", 1);
                F.Get<TextBox>(form, "boxip").Text = "127.0.0.1";
                F.Get<TextBox>(form, "boxport").Text = port.ToString();
                F.Call(form, "mseek_Click", null, null);
                Assert.False(F.Get<bool>(form, "serport"));
                Assert.Equal(F.Get<string>(form, "cewordwnjjq"), F.Get<Label>(form, "lbinf").Text);
            }
        }

        [Fact]
        public void ComSearchFindsNoSerialUnit()
        {
            using (Main form = new Main())
            {
                // Without setwifi set to 1 the search does not go to a TCP port, and it finds no
                // unit.
                F.Call(form, "mseek_Click", null, null);
                Assert.False(F.Get<bool>(form, "serport"));
                Assert.Equal(F.Get<string>(form, "cewordtxcwwfnj"), F.Get<Label>(form, "lbinf").Text);
            }
        }

        [Fact]
        public void StatusVerifyAndChangeTheAccessCode()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                // Status bytes 5-6 and 9-10 come back as the four-digit texts 0312 and 0077, and
                // byte 14 set to 1 checks radioButton19. The unit's code, 1234, comes from bytes
                // 1-2 set in Unit's constructor.
                unit.Status[5] = 0x03; unit.Status[6] = 0x12;
                unit.Status[9] = 0x00; unit.Status[10] = 0x77;
                unit.Status[14] = 0x01;
                F.Connect(form, unit);
                F.Call(form, "button26_Click", null, null);
                Assert.Equal("0312", F.Get<TextBox>(form, "textBox4").Text);
                Assert.Equal("0077", F.Get<TextBox>(form, "textBox2").Text);
                Assert.True(F.Get<RadioButton>(form, "radioButton19").Checked);

                TextBox code = F.Get<TextBox>(form, "textBox1");
                code.Text = "9999";
                // A wrong code leaves button27 disabled; the right code enables it and the
                // new-code box.
                F.Call(form, "button28_Click", null, null);
                Assert.False(F.Get<Button>(form, "button27").Enabled);
                code.Text = "1234";
                F.Call(form, "button28_Click", null, null);
                Assert.True(F.Get<Button>(form, "button27").Enabled);
                Assert.True(F.Get<TextBox>(form, "textBox3").Enabled);

                F.Get<TextBox>(form, "textBox3").Text = "5678";
                // The new code goes out as F2 and F3 frames, which the Unit stores in Status bytes
                // 1 and 2. After that the old code fails and the new one passes.
                F.Call(form, "button27_Click", null, null);
                Assert.Equal(new byte[] { 0x56, 0x78 }, unit.Status.Skip(1).Take(2));
                code.Text = "1234";
                F.Call(form, "button28_Click", null, null);
                Assert.Equal(F.Get<string>(form, "cewordmmmmcw"), F.Get<Label>(form, "label149").Text);
                code.Text = "5678";
                F.Call(form, "button28_Click", null, null);
                Assert.Equal(F.Get<string>(form, "cewordmmyzcg"), F.Get<Label>(form, "label149").Text);

                F.Get<TextBox>(form, "textBox2").Text = "42";
                F.Call(form, "button8_Click_1", null, null);
                // A short entry is padded with zeros to four digits.
                Assert.Equal("0042", F.Get<TextBox>(form, "textBox2").Text);
            }
            using (Main unread = new Main())
            {
                // Linked but no status read, and a one-digit level label: no entry is the code.
                F.Set(unread, "serport", true);
                F.Set(unread, "setwifi", 1);
                F.Slide(unread, "tb01", 5);
                F.Get<TextBox>(unread, "textBox1").Text = "alrm";
                F.Call(unread, "button28_Click", null, null);
                Assert.Equal(F.Get<string>(unread, "cewordmmmmcw"), F.Get<Label>(unread, "label149").Text);
                Assert.False(F.Get<Button>(unread, "button27").Enabled);
            }
        }

        [Fact]
        public void ModeRadiosSetTheUnitsMode()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                F.Get<RadioButton>(form, "radioButton19").Checked = true;
                // radioButton19 sends F8 with 06, which the Unit turns into Status byte 14 = 1; F8
                // with 05 sets it back to 0.
                Assert.True(F.Until(() => unit.Status[14] == 1));
                unit.Clear();
                F.Get<RadioButton>(form, "radioButton18").Checked = true;
                Assert.True(F.Until(() => unit.Status[14] == 0));
                // Only the mode chosen goes out, not the one left.
                Assert.Equal(new[] { "F8=05" }, unit.Frames);
            }
        }

        [Fact]
        public void LockWritesTheNameAndSearchReadsItBack()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                TextBox name = F.Get<TextBox>(form, "dspname");
                name.Text = "KTV1";
                // The name goes out as FC frames that the Unit writes into Names. The frame for 3E
                // is recorded but not stored, and the test waits for it.
                F.Call(form, "mlock_Click", null, EventArgs.Empty);
                Assert.True(F.Until(() => unit.Frames.Contains("NAME 3E=EE")));
                // The four letters land at offset 63, where the search below reads the name back.
                Assert.Equal("KTV1", Encoding.ASCII.GetString(unit.Names, 63, 4));
                name.Text = "";
                F.Call(form, "mseek_Click", null, null);
                Assert.Equal("KTV1", name.Text);
            }
        }

        [Fact]
        public void DspnameRefusesSpaces()
        {
            using (Main form = new Main())
            {
                KeyPressEventArgs space = new KeyPressEventArgs(' '), letter = new KeyPressEventArgs('A'), back = new KeyPressEventArgs('\b');
                foreach (KeyPressEventArgs key in new[] { space, letter, back }) F.Call(form, "dspname_KeyPress", null, key);
                // Only the space is refused; a letter and a backspace go through.
                Assert.True(space.Handled);
                Assert.False(letter.Handled);
                Assert.False(back.Handled);
            }
        }

        [Fact]
        public void ClosingSendsF9AndClosesTheLink()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                F.Call(form, "Main_FormClosing", null, new FormClosingEventArgs(CloseReason.UserClosing, false));
                // Closing a linked form sends F9=F9 and leaves the socket disconnected.
                Assert.True(F.Until(() => unit.Frames.Contains("F9=F9")));
                Assert.False(F.Get<Socket>(form, "sock").Connected);
            }
            using (Main unconnected = new Main())
            {
                F.Slide(unconnected, "tb141", 130);
                // One slide leaves redo_page non-zero, so the close has something to clear.
                Assert.NotEqual(0, F.Get<int>(unconnected, "redo_page"));
                F.Call(unconnected, "Main_FormClosing", null, new FormClosingEventArgs(CloseReason.UserClosing, false));
                // The close clears the undo ring.
                Assert.Equal(0, F.Get<int>(unconnected, "redo_page"));
                // The close also empties sys2.
                Assert.Equal("", F.Get<string>(unconnected, "sys2"));
            }
        }

        [Fact]
        public void FramesCarryTheRegisterBank()
        {
            using (Unit unit = new Unit())
            using (Main form = new Main())
            {
                F.Connect(form, unit);
                unit.Clear();
                F.Call(form, "send", "0E", "56");
                F.Call(form, "send", "17F", "4b");
                Assert.True(F.Until(() => unit.Frames.Length == 2));
                // The Unit adds 0x100 to the address of frames that start with FD, so 17F arrived
                // as the second-bank register 7F. The lower-case 4b comes back in upper case and
                // is stored at pdata[0x17F].
                Assert.Equal(new[] { "0E=56", "17F=4B" }, unit.Frames);
                Assert.Equal(0x4B, F.Get<int[]>(form, "pdata")[0x17F]);
            }
        }
    }
}
