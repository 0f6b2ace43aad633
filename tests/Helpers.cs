using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CSharpWin;
using WindowsFormsApplication1;

// Mono's Windows Forms runs one form at a time: the test classes take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Reaches the form's private fields and handlers, as its own events do.
    /// </summary>
    static class F
    {
        const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Flags).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, Flags).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(Flags).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(o, args);
        }

        /// <summary>
        /// Moves a slider as one edit: its Scroll handler, then the end of the edit.
        /// </summary>
        public static void Slide(Main form, string name, int value)
        {
            TrackBarEx slider = Get<TrackBarEx>(form, name);
            slider.Value = value;
            Call(form, "tbs", slider, EventArgs.Empty);
            Call(form, "tb_EditEnd", slider, EventArgs.Empty);
        }

        /// <summary>
        /// A control that the form holds by name only, with no field of its own.
        /// </summary>
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Pumps the message loop until the condition holds or two seconds pass.
        /// </summary>
        public static bool Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(2);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return condition();
        }

        /// <summary>
        /// Connects the form to the unit over Wi-Fi through the SEARCH handler.
        /// </summary>
        public static void Connect(Main form, Unit unit)
        {
            Set(form, "setwifi", 1);
            Get<TextBox>(form, "boxip").Text = "127.0.0.1";
            Get<TextBox>(form, "boxport").Text = unit.Port.ToString();
            Call(form, "mseek_Click", null, null);
        }

        /// <summary>
        /// Answers the next modal window (a file dialog or a message box): types the path into its
        /// file name box when given one, then presses its default button. Returns what it saw: the
        /// window's result, then its title and texts.
        /// </summary>
        public static List<string> Answer(string path)
        {
            List<string> seen = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                Control box = All(dialog).FirstOrDefault(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
                if (path != null && box != null) box.Text = path;
                // Mono's message box paints its text itself and keeps it in msgbox_text.
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string texts = dialog.Text + " " + (message == null ? "" : message.GetValue(dialog)) + " " + string.Join(" ", All(dialog).Select(c => c.Text));
                IButtonControl accept = dialog.AcceptButton ?? All(dialog).OfType<Button>().First();
                accept.PerformClick();
                seen.Add(dialog.DialogResult + " " + texts);
            };
            timer.Start();
            return seen;
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child)) yield return grandchild;
            }
        }
    }

    /// <summary>
    /// The unit for the tests: answers the handshake, the status reads and the name dump from its
    /// state, and keeps every other frame as "ADDR=VALUE".
    /// </summary>
    class Unit : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly byte[] Status = new byte[20];
        public readonly byte[] Names = Enumerable.Repeat((byte)' ', 255).ToArray();
        readonly List<string> frames = new List<string>();
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public Unit()
        {
            Status[1] = 0x12;
            Status[2] = 0x34;
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        Socket s = listener.AcceptSocket();
                        new Thread(() => Serve(s)) { IsBackground = true }.Start();
                    }
                }
                catch { }
            }) { IsBackground = true }.Start();
        }

        public string[] Frames
        {
            get { lock (frames) return frames.ToArray(); }
        }

        public void Clear()
        {
            lock (frames) frames.Clear();
        }

        void Serve(Socket s)
        {
            byte[] f = new byte[4];
            try
            {
                while (true)
                {
                    int got = 0;
                    while (got < 4)
                    {
                        int n = s.Receive(f, got, 4 - got, SocketFlags.None);
                        if (n == 0) return;
                        got += n;
                    }
                    byte[] reply = Answer(f);
                    if (reply != null) s.Send(reply);
                }
            }
            catch { }
        }

        byte[] Answer(byte[] f)
        {
            lock (frames)
            {
                if (f[3] == 0xFC)
                {
                    if (f[1] != 0x3E) Names[f[1]] = f[2];
                    frames.Add("NAME " + f[1].ToString("X2") + "=" + f[2].ToString("X2"));
                    return null;
                }
                bool command = f[0] == 0xFE;
                if (command && f[1] == 0xF6) return new byte[] { 0xFE, 0xF6, 0xF1, 0xFF };
                if (command && f[1] == 0xF8 && f[2] <= 4) return Status.Skip((f[2] - 1) * 4).Take(4).ToArray();
                if (command && f[1] == 0xF8 && f[2] == 7) return Status.Skip(16).Take(4).ToArray();
                if (command && f[1] == 0xFA) return Names;
                if (command && f[1] == 0xF8 && (f[2] == 5 || f[2] == 6)) Status[14] = (byte)(f[2] - 5);
                if (command && f[1] >= 0xF2 && f[1] <= 0xF5) Status[new int[] { 1, 2, 9, 10 }[f[1] - 0xF2]] = f[2];
                frames.Add((f[1] + (f[0] == 0xFD ? 0x100 : 0)).ToString("X2") + "=" + f[2].ToString("X2"));
                return null;
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
