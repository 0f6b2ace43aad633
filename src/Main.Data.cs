using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using CSharpWin;

namespace WindowsFormsApplication1
{
    public partial class Main : Form
    {
        /// <summary>
        /// The parameter image: the current value of every register 01..1FF. readdata and send
        /// write it; savedata, sendalldata and the charts read it.
        /// </summary>
        private int[] pdata = new int[512];
        private string defaultValue = "";
        private int[] hztable;

        /// <summary>
        /// Reads one "KEY=VALUE" line, both hex in any case. Blank, "=" and bad lines give false.
        /// </summary>
        private bool parseline(string line, out int adr, out int val)
        {
            string[] kv = line.Split('=');
            val = 0;
            adr = 0;
            return kv.Length == 2
                && int.TryParse(kv[0].Trim(), NumberStyles.HexNumber, null, out adr)
                && int.TryParse(kv[1].Trim(), NumberStyles.HexNumber, null, out val)
                && adr >= 0 && adr < pdata.Length;
        }

        /// <summary>
        /// Puts every line of the text into the image, then shows it: EQ registers through
        /// redoeqset, the other sliders (cut sliders in Hz) with their lb labels, and the combos.
        /// </summary>
        private void readdata(string text)
        {
            string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            int adr, val;
            foreach (string line in lines)
            {
                if (parseline(line, out adr, out val)) pdata[adr] = val;
            }
            redoeqset(text, 256, 511);
            foreach (string line in lines)
            {
                if (!parseline(line, out adr, out val)) continue;
                string key = adr.ToString("X2");
                TrackBarEx tb = find("tb" + key) as TrackBarEx;
                // EQ gain sliders (-240..150) were set by redoeqset; cut sliders run in Hz.
                if (tb != null && tb.Minimum >= 0)
                {
                    int v = tb.Maximum == 20000 ? hexValueTOHZ(val.ToString("X2")) : val;
                    tb.Value = Math.Max(tb.Minimum, Math.Min(tb.Maximum, v));
                    Control lb = tb.Parent.Controls["lb" + key];
                    if (lb != null) lb.Text = tb.Value.ToString();
                }
                newComboBox cb = find("comboBox" + key) as newComboBox;
                if (cb != null && val < cb.Items.Count)
                {
                    xxcombox = 1;
                    cb.SelectedIndex = val;
                    xxcombox = 0;
                    setslope(key, val);
                }
            }
        }

        private void setslope(string key, int val)
        {
            switch (key)
            {
                case "A0": mmlcom = val; break;
                case "A1": mmhcom = val; break;
                case "A9": muslcom = val; break;
                case "AA": mushcom = val; break;
                case "AB": surlcom = val; break;
                case "AC": surhcom = val; break;
                case "AD": cenlcom = val; break;
                case "9D": cenhcom = val; break;
                case "9E": swlcom = val; break;
                case "9F": swhcom = val; break;
            }
        }

        private Control find(string name)
        {
            Control[] found = Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }

        private string savedata(int start, int end)
        {
            StringBuilder text = new StringBuilder();
            for (int i = start; i <= end; i++)
            {
                text.Append(i.ToString("X2") + "=" + pdata[i].ToString("X2") + "\r\n");
            }
            return text.ToString();
        }

        private void senddata(string text)
        {
            int adr, val;
            foreach (string line in text.Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                if (parseline(line, out adr, out val)) send(adr.ToString("X2"), val.ToString("X2"));
            }
        }

        /// <summary>
        /// Sends registers 01..EF and 100..1FF of the image; F0..FF are the unit's commands.
        /// </summary>
        private void sendalldata()
        {
            for (int i = 1; i < pdata.Length; i++)
            {
                if (i < 0xF0 || i > 0xFF) send(i.ToString("X2"), pdata[i].ToString("X2"));
            }
        }

        /// <summary>
        /// The frequency register is an index into fredata2 (decimal keys, Hz values).
        /// </summary>
        private int hexValueTOHZ(string hex)
        {
            if (hztable == null)
            {
                hztable = new int[256];
                foreach (string line in fredata2.Split(new string[] { "\r\n" }, StringSplitOptions.None))
                {
                    string[] kv = line.Split('=');
                    hztable[Convert.ToInt32(kv[0])] = Convert.ToInt32(kv[1]);
                }
            }
            return hztable[Convert.ToInt32(hex, 16)];
        }

        /// <summary>
        /// The index whose frequency is nearest to hz.
        /// </summary>
        private int HZToIntVal(int hz)
        {
            int best = 0;
            for (int i = 1; i < 256; i++)
            {
                if (Math.Abs(hexValueTOHZ(i.ToString("X2")) - hz) < Math.Abs(hexValueTOHZ(best.ToString("X2")) - hz)) best = i;
            }
            return best;
        }

        /// <summary>
        /// EQ gain register to dB: 75 (0x4B) is 0 dB, each step 0.2 dB, lower values more gain.
        /// </summary>
        private double hexValueToDB(int v)
        {
            return (75 - v) / 5.0;
        }

        private double IntToQ(int v)
        {
            return v / 10.0;
        }

        /// <summary>
        /// Sets a property of the control of that name anywhere under owner, on the UI thread. No
        /// such control, or a value the control refuses, changes nothing.
        /// </summary>
        private void SetValueControlProperty(Control owner, string name, string property, object value)
        {
            if (owner.InvokeRequired)
            {
                owner.Invoke(new Action(() => SetValueControlProperty(owner, name, property, value)));
                return;
            }
            Control[] found = owner.Controls.Find(name, true);
            if (found.Length == 0) return;
            try
            {
                found[0].GetType().GetProperty(property).SetValue(found[0], value, null);
            }
            catch { }
        }
    }
}
