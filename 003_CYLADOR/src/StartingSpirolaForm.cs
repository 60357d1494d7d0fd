using System.Windows.Forms;

namespace CYLADOR
{
    /// <summary>
    /// The window SpirolaManager closes once the single-instance check is over. Nothing opens
    /// one yet, so the manager's reference stays null.
    /// </summary>
    public class StartingSpirolaForm : Form
    {
    }
}
