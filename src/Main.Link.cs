/*
 * Links the form to the unit over a TCP socket or a serial port and writes register frames to it.
 * send stores a value in the parameter image and builds a four-byte frame, which spw writes to
 * whichever link setwifi selects. mseek_Click closes both links, then opens the socket or tries
 * COM1 to COM16 in turn. It counts the unit as found only when handshake reads back the expected
 * four bytes, and on success it reads the program names through getallw2. inf and inf1 repaint the
 * status label at once, so messages show during the blocking search.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Main : Form
    {
        private const int buffersize = 255;
        private string allw2 = "";
        private byte[] besend;
        /// <summary>
        /// COM number of the port that passed the handshake, set just before the setting is saved.
        /// </summary>
        private int comno = 1;
        // Replaced by a new socket on each Wi-Fi connect; FormClosing and button26 use it before any.
        private Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        private void Main_Load(object sender, EventArgs e)
        {
            precomname("setting.ini");
        }

        private void mlock_Click(object sender, EventArgs e)
        {
            send_now_pname(pmode, dspname.Text);
        }

        /// <summary>
        /// Sends one register as FE (below 0x100) or FD, the register's low byte, the value, FF,
        /// after storing the value in the parameter image.
        /// </summary>
        private void send(string cmd, string data)
        {
            int adr = Convert.ToInt32(cmd, 16);
            int val = Convert.ToInt32(data, 16);
            // The image is updated even when no link is open, so savedata and sendalldata still
            // see the value.
            pdata[adr] = val;
            // The address must be 0 to 1FF or pdata throws. Only its low byte goes out, and the
            // lead byte tells the two pages apart: register 141 with value 0A becomes FD 41 0A FF.
            spw(new byte[] { (byte)(adr < 0x100 ? 0xFE : 0xFD), (byte)adr, (byte)val, 0xFF });
        }

        /// <summary>
        /// Writes a frame to the socket on Wi-Fi, else to the serial port; a failed write changes
        /// nothing.
        /// </summary>
        private void spw(byte[] frame)
        {
            try
            {
                // When setwifi is 1, a socket that is not connected drops the frame silently;
                // otherwise a closed serial port does the same.
                if (setwifi == 1)
                {
                    if (sock.Connected) sock.Send(frame);
                }
                else if (serialPort1.IsOpen)
                {
                    serialPort1.Write(frame, 0, frame.Length);
                }
            }
            catch { }
        }

        private void wait(int ms)
        {
            // Pumps the message loop until the time passes, so the window keeps repainting and
            // other handlers can run during the wait; the 1 ms sleep stops the loop from spinning
            // a core.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
        }

        private string byteToHexStr(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        private byte[] hexStrTobyte(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Searches for the unit: over Wi-Fi at boxip/boxport, else on COM1..COM16. The unit is
        /// found when it answers the kflogo handshake with sre; then the program names are read.
        /// </summary>
        private void mseek_Click(object sender, MouseEventArgs e)
        {
            inf(cewordzzss);
            // Both links are closed first so an earlier connection never stays open beside a new
            // one, and serport stays false until a handshake passes.
            serport = false;
            sock.Close();
            serialPort1.Close();
            if (setwifi == 1)
            {
                // An empty IP box or an unparsable port keeps the previous host or port.
                if (boxip.Text.Trim() != "") host = boxip.Text.Trim();
                int p;
                if (int.TryParse(boxport.Text.Trim(), out p)) port = p;
                sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sock.ReceiveTimeout = 500;
                try
                {
                    // Waits up to two seconds for the connect; if it has not finished by then,
                    // Connected is false and no handshake is tried.
                    sock.BeginConnect(host, port, null, null).AsyncWaitHandle.WaitOne(2000);
                    serport = sock.Connected && handshake();
                }
                catch { }
            }
            else
            {
                // Stops at the first port that answers. A missing or busy port throws on Open, and
                // the catch lets the next number be tried.
                for (int n = 1; n <= 16 && !serport; n++)
                {
                    try
                    {
                        serialPort1.PortName = "COM" + n;
                        serialPort1.BaudRate = 9600;
                        serialPort1.ReadTimeout = 500;
                        serialPort1.Open();
                        serport = handshake();
                        if (serport)
                        {
                            comno = n;
                            savecomname("setting.ini");
                        }
                        else serialPort1.Close();
                    }
                    catch { }
                }
            }
            if (serport)
            {
                inf(cewordnjcg);
                getallw2();
            }
            else
            {
                inf1(setwifi == 1 ? cewordwnjjq : cewordtxcwwfnj);
            }
        }

        private bool handshake()
        {
            spw(hexStrTobyte(kflogo));
            // A fresh zeroed buffer, so bytes left unread after the 500 ms timeout or a closed
            // link are zero in the comparison, not left over from an earlier search.
            bufferzd = new byte[4];
            int got = 0;
            try
            {
                while (got < 4)
                {
                    int n = setwifi == 1 ? sock.Receive(bufferzd, got, 4 - got, SocketFlags.None) : serialPort1.Read(bufferzd, got, 4 - got);
                    if (n <= 0) break;
                    got += n;
                }
            }
            catch { }
            return byteToHexStr(bufferzd) == sre;
        }

        private void inf(string s)
        {
            lbinf.ForeColor = Color.Black;
            lbinf.Text = s;
            lbinf.Refresh();
        }

        private void inf1(string s)
        {
            lbinf.ForeColor = mywordred;
            lbinf.Text = s;
            lbinf.Refresh();
        }

        private void ShowMessage(string s)
        {
            MessageBox.Show(s);
        }
    }
}
