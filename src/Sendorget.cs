/*
 * An empty form class that adds nothing to Form.
 */
namespace WindowsFormsApplication1
{
    public class Sendorget : System.Windows.Forms.Form
    {
    }
}
