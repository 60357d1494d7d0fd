/*
 * Shows a form whose two numeric textboxes are created and placed in its designer partial.
 */
using System.Windows.Forms;

using CYLADOR.Tables;
using CYLADOR.UserControls;
using CYLADOR.MultilingualSupport;

namespace CYLADOR.Temp
{
    public partial class TestForm : Form
    {
        public TestForm()
        {
            InitializeComponent();
        }
    }
}
