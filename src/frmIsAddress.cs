/*
 * Form that Form1 shows when the licence server cannot be reached; it has no logic of its own.
 */
using System.Windows.Forms;

namespace SecureApp
{
    public partial class frmIsAddress : Form
    {
        public frmIsAddress()
        {
            InitializeComponent();
        }
    }
}
