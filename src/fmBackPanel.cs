/*
 * Shows the back-panel image; all setup happens in InitializeComponent.
 */
using System.Windows.Forms;

namespace WRPN
{
    public partial class fmBackPanel : System.Windows.Forms.Form
    {
        public fmBackPanel()
        {
            InitializeComponent();
        }
    }
}
