/*
 * Checks that a new Main with no link already shows the default register image and has drawn all
 * ten of its charts.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CSharpWin;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void WindowShowsTheDefaultImage()
        {
            using (Main form = new Main())
            {
                Assert.Equal(0x10, F.Get<TrackBarEx>(form, "tb01").Value);
                Assert.Equal(0x56, F.Get<TrackBarEx>(form, "tb0E").Value);
                // lb01 shows tb01's 0x10 in decimal as 16.
                Assert.Equal("16", F.Get<Label>(form, "lb01").Text);
                Assert.Equal("55", F.Get<TextBox>(form, "ib140").Text);
                // The default image also reaches the text boxes and combo boxes: ib140 reads 55
                // and comboBoxA0 selects index 3.
                Assert.Equal(3, F.Find<ComboBox>(form, "comboBoxA0").SelectedIndex);
                // Every chart has drawn its points: the hidden point panels moved off the origin.
                foreach (string chart in new[] { "chatp1", "chatp2", "chatp3", "chatp4", "chatp5", "chatp6", "chatp7", "chatp8", "chatp9", "chatp10" })
                {
                    Panel p = F.Get<Panel>(form, chart);
                    Assert.All(p.Controls.Cast<Control>(), c => Assert.NotEqual(Point.Empty, c.Location));
                }
            }
        }
    }
}
