/*
 * Builds the form's entire control tree in code and wires its handlers by name.
 * InitializeComponent lays out each tab page through small helpers. Add creates a control, names
 * it, places and sizes it, and adds it to its parent. It also stores the control in the Main field
 * whose name matches, if there is one. On, Levels and Radios find handler methods by naming
 * convention, so renaming a control also means renaming its handler methods. The charts and panels
 * made here are drawn later by initChat and refreshPanel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using CSharpWin;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// The form's controls. Every control the handlers name is a field of that name; the helpers
    /// below create a control, give it its name, add it to its parent and set the field.
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// Each field is set only by Add, and only when the name string passed to Add matches the
        /// field name exactly, case included; otherwise the field stays null.
        /// </summary>
        private Panel aroundLP, aroundRP, centerP, chatp1, chatp10, chatp11, chatp2, chatp3, chatp4, chatp5, chatp6,
            chatp7, chatp8, chatp9, infpanel, micP, musicLP, musicRP, pbox, pmainyx, superbaseP;
        private Button bcopyp11, bmic3eq, button27, button31, button32, button8, hideBtn;
        private TextBox boxip, boxport, dspname, ib140, ib141, ib142, ib143, ib144, ib145, ib146, ib147, ib148,
            ib149, ib14A, ib14B, ib14C, ib14D, ib14E, ib14F, ib150, ib151, ib152, ib153, ib154, ib155, ib156, ib157,
            ib158, ib159, ib15A, ib15B, ib15C, ib15D, ib15E, ib15F, ib160, ib161, ib162, ib163, ib164, ib165, ib166,
            ib167, ib168, ib169, ib16A, ib16B, ib16C, ib16D, ib16E, ib16F, ib170, ib171, ib172, ib173, ib174, ib175,
            ib176, ib177, ib178, ib179, ib17A, ib17B, ib17C, ib17D, ib17E, ib17F, ib180, ib181, ib182, ib183, ib184,
            ib185, ib186, ib187, ib188, ib189, ib18A, ib18B, ib18C, ib18D, ib18E, ib18F, ib190, ib191, ib192, ib193,
            ib194, ib195, ib196, ib197, ib198, ib199, ib19A, ib19B, ib19C, ib19D, textBox1, textBox2, textBox3,
            textBox4;
        private Label cenphase, label1, label10, label12, label120, label14, label149, label151, label16, label18,
            label20, label22, label23, label24, label25, label26, label269, label271, label28, label30, label32,
            label34, label35, label36, label38, label40, label41, label42, label44, label46, label51, label8, lb01,
            lb03, lb09, lb10, lbchorus, lbdoc, lbhall1, lbhall2, lbinf, lbplate, lbroom1, lbroom2, lbstage, lbvocal,
            lbyxmain, lbyxmic, lbyxout1, lbyxout2, lbyxsur, mainphasel, mainphaser, mcon, mdiscon, mdsp, mget,
            micphase, mlock, mopen, ms32, ms33, ms34, ms35, ms36, ms37, ms38, msave, mseek, msend, p141, p144, p147,
            p14A, p14D, p150, p153, p156, p159, p15C, p15F, p162, p165, p168, p16B, p16E, p171, p174, p177, p17A,
            p17F, p182, p185, p188, p18B, p18E, p191, p194, p197, p19A, slphase, srphase, swphase, usbdriver;
        private ProgressBar progressBar1;
        private RadioButton radioButton1, radioButton18, radioButton19, radioButton2, radioButton3, radioButton31;
        private CheckBox rbmicopt;
        private SerialPort serialPort1;
        /// <summary>
        /// Slider names are "tb" plus the register in hex; tb_Scroll strips "tb" and parses the
        /// rest as the hex register address.
        /// </summary>
        private TrackBarEx tb01, tb02, tb03, tb04, tb05, tb06, tb07, tb08, tb09, tb0E, tb0F, tb10, tb12E, tb12F,
            tb14, tb141, tb144, tb147, tb14A, tb14D, tb15, tb150, tb153, tb156, tb159, tb15C, tb15F, tb16, tb162,
            tb165, tb168, tb16B, tb16E, tb17, tb171, tb174, tb177, tb17A, tb17C, tb17D, tb17F, tb18, tb182, tb185,
            tb188, tb18B, tb18E, tb19, tb191, tb194, tb197, tb19A, tb19C, tb19D, tb1A, tb1AD, tb1AE, tb1B, tb1C,
            tb1CF, tb1D, tb1D0, tb1E, tb1E0, tb1E1, tb21, tb22, tb32, tb33, tb34, tb35, tb36, tb37, tb38, tb40, tb43,
            tb44, tb47, tb48, tb4B, tb4C, tb4F, tb50, tb53, tb6A, tb6B, tb6D, tbE4, tbE7;
        private Timer timer4;

        /// <summary>
        /// Layout is suspended while every page is built and resumed without forcing a layout pass;
        /// the toolstrip is added first and the top bar sits just below it at y 26.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            serialPort1 = new SerialPort(components) { BaudRate = 9600 };
            timer4 = new Timer(components) { Interval = 300, Enabled = true };
            timer4.Tick += timer4_Tick;
            SuspendLayout();
            Text = "DSP";
            ClientSize = new Size(1180, 740);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Load += Main_Load;
            FormClosing += Main_FormClosing;
            Activated += Main_Activated;

            ToolStrip toolStrip1 = new ToolStrip();
            ToolStripButton toolStripButton9 = new ToolStripButton("REFRESH");
            toolStripButton9.Click += toolStripButton9_Click;
            toolStrip1.Items.Add(toolStripButton9);
            Controls.Add(toolStrip1);

            Panel top = Add<Panel>(this, "topbar", "", 0, 26, 1180, 30);
            L(top, "mseek", "SEARCH", 5, 7, 58).MouseClick += mseek_Click;
            L(top, "mopen", "OPEN", 66, 7, 44).MouseClick += mopen_Click;
            L(top, "mcon", "CONNECT", 113, 7, 62);
            L(top, "mdiscon", "DISCONNECT", 178, 7, 80);
            L(top, "msave", "SAVE", 261, 7, 42);
            L(top, "msend", "SEND", 306, 7, 42);
            L(top, "mget", "GET", 351, 7, 36);
            L(top, "usbdriver", "COM", 390, 7, 44).MouseClick += wifi_Click;
            Add<TextBox>(top, "boxip", "", 437, 4, 100, 20);
            Add<TextBox>(top, "boxport", "", 540, 4, 50, 20);
            L(top, "mdsp", "DSP P01", 596, 7, 58);
            Add<TextBox>(top, "dspname", "", 657, 4, 100, 20).KeyPress += dspname_KeyPress;
            dspname.MaxLength = 12;
            L(top, "mlock", "LOCK", 760, 7, 42).Click += mlock_Click;
            L(top, "lbdoc", "", 805, 7, 150);
            L(top, "lbundo", "UNDO", 958, 7, 44).MouseClick += undo_Click;
            L(top, "lbredo", "REDO", 1005, 7, 44).MouseClick += redo_Click;
            B(top, "bhelp", "HELP", 1052, 3, 60).Click += bhelp_Click;
            B(top, "hideBtn", "", 1170, 2, 6);

            Add<Panel>(this, "infpanel", "", 0, 712, 1180, 28);
            L(infpanel, "lbinf", "", 5, 6, 860);
            Add<ProgressBar>(infpanel, "progressBar1", "", 880, 4, 290, 20).Visible = false;

            TabControl tabs = Add<TabControl>(this, "tabs", "", 0, 58, 1180, 652);

            TabPage page = Page(tabs, "MIC EQ");
            Chart(page, "chatp1", 5, 5, 600).MouseClick += chatp1_MouseClick;
            Chart(page, "chatp8", 610, 5, 275);
            Chart(page, "chatp9", 890, 5, 275);
            Bands(page, 0x140, 20);
            Cut(page, "LOW CUT", "17C", null, 860, 230, true);
            Cut(page, "HIGH CUT", "17D", null, 860, 300, true);
            B(page, "bmic3eq", "MIC EQ", 860, 372, 90).MouseClick += mic3eq;
            B(page, "button31", "LOUD", 960, 372, 90).MouseClick += micloud;

            page = Page(tabs, "MUSIC EQ");
            Chart(page, "chatp2", 5, 5, 600);
            Chart(page, "chatp10", 5, 5, 600).Visible = false;
            Chart(page, "chatp11", 610, 5, 275).Visible = false;
            Bands(page, 0x17E, 10);
            Cut(page, "LOW CUT", "19C", "A0", 440, 230, true);
            Cut(page, "HIGH CUT", "19D", "A1", 440, 300, true);
            L(page, "label101", "LOW SHELF", 440, 376, 90).MouseClick += label101_Click;
            L(page, "label123", "HIGH SHELF", 540, 376, 90).MouseClick += label123_Click;
            B(page, "button32", "LOUD", 640, 372, 90).MouseClick += musloud;

            page = Page(tabs, "MAIN");
            Chart(page, "chatp7", 5, 5, 600);
            Cut(page, "LOW CUT", "12E", "A9", 5, 230, false);
            Cut(page, "HIGH CUT", "12F", "AA", 5, 300, false);
            L(page, "lbmainout", "SAVE MAIN", 330, 250, 90).MouseClick += mainout_clik;
            L(page, "lbmainin", "LOAD MAIN", 330, 320, 90).MouseClick += mainin_clik;

            page = Page(tabs, "SUR");
            Chart(page, "chatp3", 5, 5, 600);
            Cut(page, "LOW CUT", "1AD", "AB", 5, 230, false);
            Cut(page, "HIGH CUT", "1AE", "AC", 5, 300, false);

            page = Page(tabs, "ECHO");
            Chart(page, "chatp4", 5, 5, 600);
            string[] effects = { "HALL1", "HALL2", "ROOM1", "ROOM2", "PLATE", "VOCAL", "CHORUS", "STAGE" };
            for (int i = 0; i < effects.Length; i++)
            {
                Label effect = L(page, "lb" + effects[i].ToLower(), effects[i], 5 + i * 75, 236, 70);
                effect.BackColor = Color.Transparent;
                effect.Click += lbhall1_Click;
            }

            page = Page(tabs, "SW");
            Chart(page, "chatp5", 5, 5, 600);
            Cut(page, "LOW CUT", "1CF", "9E", 5, 230, false);
            Cut(page, "HIGH CUT", "1D0", "9F", 5, 300, false);
            L(page, "lbswin", "LOAD SW", 330, 250, 90).MouseClick += swin_clik;

            page = Page(tabs, "CENTER");
            Chart(page, "chatp6", 5, 5, 600);
            Cut(page, "LOW CUT", "1E0", "AD", 5, 230, false);
            Cut(page, "HIGH CUT", "1E1", "9D", 5, 300, false);

            page = Page(tabs, "LEVEL");
            Levels(page, "MIX", 5, 5, "01 label8 MIC micphase,02 label16 EFF,03 label1 MUSIC,04 label12 SUR,05 label14 CEN,"
                + "06 label10 SW swphase,07 label20 MIC-L,08 label22 MIC-R,09 label6 MIC+,0E label18 MAIN-L mainphasel,"
                + "0F label24 MAIN-R mainphaser,10 label4 MUS+,21 label271 ECHO,22 label269 REV");
            Levels(page, "SUR / CENTER", 608, 5, "15 label38 SL-MU slphase,1A label36 SL-EC,19 label34 SL-MI,1B label32 SL-RV,"
                + "14 label40 SR-MU srphase,17 label46 SR-EC,16 label44 SR-MI,18 label42 SR-RV,E4 label120 C-MU cenphase,"
                + "1D label28 C-EC,1C label26 C-MI,1E label30 C-RV");
            Levels(page, "3 MIC", 5, 300, "6D label23 MUS,6A label25 ECHO,E7 label41 MIC,6B label35 REV");
            L(Add<GroupBox>(page, "", "STEP", 190, 300, 80, 50), "label151", "+", 30, 22, 20).MouseClick += label151_Click;
            L(Add<GroupBox>(page, "", "MONITOR", 280, 300, 80, 50), "label51", "+", 30, 22, 20).MouseClick += label51_Click;

            page = Page(tabs, "DELAY");
            Add<Panel>(page, "pbox", "", 5, 5, 700, 460).Paint += pbox_Paint;
            pbox.BackColor = Color.FromArgb(36, 40, 46);
            string[] speakers = { "micP", "musicLP", "musicRP", "aroundRP", "aroundLP", "centerP", "superbaseP" };
            string[] captions = { "MIC", "MUSIC L", "MUSIC R", "SUR R", "SUR L", "CENTER", "SW" };
            for (int i = 0; i < speakers.Length; i++)
            {
                Panel speaker = Add<Panel>(pbox, speakers[i], "", 0, 0, 50, 36);
                speaker.BackColor = Color.FromArgb(90 + i * 20, 140, 200 - i * 15);
                On(speaker, "MouseDown", speakers[i] + "_MouseDown");
                On(speaker, "MouseMove", speakers[i] + "_MouseMove");
                string n = (32 + i).ToString();
                GroupBox box = Add<GroupBox>(page, "", n + " " + captions[i], 715, 5 + i * 64, 450, 60);
                TrackBarEx delay = Slider(box, "tb" + n, 0, 28, 6, 18, 250, 30);
                On(delay, "MouseDown", "trackBar" + n + "_Scrollmd");
                On(delay, "MouseMove", "trackBar" + n + "_Scrollm");
                On(delay, "KeyDown", "trackBar" + n + "_Scrollkd");
                On(delay, "Scroll", "trackBar" + n + "_Scroll");
                L(box, "lb" + n, "", 262, 24, 64);
                L(box, "ms" + n, "", 330, 24, 100);
            }
            L(page, "lbreset", "RESET", 715, 460, 60).MouseClick += boxreset_Click;

            page = Page(tabs, "COMP");
            Add<Panel>(page, "pmainyx", "", 5, 5, 560, 400).BackColor = Color.FromArgb(226, 230, 236);
            string[] comps = { "panel14 lbyxmic MIC 40 43", "panel11 lbyxmain MAIN 44 47", "panel13 lbyxsur SUR 48 4B",
                "panel15 lbyxout1 OUT1 4C 4F", "panel22 lbyxout2 OUT2 50 53" };
            for (int i = 0; i < comps.Length; i++)
            {
                string[] c = comps[i].Split(' ');
                Panel channel = Add<Panel>(page, c[0], "", 575, 5 + i * 80, 590, 75);
                channel.BorderStyle = BorderStyle.FixedSingle;
                On(channel, "MouseHover", c[0] + "_MouseHover");
                L(channel, c[1], c[2], 5, 28, 60);
                Tb(channel, "tb" + c[3], 0, 120, 70, 4, 500, 30);
                Tb(channel, "tb" + c[4], 1, 255, 70, 38, 500, 30);
            }

            page = Page(tabs, "SETUP");
            Radios(page, "INPUT", 5, 5, 330, "radioButton1 MODE-0,radioButton2 MODE-1,radioButton3 OFF,radioButton31 ON,radioButton21 AUTO");
            rbmicopt = Add<CheckBox>(page.Controls[0], "rbmicopt", "MIC OPT", 160, 44, 90, 20);
            rbmicopt.CheckedChanged += rbmicopt_CheckedChanged;
            Radios(page, "FEEDBACK", 345, 5, 230, "rinoff OFF,rinon ON,rinonp11 ON-P11");
            Radios(page, "PLAYBACK", 585, 5, 160, "radioButton6 ON,radioButton5 OFF");
            Radios(page, "NECK MIC 0D", 5, 80, 160, "radioButton11 ON,radioButton10 OFF");
            Radios(page, "NECK MIC 0B", 175, 80, 160, "radioButton9 ON,radioButton8 OFF");
            Radios(page, "NECK MIC 25", 345, 80, 160, "radioButton13 OFF,radioButton12 ON");
            Radios(page, "LEFT/RIGHT", 515, 80, 160, "radioButton17 ON,radioButton16 OFF");
            Radios(page, "MODE", 685, 80, 180, "radioButton18 MODE-0,radioButton19 MODE-1");
            GroupBox sens = Add<GroupBox>(page, "", "SENSITIVITY", 5, 150, 1160, 56);
            string[] db = { "72dB", "70dB", "72dB", "76dB", "80dB", "84dB", "88dB", "80dB", "24dB", "26dB", "30dB", "34dB", "38dB", "42dB", "46dB", "50dB", "54dB" };
            for (int i = 0; i < db.Length; i++)
            {
                On(B(sens, "button" + (9 + i), db[i], 8 + i * 67, 20, 62), "Click", "button" + (9 + i) + "_Click");
            }
            GroupBox code = Add<GroupBox>(page, "", "ACCESS", 5, 215, 600, 120);
            Add<TextBox>(code, "textBox1", "", 10, 20, 60, 20);
            B(code, "button28", "VERIFY", 75, 18, 70).Click += button28_Click;
            L(code, "label149", "", 155, 22, 200);
            Add<TextBox>(code, "textBox3", "", 10, 50, 60, 20).Enabled = false;
            B(code, "button27", "CHANGE", 75, 48, 70).Click += button27_Click;
            Add<TextBox>(code, "textBox2", "", 10, 80, 60, 20).Enabled = false;
            B(code, "button8", "SET", 75, 78, 70).Click += button8_Click_1;
            Add<TextBox>(code, "textBox4", "", 200, 80, 60, 20);
            B(code, "button26", "READ", 265, 78, 70).Click += button26_Click;
            button27.Enabled = button8.Enabled = false;
            B(page, "bcopyp11", "COPY P11", 620, 225, 90).Click += bcopyp11_Click;

            ResumeLayout(false);
            // Mono keeps a window made before its parent's under a parking window, and one hidden then
            // (chatp10, drawn by initChat) never moves under its page: the form, the tabs and that page
            // get their windows first.
            IntPtr made = Handle;
            made = tabs.Handle;
            made = chatp10.Parent.Handle;
        }

        private T Add<T>(Control parent, string name, string text, int x, int y, int w, int h) where T : Control, new()
        {
            T c = new T();
            c.Name = name;
            c.Text = text;
            c.Location = new Point(x, y);
            c.Size = new Size(w, h);
            parent.Controls.Add(c);
            // Names with no matching non-public instance field, such as "topbar", "tabs" or the
            // empty group box names, leave no field; a field of an incompatible type would make
            // SetValue throw.
            FieldInfo field = typeof(Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null) field.SetValue(this, c);
            return c;
        }

        private Label L(Control parent, string name, string text, int x, int y, int w)
        {
            // Labels are always 18 pixels high, and buttons made by B are 24.
            return Add<Label>(parent, name, text, x, y, w, 18);
        }

        private Button B(Control parent, string name, string text, int x, int y, int w)
        {
            return Add<Button>(parent, name, text, x, y, w, 24);
        }

        private TabPage Page(TabControl tabs, string text)
        {
            TabPage page = new TabPage(text);
            tabs.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// Charts are all 215 pixels high with the dark chart background; only their width varies
        /// (600 or 275).
        /// </summary>
        private Panel Chart(Control parent, string name, int x, int y, int w)
        {
            Panel chart = Add<Panel>(parent, name, "", x, y, w, 215);
            chart.BackColor = Color.FromArgb(36, 40, 46);
            return chart;
        }

        /// <summary>
        /// Wires a handler of this form to a control's event by their names.
        /// </summary>
        private Control On(Control c, string evt, string method)
        {
            // A wrong event name gives a null EventInfo, and CreateDelegate throws if the form has
            // no method of that name with a matching signature, so both names must exist.
            EventInfo info = c.GetType().GetEvent(evt);
            info.AddEventHandler(c, Delegate.CreateDelegate(info.EventHandlerType, this, method));
            return c;
        }

        private TrackBarEx Slider(Control parent, string name, int min, int max, int x, int y, int w, int h)
        {
            TrackBarEx t = Add<TrackBarEx>(parent, name, "", x, y, w, h);
            // AutoSize is turned off so the size set after the orientation is kept as given; a
            // vertical slider needs h greater than w, like the 26x116 EQ sliders.
            t.AutoSize = false;
            t.Orientation = h > w ? Orientation.Vertical : Orientation.Horizontal;
            t.Size = new Size(w, h);
            t.TickStyle = TickStyle.None;
            t.SetRange(min, max);
            // A step of 2 on signed ranges moves the sent gain (150 - Value) / 2 by one: Value 150
            // sends 0, 148 sends 1, -240 sends 195.
            t.SmallChange = min < 0 ? 2 : 1;
            // For example, EQ (-240..150) gives 19, levels (0..86) give 4, cuts (18..20000) give
            // 999, and delays (0..28) give the floor of 2.
            t.LargeChange = Math.Max(2, (max - min) / 20);
            return t;
        }

        /// <summary>
        /// A slider with the common handlers; an edit ends on mouse up or key up.
        /// </summary>
        private TrackBarEx Tb(Control parent, string name, int min, int max, int x, int y, int w, int h)
        {
            TrackBarEx t = Slider(parent, name, min, max, x, y, w, h);
            t.MouseDown += tbmd;
            t.MouseMove += tbm;
            t.KeyDown += tbk;
            t.Scroll += tbs;
            // Handlers run in subscription order, so tb_MouseUp runs before tb_EditEnd resets
            // redo_save_set; the next drag then starts a new undo slot.
            t.MouseUp += tb_MouseUp;
            t.MouseUp += tb_EditEnd;
            t.KeyUp += tb_EditEnd;
            return t;
        }

        /// <summary>
        /// The EQ bands of a chart: band k has its frequency at start+3k, gain at start+3k+1 and Q
        /// at start+3k+2, each shown in an ib box, with a p label and a gain slider.
        /// </summary>
        private void Bands(Control parent, int start, int n)
        {
            for (int k = 0; k < n; k++)
            {
                // Columns are 42 pixels apart: 20 MIC bands end at 5 + 19*42 + 40 = 843, before
                // the cut groups at 860; 10 MUSIC bands end at 423, before 440.
                int x = 5 + k * 42;
                // The p label and the slider take the gain register's name: with start 0x140, band
                // 0 is p141 and tb141, while its ib boxes cover 140, 141 and 142.
                L(parent, "p" + (start + 3 * k + 1).ToString("X2"), "P" + (k + 1).ToString("00"), x + 6, 224, 36);
                Tb(parent, "tb" + (start + 3 * k + 1).ToString("X2"), -240, 150, x + 7, 242, 26, 116);
                for (int i = 0; i < 3; i++)
                {
                    Add<TextBox>(parent, "ib" + (start + 3 * k + i).ToString("X2"), "", x, 362 + i * 22, 40, 20);
                }
            }
        }

        /// <summary>
        /// A cut frequency slider in Hz (18..20000), with its ib box and its slope combo when it
        /// has them.
        /// </summary>
        private void Cut(Control parent, string caption, string reg, string slope, int x, int y, bool box)
        {
            GroupBox group = Add<GroupBox>(parent, "", caption, x, y, 310, 62);
            // tb_Scroll recognises a cut slider by its Maximum of 20000 and sends the index of its
            // Hz rather than the raw value.
            Tb(group, "tb" + reg, 18, 20000, 6, 20, 180, 30);
            if (box) Add<TextBox>(group, "ib" + reg, "", 190, 24, 50, 20);
            if (slope == null) return;
            // The combo is named "comboBox" plus the slope register, e.g. comboBoxA9, and every
            // cut combo shares one change handler; cuts with no slope register (the MIC ones) get
            // no combo.
            newComboBox combo = Add<newComboBox>(group, "comboBox" + slope, "", 244, 24, 60, 21);
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Items.AddRange(new object[] { "6dB", "12dB", "18dB", "24dB" });
            combo.SelectedIndexChanged += comboBoxA9_SelectedIndexChanged;
        }

        /// <summary>
        /// A group of level sliders (0..86), one column each: register, mute label with its
        /// caption, optional phase label. The lb label sits in the slider's parent.
        /// </summary>
        private void Levels(Control parent, string caption, int x, int y, string columns)
        {
            string[] list = columns.Split(',');
            // Each entry reads "register label caption [phase label]"; the width is 42 per column
            // plus 10, so the 14 MIX columns give 598 and end before SUR / CENTER at x 608.
            GroupBox group = Add<GroupBox>(parent, "", caption, x, y, list.Length * 42 + 10, 290);
            for (int i = 0; i < list.Length; i++)
            {
                string[] c = list[i].Split(' ');
                int cx = 5 + i * 42;
                Label mute = L(group, c[1], c[2], cx, 18, 42);
                // A mute label uses its _MouseDown handler if the form has one; otherwise label4
                // and label6 take Click and all the others MouseClick, and On throws if that
                // _Click method is missing too.
                if (typeof(Main).GetMethod(c[1] + "_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance) != null) On(mute, "MouseDown", c[1] + "_MouseDown");
                else On(mute, c[1] == "label4" || c[1] == "label6" ? "Click" : "MouseClick", c[1] + "_Click");
                // The lb label shares the slider's parent because tb_Scroll looks it up through
                // current.Parent.Controls.
                L(group, "lb" + c[0], "", cx + 8, 40, 34);
                Tb(group, "tb" + c[0], 0, 86, cx + 8, 60, 26, 200);
                if (c.Length > 3) On(L(group, c[3], "+", cx + 14, 264, 20), "MouseDown", c[3] + "_MouseDown");
            }
        }

        /// <summary>
        /// A group of radio buttons, each wired to its CheckedChanged handler where it has one.
        /// </summary>
        private void Radios(Control parent, string caption, int x, int y, int w, string buttons)
        {
            string[] list = buttons.Split(',');
            GroupBox group = Add<GroupBox>(parent, "", caption, x, y, w, 66);
            for (int i = 0; i < list.Length; i++)
            {
                string[] b = list[i].Split(' ');
                // Buttons are placed three to a row, 75 apart, with rows 24 apart; the five INPUT
                // buttons wrap to a second row, which the group's height of 66 still holds.
                RadioButton radio = Add<RadioButton>(group, b[0], b[1], 10 + (i % 3) * 75, 20 + (i / 3) * 24, 72, 20);
                // A radio button with no matching handler method is simply left unwired, unlike a
                // direct call to On, which would throw.
                if (typeof(Main).GetMethod(b[0] + "_CheckedChanged", BindingFlags.NonPublic | BindingFlags.Instance) != null) On(radio, "CheckedChanged", b[0] + "_CheckedChanged");
            }
        }
    }
}
