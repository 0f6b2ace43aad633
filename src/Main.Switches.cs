/*
 * Turns clicks on the Main form's radio buttons, labels and buttons into device commands, each
 * sent through send as a register address and a two-digit hex value. The radio-button handlers
 * send only while serport is true; the mute labels, sensitivity buttons and several others call
 * send without that check. Mute labels keep a 0/1 flag per channel and alternate between sending
 * 00 and the channel's slider value, recolouring the label to match. Connection settings go to and
 * from a hidden setting.ini whose fixed line order is shared by precomname and savecomname. Undo
 * and redo walk the snapshot strings sys1 to sys10 and, for the panel on screen, restore pdata and
 * named controls from its address range, redraw, and then resend the values.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing;

namespace WindowsFormsApplication1 {
    public partial class Main : Form {

        #region 类 Main 的方法 选择音频类型方式
        private void radioButton3_CheckedChanged(object sender, EventArgs e) {//关
            // CheckedChanged fires both for the button being cleared and for the one being
            // selected, so the Checked test makes only the newly selected button send; the same
            // guard appears in every radio handler below.
            if (serport == true && ((RadioButton)sender).Checked) {
                send("11", "02");
            }
        }
        private void radioButton31_CheckedChanged(object sender, EventArgs e) {//开
            if (serport == true && ((RadioButton)sender).Checked) {
                send("11", "04");
            }
        }

        private void radioButton21_CheckedChanged(object sender, EventArgs e) {//自动
            if (serport == true && ((RadioButton)sender).Checked) {
                send("11", "05");
            }
        }

        /// <summary>
        /// Derives a base code from whichever of radioButton1, 2, 3 or 31 is checked (0, 1, 2 or 4,
        /// with 0 when none is), then toggles micoptsw. When turning on, it ORs in 0x10. For
        /// example, with radioButton31 checked and micoptsw at 0, setdata becomes 4 + 16 = 20 and
        /// "14" is sent to register 11.
        /// </summary>
        private void rbmicopt_CheckedChanged(object sender, EventArgs e) {
            int setdata;
            if (radioButton1.Checked) {
                setdata = 0;
            } else if (radioButton2.Checked) {
                setdata = 1;
            } else if (radioButton3.Checked) {
                setdata = 2;
            } else if (radioButton31.Checked) {
                setdata = 4;
            } else {
                setdata = 0;
            }
            // micoptsw, not rbmicopt.Checked, decides which way the toggle goes, and the handler
            // then forces rbmicopt.Checked to agree with it.
            if (micoptsw == 0) {
                micoptsw = 1;
                rbmicopt.Checked = true;
                // While the option is on, radioButton3 is disabled. If it was the current choice,
                // selection moves to radioButton1 and "00" is sent first, so code 2 is never
                // combined with the 0x10 flag.
                radioButton3.Enabled = false;
                if (setdata == 2) {
                    radioButton1.Checked = true;
                    setdata = 0;
                    send("11", "00");
                }
                setdata += 16;
            } else {
                micoptsw = 0;
                rbmicopt.Checked = false;
                radioButton3.Enabled = true;
            }
            // Unlike the "00" sent a few lines above, this final send is skipped when serport is
            // false.
            if (serport == true)
                send("11", setdata.ToString("X2"));
        }
        #endregion

        #region 类 Main 的方法 反馈抑制类型方式//反馈
        /// <summary>
        /// Register 6f takes 00, 01 or 02 from these three buttons. Each handler pauses 800 ms on
        /// the UI thread on every CheckedChanged, including the event for a button being cleared
        /// and cases where nothing was sent.
        /// </summary>
        private void rinoff_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("6f", "00");
            }
            Thread.Sleep(800);
        }

        private void rinon_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("6f", "01");
            }
            Thread.Sleep(800);
        }

        private void rinonp11_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("6f", "02");
            }
            Thread.Sleep(800);
        }
        #endregion

        #region 类 Main 的方法 支持回放方式
        private void radioButton6_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("12", "01");
            }
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("12", "00");
            }
        }



        #endregion

        #region 类 Main 的方法//监控开关
        /// <summary>
        /// Only bit 0 of mus_mute is toggled; the other bits are kept. For example, 0x03 becomes
        /// 0x02 and "02" is sent to register 13. A set bit shows "-". The send has no serport check
        /// and is followed by a 50 ms pause.
        /// </summary>
        private void label51_Click(object sender, MouseEventArgs e) {
            int n = mus_mute & 0x01;
            if (n == 0) {
                mus_mute |= 0x01;
                label51.Text = "-";
            } else {
                mus_mute &= 0xfe;
                label51.Text = "+";
            }
            send("13", mus_mute.ToString("X2"));
            Thread.Sleep(50);

        }
        #endregion

        #region 类 Main 的方法 颈圈麦选择方式
        /// <summary>
        /// Registers 0d, 0b and 25 each take 00 or 01 from a pair of radio buttons in this region.
        /// </summary>
        private void radioButton11_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("0d", "01");
            }
        }

        private void radioButton10_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("0d", "00");
            }

        }

        private void radioButton9_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("0b", "01");
            }
        }

        private void radioButton8_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("0b", "00");
            }
        }

        private void radioButton13_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("25", "00");
            }
        }

        private void radioButton12_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("25", "01");
            }
        }
        #endregion

        #region 类 Main 的方法 左右声道模式
        /// <summary>
        /// Register E3 takes 01 or 00 from this pair of buttons.
        /// </summary>
        private void radioButton17_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("E3", "01");
            }
        }

        private void radioButton16_CheckedChanged(object sender, EventArgs e) {
            if (serport == true && ((RadioButton)sender).Checked) {
                send("E3", "00");
            }
        }

        #endregion

        /// <summary>
        /// Sets pwidth back to 150 before redrawing the current panel, the same value used before
        /// every refreshPanel call here, and clears redo_save_set.
        /// </summary>
        private void toolStripButton9_Click(object Sender, EventArgs e) {
            infpanel.Focus();
            pwidth = 150;
            refreshPanel(currentPanel);
            redo_save_set = 0;
        }
        /// <summary>
        /// Sends f9/f9 and waits 20 ms before closing the transport, so the command is written
        /// while the link is still open. setwifi chooses between closing the socket and closing the
        /// serial port. The undo snapshots are then emptied.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e) {

            send("f9", "f9");
            Thread.Sleep(20);
            if (setwifi == 1) {
                sock.Close();
                sock.Dispose();
            } else {
                serialPort1.Close();
                serialPort1.Dispose();
            }
            clearsysdoc();
        }

        /// <summary>
        /// Every resize resets pwidth to 150 after the base handling has run.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            pwidth = 150;
        }
        private void button2_Click(object sender, EventArgs e) {
        }
        private void chatp1_MouseClick(object sender, MouseEventArgs e) {
            infpanel.Focus();
        }
        private void button8_Click(object sender, EventArgs e) {

        }

        private void Main_Activated(object sender, EventArgs e) {
        }

        private void pbox_Paint(object sender, PaintEventArgs e) {
            // initSC runs on every paint of pbox, not just the first.
            initSC();
        }

        /// <summary>
        /// Blinks the selected marker. The third '_'-separated part of the panel name is read; "H"
        /// and "L" are skipped, and any other value must parse as an integer, or Convert throws.
        /// tm4 alternates between 0 and 1 (5 is folded back to 0). State 0 draws a 16×16 icon at
        /// the panel's location; state 1 repaints the buffered background over it.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e) {//定时器用于实现选中效果
            if (selected_pt_pl == null) return;
            Panel p = selected_pt_pl;
            string cm = selected_pt_pl.Name;
            string[] n = cm.Split('_');
            cm = n[2];
            if ((cm == "H") || ((cm == "L"))) return;
            Image img;
            int c = Convert.ToInt32(cm);
            if (tm4 == 5) tm4 = 0;
            if (tm4 == 0) {

                tm4 = 1;
                // The icon is looked up by the parsed number's text, so a name part of "07" looks
                // up resource "7".
                img = (Image)WindowsFormsApplication1.Properties.Resources.ResourceManager.GetObject(c.ToString());
                gpmain.DrawImage(img, new Rectangle(p.Location.X, p.Location.Y, 16, 16), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
            } else {//闪一闪

                tm4 = 0;
                bg.Render(gpmain);
            }
        }

        /// <summary>
        /// Flips setwifi between 0 (COM) and 1 (WIFI), updates the label, and saves it to
        /// setting.ini. It then runs mseek_Click with null arguments.
        /// </summary>
        private void wifi_Click(object sender, MouseEventArgs e) {
            if (setwifi == 0) {
                setwifi = 1;
                usbdriver.Text = "WIFI";
            } else {
                setwifi = 0;
                usbdriver.Text = "COM";
            }
            savecomname("setting.ini");
            mseek_Click(null, null);
        }

        /// <summary>
        /// The file is split on CRLF. Index 1 holds PORT=..., and indexes 5 to 8 hold LAN, wifi, ip
        /// and port, matching the order savecomname writes. The port-name read is outside any try,
        /// so the file needs at least two lines with an '=' in the second. Each later field has its
        /// own try, so a missing or malformed line leaves that field's previous value.
        /// </summary>
        void precomname(string filename) {//pre-read setting.ini
            if (File.Exists(filename)) {
                string text = File.ReadAllText(filename);
                string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                string line = lines[1];
                string[] pair = line.Split('=');
                string value = pair[1];
                // The serial port is closed before PortName is changed, because SerialPort does
                // not allow renaming an open port.
                serialPort1.Close();
                serialPort1.PortName = value;
                try {
                    line = lines[5];
                    pair = line.Split('=');
                    value = pair[1];
                    languige = Convert.ToInt32(value);
                } catch { }
                try {
                    line = lines[6];
                    pair = line.Split('=');
                    value = pair[1];
                    setwifi = Convert.ToInt32(value);
                    if (setwifi == 1) {
                        usbdriver.Text = "WIFI";
                    } else {
                        usbdriver.Text = "COM";
                    }
                } catch { }
                try {
                    line = lines[7];
                    pair = line.Split('=');
                    host = pair[1];
                    // Spaces are stripped from host and port, and the text boxes are filled only
                    // when setwifi is 1.
                    host = host.Replace(" ", "");
                    if (setwifi == 1) {

                        boxip.Text = host;
                    }
                } catch { }

                try {
                    line = lines[8];
                    pair = line.Split('=');
                    value = pair[1];
                    value = value.Replace(" ", "");
                    port = Convert.ToInt32(value);
                    if (setwifi == 1) {
                        boxport.Text = value;
                    }
                } catch { }

            }
        }
        /// <summary>
        /// When the file exists, a template is built and split on CRLF into ten entries, the last
        /// being empty. Entries 1 and 5 to 8 are replaced with current values; for example, comno 3
        /// gives "PORT=COM3". The first nine entries are rejoined, so the trailing empty entry is
        /// dropped. Whatever the file held before is overwritten.
        /// </summary>
        void savecomname(string filename) {//write setting.ini
            string str;
            if (File.Exists(filename)) {
                str = "[COM]\r\nPORT=COM1\r\nRATE=9600\r\nCHECK=None\r\ndata=8\r\nLAN=" + languige.ToString() + "\r\nwifi=" + setwifi.ToString() + "\r\nip=10.10.100.254\r\nport=8899\r\n";
                string[] sArray = str.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                sArray[1] = "PORT=COM" + comno.ToString();
                sArray[5] = "LAN=" + languige.ToString();
                sArray[6] = "wifi=" + setwifi.ToString();
                sArray[7] = "ip=" + host;
                sArray[8] = "port=" + port.ToString();
                str = "";
                for (int i = 0; i < 9; i++) {
                    str += sArray[i] + "\r\n";
                }

                FileInfo fileInfo = new FileInfo(filename);
                // The Hidden attribute is cleared before writing, because File.WriteAllText on a
                // hidden file throws UnauthorizedAccessException. The file is hidden again
                // afterwards.
                if (fileInfo.Exists) fileInfo.Attributes = FileAttributes.Normal;
                File.WriteAllText(filename, str);
                File.SetAttributes(filename, FileAttributes.Hidden);
            } else {
                // With no file present, defaults are written with wifi=0. The method then calls
                // itself once; the file now exists, so that call takes the first branch and writes
                // the current comno, setwifi, host and port. This branch uses the literal name
                // setting.ini rather than filename.
                str = "[COM]\r\nPORT=COM1\r\nRATE=9600\r\nCHECK=None\r\ndata=8\r\nLAN=" + languige.ToString() + "\r\nwifi=0\r\nip=10.10.100.254\r\nport=8899\r\n";
                FileInfo fileInfo = new FileInfo("setting.ini");
                if (fileInfo.Exists) fileInfo.Attributes = FileAttributes.Normal;
                File.WriteAllText("setting.ini", str);
                File.SetAttributes("setting.ini", FileAttributes.Hidden);
                savecomname("setting.ini");
            }
        }
        #region  类 Main 的方法 输入灵敏度
        private void button9_Click(object sender, EventArgs e) {
            // Each button in this region sends one fixed code to register E2 without the serport
            // check used by the radio handlers; the trailing comment on each line gives the level
            // it is labelled with.
            send("E2", "18");//72dB -4dBu
        }

        private void button10_Click(object sender, EventArgs e) {
            send("E2", "16");//70dB -2dBu
        }
        private void button11_Click(object sender, EventArgs e) {
            send("E2", "16");//72dB -4dBu
        }
        private void button12_Click(object sender, EventArgs e) {
            send("E2", "15");//76dB -6dBu
        }
        private void button13_Click(object sender, EventArgs e) {
            send("E2", "14");//80dB -8dBu
        }
        private void button14_Click(object sender, EventArgs e) {
            send("E2", "13");//84dB -10dBu
        }
        private void button15_Click(object sender, EventArgs e) {
            send("E2", "12");//88dB -12dBu
        }
        private void button16_Click(object sender, EventArgs e) {
            send("E2", "11");//80dB -8dBu
        }
        private void button17_Click(object sender, EventArgs e) {
            send("E2", "00");//24dB -44dBu
        }
        private void button18_Click(object sender, EventArgs e) {
            send("E2", "01");//26dB -40dBu
        }
        private void button19_Click(object sender, EventArgs e) {
            send("E2", "02");//30dB -34dBu
        }
        private void button20_Click(object sender, EventArgs e) {
            send("E2", "03");//34dB -28dBu
        }
        private void button21_Click(object sender, EventArgs e) {
            send("E2", "04");//38dB -24dBu
        }
        private void button22_Click(object sender, EventArgs e) {
            send("E2", "05");//42dB -18dBu
        }
        private void button23_Click(object sender, EventArgs e) {
            send("E2", "06");//46dB -14dBu
        }

        private void button24_Click(object sender, EventArgs e) {
            send("E2", "07");//50dB -10dBu
        }

        private void button25_Click(object sender, EventArgs e) {
            send("E2", "08");//54dB -6dBu
        }
        #endregion

        #region 类 Main 的方法 回退功能
        /// <summary>
        /// Empties all ten snapshot slots and resets the working, newest and save-flag counters, so
        /// undo and redo have nothing to walk until new snapshots are stored.
        /// </summary>
        private void clearsysdoc() {
            sys1 = "";
            sys2 = "";
            sys3 = "";
            sys4 = "";
            sys5 = "";
            sys6 = "";
            sys7 = "";
            sys8 = "";
            sys9 = "";
            sys10 = "";
            redo_workpage = 0;
            redo_page = 0;
            redo_save_set = 0;
        }
        private void undo_Click(object sender, MouseEventArgs e) {
            // redo_workpage is the slot being shown and redo_page is the newest one stored. Undo
            // refuses when slot 0 is current and the newest slot is redo_maxpage, or when stepping
            // back would land on the newest slot. For example, with redo_page 4 and redo_workpage
            // 5, nothing happens.
            if ((redo_workpage == 0) && (redo_page == redo_maxpage)) return;
            if (((redo_workpage - 1) == redo_page)) return;
            // Stepping back from slot 0 wraps to redo_maxpage.
            if (redo_workpage == 0) redo_workpage = redo_maxpage;
            else redo_workpage--;
            redoselect(redo_workpage);
            redo_save_set = 0;
        }

        private void redo_Click(object sender, MouseEventArgs e) {
            // Redo stops at the newest slot; otherwise it steps forward, wrapping from
            // redo_maxpage to 0.
            if (redo_workpage == redo_page) return;
            if ((redo_workpage) == redo_maxpage) redo_workpage = 0;
            else redo_workpage++;
            redoselect(redo_workpage);
            redo_save_set = 0;
        }
        /// <summary>
        /// Slots 1 to 10 map to sys1 to sys10, and any other number yields an empty string. An
        /// empty string applies and sends nothing, but the panel is still redrawn.
        /// </summary>
        private void redoselect(int i) {
            pwidth = 150;
            String sysdoc = "";
            if (i == 1) {
                sysdoc = sys1;
            } else if (i == 2) {
                sysdoc = sys2;
            } else if (i == 3) {
                sysdoc = sys3;
            } else if (i == 4) {
                sysdoc = sys4;
            } else if (i == 5) {
                sysdoc = sys5;
            } else if (i == 6) {
                sysdoc = sys6;
            } else if (i == 7) {
                sysdoc = sys7;
            } else if (i == 8) {
                sysdoc = sys8;
            } else if (i == 9) {
                sysdoc = sys9;
            } else if (i == 10) {
                sysdoc = sys10;

            }
            // Each panel owns a decimal address range; for example, chatp1 covers 320–381, which
            // is hex 140–17D. The order matters: controls and pdata are restored first so
            // refreshPanel draws the restored values, and only then are the values resent. chatp11
            // gets no restore.
            if (currentPanel == chatp1) {
                redoeqset(sysdoc, 320, 381);
                refreshPanel(chatp1);
                redoeqsetsend(sysdoc, 320, 381);
            } else if (currentPanel == chatp8) {
                redoeqset(sysdoc, 256, 270);
                refreshPanel(chatp8);
                redoeqsetsend(sysdoc, 256, 270);
            } else if (currentPanel == chatp9) {
                redoeqset(sysdoc, 482, 496);
            refreshPanel(chatp9);
            redoeqsetsend(sysdoc, 482, 496);
            } else if (currentPanel == chatp10) {
                redoeqset(sysdoc, 304, 318); //compressor setting
            refreshPanel(chatp10);
            redoeqsetsend(sysdoc, 304, 318);
            } else if (currentPanel == chatp11) {

            } else if (currentPanel == chatp2) {
                redoeqset(sysdoc, 382, 413);
                refreshPanel(chatp2);
                redoeqsetsend(sysdoc, 382, 413);
            } else if (currentPanel == chatp3) {
                redoeqset(sysdoc, 414, 430);      //ptt
            refreshPanel(chatp3);
            redoeqsetsend(sysdoc, 414, 430);
            } else if (currentPanel == chatp4) {
                redoeqset(sysdoc, 431, 447);     //single
            refreshPanel(chatp4);
            redoeqsetsend(sysdoc, 431, 447);
            } else if (currentPanel == chatp5) {
                redoeqset(sysdoc, 448, 464);      //vox
            refreshPanel(chatp5);
            redoeqsetsend(sysdoc, 448, 464);
            } else if (currentPanel == chatp6) {
                redoeqset(sysdoc, 465, 481);     // mute
            refreshPanel(chatp6);
            redoeqsetsend(sysdoc, 465, 481);
            } else if (currentPanel == chatp7) {
                redoeqset(sysdoc, 272, 303);
                refreshPanel(chatp7);
                redoeqsetsend(sysdoc, 272, 303);
            }
        }
        #endregion

        #region 类 Main 的方法 回退功能子动作
        //动作适用于将文本作为输入，分开打印到图像界面不同控件中
        private void redoeqset(String file1, int startCmd, int endCmd) {
            // Each snapshot line has the form hex address = hex value. Only addresses within
            // startCmd..endCmd are used, with one exception: when the range ends at 447, addresses
            // 319 and 497 are also accepted. Each accepted value goes into pdata, then into the
            // ib/tb control named after the address text as written in the line.
            if (file1 != null) {
                string fileString = file1;
                string[] array = fileString.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                for (int j = 0; j < array.Length; j++) {

                    String[] SingleCmd = array[j].Split('=');  //将命令对分成一组，一个是地址，一个是数值
                    int adrsValue = 0; int adrs = 0;
                    try {
                        // The value is parsed before the address, so any failure, including a
                        // blank line or one without '=', leaves adrs at 0. That is below every
                        // range passed in, so the line is skipped.
                        adrsValue = Convert.ToInt32(SingleCmd[1].Trim(), 16);
                        adrs = Convert.ToInt32(SingleCmd[0].Trim(), 16);
                    } catch { }
                    if (adrs < startCmd || adrs > endCmd) {
                        if (endCmd == 447 && (adrs == 319 || adrs == 497)) {//1最高路      带噪音门限  auto
                        } else {
                            continue;
                        }
                    }
                    pdata[adrs] = adrsValue;
                    // In these ranges, (adrs - 256) % 3 picks the role of the entry: 1 uses
                    // hexValueTOHZ, 2 uses hexValueToDB plus the slider, and 0 uses IntToQ. For
                    // example, 321 gives 65 % 3 = 2, so ib141 shows dB and tb141 moves.
                    if ((adrs >= 320 && adrs <= 379) || (adrs >= 431 && adrs <= 445) || (adrs >= 272 && adrs <= 301) || (adrs >= 482 && adrs <= 496)) {
                        if ((adrs - 256) % 3 == 1) {
                            // hexValueTOHZ receives the raw hex text, while the other two
                            // conversions receive the parsed integer.
                            SetValueControlProperty(this, "ib" + SingleCmd[0].Trim(), "Text", hexValueTOHZ(SingleCmd[1].Trim()).ToString());
                        } else if ((adrs - 256) % 3 == 2) {
                            SetValueControlProperty(this, "ib" + SingleCmd[0].Trim(), "Text", hexValueToDB(adrsValue).ToString("0.0"));
                            // The slider position is 150 - 2·value; for example, value 10 gives
                            // 130. label101 and label123 invert this with (150 - Value) / 2.
                            SetValueControlProperty(this, "tb" + SingleCmd[0].Trim(), "Value", 150 - adrsValue * 2);
                        } else if ((adrs - 256) % 3 == 0) {
                            SetValueControlProperty(this, "ib" + SingleCmd[0].Trim(), "Text", IntToQ(adrsValue).ToString("0.0"));
                        }
                    } else if ((adrs >= 382 && adrs <= 411) || (adrs >= 448 && adrs <= 462) || (adrs >= 256 && adrs <= 270) || (adrs >= 304 && adrs <= 318)) {
                        if ((adrs - 256) % 3 == 0) {
                            SetValueControlProperty(this, "ib" + SingleCmd[0].Trim(), "Text", hexValueTOHZ(SingleCmd[1].Trim()).ToString());
                        } else if ((adrs - 256) % 3 == 1) {
                            SetValueControlProperty(this, "ib" + SingleCmd[0].Trim(), "Text", hexValueToDB(adrsValue).ToString("0.0"));
                            SetValueControlProperty(this, "tb" + SingleCmd[0].Trim(), "Value", 150 - adrsValue * 2);
                        } else if ((adrs - 256) % 3 == 2) {
                            SetValueControlProperty(this, "ib" + SingleCmd[0].Trim(), "Text", IntToQ(adrsValue).ToString("0.0"));
                        }
                    } else if ((adrs >= 414 && adrs <= 428) || ((adrs >= 465) && (adrs <= 479))) {
                        if ((adrs - 256) % 3 == 2) {
                            SetValueControlProperty(this, "ib" + SingleCmd[0].Trim(), "Text", hexValueTOHZ(SingleCmd[1].Trim()).ToString());
                        } else if ((adrs - 256) % 3 == 0) {
                            SetValueControlProperty(this, "ib" + SingleCmd[0].Trim(), "Text", hexValueToDB(adrsValue).ToString("0.0"));
                            SetValueControlProperty(this, "tb" + SingleCmd[0].Trim(), "Value", 150 - adrsValue * 2);
                        } else if ((adrs - 256) % 3 == 1) {
                            SetValueControlProperty(this, "ib" + SingleCmd[0].Trim(), "Text", IntToQ(adrsValue).ToString("0.0"));
                        }
                    } else if (adrs == 380 || adrs == 381 || adrs == 412 || adrs == 413 || adrs == 429 ||
                        adrs == 430 || adrs == 446 || adrs == 447 || adrs == 463 || adrs == 464 || adrs == 480 ||
                        adrs == 481 || adrs == 319 || adrs == 497 || (adrs == 302) || (adrs == 303)) {

                        // These single addresses only get their ib text through hexValueTOHZ, with
                        // no slider update.
                        SetValueControlProperty(this, "ib" + SingleCmd[0].Trim(), "Text", hexValueTOHZ(SingleCmd[1].Trim()).ToString());

                    }
                }
            }

        }
        /// <summary>
        /// Parses and filters exactly as redoeqset does, then sends each accepted pair in snapshot
        /// order while serport is true. Addresses above 255 format to three hex digits, so 320 is
        /// sent as "140".
        /// </summary>
        private void redoeqsetsend(String file1, int startCmd, int endCmd) {
            if (file1 != null) {
                string fileString = file1;
                string[] array = fileString.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                for (int j = 0; j < array.Length; j++) {

                    String[] SingleCmd = array[j].Split('=');  //将命令对分成一组，一个是地址，一个是数值
                    int adrsValue = 0; int adrs = 0;
                    try {
                        adrsValue = Convert.ToInt32(SingleCmd[1].Trim(), 16);
                        adrs = Convert.ToInt32(SingleCmd[0].Trim(), 16);
                    } catch { }
                    if (adrs < startCmd || adrs > endCmd) {
                        if (endCmd == 447 && (adrs == 319 || adrs == 497)) {//1最高路      带噪音门限  auto
                        } else {
                            continue;
                        }
                    }
                    if (serport == true) {
                        send(adrs.ToString("X2"), adrsValue.ToString("X2"));
                    }
                }
            }

        }
        #endregion
        #region 类 Main 的方法 在线模式相关
        /// <summary>
        /// The mute flag toggles between 1 (grey label, level 00 sent) and 0 (red label, current
        /// tb01 slider value resent), so unmuting restores the slider level. The same pattern is
        /// repeated for the other channel labels below, each with its own flag, label, register and
        /// slider. None of them checks serport.
        /// </summary>
        private void label8_Click(object sender, MouseEventArgs e) {
            if (micmute == 0) {
                micmute = 1;
                label8.ForeColor = mywordgray;
                send("01", "00");
            } else {
                micmute = 0;
                label8.ForeColor = mywordred;
                send("01", tb01.Value.ToString("X2"));
            }
        }

        private void label1_Click(object sender, MouseEventArgs e) {
            if (musmute == 0) {
                musmute = 1;
                label1.ForeColor = mywordgray;
                send("03", "00");
            } else {
                musmute = 0;
                label1.ForeColor = mywordred;
                send("03", tb03.Value.ToString("X2"));
            }
        }

        private void label16_Click(object sender, MouseEventArgs e) {
            if (effmute == 0) {
                effmute = 1;
                label16.ForeColor = mywordgray;
                send("02", "00");
            } else {
                effmute = 0;
                label16.ForeColor = mywordred;
                send("02", tb02.Value.ToString("X2"));
            }
        }
        private void label12_Click(object sender, MouseEventArgs e) {
            if (surmute == 0) {
                surmute = 1;
                label12.ForeColor = mywordgray;
                send("04", "00");
            } else {
                surmute = 0;
                label12.ForeColor = mywordred;
                send("04", tb04.Value.ToString("X2"));
            }
        }
        private void label14_Click(object sender, MouseEventArgs e) {
            if (cenmute == 0) {
                cenmute = 1;
                label14.ForeColor = mywordgray;
                send("05", "00");
            } else {
                cenmute = 0;
                label14.ForeColor = mywordred;
                send("05", tb05.Value.ToString("X2"));
            }
        }
        private void label10_Click(object sender, MouseEventArgs e) {
            if (swmute == 0) {
                swmute = 1;
                label10.ForeColor = mywordgray;
                send("06", "00");
            } else {
                swmute = 0;
                label10.ForeColor = mywordred;
                send("06", tb06.Value.ToString("X2"));
            }
        }
        private void label271_Click(object sender, MouseEventArgs e) {
            if (echomute == 0) {
                echomute = 1;
                label271.ForeColor = mywordgray;
                send("21", "00");
            } else {
                echomute = 0;
                label271.ForeColor = mywordred;
                send("21", tb21.Value.ToString("X2"));
            }
        }
        private void label269_Click(object sender, MouseEventArgs e) {
            if (revmute == 0) {
                revmute = 1;
                label269.ForeColor = mywordgray;
                send("22", "00");
            } else {
                revmute = 0;
                label269.ForeColor = mywordred;
                send("22", tb22.Value.ToString("X2"));
            }
        }

        private void allpassr_Click(object sender, MouseEventArgs e) {
        }
        /// <summary>
        /// Ramps a register up by two per pass, clamping the last step to vol and waiting 8 between
        /// sends. For vol 6 it sends 1, 3, 5, 6; for vol 0 it sends only 00.
        /// </summary>
        private void autovolz(String cmd, int vol) {
            for (int i = 0; i <= vol; i++) {
                i++; if (i > vol) { i = vol; }
                send(cmd, i.ToString("X2"));
                wait(8);
            }
        }

        /// <summary>
        /// Ramps two registers together, each stopping at its own target, and returns once both are
        /// passed; i never exceeds 87. For vol1 4 and vol2 2, cmd1 gets 1, 3, 4 and cmd2 gets 1, 2.
        /// </summary>
        private void autovolz2(String cmd1, int vol1, String cmd2, int vol2) {

            for (int i = 0; i <= 86; i++) {
                i++; int k;
                if (i <= vol1 + 1) { k = i; if (i > vol1) { k = vol1; } send(cmd1, k.ToString("X2")); }
                if (i <= vol2 + 1) { k = i; if (i >= vol2) { k = vol2; } send(cmd2, k.ToString("X2")); }

                if (i > vol1 && i > vol2) return;
                wait(8);
            }
        }

        /// <summary>
        /// Ramps down by two starting at vol - 1. For vol 6 it sends 5, 3, 1; zero is reached only
        /// when vol is odd, e.g. vol 5 sends 4, 2, 0.
        /// </summary>
        private void autovolf(String cmd, int vol) {
            for (int i = vol; i > 0; i--) {
                i--; if (i < 0) { i = 0; }
                send(cmd, i.ToString("X2"));
                wait(8);
            }
        }

        /// <summary>
        /// Starts from the larger of the two levels and steps down by two, sending to each register
        /// only once i is at or below its own start. For vol1 4 and vol2 2, cmd1 gets 3, 1 and cmd2
        /// gets 1.
        /// </summary>
        private void autovolf2(String cmd1, int vol1, String cmd2, int vol2) {
            int j = vol2; if (vol1 > vol2) { j = vol1; }
            for (int i = j; i > 0; i--) {
                i--;
                if (i < 0) {
                    i = 0; return;
                }
                if (i <= vol1) { send(cmd1, i.ToString("X2")); }
                if (i <= vol2) { send(cmd2, i.ToString("X2")); }
                wait(8);
            }
        }

        private void allpassl_Click(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// musp1 toggles between 0 and 0x04 and musp10 uses 0x08, so the sum with micp1 and micp20
        /// forms the single E8 byte. After redrawing, the 17F level is resent from the slider; for
        /// example, tb17F 130 gives (150 - 130) / 2 = 10, sent as "0A".
        /// </summary>
        private void label101_Click(object sender, MouseEventArgs e) {

            if (musp1 == 0) {
                musp1 = 0x04;
                p17F.Text = "L01";
                int setdata = micp1 + micp20 + musp1 + musp10;
                if (serport == true) {
                    send("E8", setdata.ToString("X2"));
                }
            } else {
                musp1 = 0;
                p17F.Text = "P01";
                int setdata = micp1 + micp20 + musp1 + musp10;
                if (serport == true) {
                    send("E8", setdata.ToString("X2"));
                }
            }
            pwidth = 150;
            refreshPanel(currentPanel);
            if (serport == true) {
                send("17F", ((150 - tb17F.Value) / 2).ToString("X2"));
            }
        }

        /// <summary>
        /// Same as label101, but toggles musp10 (0x08), relabels p19A, and resends the 19A level
        /// from tb19A.
        /// </summary>
        private void label123_Click(object sender, MouseEventArgs e) {

            if (musp10 == 0) {
                musp10 = 0x08;
                p19A.Text = "H10";
                int setdata = micp1 + micp20 + musp1 + musp10;
                if (serport == true) {
                    send("E8", setdata.ToString("X2"));
                }
            } else {
                musp10 = 0;
                p19A.Text = "P10";
                int setdata = micp1 + micp20 + musp1 + musp10;
                if (serport == true) {
                    send("E8", setdata.ToString("X2"));
                }
            }
            pwidth = 150;
            refreshPanel(currentPanel);
            if (serport == true) {
                send("19A", ((150 - tb19A.Value) / 2).ToString("X2"));
            }
        }
        /// <summary>
        /// Sets tb10 to tb03 + 5, capped at 86 once tb03 reaches 81. For example, tb03 40 gives 45,
        /// sent as "2D" to register 10 with no serport check.
        /// </summary>
        private void label4_Click(object sender, EventArgs e) {
            int k = 5;
            if (!((tb03.Value < (86 - k)))) {
                tb10.Value = 86;
            } else {
                tb10.Value = tb03.Value + k;
            }
            lb10.Text = tb10.Value.ToString();
            send("10", tb10.Value.ToString("X2"));
        }
        /// <summary>
        /// Sets tb09 to tb01 + 2, capped at 86 once tb01 reaches 84, and sends it to register 09.
        /// </summary>
        private void label6_Click(object sender, EventArgs e) {
            int k = 2;
            if (!((tb01.Value < (86 - k)))) {
                tb09.Value = 86;
            } else {
                tb09.Value = tb01.Value + k;
            }
            lb09.Text = tb09.Value.ToString();
            send("09", tb09.Value.ToString("X2"));
        }
        #endregion
        #region 类 Main 的方法 远程模式下开关
        /// <summary>
        /// The same mute toggle as the channel labels, applied to registers 15, 1A, 19, 1B, 14, 17,
        /// 16, 18 and E4, each restoring its own slider on unmute.
        /// </summary>
        private void label38_Click(object sender, MouseEventArgs e) {
            if (slmus == 0) {
                slmus = 1;
                label38.ForeColor = mywordgray;
                send("15", "00");
            } else {
                slmus = 0;
                label38.ForeColor = mywordred;
                send("15", tb15.Value.ToString("X2"));
            }
        }
        private void label36_Click(object sender, MouseEventArgs e) {
            if (slecho == 0) {
                slecho = 1;
                label36.ForeColor = mywordgray;
                send("1A", "00");
            } else {
                slecho = 0;
                label36.ForeColor = mywordred;
                send("1A", tb1A.Value.ToString("X2"));
            }
        }
        private void label34_Click(object sender, MouseEventArgs e) {
            if (slmic == 0) {
                slmic = 1;
                label34.ForeColor = mywordgray;
                send("19", "00");
            } else {
                slmic = 0;
                label34.ForeColor = mywordred;
                send("19", tb19.Value.ToString("X2"));
            }
        }
        private void label32_Click(object sender, MouseEventArgs e) {
            if (slrev == 0) {
                slrev = 1;
                label32.ForeColor = mywordgray;
                send("1B", "00");
            } else {
                slrev = 0;
                label32.ForeColor = mywordred;
                send("1B", tb1B.Value.ToString("X2"));
            }
        }
        private void label40_Click(object sender, MouseEventArgs e) {

            if (srmus == 0) {
                srmus = 1;
                label40.ForeColor = mywordgray;
                send("14", "00");
            } else {
                srmus = 0;
                label40.ForeColor = mywordred;
                send("14", tb14.Value.ToString("X2"));
            }
        }
        private void label46_Click(object sender, MouseEventArgs e) {
            if (srecho == 0) {
                srecho = 1;
                label46.ForeColor = mywordgray;
                send("17", "00");
            } else {
                srecho = 0;
                label46.ForeColor = mywordred;
                send("17", tb17.Value.ToString("X2"));
            }
        }
        private void label44_Click(object sender, MouseEventArgs e) {
            if (srmic == 0) {
                srmic = 1;
                label44.ForeColor = mywordgray;
                send("16", "00");
            } else {
                srmic = 0;
                label44.ForeColor = mywordred;
                send("16", tb16.Value.ToString("X2"));
            }
        }
        private void label42_Click(object sender, MouseEventArgs e) {
            if (srrev == 0) {
                srrev = 1;
                label42.ForeColor = mywordgray;
                send("18", "00");
            } else {
                srrev = 0;
                label42.ForeColor = mywordred;
                send("18", tb18.Value.ToString("X2"));
            }
        }
        /// <summary>
        /// cmus toggles register E4 between 00 and tbE4's level.
        /// </summary>
        private void label120_Click(object sender, MouseEventArgs e) {
            if (cmus == 0) {
                cmus = 1;
                label120.ForeColor = mywordgray;
                send("E4", "00");
            } else {
                cmus = 0;
                label120.ForeColor = mywordred;
                send("E4", tbE4.Value.ToString("X2"));
            }
        }
        #endregion
        #region 类 Main 的方法 本地模式下开关
        /// <summary>
        /// The local-mode labels below toggle registers 1D, 1C, 1E, 0E, 07, 0F and 08 in the same
        /// way, each with its own 0/1 flag.
        /// </summary>
        private void label28_Click(object sender, MouseEventArgs e) {
            if (cecho == 0) {
                cecho = 1;
                label28.ForeColor = mywordgray;
                send("1D", "00");
            } else {
                cecho = 0;
                label28.ForeColor = mywordred;
                send("1D", tb1D.Value.ToString("X2"));
            }
        }
        private void label26_Click(object sender, MouseEventArgs e) {
            if (cmic == 0) {
                cmic = 1;
                label26.ForeColor = mywordgray;
                send("1C", "00");
            } else {
                cmic = 0;
                label26.ForeColor = mywordred;
                send("1C", tb1C.Value.ToString("X2"));
            }
        }
        private void label30_Click(object sender, MouseEventArgs e) {
            if (crev == 0) {
                crev = 1;
                label30.ForeColor = mywordgray;
                send("1E", "00");
            } else {
                crev = 0;
                label30.ForeColor = mywordred;
                send("1E", tb1E.Value.ToString("X2"));
            }
        }

        /// <summary>
        /// music_l mutes register 0E and unmutes it with tb0E's value; music_r does the same for
        /// 0F.
        /// </summary>
        private void label18_Click(object sender, MouseEventArgs e) {
            if (music_l == 0) {
                music_l = 1;
                label18.ForeColor = mywordgray;
                send("0E", "00");
            } else {
                music_l = 0;
                label18.ForeColor = mywordred;
                send("0E", tb0E.Value.ToString("X2"));
            }
        }
        /// <summary>
        /// mic_l and mic_r toggle registers 07 and 08, resending tb07 and tb08 when unmuted.
        /// </summary>
        private void label20_Click(object sender, MouseEventArgs e) {
            if (mic_l == 0) {
                mic_l = 1;
                label20.ForeColor = mywordgray;
                send("07", "00");
            } else {
                mic_l = 0;
                label20.ForeColor = mywordred;
                send("07", tb07.Value.ToString("X2"));
            }
        }

        private void label24_Click(object sender, MouseEventArgs e) {

            if (music_r == 0) {
                music_r = 1;
                label24.ForeColor = mywordgray;
                send("0F", "00");
            } else {
                music_r = 0;
                label24.ForeColor = mywordred;
                send("0F", tb0F.Value.ToString("X2"));
            }
        }

        private void label22_Click(object sender, MouseEventArgs e) {
            if (mic_r == 0) {
                mic_r = 1;
                label22.ForeColor = mywordgray;
                send("08", "00");
            } else {
                mic_r = 0;
                label22.ForeColor = mywordred;
                send("08", tb08.Value.ToString("X2"));
            }
        }
        #endregion
    }
}
