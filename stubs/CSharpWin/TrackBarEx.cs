// Stand-in for the outside CSharpWin control library (not served by any registry):
// the program only uses the members TrackBarEx inherits from TrackBar.
namespace CSharpWin
{
    public class TrackBarEx : System.Windows.Forms.TrackBar
    {
    }
}
