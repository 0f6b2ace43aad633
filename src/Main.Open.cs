/*
 * Loads a user-chosen .pat preset of key=value hex lines, caps out-of-range values, then parses,
 * redraws and sends the result. mopen_Click drives the flow: it calls readFromFile, which reads
 * the file, lets checkdata rebuild defaultValue and set error, then hands the text to readdata.
 * Back in the click handler the panel is refreshed, error is reported through inf1, sendalldata
 * runs, and label colours plus mute and level fields are reset. The shared fields defaultValue and
 * error carry results between these steps, so checkdata must finish before readdata and before
 * error is tested.
 */
namespace WindowsFormsApplication1
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class Main : Form
    {
        private void mopen_Click(object sender, MouseEventArgs e)
        {
            // Grays every other menu entry and gives mopen mywordgray, so only the open entry
            // stands out.
            mseek.ForeColor = Color.FromArgb(199, 199, 199);
            mcon.ForeColor = Color.FromArgb(199, 199, 199);
            mdiscon.ForeColor = Color.FromArgb(199, 199, 199);
            msave.ForeColor = Color.FromArgb(199, 199, 199);
            mopen.ForeColor = this.mywordgray;
            msend.ForeColor = Color.FromArgb(199, 199, 199);
            mget.ForeColor = Color.FromArgb(199, 199, 199);
            // Cleared before the dialog opens, so it stays null even if the user cancels or picks
            // a wrong file.
            this.selected_pt_pl = null;
            OpenFileDialog dialog = new OpenFileDialog {
                RestoreDirectory = true,
                Filter = "Open Files (*.pat)|*.pat",
                FilterIndex = 0
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string safeFileName = dialog.SafeFileName;
                // Takes the text after the last dot; the comparison ignores case, so "x.PAT"
                // opens too.
                string extension = safeFileName.Substring(safeFileName.LastIndexOf(".") + 1, (safeFileName.Length - safeFileName.LastIndexOf(".")) - 1);
                // A name with no dot gives LastIndexOf -1, so Substring(0, Length) returns the
                // whole name, e.g. "preset" stays "preset" and fails this check.
                if (extension.ToLowerInvariant() != "pat")
                {
                    return;
                }
                this.readFromFile(dialog.FileName);
                // The cewordsjfs message is shown only when serport is true.
                if (this.serport)
                {
                    this.inf(this.cewordsjfs);
                }
                Refresh();
                this.mfreno = 0;
                // Overrides the 0x77 (119) that readFromFile set, so refreshPanel draws with 110.
                this.pwidth = 110;
                this.refreshPanel(currentPanel);
                // error is 1 only if checkdata replaced at least one value; it is cleared before
                // the message, and DoEvents lets the form handle pending messages before
                // sendalldata runs.
                if (this.error == 1)
                {
                    this.error = 0;
                    this.inf1(this.ceworddqjqcw);
                    Application.DoEvents();
                }
                // Runs whether or not any value was replaced, sending the checked values.
                this.sendalldata();
                this.label8.ForeColor = this.mywordred;
                this.label1.ForeColor = this.mywordred;
                this.label16.ForeColor = this.mywordred;
                this.label12.ForeColor = this.mywordred;
                this.label14.ForeColor = this.mywordred;
                this.label10.ForeColor = this.mywordred;
                this.label271.ForeColor = this.mywordred;
                this.label269.ForeColor = this.mywordred;
                this.label18.ForeColor = this.mywordred;
                this.label20.ForeColor = this.mywordred;
                this.label24.ForeColor = this.mywordred;
                this.label22.ForeColor = this.mywordred;
                this.label38.ForeColor = this.mywordred;
                this.label36.ForeColor = this.mywordred;
                this.label34.ForeColor = this.mywordred;
                this.label32.ForeColor = this.mywordred;
                this.label40.ForeColor = this.mywordred;
                this.label46.ForeColor = this.mywordred;
                this.label44.ForeColor = this.mywordred;
                this.label42.ForeColor = this.mywordred;
                this.label120.ForeColor = this.mywordred;
                this.label28.ForeColor = this.mywordred;
                this.label26.ForeColor = this.mywordred;
                this.label30.ForeColor = this.mywordred;
                // These fields are zeroed only after sendalldata, so the send does not see the
                // zeroed values.
                this.micmute = this.musmute = this.effmute = this.surmute = this.cenmute = this.swmute = this.echomute = this.revmute = 0;
                this.slmus = this.slmic = this.slecho = this.slrev = 0;
                this.srmus = this.srmic = this.srecho = this.srrev = 0;
                this.cmus = this.cmic = this.cecho = this.crev = 0;
                this.music_l = this.mic_l = this.music_r = this.mic_r = 0;
            }
            else
            {
                // Cancelling only resets mfreno; menu colours and the cleared selection stay as
                // set above.
                this.mfreno = 0;
            }
        }

        private void readFromFile(string filename)
        {
            // Set before the existence check, so pwidth changes even when the file is missing,
            // while lbdoc, defaultValue and error keep their old values.
            this.pwidth = 0x77;
            if (File.Exists(filename) && (filename != null))
            {
                this.lbdoc.Text = Path.GetFileName(filename);
                // Holds the raw text only until checkdata overwrites it with the checked version.
                this.defaultValue = File.ReadAllText(filename);
                this.checkdata(this.defaultValue);
                this.readdata(this.defaultValue);
            }
        }

        /// <summary>
        /// Matches lines by position, not by key: preset line i is compared with line i of maxdata
        /// and opendata, and its value is replaced only when the keys parsed from the preset and
        /// maxdata lines are equal.
        /// </summary>
        private void checkdata(string text)
        {
            this.error = 0;
            string[] maxLines = this.maxdata.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            string[] openLines = this.opendata.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            string checkedText = "";
            // Loops over the preset's lines; a line past the end of maxdata or opendata is copied
            // unchecked. A trailing "\r\n" makes a final empty line that is rebuilt as "=".
            for (int i = 0; i < lines.Length; i++)
            {
                if (i >= maxLines.Length || i >= openLines.Length)
                {
                    checkedText = checkedText + lines[i] + "\r\n";
                    continue;
                }
                string[] maxPair = maxLines[i].Split(new char[] { '=' });
                // A preset line without '=' makes pair[1] throw, leaving keyText and valueText
                // empty, so the line is rebuilt as "=" and its text is lost.
                string[] pair = lines[i].Split(new char[] { '=' });
                int maxValue = 0;
                int maxKey = 0;
                string valueText = "";
                int value = 0;
                string keyText = "";
                int key = 0;
                string[] openPair = openLines[i].Split(new char[] { '=' });
                // Parse failures are swallowed, so any field still unparsed keeps its default of 0
                // or "". A non-hex preset value then stays as written, because value stays 0 and
                // never exceeds the max.
                try
                {
                    maxValue = Convert.ToInt32(maxPair[1].Trim(), 0x10);
                    maxKey = Convert.ToInt32(maxPair[0].Trim(), 0x10);
                    valueText = pair[1].Trim();
                    keyText = pair[0].Trim();
                    value = Convert.ToInt32(valueText, 0x10);
                    key = Convert.ToInt32(keyText, 0x10);
                }
                catch
                {
                }
                // Example: maxdata "1A=64", preset "1A=7F"; keys match and 0x7F (127) > 0x64
                // (100), so the opendata value is used and error becomes 1, while "1A=50" keeps
                // "50".
                if (maxKey == key)
                {
                    if (value > maxValue)
                    {
                        valueText = openPair[1].Trim();
                        this.error = 1;
                    }
                }
                // Rebuilds from the trimmed fields, so spaces around key, value and '=' are
                // dropped even when nothing is replaced.
                checkedText = checkedText + keyText + "=" + valueText + "\r\n";
            }
            // The rebuilt text is stored, and readFromFile passes it on to readdata.
            this.defaultValue = checkedText;
        }
    }
}
