/*
 * WinForms prompt that shows the given text in label1; Form1 treats only OK as consent.
 */
using System.Windows.Forms;

namespace SecureApp
{
    public partial class frmYesNo4 : Form
    {
        public frmYesNo4(string text)
        {
            InitializeComponent();
            label1.Text = text;
        }
    }
}
