using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using CSharpWin;

namespace WindowsFormsApplication1
{
    public partial class Main : Form
    {
        private Graphics gpmain, gbg, gpanel, gbgzb;
        private BufferedGraphics bg, bgzb;
        private BufferedGraphicsContext ctxzb;
        private Point mousedown_ps;

        /// <summary>
        /// Band k of the chart has its frequency at start+3k, gain at start+3k+1 and Q at
        /// start+3k+2; low and high are the cut registers (a chart that repeats start and end has
        /// no cuts). The numbers stay with the panel; each point gets a hidden 16x16 panel named
        /// chart_register_number (cuts: _L and _H) that marks where it is drawn.
        /// </summary>
        private void initChat(Panel p, int n, int start, int end, int low, int high)
        {
            p.Tag = new int[] { n, start, end, low, high };
            for (int k = 0; k < n; k++)
            {
                p.Controls.Add(new Panel { Name = p.Name + "_" + (start + 3 * k + 1).ToString("X2") + "_" + (k + 1), Size = new Size(16, 16), Visible = false });
            }
            if (low > end)
            {
                p.Controls.Add(new Panel { Name = p.Name + "_" + low.ToString("X2") + "_L", Size = new Size(16, 16), Visible = false });
                p.Controls.Add(new Panel { Name = p.Name + "_" + high.ToString("X2") + "_H", Size = new Size(16, 16), Visible = false });
            }
            p.MouseDown += chat_MouseDown;
            p.Paint += chat_Paint;
            refreshPanel(p);
        }

        private void chat_MouseDown(object sender, MouseEventArgs e)
        {
            currentPanel = (Panel)sender;
            selected_pt_pl = null;
            foreach (Control c in currentPanel.Controls)
            {
                if (c.Bounds.Contains(e.Location)) selected_pt_pl = (Panel)c;
            }
            refreshPanel(currentPanel);
        }

        private void chat_Paint(object sender, PaintEventArgs e)
        {
            // A chart that is shown becomes the current one while the current one is not shown.
            if (currentPanel.Parent == null || !currentPanel.Visible) currentPanel = (Panel)sender;
            refreshPanel((Panel)sender);
            // The blink of timer4 draws on the chart drawn last, so the one holding the selection goes last.
            if (selected_pt_pl != null && selected_pt_pl.Parent != sender && selected_pt_pl.Parent.Visible) refreshPanel((Panel)selected_pt_pl.Parent);
        }

        /// <summary>
        /// The chart whose bands or cuts hold the register, or null.
        /// </summary>
        private Panel chartOf(int adr)
        {
            foreach (Panel p in new Panel[] { chatp1, chatp2, chatp3, chatp4, chatp5, chatp6, chatp7, chatp8, chatp9, chatp10 })
            {
                int[] c = (int[])p.Tag;
                if ((adr >= c[1] && adr <= c[2]) || (c[3] > c[2] && (adr == c[3] || adr == c[4]))) return p;
            }
            return null;
        }

        private float xofhz(Panel p, double hz)
        {
            return (float)(startpointx + (p.Width - startpointx - margin) * Math.Log10(hz / 20) / 3);
        }

        private float yofdb(Panel p, double db)
        {
            return (float)Math.Max(0, Math.Min(p.Height, startpointy + margin * 6 - db * unitLength / 10));
        }

