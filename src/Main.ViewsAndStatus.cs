/*
 * Handles part of a device-control form that talks to a unit over a serial port or a socket. It
 * switches the mic and music views by setting mic3set or mus3set, then enabling or disabling each
 * control group and redrawing the chosen panel. It also reads a status dump into the hex string
 * mdata through button26_Click, and that dump feeds the view toggle, the four-character code check
 * and the code-change handlers. Each phase button mutes its channel, sends the combined inversion
 * mask on command "5F", and restores the level. Settings can be saved to a .main file or loaded
 * from a .main or .sw file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;

namespace WindowsFormsApplication1
{
    public partial class Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Toggles the mic view between mic3set 1 and 0 and colours its button to match. It first
        /// reads the two characters at offsets 36–37 of mdata. If they are not "91" or "92", it
        /// refreshes the status dump once and reads them again. Both branches of the test below
        /// then run the same toggle: a value of 1 becomes 0, and a value of 0 or 2 becomes 1.
        /// </summary>
        private void mic3eq(object sender, MouseEventArgs e)
        {
            pwidth = 150;
            // This default is neither "91" nor "92". If mdata is null or shorter than 38
            // characters, Substring throws, s keeps this default, and a status refresh is forced.
            string s = "alrm";
            try
            {
                s = mdata.Substring(36, 2);
            }
            catch
            {
            }
            if (s != "91" && s != "92")
            {
                // This refresh rewrites mdata, textBox2, textBox4 and mm1234pre, and it can change
                // which radio button is checked. The EventArgs passed is null.
                button26_Click(sender, null);
                try
                {
                    s = mdata.Substring(36, 2);
                }
                catch
                {
                }
            }
            if (s == "92")
            {
                // Coming from micloud's mode 2, this test sends the view to 1, not 0, so bmic3eq
                // is highlighted and button31 is cleared.
                if (mic3set != 1)
                {
                    mic3set = 1;
                    micsetcl();
                    bmic3eq.BackColor = Color.FromArgb(196, 205, 219);
                    button31.BackColor = Color.Empty;
                }
                else
                {
                    mic3set = 0;
                    micsetcl();
                    bmic3eq.BackColor = Color.Empty;
                    button31.BackColor = Color.Empty;
                }
            }
            else if (mic3set != 1)
            {
                mic3set = 1;
                micsetcl();
                bmic3eq.BackColor = Color.FromArgb(196, 205, 219);
                button31.BackColor = Color.Empty;
            }
            else
            {
                mic3set = 0;
                micsetcl();
                bmic3eq.BackColor = Color.Empty;
                button31.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Applies mic3set to the mic controls. Mode 0 enables every ib, tb and p control in the
        /// 140–17D group and selects chatp1. Any other value disables the same set and picks a
        /// panel. The flags tbsetfalse and noline are set, and the selection is cleared, before
        /// refreshPanel redraws currentPanel, so no point stays selected across the view switch.
        /// </summary>
        private void micsetcl()
        {
            tbsetfalse = 1;
            noline = 1;
            selected_pt_pl = null;
            if (mic3set == 0)
            {
                // Unlike mussetcl, this method changes no panel's Visible property. Only
                // currentPanel is switched before the redraw.
                currentPanel = chatp1;
                ib140.Enabled = true;
                ib143.Enabled = true;
                ib146.Enabled = true;
                ib149.Enabled = true;
                ib14C.Enabled = true;
                ib14F.Enabled = true;
                ib152.Enabled = true;
                ib155.Enabled = true;
                ib158.Enabled = true;
                ib15B.Enabled = true;
                ib15E.Enabled = true;
                ib161.Enabled = true;
                ib164.Enabled = true;
                ib167.Enabled = true;
                ib16A.Enabled = true;
                ib16D.Enabled = true;
                ib170.Enabled = true;
                ib173.Enabled = true;
                ib176.Enabled = true;
                ib179.Enabled = true;
                tb141.Enabled = true;
                tb144.Enabled = true;
                tb147.Enabled = true;
                tb14A.Enabled = true;
                tb14D.Enabled = true;
                tb150.Enabled = true;
                tb153.Enabled = true;
                tb156.Enabled = true;
                tb159.Enabled = true;
                tb15C.Enabled = true;
                tb15F.Enabled = true;
                tb162.Enabled = true;
                tb165.Enabled = true;
                tb168.Enabled = true;
                tb16B.Enabled = true;
                tb16E.Enabled = true;
                tb171.Enabled = true;
                tb174.Enabled = true;
                tb177.Enabled = true;
                tb17A.Enabled = true;
                tb17C.Enabled = true;
                tb17D.Enabled = true;
                ib141.Enabled = true;
                ib144.Enabled = true;
                ib147.Enabled = true;
                ib14A.Enabled = true;
                ib14D.Enabled = true;
                ib150.Enabled = true;
                ib153.Enabled = true;
                ib156.Enabled = true;
                ib159.Enabled = true;
                ib15C.Enabled = true;
                ib15F.Enabled = true;
                ib162.Enabled = true;
                ib165.Enabled = true;
                ib168.Enabled = true;
                ib16B.Enabled = true;
                ib16E.Enabled = true;
                ib171.Enabled = true;
                ib174.Enabled = true;
                ib177.Enabled = true;
                ib17A.Enabled = true;
                ib17C.Enabled = true;
                ib17D.Enabled = true;
                ib142.Enabled = true;
                ib145.Enabled = true;
                ib148.Enabled = true;
                ib14B.Enabled = true;
                ib14E.Enabled = true;
                ib151.Enabled = true;
                ib154.Enabled = true;
                ib157.Enabled = true;
                ib15A.Enabled = true;
                ib15D.Enabled = true;
                ib160.Enabled = true;
                ib163.Enabled = true;
                ib166.Enabled = true;
                ib169.Enabled = true;
                ib16C.Enabled = true;
                ib16F.Enabled = true;
                ib172.Enabled = true;
                ib175.Enabled = true;
                ib178.Enabled = true;
                ib17B.Enabled = true;
                p141.Enabled = true;
                p144.Enabled = true;
                p147.Enabled = true;
                p14A.Enabled = true;
                p14D.Enabled = true;
                p150.Enabled = true;
                p153.Enabled = true;
                p156.Enabled = true;
                p159.Enabled = true;
                p15C.Enabled = true;
                p15F.Enabled = true;
                p162.Enabled = true;
                p165.Enabled = true;
                p168.Enabled = true;
                p16B.Enabled = true;
                p16E.Enabled = true;
                p171.Enabled = true;
                p174.Enabled = true;
                p177.Enabled = true;
                p17A.Enabled = true;
            }
            else
            {
                // Disables exactly the controls that the branch above enables, so the two lists
                // must be kept in step when a control is added or removed.
                ib140.Enabled = false;
                ib143.Enabled = false;
                ib146.Enabled = false;
                ib149.Enabled = false;
                ib14C.Enabled = false;
                ib14F.Enabled = false;
                ib152.Enabled = false;
                ib155.Enabled = false;
                ib158.Enabled = false;
                ib15B.Enabled = false;
                ib15E.Enabled = false;
                ib161.Enabled = false;
                ib164.Enabled = false;
                ib167.Enabled = false;
                ib16A.Enabled = false;
                ib16D.Enabled = false;
                ib170.Enabled = false;
                ib173.Enabled = false;
                ib176.Enabled = false;
                ib179.Enabled = false;
                tb141.Enabled = false;
                tb144.Enabled = false;
                tb147.Enabled = false;
                tb14A.Enabled = false;
                tb14D.Enabled = false;
                tb150.Enabled = false;
                tb153.Enabled = false;
                tb156.Enabled = false;
                tb159.Enabled = false;
                tb15C.Enabled = false;
                tb15F.Enabled = false;
                tb162.Enabled = false;
                tb165.Enabled = false;
                tb168.Enabled = false;
                tb16B.Enabled = false;
                tb16E.Enabled = false;
                tb171.Enabled = false;
                tb174.Enabled = false;
                tb177.Enabled = false;
                tb17A.Enabled = false;
                tb17C.Enabled = false;
                tb17D.Enabled = false;
                ib141.Enabled = false;
                ib144.Enabled = false;
                ib147.Enabled = false;
                ib14A.Enabled = false;
                ib14D.Enabled = false;
                ib150.Enabled = false;
                ib153.Enabled = false;
                ib156.Enabled = false;
                ib159.Enabled = false;
                ib15C.Enabled = false;
                ib15F.Enabled = false;
                ib162.Enabled = false;
                ib165.Enabled = false;
                ib168.Enabled = false;
                ib16B.Enabled = false;
                ib16E.Enabled = false;
                ib171.Enabled = false;
                ib174.Enabled = false;
                ib177.Enabled = false;
                ib17A.Enabled = false;
                ib17C.Enabled = false;
                ib17D.Enabled = false;
                ib142.Enabled = false;
                ib145.Enabled = false;
                ib148.Enabled = false;
                ib14B.Enabled = false;
                ib14E.Enabled = false;
                ib151.Enabled = false;
                ib154.Enabled = false;
                ib157.Enabled = false;
                ib15A.Enabled = false;
                ib15D.Enabled = false;
                ib160.Enabled = false;
                ib163.Enabled = false;
                ib166.Enabled = false;
                ib169.Enabled = false;
                ib16C.Enabled = false;
                ib16F.Enabled = false;
                ib172.Enabled = false;
                ib175.Enabled = false;
                ib178.Enabled = false;
                ib17B.Enabled = false;
                p141.Enabled = false;
                p144.Enabled = false;
                p147.Enabled = false;
                p14A.Enabled = false;
                p14D.Enabled = false;
                p150.Enabled = false;
                p153.Enabled = false;
                p156.Enabled = false;
                p159.Enabled = false;
                p15C.Enabled = false;
                p15F.Enabled = false;
                p162.Enabled = false;
                p165.Enabled = false;
                p168.Enabled = false;
                p16B.Enabled = false;
                p16E.Enabled = false;
                p171.Enabled = false;
                p174.Enabled = false;
                p177.Enabled = false;
                p17A.Enabled = false;
                // A mic3set value other than 1 or 2 leaves the controls disabled and keeps
                // whatever panel was current before.
                if (mic3set == 1)
                {
                    currentPanel = chatp8;
                }
                else if (mic3set == 2)
                {
                    currentPanel = chatp9;
                }
            }
            // The panel is redrawn in every case, including when currentPanel did not change.
            refreshPanel(currentPanel);
        }

        /// <summary>
        /// Toggles the mic view between mode 2 and 0. From mode 1 it goes straight to 2. button31
        /// is highlighted only in mode 2 and bmic3eq is always cleared here, so at most one of the
        /// two buttons shows as active.
        /// </summary>
        private void micloud(object sender, MouseEventArgs e)
        {
            if (mic3set != 2)
            {
                mic3set = 2;
                micsetcl();
                button31.BackColor = mywordgray;
                bmic3eq.BackColor = Color.Empty;
            }
            else
            {
                mic3set = 0;
                micsetcl();
                bmic3eq.BackColor = Color.Empty;
                button31.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Toggles mus3set between 1 and 0 and highlights button32 when it is 1. A value of 2 also
        /// moves to 1. The music group is then applied through mussetcl.
        /// </summary>
        private void musloud(object sender, MouseEventArgs e)
        {
            pwidth = 150;
            if (mus3set != 1)
            {
                mus3set = 1;
                mussetcl();
                button32.BackColor = mywordgray;
            }
            else
            {
                mus3set = 0;
                mussetcl();
                button32.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// The body is empty, so raising this event changes no state.
        /// </summary>
        private void musmeq(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies mus3set to the music controls. Mode 0 shows chatp2, hides chatp10 and chatp11,
        /// and enables the 17E–19D group. Any other value disables that group. Mode 1 then shows
        /// only chatp10 and makes it current.
        /// </summary>
        private void mussetcl()
        {
            tbsetfalse = 1;
            noline = 1;
            selected_pt_pl = null;
            if (mus3set == 0)
            {
                currentPanel = chatp2;
                chatp2.Visible = true;
                chatp10.Visible = false;
                chatp11.Visible = false;
                ib17E.Enabled = true;
                ib181.Enabled = true;
                ib184.Enabled = true;
                ib187.Enabled = true;
                ib17F.Enabled = true;
                ib182.Enabled = true;
                ib185.Enabled = true;
                ib188.Enabled = true;
                ib180.Enabled = true;
                ib183.Enabled = true;
                ib186.Enabled = true;
                ib189.Enabled = true;
                ib18A.Enabled = true;
                ib18D.Enabled = true;
                ib190.Enabled = true;
                ib193.Enabled = true;
                ib18B.Enabled = true;
                ib18E.Enabled = true;
                ib191.Enabled = true;
                ib194.Enabled = true;
                ib18C.Enabled = true;
                ib18F.Enabled = true;
                ib192.Enabled = true;
                ib195.Enabled = true;
                ib196.Enabled = true;
                ib199.Enabled = true;
                ib197.Enabled = true;
                ib19A.Enabled = true;
                ib19C.Enabled = true;
                ib19D.Enabled = true;
                ib198.Enabled = true;
                ib19B.Enabled = true;
                tb17F.Enabled = true;
                tb182.Enabled = true;
                tb185.Enabled = true;
                tb188.Enabled = true;
                tb18B.Enabled = true;
                tb18E.Enabled = true;
                tb191.Enabled = true;
                tb194.Enabled = true;
                tb197.Enabled = true;
                tb19A.Enabled = true;
                tb19C.Enabled = true;
                tb19D.Enabled = true;
                p17F.Enabled = true;
                p182.Enabled = true;
                p185.Enabled = true;
                p188.Enabled = true;
                p18B.Enabled = true;
                p18E.Enabled = true;
                p191.Enabled = true;
                p194.Enabled = true;
                p197.Enabled = true;
                p19A.Enabled = true;
            }
            else
            {
                ib17E.Enabled = false;
                ib181.Enabled = false;
                ib184.Enabled = false;
                ib187.Enabled = false;
                ib17F.Enabled = false;
                ib182.Enabled = false;
                ib185.Enabled = false;
                ib188.Enabled = false;
                ib180.Enabled = false;
                ib183.Enabled = false;
                ib186.Enabled = false;
                ib189.Enabled = false;
                ib18A.Enabled = false;
                ib18D.Enabled = false;
                ib190.Enabled = false;
                ib193.Enabled = false;
                ib18B.Enabled = false;
                ib18E.Enabled = false;
                ib191.Enabled = false;
                ib194.Enabled = false;
                ib18C.Enabled = false;
                ib18F.Enabled = false;
                ib192.Enabled = false;
                ib195.Enabled = false;
                ib196.Enabled = false;
                ib199.Enabled = false;
                ib197.Enabled = false;
                ib19A.Enabled = false;
                ib19C.Enabled = false;
                ib19D.Enabled = false;
                ib198.Enabled = false;
                ib19B.Enabled = false;
                tb17F.Enabled = false;
                tb182.Enabled = false;
                tb185.Enabled = false;
                tb188.Enabled = false;
                tb18B.Enabled = false;
                tb18E.Enabled = false;
                tb191.Enabled = false;
                tb194.Enabled = false;
                tb197.Enabled = false;
                tb19A.Enabled = false;
                tb19C.Enabled = false;
                tb19D.Enabled = false;
                p17F.Enabled = false;
                p182.Enabled = false;
                p185.Enabled = false;
                p188.Enabled = false;
                p18B.Enabled = false;
                p18E.Enabled = false;
                p191.Enabled = false;
                p194.Enabled = false;
                p197.Enabled = false;
                p19A.Enabled = false;
                // For mus3set 2 the branch below is empty. The controls stay disabled, while the
                // visible panel and currentPanel keep their earlier values.
                if (mus3set == 1)
                {
                    currentPanel = chatp10;
                    chatp2.Visible = false;
                    chatp10.Visible = true;
                    chatp11.Visible = false;
                }
                else if (mus3set == 2)
                {
                }
            }
            // Redraws whichever panel is current after the branches above.
            refreshPanel(currentPanel);
        }

        /// <summary>
        /// Checks the four characters in textBox1 against two candidates. One is the code held in
        /// the status dump at mdata offsets 2–5. The other is built from the first two digits of
        /// lb03 and lb01. A match unlocks textBox2, textBox3, button27 and button8. label149 then
        /// carries the resulting state, which the change handlers test before they send anything.
        /// </summary>
        private void button28_Click(object sender, EventArgs e)
        {
            if (serport)
            {
                // Refreshes mdata first, so the comparison uses the code the unit reports now
                // rather than an older dump.
                button26_Click(sender, null);
                string s = null;
                try
                {
                    // Worked example: lb03 starting with "05" and lb01 starting with "03" give
                    // "17" + "24" = "1724". Non-numeric labels leave s null, and only the
                    // stored code can then match.
                    int num = Convert.ToInt32(lb03.Text.Substring(0, 2)) + 12;
                    int num2 = Convert.ToInt32(lb01.Text.Substring(0, 2)) + 21;
                    s = (num).ToString() + (num2).ToString();
                }
                catch
                {
                }
                string str = null;
                try
                {
                    // If byteToHexStr writes two characters per byte, these four characters are
                    // status bytes 1 and 2. With no status dump read, str stays null.
                    str = mdata.Substring(2, 4);
                }
                catch
                {
                }
                string text = "";
                // Only an entry of exactly four characters is compared. Anything else stays "" and
                // fails, because neither candidate can be empty; an unread candidate is null and
                // matches no entry.
                if (textBox1.Text.Length == 4)
                {
                    text = textBox1.Text.Substring(0, 4);
                }
                // Either candidate is enough. The label text set here, cewordmmyzcg, is one of the
                // three states that button27_Click and button8_Click_1 accept.
                if (text == str || text == s)
                {
                    label149.Text = cewordmmyzcg;
                    textBox1.Text = "";
                    textBox2.ReadOnly = false;
                    textBox2.Enabled = true;
                    textBox3.Enabled = true;
                    button27.Enabled = true;
                    button8.Enabled = true;
                }
                else
                {
                    // A wrong entry sets cewordmmmmcw, which neither change handler accepts, so
                    // editing stays locked until a correct entry is checked.
                    label149.Text = cewordmmmmcw;
                    textBox2.ReadOnly = true;
                    textBox2.Enabled = false;
                    textBox3.Enabled = false;
                    textBox1.Text = "";
                    textBox3.Text = "";
                    button27.Enabled = false;
                    button8.Enabled = false;
                }
            }
            else
            {
                // This test looks only at serport, so a socket-only connection ends up in this
                // locked branch.
                label149.Text = cewordmmyzsb;
                textBox2.ReadOnly = true;
                textBox2.Enabled = false;
                textBox3.Enabled = false;
                textBox1.Text = "";
                textBox3.Text = "";
                button27.Enabled = false;
                button8.Enabled = false;
            }
        }

        /// <summary>
        /// Sends a new four-digit code to the unit in two halves. The first two characters go with
        /// command "F2" and the last two with "F3". For example, "1234" sends "12" and then "34".
        /// After a one-second wait, the status is read back.
        /// </summary>
        private void button27_Click(object sender, EventArgs e)
        {
            if (serport)
            {
                // Entry errors set cewordmmsrcw, which is still accepted here, so a user who has
                // unlocked the form can retry. A failed check or a missing port does not pass this
                // test.
                if ((label149.Text == cewordmmyzcg || label149.Text == cewordmmxgcg || label149.Text == cewordmmsrcw) && textBox3.Text.Length == 4)
                {
                    try
                    {
                        // The parsed number is not used. Parsing throws on non-numeric text, which
                        // routes that input to the error state before anything is sent.
                        int num = Convert.ToInt32(textBox3.Text);
                        string shex = textBox3.Text.Substring(0, 2);
                        send("F2", shex);
                        // Keeps a 30 ms gap between the two half-code commands.
                        Thread.Sleep(30);
                        string shex2 = textBox3.Text.Substring(2, 2);
                        send("F3", shex2);
                        label149.Text = cewordmmxgcg;
                        textBox3.Text = "";
                        // Lets the form repaint the new label text before the thread sleeps for
                        // one second and then re-reads the status.
                        Application.DoEvents();
                        Thread.Sleep(1000);
                        button26_Click(sender, null);
                    }
                    catch
                    {
                        label149.Text = cewordmmsrcw;
                        textBox3.Text = "";
                    }
                }
                else
                {
                    label149.Text = cewordmmsrcw;
                    textBox3.Text = "";
                }
            }
            else
            {
                label149.Text = cewordmmyzsb;
                textBox2.ReadOnly = true;
                textBox2.Enabled = false;
                textBox3.Enabled = false;
                textBox1.Text = "";
                textBox3.Text = "";
                button27.Enabled = false;
                button8.Enabled = false;
            }
        }

        /// <summary>
        /// Sends the value in textBox2 as four digits, left-padded with zeros, in two halves on
        /// "F4" and "F5". For example, "7" becomes "0007" and sends "00" and then "07". The value
        /// must be 1–4 characters long and differ from mm1234pre. Otherwise, or if parsing fails,
        /// textBox2 is reset to mm1234pre.
        /// </summary>
        private void button8_Click_1(object sender, EventArgs e)
        {
            if (serport)
            {
                if ((label149.Text == cewordmmyzcg || label149.Text == cewordmmxgcg || label149.Text == cewordmmsrcw) && ((textBox2.Text.Length < 5 && textBox2.Text.Length >= 1) && textBox2.Text != mm1234pre))
                {
                    try
                    {
                        // Used only as a numeric check. A throw lands in the catch below, which
                        // restores the previous value.
                        int num = Convert.ToInt32(textBox2.Text);
                        string text = textBox2.Text;
                        if (text.Length == 1)
                        {
                            text = "000" + text;
                        }
                        else if (text.Length == 2)
                        {
                            text = "00" + text;
                        }
                        else if (text.Length == 3)
                        {
                            text = "0" + text;
                        }
                        string shex = text.Substring(0, 2);
                        send("F4", shex);
                        Thread.Sleep(30);
                        string shex2 = text.Substring(2, 2);
                        send("F5", shex2);
                        // Recorded before the status refresh, and the refresh then overwrites it
                        // with the value the unit reports at mdata offsets 18–21.
                        mm1234pre = textBox2.Text;
                        Thread.Sleep(1000);
                        button26_Click(sender, null);
                        return;
                    }
                    catch
                    {
                        textBox2.Text = mm1234pre;
                        return;
                    }
                }
                // Reached when the label state or the length check fails, or when the text equals
                // the last known value. Nothing is sent.
                textBox2.Text = mm1234pre;
                return;
            }
            label149.Text = cewordmmyzsb;
            textBox2.ReadOnly = true;
            textBox2.Enabled = false;
            textBox3.Enabled = false;
            textBox1.Text = "";
            textBox3.Text = "";
            button27.Enabled = false;
            button8.Enabled = false;
        }

        /// <summary>
        /// Reads the unit's status into mdata by sending "F8" with the values 01, 02, 03, 04 and
        /// 07. It then fills textBox4 from offsets 10–13 and textBox2 from offsets 18–21, and
        /// checks one radio button from offsets 28–29. When setwifi is 0 the first block does
        /// nothing and the serial path below runs. Otherwise the socket path runs and returns.
        /// </summary>
        private void button26_Click(object sender, EventArgs e)
        {

            if (setwifi == 0)
            {
               
            }
            else
            {
                // With no connected socket, the handler returns before mdata or any control is
                // touched, so earlier values stay on screen.
                if (!sock.Connected)
                {
                    return;
                }

                // One 4-byte buffer is reused for all five replies. A Receive that throws or
                // returns fewer bytes leaves the earlier contents in place, and those bytes are
                // appended again.
                buffer = new byte[4];

                Thread.Sleep(20);
                try
                {
                    send("F8", "01");
                    Thread.Sleep(50);
                    try { sock.Receive(buffer, buffer.Length, SocketFlags.None); }
                    catch { }
                    // If byteToHexStr writes two characters per byte, the five replies make 40
                    // characters. Offset 36 (used by mic3eq) then falls in the reply to "07", and
                    // offsets 2–5 fall in the reply to "01".
                    mdata = byteToHexStr(buffer);

                    send("F8", "02");
                    Thread.Sleep(50);
                    try
                    {
                        sock.Receive(buffer, buffer.Length, SocketFlags.None);
                    }
                    catch { }
                    mdata = mdata + byteToHexStr(buffer);

                    send("F8", "03");
                    Thread.Sleep(50);
                    try
                    {
                        sock.Receive(buffer, buffer.Length, SocketFlags.None);
                    }
                    catch { }
                    mdata = mdata + byteToHexStr(buffer);


                    send("F8", "04");
                    Thread.Sleep(50);
                    try
                    {
                        sock.Receive(buffer, buffer.Length, SocketFlags.None);
                    }
                    catch { }
                    mdata = mdata + byteToHexStr(buffer);


                    send("F8", "07");
                    Thread.Sleep(50);
                    try
                    {
                        sock.Receive(buffer, buffer.Length, SocketFlags.None);
                    }
                    catch { }
                    mdata = mdata + byteToHexStr(buffer);
                }
                catch { }

                // These Substring calls sit outside any try block, so mdata needs at least 30
                // characters or the exception leaves this handler.
                textBox4.Text = mdata.Substring(10, 4);
                textBox2.Text = mdata.Substring(18, 4);
                // Keeps the last value read from the unit, which button8_Click_1 compares against
                // and restores on bad input.
                mm1234pre = textBox2.Text;
                string text = mdata.Substring(28, 2);
                // Setting Checked here raises the CheckedChanged handler of a button that becomes
                // checked, which sends its F8 command back to the unit.
                if (text == "00")
                {
                    radioButton18.Checked = true;
                    radioButton19.Checked = false;
                }
                else
                {
                    radioButton19.Checked = true;
                    radioButton18.Checked = false;
                }
                return;
            }

            // Every query is sent before anything is read. After a 450 ms wait, a single Read of
            // up to 32 bytes collects the replies, and the same offsets as the socket path are
            // applied to it.
            if (serport)
            {
                // Clears earlier input, so the read below gets only bytes that arrive after these
                // queries.
                serialPort1.DiscardInBuffer();
                this.buffer = new byte[32];
                Thread.Sleep(20);
                try
                {
                    send("F8", "01");
                    Thread.Sleep(50);
                    send("F8", "02");
                    Thread.Sleep(50);
                    send("F8", "03");
                    Thread.Sleep(50);
                    send("F8", "04");
                    Thread.Sleep(50);
                    send("F8", "07");
                    Thread.Sleep(450);
                }
                catch
                {
                }
                try
                {
                    // Read can return fewer than 32 bytes. The rest of the new buffer stays zero
                    // and still goes into mdata.
                    serialPort1.Read(this.buffer, 0, 32);
                }
                catch { }
                Thread.Sleep(50);
                mdata = byteToHexStr(this.buffer);
                textBox4.Text = this.mdata.Substring(10, 4);
                textBox2.Text = this.mdata.Substring(18, 4);
                mm1234pre = textBox2.Text;
                string text = this.mdata.Substring(28, 2);
                if (text == "00")
                {
                    this.radioButton18.Checked = true;
                    this.radioButton19.Checked = false;
                }
                else
                {
                    this.radioButton19.Checked = true;
                    this.radioButton18.Checked = false;
                }
            }


        }


        /// <summary>
        /// CheckedChanged fires both when a button becomes checked and when it becomes unchecked,
        /// so each handler sends its mode only for the button that is now checked.
        /// </summary>
        private void radioButton18_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton18.Checked) return;
            send("F8", "05");
            Thread.Sleep(500);
        }

        private void radioButton19_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton19.Checked) return;
            send("F8", "06");
            Thread.Sleep(500);
        }

        /// <summary>
        /// Toggles the label between "+" and "-" and sends command "26" with a two-digit hex value.
        /// Switching to "-" sends "00", and switching to "+" sends "01".
        /// </summary>
        private void label151_Click(object sender, MouseEventArgs e)
        {
            if (label151.Text == "+")
            {
                label151.Text = "-";
                stepmode = 0;
                send("26", stepmode.ToString("X2"));
            }
            else
            {
                label151.Text = "+";
                stepmode = 1;  
                send("26", stepmode.ToString("X2"));
            }
            // A 50 ms pause after the command, which holds the UI thread.
            Thread.Sleep(50);
        }

        /// <summary>
        /// Toggles main-left inversion, which holds bit value 16, and resends the full inversion
        /// mask. Each phase handler follows the same order: write 00 to the channel's level
        /// command, wait, send "5F" with the sum of all six flags, wait, then write the trackbar
        /// value back. For example, main right (1) plus centre (4) inverted gives mask 5, sent as
        /// "05".
        /// </summary>
        private void mainphasel_MouseDown(object sender, MouseEventArgs e)
        {
            if (mainphasel.Text == "+")
            {
                mainphasel.Text = "-";
                lmainps = 16;
            }
            else
            {
                mainphasel.Text = "+";
                lmainps = 0; 
            }
            // Lets the label repaint before the blocking send-and-sleep steps.
            Application.DoEvents();
            send("0E", "00");
            Thread.Sleep(5);
            // Each flag is 0 or its own power of two (1, 2, 4, 8, 16, 32), so the sum equals a
            // bitwise OR and stays within 0–63 ("00"–"3F").
            int mask = mainps + surps + cenps + micps + lmainps + lsurps;
            send("5F", mask.ToString("X2"));
            Thread.Sleep(15);
            send("0E", this.tb0E.Value.ToString("X2"));
        }

        /// <summary>
        /// Same sequence for main right, with bit value 1 and level command "0F" restored from
        /// tb0F.
        /// </summary>
        private void mainphaser_MouseDown(object sender, MouseEventArgs e)
        {

            if (mainphaser.Text == "+")
            {
                mainphaser.Text = "-";
                mainps = 1;
            }
            else
            {
                mainphaser.Text = "+";
                mainps = 0;
            }
            Application.DoEvents();
            send("0F", "00");
            Thread.Sleep(5);

            int mask = mainps + surps + cenps + micps + lmainps + lsurps;
            send("5F", mask.ToString("X2"));
            Thread.Sleep(15);
            send("0F", this.tb0F.Value.ToString("X2"));
        }

        /// <summary>
        /// Same sequence for the centre channel, with bit value 4 and level command "E4" restored
        /// from tbE4.
        /// </summary>
        private void cenphase_MouseDown(object sender, MouseEventArgs e)
        {
            if (cenphase.Text == "+")
            {
                cenphase.Text = "-";
                cenps = 4;
            }
            else
            {
                cenphase.Text = "+";
                cenps = 0;
            }
            Application.DoEvents();
            send("E4", "00");
            Thread.Sleep(5);

            int mask = mainps + surps + cenps + micps + lmainps + lsurps;
            send("5F", mask.ToString("X2"));
            Thread.Sleep(15);
            send("E4", this.tbE4.Value.ToString("X2"));
        }

        /// <summary>
        /// Unlike the other phase handlers, this one sends no "5F" mask. After muting "06", it
        /// sends command "20" with 01 or 00, and only when serport is set. The level from tb06 is
        /// restored either way.
        /// </summary>
        private void swphase_MouseDown(object sender, MouseEventArgs e)
        {

            if (swphase.Text == "+")
            {
                swphase.Text = "-";
                send("06", "00");
                Thread.Sleep(5);
                if (serport) send("20", "01");
                Thread.Sleep(5);
                send("06", this.tb06.Value.ToString("X2"));
            }
            else
            {
                swphase.Text = "+";
                send("06", "00");
                Thread.Sleep(5);
                if (serport) send("20", "00");
                // This branch waits 15 ms before restoring the level, where the branch above waits
                // 5 ms.
                Thread.Sleep(15);
                send("06", this.tb06.Value.ToString("X2"));
            }
        }


        /// <summary>
        /// Same sequence for surround left, with bit value 32 and level command "15" restored from
        /// tb15.
        /// </summary>
        private void slphase_MouseDown(object sender, MouseEventArgs e)
        {
            if (slphase.Text == "+")
            {
                slphase.Text = "-";
                lsurps = 32;
            }
            else
            {
                slphase.Text = "+";
                lsurps = 0;
            }
            Application.DoEvents();
            send("15", "00");
            Thread.Sleep(5);

            int mask = mainps + surps + cenps + micps + lmainps + lsurps;
            send("5F", mask.ToString("X2"));
            Thread.Sleep(15);
            send("15", this.tb15.Value.ToString("X2"));
        }

        /// <summary>
        /// Same sequence for surround right, with bit value 2 and level command "14" restored from
        /// tb14.
        /// </summary>
        private void srphase_MouseDown(object sender, MouseEventArgs e)
        {
            if (srphase.Text == "+")
            {
                srphase.Text = "-";
                surps = 2;
            }
            else
            {
                srphase.Text = "+";
                surps = 0;
            }
            Application.DoEvents();
            send("14", "00");
            Thread.Sleep(5);

            int mask = mainps + surps + cenps + micps + lmainps + lsurps;
            send("5F", mask.ToString("X2"));
            Thread.Sleep(15);
            send("14", this.tb14.Value.ToString("X2"));
        }

        /// <summary>
        /// Toggles mic inversion, which holds bit value 8. Instead of a direct level send, it calls
        /// autovolf with "01" and tb01's value before the mask, and autovolz with the same
        /// arguments after it.
        /// </summary>
        private void micphase_MouseDown(object sender, MouseEventArgs e)
        {
            if (micphase.Text == "+")
            {
                micphase.Text = "-";
                micps = 8;
            }
            else
            {
                micphase.Text = "+";
                micps = 0;
            }
            Application.DoEvents();
            autovolf("01", tb01.Value);
            Thread.Sleep(5);

            int mask = mainps + surps + cenps + micps + lmainps + lsurps;
            send("5F", mask.ToString("X2"));
            Thread.Sleep(15);
            autovolz("01", tb01.Value);
        }

        private void mainout_clik(object sender, MouseEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\DSP doc\\";
            sfd.Filter = "Save Files (*.main)|*.main";
            sfd.FilterIndex = 0;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string path = sfd.FileName;
                // The extension check ignores case, so a name ending in ".MAIN" is saved too.
                string filetype = path.Substring(sfd.FileName.LastIndexOf("\\") + 1);
                // Takes the text after the last dot. A name with no dot yields the whole name,
                // which passes only if the name is "main" itself.
                string type = filetype.Substring(filetype.LastIndexOf(".") + 1, filetype.Length - filetype.LastIndexOf(".") - 1);
                if (type.ToLowerInvariant() != "main")
                {
                    return;
                }
                string out1 = savedata(1, 511);
                // The fixed indexes below need at least 303 lines here, or the array access
                // throws.
                string[] split = out1.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                string[] split2;
                out1 = "";
                int value = 0;
                int key = 0;
                int k;
                for (k = 6; k <= 7; k++)
                {
                    string txt = split[k];
                    split2 = txt.Split('=');
                    // If a line fails to parse, value and key keep their previous contents, and
                    // the line is written with those values.
                    try
                    {
                        value = Convert.ToInt32(split2[1].Trim(), 16);
                        key = Convert.ToInt32(split2[0].Trim(), 16);
                    }
                    catch { }
                    // For these lines the key written is the line index plus one, not the key
                    // parsed from the line. Index 6 gives "07", and index 13 gives "0E", which is
                    // the level command that mainphasel writes.
                    out1 = out1 + (1 + k).ToString("X2") + "=" + value.ToString("X2") + "\r\n";
                }

                for (k = 13; k <= 14; k++)
                {
                    string txt = split[k];
                    split2 = txt.Split('=');
                    try
                    {
                        value = Convert.ToInt32(split2[1].Trim(), 16);
                        key = Convert.ToInt32(split2[0].Trim(), 16);
                    }
                    catch { }
                    out1 = out1 + (1 + k).ToString("X2") + "=" + value.ToString("X2") + "\r\n";
                }


                string txt94 = split[94];
                split2 = txt94.Split('=');
                try
                {
                    value = Convert.ToInt32(split2[1].Trim(), 16);
                    key = Convert.ToInt32(split2[0].Trim(), 16);
                }
                catch { }

                out1 = out1 + key.ToString("X2") + "=" + value.ToString("X2") + "\r\n";

                string txt301 = split[301];
                split2 = txt301.Split('=');
                try
                {
                    value = Convert.ToInt32(split2[1].Trim(), 16);
                    key = Convert.ToInt32(split2[0].Trim(), 16);
                }
                catch { }

                out1 = out1 + key.ToString("X2") + "=" + value.ToString("X2") + "\r\n";

                string txt302 = split[302];
                split2 = txt302.Split('=');
                try
                {
                    value = Convert.ToInt32(split2[1].Trim(), 16);
                    key = Convert.ToInt32(split2[0].Trim(), 16);
                }
                catch { }

                out1 = out1 + key.ToString("X2") + "=" + value.ToString("X2") + "\r\n";

                string txt168 = split[168];
                split2 = txt168.Split('=');
                value = Convert.ToInt32(split2[1].Trim(), 16);
                key = Convert.ToInt32(split2[0].Trim(), 16);

                out1 = out1 + key.ToString("X2") + "=" + value.ToString("X2") + "\r\n";

                string txt169 = split[169];
                split2 = txt169.Split('=');
                value = Convert.ToInt32(split2[1].Trim(), 16);
                key = Convert.ToInt32(split2[0].Trim(), 16);

                out1 = out1 + key.ToString("X2") + "=" + value.ToString("X2") + "\r\n";


                // Every line above ends in "\r\n", so the appended block starts on its own line.
                out1 += savedata(272, 301);

                // WriteAllText replaces any existing file of that name, and the label then shows
                // the name without its folder.
                System.IO.File.WriteAllText(sfd.FileName, out1);
                lbdoc.Text = System.IO.Path.GetFileName(sfd.FileName);
            }


        }

        /// <summary>
        /// Loads a .main file. The text is passed to readdata, the selection is cleared, the
        /// current panel is redrawn, and the same text is then handed to senddata. pwidth is 150
        /// while the dialog is open and 25 after a successful load. A cancelled dialog leaves it at
        /// 150.
        /// </summary>
        private void mainin_clik(object sender, MouseEventArgs e)
        {
            pwidth = 150;
        
            OpenFileDialog sfd = new OpenFileDialog();
            sfd.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\DSP doc\\";
            sfd.Filter = "Open Files (*.main)|*.main";
            sfd.FilterIndex = 0;
            if (sfd.ShowDialog() == DialogResult.OK)
            {               
                string path = sfd.SafeFileName;
                // SafeFileName has no folder part, and the extension is compared ignoring case, so
                // "X.MAIN" is accepted.
                string filetype = path.Substring(path.LastIndexOf(".") + 1, path.Length - path.LastIndexOf(".") - 1);                
                if (filetype.ToLowerInvariant() != "main")
                {
                    return;
                }
       
                string read = System.IO.File.ReadAllText(sfd.FileName);
                readdata(read);

                pwidth = 25;
                selected_pt_pl = null;
                refreshPanel(currentPanel);
                // Called after the redraw, with the raw file text rather than anything read back
                // from the controls.
                senddata(read);
            }
        }
        /// <summary>
        /// Loads a .sw file by the same steps as mainin_clik: readdata, pwidth 25, clear the
        /// selection, redraw, then senddata with the file text.
        /// </summary>
        private void swin_clik(object sender, MouseEventArgs e)
        {
            pwidth = 150;

            OpenFileDialog sfd = new OpenFileDialog();
            sfd.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\DSP doc\\";
            sfd.Filter = "Open Files (*.sw)|*.sw";
            sfd.FilterIndex = 0;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string path = sfd.SafeFileName;
                string filetype = path.Substring(path.LastIndexOf(".") + 1, path.Length - path.LastIndexOf(".") - 1);
                if (filetype.ToLowerInvariant() != "sw")
                {
                    return;
                }

                string read = System.IO.File.ReadAllText(sfd.FileName);
                readdata(read);

                pwidth = 25;
                selected_pt_pl = null;
                refreshPanel(currentPanel);
                senddata(read);
            }
        }
    }
}
