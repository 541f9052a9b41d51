/*
 * Registration dialog: on load it picks online or manual registration by probing the network and
 * the licence server, and on Register it validates the licence, then writes the record to the .sys
 * file, to GblVal.IxdeRoReg and to the registry under regPath, and recomputes the days left.
 * IsOnlineRegistration must be set before the form loads, because Form1_Load reads it and may
 * switch it off.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using ValbeVik;

namespace SecureApp
{
    public partial class Form1 : Form
    {
        private string regPath;
        public bool IsOnlineRegistration = false;

        public Form1(string passname, string path)
        {
            InitializeComponent();
            textBox1.Text = passname;
            regPath = path;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            GetLicenseBL g = new GetLicenseBL();
            // Online mode falls back in three steps: with no network the user may switch to manual
            // registration, an unreachable server closes the form, and otherwise a speed-check
            // dialog runs whose result is ignored.
            if (IsOnlineRegistration && g.IsNetworkAvailable() == false)
            {
                StringBuilder strbInternet = new StringBuilder();
                strbInternet.AppendLine("Internet är inte tillgängligt för Online registrering av IxdeRo TELE.");
                strbInternet.AppendLine("Klicka på OK för att starta manuell registrering av IxdeRo TELE.");
                strbInternet.AppendLine("Eller avbryt och för att slutföra registreringen när dator har tillgång till internet.");
                using (frmYesNo4 ff = new frmYesNo4(strbInternet.ToString()))
                {
                    if (ff.ShowDialog() != DialogResult.OK)
                    {
                        Close();
                        return;
                    }
                }
                // Clearing the flag makes btnRegister_Click take the password from textBox1 and
                // use local values instead of server replies.
                IsOnlineRegistration = false;
            }
            else if (IsOnlineRegistration && g.IsAddressAvailable() == false)
            {
                frmIsAddress f = new frmIsAddress();
                f.ShowDialog();
                Close();
                return;
            }
            else if (IsOnlineRegistration)
            {
                frmInternetSpeed f2 = new frmInternetSpeed();
                f2.ShowDialog();
            }
            // groupBox1 is shown only when registration is not online.
            groupBox1.Visible = !IsOnlineRegistration;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            GetLicenseBL g = new GetLicenseBL();
            string serialkey = textBoxSerialKey.Text;
            // Online, the server supplies the signature for this serial; manually, it comes from
            // textBox1, which the constructor filled.
            string password = IsOnlineRegistration ? g.getproductkey(serialkey) : textBox1.Text;
            BrandLicense bli = new BrandLicense();
            if (bli.ValidateLicense(textBoxUserName.Text, serialkey, password) == false)
            {
                MessageBox.Show(this, "Licens nummer " + serialkey + " är inte godkänt för " + textBoxUserName.Text + ".\nKontrollera uppgifterna eller kontakta support@vendor.example.", GblVal.productcaption + " Registrering", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            IxdeRoRegistry cr = new IxdeRoRegistry();
            cr.Registered = "true";
            cr.Password = password;
            // The date is stored encrypted in dd-MM-yyyy form, which Secure decrypts and parses;
            // the server's string is stored unchanged, so it must decrypt the same way.
            cr.RegisteredDate = IsOnlineRegistration ? g.getminregdate(serialkey) : GblVal.Encrypt(DateTime.Now.ToString("dd-MM-yyyy"));
            // Manual licences get 1095 days, and Secure adds 30 more before reporting expiry.
            cr.TotalDays = IsOnlineRegistration ? g.gettotaldays(serialkey) : "1095";
            GblVal.SerialiseObject(cr, GblVal.AppPath + "\\" + GblVal.eldirektfilename + ".sys");
            GblVal.IxdeRoReg = cr;

            RegistryKey rk = Registry.CurrentUser.CreateSubKey(regPath);
            rk.SetValue("UserName", textBoxUserName.Text);
            rk.SetValue("SerialKey", serialkey);
            rk.SetValue("Password", password);
            rk.SetValue("Registered", "true");
            Secure ss = new Secure();
            ss.globalPath = regPath;
            // This must follow the .sys write, because it reads that file back to store DaysLeft
            // under regPath; its return value is ignored.
            ss.dayDifPutPresent_3year();
            DialogResult = DialogResult.OK;
        }
    }
}
