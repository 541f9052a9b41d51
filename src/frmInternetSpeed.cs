/*
 * Once shown, the form times one ping to the licence server and closes with OK only if the server
 * answered within SlowSpeedCutOff milliseconds, otherwise with Cancel.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ValbeVik;

namespace SecureApp
{
    public partial class frmInternetSpeed : Form
    {
        public frmInternetSpeed()
        {
            InitializeComponent();
        }

        private void frmInternetSpeed_Shown(object sender, EventArgs e)
        {
            // Paints the form before the blocking network call.
            Refresh();
            Stopwatch sw = Stopwatch.StartNew();
            bool available = new GetLicenseBL().IsAddressAvailable();
            DialogResult = available && sw.ElapsedMilliseconds <= GblVal.SlowSpeedCutOff ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
