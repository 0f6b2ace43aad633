// Stand-in for the outside CSharpWin control library (not served by any registry):
// the program only uses the members newComboBox inherits from ComboBox.
namespace CSharpWin
{
    public class newComboBox : System.Windows.Forms.ComboBox
    {
    }
}