        /// <summary>
        /// Draws the chart from the parameter image: the grid, the summed response of its bands
        /// and cuts, and a point for each band and cut.
        /// </summary>
        private void refreshPanel(Panel p)
        {
            int[] c = p.Tag as int[];
            if (c == null) return;
            if (bg != null) bg.Dispose();
            if (gpmain != null) gpmain.Dispose();
            gpmain = p.CreateGraphics();
            bg = BufferedGraphicsManager.Current.Allocate(gpmain, p.ClientRectangle);
            gbg = bg.Graphics;
            gbg.Clear(Color.FromArgb(36, 40, 46));
            gbg.SmoothingMode = SmoothingMode.AntiAlias;
            Pen grid = new Pen(Color.FromArgb(75, 80, 86), 1f);
            Font font = new Font("Verdana", 6f, FontStyle.Regular);
            SolidBrush hzbrush = new SolidBrush(wordhz), dbbrush = new SolidBrush(worddb);
            float bottom = yofdb(p, -30);
            foreach (int hz in new int[] { 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000 })
            {
                float x = xofhz(p, hz);
                gbg.DrawLine(grid, x, startpointy, x, bottom);
                gbg.DrawString(hz < 1000 ? hz.ToString() : (hz / 1000) + "k", font, hzbrush, x - 8, bottom + 3);
            }
            for (int db = 20; db >= -30; db -= 10)
            {
                gbg.DrawLine(grid, startpointx, yofdb(p, db), p.Width - margin, yofdb(p, db));
                gbg.DrawString(db + "dB", font, dbbrush, 4, zeropointy - db * unitLength / 10);
            }

            int lorder = 2, horder = 2;
            if (p == chatp2) { lorder = mmlcom + 1; horder = mmhcom + 1; }
            else if (p == chatp7) { lorder = muslcom + 1; horder = mushcom + 1; }
            else if (p == chatp3) { lorder = surlcom + 1; horder = surhcom + 1; }
            else if (p == chatp5) { lorder = swlcom + 1; horder = swhcom + 1; }
            else if (p == chatp6) { lorder = cenlcom + 1; horder = cenhcom + 1; }
            bool cuts = c[3] > c[2];
            // Each band's filter and the cut frequencies are worked out once, not per sample.
            double[][][] bands = new double[c[0]][][];
            for (int k = 0; k < c[0]; k++)
            {
                Control label = find("p" + (c[1] + 3 * k + 1).ToString("X2"));
                bands[k] = biquad(c[1] + 3 * k, label == null ? "P" : label.Text.Substring(0, 1));
            }
            double low = hexValueTOHZ(pdata[c[3]].ToString("X2")), high = hexValueTOHZ(pdata[c[4]].ToString("X2"));
            int count = (int)(p.Width - margin - startpointx);
            PointF[] curve = new PointF[count];
            for (int i = 0; i < count; i++)
            {
                double hz = 20 * Math.Pow(1000, i / (double)(count - 1));
                double db = 0;
                for (int k = 0; k < c[0]; k++) db += banddb(bands[k], hz);
                if (cuts)
                {
                    db -= 10 * Math.Log10(1 + Math.Pow(low / hz, 2 * lorder));
                    db -= 10 * Math.Log10(1 + Math.Pow(hz / high, 2 * horder));
                }
                curve[i] = new PointF(startpointx + i, yofdb(p, db));
            }
            Pen line = new Pen(linem, 2f);
            gbg.DrawLines(line, curve);

            for (int k = 0; k < c[0]; k++)
            {
                int adr = c[1] + 3 * k;
                bool selected = selected_pt_pl != null && selected_pt_pl.Parent == p && selected_pt_pl.Name.EndsWith("_" + (k + 1));
                drawpoint(p, p.Name + "_" + (adr + 1).ToString("X2") + "_" + (k + 1), (Image)field("pimage" + (selected ? 21 + k : k + 1)),
                    hexValueTOHZ(pdata[adr].ToString("X2")), hexValueToDB(pdata[adr + 1]));
            }
            if (cuts)
            {
                drawpoint(p, p.Name + "_" + c[3].ToString("X2") + "_L", pimagel, low, 0);
                drawpoint(p, p.Name + "_" + c[4].ToString("X2") + "_H", pimageh, high, 0);
            }
            bg.Render(gpmain);
            grid.Dispose();
            font.Dispose();
            hzbrush.Dispose();
            dbbrush.Dispose();
            line.Dispose();
        }

