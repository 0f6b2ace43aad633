/*
 * Drives part of the DSP control form: combo boxes and mute labels pass a command code and a
 * two-digit hex value to send. Preset names are read from a device memory dump and written back
 * one byte at a time. Hover and click handlers choose which level curve or effect preset is shown.
 * getallw2 asks for the dump with command fa, waits behind a progress bar, reads one block from
 * the socket or serial port into allw2 as hex text, and get_pname then decodes sixteen names from
 * it. Reading in mcu2st and writing in st2mcu use the same slot layout, offset 63 plus slot times
 * dspnamenum, and pdspname is indexed as 15 minus pmode throughout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using System.Net.Sockets;
using CSharpWin;

namespace WindowsFormsApplication1
{
    public partial class Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared handler for several combo boxes. The command is the control name without its
        /// "comboBox" prefix, and the value is the selected index as two hex digits, so comboBoxA0
        /// at index 10 sends "A0" with "0A". Some commands also resend a paired trackbar value
        /// through HZToIntVal and store the index in a field. A0 and A1 are tested in a separate
        /// chain from A9 to 9F, so both chains are checked every time.
        /// </summary>
        private void comboBoxA9_SelectedIndexChanged(object sender, EventArgs e)
        {
            hideBtn.Focus();
            // When xxcombox is 1 nothing is sent and nothing is stored; focus has already moved to
            // hideBtn.
            if (xxcombox == 1) return;
            newComboBox combo = (newComboBox)sender;

            string cmd = combo.Name.Replace("comboBox", "");
            int index = combo.SelectedIndex;
            send(cmd, index.ToString("X2"));

            if (cmd == "A0")
            {
                send("19C", HZToIntVal(tb19C.Value).ToString("X2"));
                mmlcom = index;
            }
            else if (cmd == "A1")
            {
                send("19D", HZToIntVal(tb19D.Value).ToString("X2"));
                mmhcom = index;
            }

            if (cmd == "A9")
            {
                send("12E", HZToIntVal(tb12E.Value).ToString("X2"));
                muslcom = index;
            }
            else if (cmd == "AA")
            {
                send("12F", HZToIntVal(tb12F.Value).ToString("X2"));
                mushcom = index;
            }
            else if (cmd == "AB")
            {
                send("1AD", HZToIntVal(tb1AD.Value).ToString("X2"));
                surlcom = index;
            }
            else if (cmd == "AC")
            {
                send("1AE", HZToIntVal(tb1AE.Value).ToString("X2"));
                surhcom = index;
            }
            else if (cmd == "AD")
            {
                send("1E0", HZToIntVal(tb1E0.Value).ToString("X2"));
                cenlcom = index;
            }
            else if (cmd == "9D")
            {
                send("1E1", HZToIntVal(tb1E1.Value).ToString("X2"));
                cenhcom = index;
            }
            else if (cmd == "9E")
            {
                send("1CF", HZToIntVal(tb1CF.Value).ToString("X2"));
                swlcom = index;
            }
            else if (cmd == "9F")
            {
                send("1D0", HZToIntVal(tb1D0.Value).ToString("X2"));
                swhcom = index;
            }

            // Runs for every command that got past the xxcombox guard, whether or not it matched
            // one of the paired cases.
            pwidth = 125;
            refreshPanel(currentPanel);
        }

        #region public void getallw2(); //include serial port
        /// <summary>
        /// Must run before get_pname, which reads the allw2 text filled here.
        /// </summary>
        public void getallw2()
        {
            // A fresh buffer is made each call, so if the read below fails or is skipped, allw2
            // becomes the hex of an all-zero buffer.
            buffer = new byte[buffersize];

            send("fa", "03");

            sendwait = 1;
            progressBar1.Value = 0;
            progressBar1.Visible = true;
            progressBar1.Maximum = 100;
            // 101 steps of wait(6) give the device time to answer before one read is attempted;
            // the bar only shows progress.
            for(int n = 0; n <= 100; n++)
            {
                wait(6);
                progressBar1.Value = n;
                progressBar1.PerformStep();
                progressBar1.Refresh();
            }

            // setwifi chooses the transport: 1 means the socket, which is read only if it reports
            // Connected; any other value means serialPort1. Exceptions from either read are
            // swallowed.
            if (setwifi == 1)
            {
                try
                {
                    if (sock.Connected)
                    {
                        sock.Receive(buffer, buffer.Length, SocketFlags.None);
                    }
                }
                catch { }
            }
            else
            {
                try
                {
                    serialPort1.Read(buffer, 0, buffer.Length);
                }
                catch { }
            }

            sendwait = 0;
            allw2 = byteToHexStr(buffer);
            sendwait = 1;

            Application.DoEvents(); // send loop
            sendwait = 0;// edit 07/28
            // Decodes the sixteen preset names from the allw2 just built.
            get_pname();
        }
        #endregion

        public void get_pname()
        {
            // Decodes all 16 slots; the shown name is slot 15 - pmode, so pmode 0 shows slot 15.
            for (int h = 0; h < 16; h++)
            {
                pdspname[h] = mcu2st(h);
            }
            dspname.Text = pdspname[15 - pmode];
            // savepw takes the first six characters of slot 15 only when that name has at least
            // six characters; otherwise it keeps its old value.
            if (pdspname[15].Length > 5)
                savepw = pdspname[15].Substring(0, 6);
        }

        /// <summary>
        /// Switches mlock between two colours four times with 200 ms sleeps, about 600 ms in all,
        /// blocking the UI thread. Refresh is called after each change because the sleeps stop
        /// normal repainting.
        /// </summary>
        public void mlock_flash()
        {
            mlock.BackColor = Color.Wheat;
            mlock.Refresh();
            Thread.Sleep(200);
            mlock.BackColor = Color.LightSteelBlue;
            mlock.Refresh();
            Thread.Sleep(200);
            mlock.BackColor = Color.Wheat;
            mlock.Refresh();
            Thread.Sleep(200);
            mlock.BackColor = Color.LightSteelBlue;
            mlock.Refresh();
        }

        public void send_pname()
        {
            dspname.Text = pdspname[15 - pmode];
            dspname.Refresh();

            // The label counts down as pmode rises: pmode 15 gives "DSP P01" and pmode 6 gives
            // "DSP P10", with a leading zero below 10.
            int number = 16 - pmode;
            if (number < 10)
                mdsp.Text = "DSP P0" + System.Convert.ToString(number);
            else 
                mdsp.Text = "DSP P" + System.Convert.ToString(number);
            mdsp.Refresh();

            // flash mlock name
            mlock_flash();

            Thread.Sleep(800);
            // Writes all 16 name slots before the closing FE3eEEFC frame is sent.
            for (int i = 0; i < 16; i++)
            {
                st2mcu(i);
            }
            cmdone = "FE3eEEFC";
            besend = hexStrTobyte(cmdone);
            spw(besend);
        }

        /// <summary>
        /// The pmode parameter hides the field of the same name. Only slot 15 - pmode is replaced
        /// and written, followed by the same closing frame as send_pname.
        /// </summary>
        public void send_now_pname(int pmode, string ss)
        {
            // flash mlock name
            mlock_flash();

            Thread.Sleep(800);

            pdspname[15 - pmode] = ss;
            st2mcu(15 - pmode);

            cmdone = "FE3eEEFC";
            besend = hexStrTobyte(cmdone);
            spw(besend);// save cdspname to eeprom
        }
        /// <summary>
        /// Reads dspnamenum bytes starting at byte 63 + pm * dspnamenum of the dump; each byte is
        /// two hex characters, so the text offset is doubled.
        /// </summary>
        private string mcu2st(int pm) // add ms code to english
        {
            int n = 63 + pm * dspnamenum;
            string hex = "            ";
            try
            {
                hex = allw2.Substring(n * 2, dspnamenum * 2);
            }
            catch { }
            // Pads to twelve characters so the pair loop has text even when allw2 was too short.
            hex = hex.PadRight(12, ' ');
            string name = "";

            for (int i = 0; i < dspnamenum; i++)
            {
                string pair = hex.Substring(i * 2, 2);
                int code = Convert.ToInt32(pair, 16);
                // Any byte outside 32 to 125 becomes a space; a byte of 7E (126), for example,
                // turns into a space and is then removed below.
                if (code < 32 || code > 125) code = 32;// set 32 for bad data
                char ch = Convert.ToChar(code);
                name += Convert.ToString(ch);
            }
            // All spaces are removed, including spaces inside the name and ones that came from bad
            // bytes, so the name returned never contains a space.
            name = name.Replace(" ", "");
            return name;
        }

        // pdspname[16] to mcu special char
        public void st2mcu(int pm) // add ms code to english
        {
            serport = true;// sometime not work edit here 0407

            sendwait = 0;// edit 07/28
            // Padding to dspnamenum keeps the name[i] indexing in range for short names.
            // Characters past dspnamenum are not sent.
            string name = pdspname[pm].PadRight(dspnamenum, ' ');
            string trimmed = name.Replace(" ", "");
            // A blank or empty name sends nothing, so the device keeps that slot's old bytes.
            if (trimmed.Length == 0) return;
            for (int i = 0; i < dspnamenum; i++)
            {
                int code = name[i];
                if (code < 32 || code > 125) code = 32;// set 32 for bad data
                // For slot 0, character 2, the address is 63 + 2 = 65, written as "41".
                cmdone = "FE" + (63 + pm * dspnamenum + i).ToString("X2") + code.ToString("X2") + "FC";
                besend = hexStrTobyte(cmdone);
                spw(besend);
                wait(1);
            }
        }

        // dspname_KeyPress prevent input SPACE 20 to string 
        private void dspname_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks space, control characters and anything above 126, except backspace (8), which
            // is let through so editing still works. Names read back by mcu2st lose their spaces
            // anyway.
            if (e.KeyChar < 33 || e.KeyChar > 126 )
            {
                if(e.KeyChar!=8)
                   e.Handled = true;
            }
        }

        /// <summary>
        /// Toggle: state 0 sends 00 and greys the label, and state 1 restores the tb6D value and
        /// turns the label red. The echo, mic and reverb handlers below follow the same pattern
        /// with their own state field, command and trackbar.
        /// </summary>
        private void label23_MouseDown(object sender, MouseEventArgs e) //mute off label23
        {
            if (mutein3mus == 0)
            {
                mutein3mus = 1;
                label23.ForeColor = mywordgray;
                send("6d", "00");
            }
            else
            {
                mutein3mus = 0;
                label23.ForeColor = mywordred;
                send("6d", tb6D.Value.ToString("X2"));
            }
        }

        private void label25_MouseDown(object sender, MouseEventArgs e) //echo
        {
            if (mutein3echo == 0)
            {
                mutein3echo = 1;
                label25.ForeColor = mywordgray;
                send("6a", "00");
            }
            else
            {
                mutein3echo = 0;
                label25.ForeColor = mywordred;
                send("6a", tb6A.Value.ToString("X2"));
            }
        }

        private void label41_MouseDown(object sender, MouseEventArgs e) //mic
        {
            if (mutein3mic == 0)
            {
                mutein3mic = 1;
                label41.ForeColor = mywordgray;
                send("e7", "00");
            }
            else
            {
                mutein3mic = 0;
                label41.ForeColor = mywordred;
                send("e7", tbE7.Value.ToString("X2"));
            }
        }

        private void label35_MouseDown(object sender, MouseEventArgs e) //reverb
        {
            if (mutein3reverb == 0)
            {
                mutein3reverb = 1;
                label35.ForeColor = mywordgray;
                send("6b", "00");
            }
            else
            {
                mutein3reverb = 0;
                label35.ForeColor = mywordred;
                send("6b", tb6B.Value.ToString("X2"));
            }
        }

        /// <summary>
        /// Sends 6c 01, then holds the button in a pressed colour through 101 steps of wait(12)
        /// before restoring it.
        /// </summary>
        private void bcopyp11_Click(object sender, EventArgs e)
        {
            send("6c", "01");
            bcopyp11.BackColor = Color.FromArgb(201, 205, 219);
            Application.DoEvents();

            progressBar1.Value = 0;
            progressBar1.Visible = true;
            progressBar1.Maximum = 100;
            for (int n = 0; n <= 100; n++)
            {
                wait(12);
                progressBar1.Value = n;
                progressBar1.PerformStep();
            }

            bcopyp11.BackColor = Color.FromArgb(191, 205, 219);
        }


        /// <summary>
        /// Clears all five flags first, so the matching hover handler's early return cannot skip
        /// the redraw. Codes are grouped in fours, 40 to 43 through 50 to 53, each group going to
        /// one curve panel; other codes only clear the flags.
        /// </summary>
        private void findyxcl(string s)
        {
            inoyx1 = 0;
            inoyx2 = 0;
            inoyx3 = 0;
            inoyx4 = 0;
            inoyx5 = 0;

            if (s == "40" || s == "41" || s == "42" || s == "43")
            {
                panel14_MouseHover(null, null);
            }
            else if (s == "44" || s == "45" || s == "46" || s == "47")
            {
                panel11_MouseHover(null, null);
            }
            else if (s == "48" || s == "49" || s == "4A" || s == "4B")
            {
                panel13_MouseHover(null, null);
            }
            else if (s == "4C" || s == "4D" || s == "4E" || s == "4F")
            {
                panel15_MouseHover(null, null);
            }
            else if (s == "50" || s == "51" || s == "52" || s == "53")
            {
                panel22_MouseHover(null, null);
            }
        }

        #region panel MouseHover event
        /// <summary>
        /// Each hover handler returns early if its curve is already shown. Otherwise it makes its
        /// flag the only one set, turns its label red and the other four black, and draws the curve
        /// from the first and last trackbar of its group of four.
        /// </summary>
        private void panel14_MouseHover(object sender, EventArgs e)
        {
            if (inoyx1 == 1) return;

            inoyx1 = 1;
            inoyx2 = 0;
            inoyx3 = 0;
            inoyx4 = 0;
            inoyx5 = 0;

            lbyxmic.ForeColor = mywordred;
            lbyxmain.ForeColor = Color.Black;
            lbyxsur.ForeColor = Color.Black;
            lbyxout1.ForeColor = Color.Black;
            lbyxout2.ForeColor = Color.Black;
            drawyx_zb(pmainyx, tb40, tb43, 1); // 1 for mic
        }

        private void panel11_MouseHover(object sender, EventArgs e)
        {
            if (inoyx2 == 1) return;

            inoyx2 = 1;
            inoyx1 = 0;
            inoyx3 = 0;
            inoyx4 = 0;
            inoyx5 = 0;

            lbyxmic.ForeColor = Color.Black;
            lbyxmain.ForeColor = mywordred;
            lbyxsur.ForeColor = Color.Black;
            lbyxout1.ForeColor = Color.Black;
            lbyxout2.ForeColor = Color.Black;
            drawyx_zb(pmainyx, tb44, tb47, 2); //2 for main
        }

        private void panel13_MouseHover(object sender, EventArgs e)
        {
            if (inoyx3 == 1) return;

            inoyx3 = 1;
            inoyx1 = 0;
            inoyx2 = 0;
            inoyx4 = 0;
            inoyx5 = 0;

            lbyxmic.ForeColor = Color.Black;
            lbyxmain.ForeColor = Color.Black;
            lbyxsur.ForeColor = mywordred;
            lbyxout1.ForeColor = Color.Black;
            lbyxout2.ForeColor = Color.Black;
            drawyx_zb(pmainyx, tb48, tb4B, 3); // 3 for sur
        }

        private void panel15_MouseHover(object sender, EventArgs e)
        {
            if (inoyx4 == 1) return;

            inoyx4 = 1;
            inoyx1 = 0;
            inoyx2 = 0;
            inoyx3 = 0;
            inoyx5 = 0;

            lbyxmic.ForeColor = Color.Black;
            lbyxmain.ForeColor = Color.Black;
            lbyxsur.ForeColor = Color.Black;
            lbyxout1.ForeColor = mywordred;
            lbyxout2.ForeColor = Color.Black;
            drawyx_zb(pmainyx, tb4C, tb4F, 4); // out1
        }

        private void panel22_MouseHover(object sender, EventArgs e)
        {
            if (inoyx5 == 1) return;

            inoyx5 = 1;
            inoyx1 = 0;
            inoyx2 = 0;
            inoyx3 = 0;
            inoyx4 = 0;

            lbyxmic.ForeColor = Color.Black;
            lbyxmain.ForeColor = Color.Black;
            lbyxsur.ForeColor = Color.Black;
            lbyxout1.ForeColor = Color.Black;
            lbyxout2.ForeColor = mywordred;
            drawyx_zb(pmainyx, tb50, tb53, 5); // out2
        }
        #endregion

        #region eff d09 Hall1 Hall2 Room1 Room2 Plate Vocal Chorus Stage
        /// <summary>
        /// Shared click handler for the eight effect labels. If the clicked label is transparent,
        /// the one whose text matches is highlighted and its preset string loaded, and the others
        /// are cleared. If it was already highlighted, only its own highlight is cleared and
        /// nothing is loaded.
        /// </summary>
        private void lbhall1_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Label label = sender as System.Windows.Forms.Label;
            if (label.BackColor == Color.Transparent)
            {
                if (label.Text == "HALL1")
                {
                    lbhall1.BackColor = Color.FromArgb(221, 235, 239);
                    label.Refresh();
                    this.read_eff(eff_hall1);
                }
                else lbhall1.BackColor = Color.Transparent;

                if (label.Text == "HALL2")
                {
                    lbhall2.BackColor = Color.FromArgb(221, 235, 239);
                    label.Refresh();
                    this.read_eff(eff_hall2);
                }
                else lbhall2.BackColor = Color.Transparent;

                if (label.Text == "ROOM1")
                {
                    lbroom1.BackColor = Color.FromArgb(221, 235, 239);
                    label.Refresh();
                    this.read_eff(eff_room1);
                }
                else lbroom1.BackColor = Color.Transparent;

                if (label.Text == "ROOM2")
                {
                    lbroom2.BackColor = Color.FromArgb(221, 235, 239);
                    label.Refresh();
                    this.read_eff(eff_room2);
                }
                else lbroom2.BackColor = Color.Transparent;

                if (label.Text == "PLATE")
                {
                    lbplate.BackColor = Color.FromArgb(221, 235, 239);
                    label.Refresh();
                    this.read_eff(eff_plate);
                }
                else lbplate.BackColor = Color.Transparent;

                if (label.Text == "VOCAL")
                {
                    lbvocal.BackColor = Color.FromArgb(221, 235, 239);
                    label.Refresh();
                    this.read_eff(eff_vocal);
                }
                else lbvocal.BackColor = Color.Transparent;

                if (label.Text == "CHORUS")
                {
                    lbchorus.BackColor = Color.FromArgb(221, 235, 239);
                    label.Refresh();
                    this.read_eff(eff_chorus);
                }
                else lbchorus.BackColor = Color.Transparent;

                if (label.Text == "STAGE")
                {
                    lbstage.BackColor = Color.FromArgb(221, 235, 239);
                    label.Refresh();
                    this.read_eff(eff_stage);
                }
                else lbstage.BackColor = Color.Transparent;
            }
            else label.BackColor = Color.Transparent;
        }

        #region read_eff
        /// <summary>
        /// An empty preset string does nothing. Otherwise the steps run in order: readdata, panel
        /// refresh at pwidth 25, then senddata with the same string.
        /// </summary>
        private void read_eff(string s)//read write panel mode
        {
            if (s == "") return;
            readdata(s);

            pwidth = 25;
            refreshPanel(currentPanel);
            senddata(s);
        }
        #endregion
        #endregion

        /// <summary>
        /// languige 0 picks the file DSP HELP.rtf and a Chinese message; any other value picks DSP
        /// HELPen.rtf and an English message. The relative names are resolved against the current
        /// working directory, and the file is opened with Process.Start only if it exists there.
        /// </summary>
        private void bhelp_Click(object sender, EventArgs e)
        {
            if (languige == 0)
            {
                FileInfo help = new FileInfo("DSP HELP.rtf");
                if (help.Exists)
                {
                    System.Diagnostics.Process.Start("DSP HELP.rtf");
                }
                else
                {
                    this.ShowMessage("请查看DSP HELP帮助文件");
                }
            }
            else
            {
                FileInfo help = new FileInfo("DSP HELPen.rtf");
                if (help.Exists)
                {
                    System.Diagnostics.Process.Start("DSP HELPen.rtf");
                }
                else
                {
                    this.ShowMessage("Pls check DSP HELPen Doc");
                }
            }
           
        }
    }

}
