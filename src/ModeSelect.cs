/*
 * An empty form class that adds nothing to Form.
 */
namespace WindowsFormsApplication1
{
    public class ModeSelect : System.Windows.Forms.Form
    {
    }
}