        private void drawpoint(Panel p, string name, Image img, double hz, double db)
        {
            Point at = new Point((int)xofhz(p, hz) - 8, (int)yofdb(p, db) - 8);
            p.Controls[name].Location = at;
            gbg.DrawImage(img, new Rectangle(at.X, at.Y, 16, 16), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// One band's biquad at 48 kHz, numerator then denominator: a peaking filter, or a low or
        /// high shelf (kind L or H, the first letter of its p label).
        /// </summary>
        private double[][] biquad(int adr, string kind)
        {
            double f0 = hexValueTOHZ(pdata[adr].ToString("X2"));
            double a = Math.Pow(10, hexValueToDB(pdata[adr + 1]) / 40);
            double w0 = 2 * Math.PI * f0 / 48000, cs = Math.Cos(w0);
            double alpha = Math.Sin(w0) / (2 * Math.Max(IntToQ(pdata[adr + 2]), 0.1)), sq = 2 * Math.Sqrt(a) * alpha;
            double[] b, d;
            if (kind == "L")
            {
                b = new double[] { a * ((a + 1) - (a - 1) * cs + sq), 2 * a * ((a - 1) - (a + 1) * cs), a * ((a + 1) - (a - 1) * cs - sq) };
                d = new double[] { (a + 1) + (a - 1) * cs + sq, -2 * ((a - 1) + (a + 1) * cs), (a + 1) + (a - 1) * cs - sq };
            }
            else if (kind == "H")
            {
                b = new double[] { a * ((a + 1) + (a - 1) * cs + sq), -2 * a * ((a - 1) + (a + 1) * cs), a * ((a + 1) + (a - 1) * cs - sq) };
                d = new double[] { (a + 1) - (a - 1) * cs + sq, 2 * ((a - 1) - (a + 1) * cs), (a + 1) - (a - 1) * cs - sq };
            }
            else
            {
                b = new double[] { 1 + alpha * a, -2 * cs, 1 - alpha * a };
                d = new double[] { 1 + alpha / a, -2 * cs, 1 - alpha / a };
            }
            return new double[][] { b, d };
        }

        /// <summary>
        /// The dB of a band's biquad at hz.
        /// </summary>
        private static double banddb(double[][] band, double hz)
        {
            double w = 2 * Math.PI * hz / 48000;
            return 10 * Math.Log10(power(band[0], w) / power(band[1], w));
        }

        private static double power(double[] k, double w)
        {
            double re = k[0] + k[1] * Math.Cos(w) + k[2] * Math.Cos(2 * w);
            double im = k[1] * Math.Sin(w) + k[2] * Math.Sin(2 * w);
            return re * re + im * im;
        }

        private object field(string name)
        {
            return typeof(Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
        }

        /// <summary>
        /// Sends a slider's register: EQ gains as (150 - Value) / 2, cut sliders as the index of
        /// their Hz, other sliders as their value shown in their lb label. EQ edits redraw their
        /// chart and are kept as undo steps.
        /// </summary>
        private void tb_Scroll(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => tb_Scroll(sender, e)));
                return;
            }
            TrackBarEx current = (TrackBarEx)sender;
            string cmd = current.Name.Replace("tb", "");
            int adr = Convert.ToInt32(cmd, 16);
            Panel chart = chartOf(adr);
            // Only EQ edits are undo steps, so only they keep the image from before the change.
            string before = chart == null ? null : savedata(256, 511);
            int value = current.Value;
            if (current.Minimum < 0)
            {
                value = (150 - current.Value) / 2;
                SetValueControlProperty(this, "ib" + cmd, "Text", hexValueToDB(value).ToString("0.0"));
            }
            else if (current.Maximum == 20000)
            {
                value = HZToIntVal(current.Value);
                SetValueControlProperty(this, "ib" + cmd, "Text", hexValueTOHZ(value.ToString("X2")).ToString());
            }
            else
            {
                Label lb = current.Parent.Controls["lb" + cmd] as Label;
                if (lb != null) valueChange(lb, cmd, current, "");
                if (adr >= 0x40 && adr <= 0x53) findyxcl(cmd);
            }
            send(cmd, value.ToString("X2"));
            if (chart != null)
            {
                currentPanel = chart;
                refreshPanel(chart);
                redo_save(before);
            }
        }

        private void tb_EditEnd(object sender, EventArgs e)
        {
            redo_save_set = 0;
        }

        /// <summary>
        /// Keeps registers 100..1FF after an EQ edit in the undo ring sys1..sys10 (slot 0 unused).
        /// While redo_save_set is 1 the edit under way updates its own slot; the first edit also
        /// keeps the state before it in the slot before, so it can be undone.
        /// </summary>
        private void redo_save(string before)
        {
            if (redo_save_set == 0)
            {
                if (redo_page == 0)
                {
                    redo_workpage = 1;
                    sysset(1, before);
                }
                redo_workpage = redo_workpage == redo_maxpage ? 1 : redo_workpage + 1;
                redo_page = redo_workpage;
                redo_save_set = 1;
            }
            sysset(redo_page, savedata(256, 511));
        }

        private void sysset(int slot, string text)
        {
            typeof(Main).GetField("sys" + slot, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, text);
        }
    }
}
