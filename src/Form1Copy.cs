/*
 * Shows a license status dialog driven by values in a per-user registry subkey. When the install
 * is not registered it offers online or manual activation; when it is, it lists the license
 * details and an extend-license button. The constructor and Form1_Load each read the "Registered"
 * and "Exported" values the same way, and Load also reads a deserialised registration file whose
 * date is decrypted through GblVal. The extend button asks a Secure helper how many days remain,
 * reads the serial key from the application's config XML, and then routes through yes/no dialogs
 * into GblVal.ExtendLicense. Either activation choice hides this form and opens Form1 modally with
 * the same password name and registry path.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValbeVik;
using Microsoft.Win32;
using System.Globalization;
using System.Management;

namespace SecureApp
{
    public class Form1Copy : Form
    {
        /// <summary>
        /// Password name given to the constructor, later passed to BrandLicense.ValidateLicense and
        /// on to Form1.
        /// </summary>
        private string getpassword;
        /// <summary>
        /// Registry subkey under HKEY_CURRENT_USER that each method here opens with CreateSubKey;
        /// only the two-argument constructor sets it.
        /// </summary>
        private string regPath;
        /// <summary>
        /// Holds "true" (compared case-insensitively) when registered, or an empty string when
        /// "Registered" is missing or "Exported" is "true", so Initialise can call ToLower without
        /// a null check.
        /// </summary>
        private string reged;
        private object[] licobj;
        private string licobjpwd;
        private string licobjregdate;
        private string licobjtotaldays;
        private bool ControlKey;
        private bool internetcheckingdone = false;
        /// <summary>
        /// Set by the speed-test dialog in Initialise: OK gives false, any other result gives true.
        /// </summary>
        private bool IsSlowSpeed = false;
        private bool IsNetworkAvailable = false;
        /// <summary>
        /// Starts false, so when the constructor calls Initialise every dialog branch there is
        /// skipped and only IsNetworkAvailable is refreshed.
        /// </summary>
        bool IsOnlineRegistration = false;

        /// <summary>
        /// Builds the controls only; regPath and getpassword stay null.
        /// </summary>
        public Form1Copy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the password name and registry path, reads the registration state into reged,
        /// logs the slow-speed cutoff, and runs the network checks in Initialise.
        /// </summary>
        public Form1Copy(string passname, string path)
        {
            InitializeComponent();
            // Centres on the primary screen using the size InitializeComponent gave the form.
            this.Location = new Point(
                 (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                 (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            getpassword = passname;
            regPath = path;
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
            // CreateSubKey opens the subkey for writing and creates it if it is absent, so the
            // reads below work on a fresh install.
            rk = rk.CreateSubKey(regPath);

            reged = (string)rk.GetValue("Registered");
            string exported = (string)rk.GetValue("Exported");
            // An "Exported" value of "true" in any case clears reged, so a registration marked as
            // exported counts as unregistered.
            if (rk.GetValue("Exported") != null)
            {
                if (exported.ToLower() == "true")
                {
                    reged = string.Empty;
                }
            }
            string pass = string.Empty;
            // With no "Registered" value at all, reged is set to empty rather than left null.
            if (rk.GetValue("Registered") == null)
            {
                pass = (string)rk.GetValue("Password");
                if ((string)rk.GetValue("Password") == null)
                {
                    pass = string.Empty;
                }

                reged = string.Empty;
            }
            // Writes the current slow-speed cutoff to the application log.
            GblVal.AppendLog("Current SlowSpeedCutOff is " + GblVal.SlowSpeedCutOff.ToString());
            GetLicenseBL g = new GetLicenseBL();
            IsNetworkAvailable = g.IsNetworkAvailable();

            Initialise();
        }

        /// <summary>
        /// Re-checks the network and, during an unregistered online registration, picks one of
        /// three outcomes: an offline prompt, an address-blocked dialog that closes the form, or a
        /// speed test that sets IsSlowSpeed.
        /// </summary>
        private void Initialise()
        {
            GetLicenseBL g = new GetLicenseBL();
            IsNetworkAvailable = g.IsNetworkAvailable();

            // Offline during online registration of an unregistered install: the dialog offers
            // manual registration, and any result other than OK closes this form.
            if (IsNetworkAvailable == false && IsOnlineRegistration && reged.ToLower() != "true")
            {
                //Network not available.
                StringBuilder strbInternet = new StringBuilder();
                strbInternet.AppendLine("Internet är inte tillgängligt för Online registrering av IxdeRo TELE.");
                strbInternet.AppendLine("Klicka på OK för att starta manuell registrering av IxdeRo TELE.");
                strbInternet.AppendLine("Eller avbryt och för att slutföra registreringen när dator har tillgång till internet.");
                using (frmYesNo4 ff = new frmYesNo4(strbInternet.ToString()))
                {
                    DialogResult dd = ff.ShowDialog();
                    if (dd != DialogResult.OK)
                    {
                        Close();
                    }
                }
            }


            // The network is up but GetLicenseBL cannot reach the license server address;
            // frmIsAddress is shown, then the form closes and the method returns so the speed test
            // never runs.
            if (IsNetworkAvailable == true && IsOnlineRegistration && reged.ToLower() != "true" && g.IsAddressAvailable() == false)
            {
                StringBuilder stb = new StringBuilder();
                stb.AppendLine("Internet är tillgängligt för OnLine registrering av IxdeRo TELE. Men registreringssidan www.license-server.example (IxdeRo licensserver) är inte godkänd sida i er dator. Kontakta er system administratör som godkänner komunikation med www.license-server.example.");
                stb.AppendLine("Gör därefter nytt försök att registrera.");
                stb.AppendLine("Kvarstår problem med registrering kontaktat support@vendor.example.");

                frmIsAddress f = new frmIsAddress();
                f.ShowDialog();
                Close();
                return;
            }
            else if (IsNetworkAvailable)
            {
                //Network available
                if (IsOnlineRegistration && reged.ToLower() != "true")
                {

                    // The speed-test dialog's result decides IsSlowSpeed; any result other than OK
                    // counts as slow.
                    frmInternetSpeed f2 = new frmInternetSpeed();
                    DialogResult ds = f2.ShowDialog();
                    if (ds == DialogResult.OK)
                        IsSlowSpeed = false;
                    else
                        IsSlowSpeed = true;
                }
            }
        }

        /// <summary>
        /// Removes one named value from regPath under HKEY_CURRENT_USER. Returns true on success
        /// and false on any exception, including the ArgumentException that
        /// RegistryKey.DeleteValue(string) throws when the value does not exist.
        /// </summary>
        public bool DeleteKey(string KeyName)
        {
            try
            {
                // Opening the registry key
                RegistryKey rk = Registry.CurrentUser;
                // Open a subKey as read/write

                RegistryKey sk1 = rk.CreateSubKey(regPath);
                // If the RegistrySubKey doesn't exist -> (null)
                if (sk1 == null)
                    return true;
                else
                    sk1.DeleteValue(KeyName);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes one named value from GblVal.regPath in every user hive under HKEY_USERS. A hive
        /// that cannot be opened or lacks the value is skipped silently, so one failure does not
        /// stop the rest; false is returned only if listing the hives throws.
        /// </summary>
        public bool DeleteKeyUsers(string KeyName)
        {
            try
            {
                // Opening the registry key
                RegistryKey rk = Registry.Users;
                string[] ss = rk.GetSubKeyNames();
                foreach (string sa in ss)
                {
                    RegistryKey rk2 = null;
                    try
                    {
                        // Open a subKey as read/write
                        rk2 = rk.OpenSubKey(sa + @"\" + GblVal.regPath, true);
                    }
                    catch (Exception) { }

                    if (rk2 != null)
                    {
                        try
                        {
                            rk2.DeleteValue(KeyName);
                        }
                        catch (Exception) { }
                    }

                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Asks the license server for the minimum registered date of a serial key. If the network
        /// is up but the server address is not reachable, it shows frmIsAddress, closes the form
        /// and returns an empty string. If the network is down, it shows a message and closes, then
        /// still falls through to the server query.
        /// </summary>
        private string getMinimumRegisteredDate(string serialkey)
        {
            GetLicenseBL g = new GetLicenseBL();
            StringBuilder stb = new StringBuilder();
            stb.AppendLine("IxdeRo Licens server är för tillfället inte kontaktbar.");
            stb.AppendLine("Detta påverkar registrering av licens samt att flytta/av registrerad licens mellan datorer.");
            stb.AppendLine("Prova igen efter 24 timmar eller kontakta er återförsäljare eller IxdeRo support på support@vendor.example");
            stb.AppendLine("");
            stb.AppendLine("Kvarstår problem med registrering kontaktat support@vendor.example.");

            if (g.IsAddressAvailable() == false && g.IsNetworkAvailable())
            {
                frmIsAddress f = new frmIsAddress();
                f.ShowDialog();
                Close();
                return string.Empty;
            }

            if (g.IsNetworkAvailable() == false)
            {
                stb = new StringBuilder();
                stb.AppendLine("Internet är tillgängligt för OnLine registrering av IxdeRo TELE. Men registreringssidan www.license-server.example (IxdeRo licensserver) är inte godkänd sida i er dator. Kontakta er system administratör som godkänner komunikation med www.license-server.example.");
                stb.AppendLine("Gör därefter nytt försök att registrera.");
                stb.AppendLine("Kvarstår problem med registrering kontaktat support@vendor.example.");

                MessageBox.Show(stb.ToString());

                this.Close();
            }

            return g.getminregdate(serialkey);
        }

        /// <summary>
        /// Works like getMinimumRegisteredDate but returns the server's total days as an int. The
        /// address-blocked path returns -3650 instead of querying.
        /// </summary>
        private int getTotalDays(string serialkey)
        {
            GetLicenseBL g = new GetLicenseBL();
            StringBuilder stb = new StringBuilder();
            stb.AppendLine("IxdeRo Licens server är för tillfället inte kontaktbar.");
            stb.AppendLine("Detta påverkar registrering av licens samt att flytta/av registrerad licens mellan datorer.");
            stb.AppendLine("Prova igen efter 24 timmar eller kontakta er återförsäljare eller IxdeRo support på support@vendor.example");
            stb.AppendLine("");
            stb.AppendLine("Kvarstår problem med registrering kontaktat support@vendor.example.");

            if (g.IsAddressAvailable() == false && g.IsNetworkAvailable())
            {
                frmIsAddress f = new frmIsAddress();
                f.ShowDialog();
                Close();
                return -3650;
            }

            if (g.IsNetworkAvailable() == false)
            {
                stb = new StringBuilder();
                stb.AppendLine("Internet är tillgängligt för OnLine registrering av IxdeRo TELE. Men registreringssidan www.license-server.example (IxdeRo licensserver) är inte godkänd sida i er dator. Kontakta er system administratör som godkänner komunikation med www.license-server.example.");
                stb.AppendLine("Gör därefter nytt försök att registrera.");
                stb.AppendLine("Kvarstår problem med registrering kontaktat support@vendor.example.");

                MessageBox.Show(stb.ToString());

                this.Close();
            }

            return Convert.ToInt32(g.gettotaldays(serialkey));
        }

        /// <summary>
        /// Sets up the form from registry state. Unregistered installs see the activation group and
        /// link; registered ones see the details text and the extend button, and get their
        /// registration state confirmed below.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.Location = new Point(
                 (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                 (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
            rk = rk.CreateSubKey(regPath);

            // This local shadows the field and is recomputed the same way as in the constructor,
            // so Load uses the registry as it is at load time.
            string reged = (string)rk.GetValue("Registered");
            string exported = (string)rk.GetValue("Exported");
            if (rk.GetValue("Exported") != null)
            {
                if (exported.ToLower() == "true")
                {
                    reged = string.Empty;
                }
            }

            string pass = string.Empty;
            if (rk.GetValue("Registered") == null)
            {
                pass = (string)rk.GetValue("Password");
                if ((string)rk.GetValue("Password") == null)
                {
                    pass = string.Empty;
                }

                reged = string.Empty;
            }

            // Any value other than "true", including an empty string from the checks above, shows
            // the activation controls.
            if (reged.ToLower() != "true")
            {
                buttononline.Enabled = true;
                linkLabeloffline.Enabled = true;

                btnRegisternew.Visible = false;
                btnRegisternew.Enabled = false;
                richTextBox1.Visible = false;
                groupBox5.Visible = true;
                label17.Visible = true;
                linkLabeloffline.Visible = true;
            }
            else
            {
                buttononline.Enabled = false;
                linkLabeloffline.Enabled = false;

                btnRegisternew.Enabled = true;
                btnRegisternew.Visible = true;
                richTextBox1.Visible = true;
                groupBox5.Visible = false;
                label17.Visible = false;
                linkLabeloffline.Visible = false;

                // Convert.ToInt32 turns a missing DaysLeft into 0; a non-numeric value throws
                // FormatException.
                string daysleft = (string)rk.GetValue("DaysLeft");
                string serialkey = (string)rk.GetValue("SerialKey");

                richTextBox1.Clear();
                richTextBox1.AppendText(GblVal.productcaption + " är registrerad");
                richTextBox1.AppendText("\n\nLicens Type\t: Kommersiell licens");
                richTextBox1.AppendText("\n\nVersion\t\t: " + GblVal.version);

                // The registration file is AppPath\<eldirektfilename>.sys. It is cached in
                // GblVal.IxdeRoReg, which the checks further down and the extend button also read.
                string cadxmlregfile = GblVal.AppPath + "\\" + GblVal.eldirektfilename + ".sys";
                IxdeRoRegistry cr = GblVal.IxdeRoReg = GblVal.DeserialiseObject<IxdeRoRegistry>(cadxmlregfile);
                string rd = GblVal.IxdeRoReg.RegisteredDate;
                // The stored RegisteredDate is decrypted with GblVal.Dycrypt and must match
                // dd-MM-yyyy exactly, or ParseExact throws.
                DateTime dtreg = DateTime.ParseExact(GblVal.Dycrypt(rd), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                richTextBox1.AppendText("\n\nReg. Datum\t: " + dtreg.ToString("yyyy-MM-dd"));
                // DaysLeft includes 30 extension days, so the expiry date is today plus DaysLeft
                // minus 30. For example, DaysLeft 45 gives an expiry 15 days ahead and the text
                // "15+30"; DaysLeft 20 is shown as 20 days, with an expiry 10 days in the past.
                richTextBox1.AppendText("\n\nExp. Datum\t: " + DateTime.Now.AddDays(Convert.ToInt32(daysleft) - 30).ToString("yyyy-MM-dd"));
                if ((Convert.ToInt32(daysleft) >= 30))
                    richTextBox1.AppendText("\n\nDagar kvar\t: " + (Convert.ToInt32(daysleft) - 30).ToString() + "+30 dagar för licensförlängning");
                else
                    richTextBox1.AppendText("\n\nDagar kvar\t: " + daysleft + " dagar för licensförlängning");
                richTextBox1.AppendText("\n\nLicens nummer\t: " + serialkey);
            }
            toolTip1.SetToolTip(textBox1, "Klistra in produktnyckel som återsänds efter registrering.");

            BrandLicense bli = new BrandLicense();

            string username = (string)rk.GetValue("UserName");
            string compname = (string)rk.GetValue("CompanyName");
            string sernum = (string)rk.GetValue("SerialKey");
            string email = (string)rk.GetValue("Email");
            string phone = (string)rk.GetValue("Phone");
            string address = (string)rk.GetValue("Address");
            // A missing SerialKey becomes an empty string before it is passed to ValidateLicense.
            if (rk.GetValue("SerialKey") == null)
            {
                sernum = string.Empty;
            }

            // Runs for any non-empty reged, including "false". The install counts as registered if
            // the cached registration file says Registered "true" and has a non-empty Password, or
            // otherwise if BrandLicense validates the user name, serial and password name.
            if (reged != string.Empty)
            {
                bli = new BrandLicense();
                if (GblVal.IxdeRoReg != null && GblVal.IxdeRoReg.Registered != null && GblVal.IxdeRoReg.Registered.ToLower() == "true" && GblVal.IxdeRoReg.Password != null && GblVal.IxdeRoReg.Password != string.Empty)
                {
                    groupBox1.Visible = false;
                    groupBox1.Enabled = false;
                    rk.SetValue("Registered", "true");
                    // The extend handler is attached only here, after a successful check, so
                    // btnRegisternew does nothing on an install that fails both checks. Load runs
                    // once, so the handler is attached at most once.
                    btnRegisternew.Click += new EventHandler(BtnRegisternew_Click);
                }
                else if (bli.ValidateLicense(username, sernum, getpassword))
                {
                    groupBox1.Enabled = false;
                    groupBox1.Visible = false;
                    rk.SetValue("Registered", "true");
                    btnRegisternew.Click += new EventHandler(BtnRegisternew_Click);
                }
                else
                {
                    string cadprogram = (string)rk.GetValue("CADProgram");
                    // On failed validation every top-level control is enabled.
                    foreach (Control c in this.Controls)
                        c.Enabled = true;
                }
                // The comparison is case-sensitive: only the exact value "false" clears the stored
                // Password.
                if ((string)rk.GetValue("Registered") == "false")
                {
                    rk.SetValue("Password", string.Empty);
                }
            }
        }

        /// <summary>
        /// Handles the extend-license button. The string from dayDifPutPresent_3year is "error",
        /// "expired", or a day count that includes 30 extension days. More than 30 means the
        /// license period is still running, 0 to 30 means extension mode, and a negative count
        /// matches no branch, so nothing happens. Any other non-numeric text makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        private void BtnRegisternew_Click(object sender, EventArgs e)
        {
            Secure ss = new Secure();
            ss.globalPath = regPath;
            string res = ss.dayDifPutPresent_3year();
            var Doc = new System.Xml.XmlDocument();
            // With no XmlResolver, Load does not fetch external resources referenced by the config
            // file.
            Doc.XmlResolver = null;

            Doc.Load(GblVal.AppPath + "\\\\" + GblVal.eldirektfilename + ".config");

            //Define XML to parse
            var Nodes = Doc.GetElementsByTagName("add");

            string sernopr = string.Empty;

            // Takes the first <add> element whose key attribute equals "serialkey" in any case; if
            // there is none, sernopr stays empty in the messages.
            var firstOrDefault = Nodes.Cast<System.Xml.XmlNode>().Where(n => n.Attributes["key"].Value.ToLower() == "serialkey").FirstOrDefault();
            if (firstOrDefault != null)
                sernopr = firstOrDefault.Attributes["value"].Value;

            StringBuilder stb = new StringBuilder();
            // "error" in any case skips every dialog and leaves the form as it is.
            if (res.ToLower() != "error")
            {
                // Expired: shows the end-of-license dialog, then hides this form with DialogResult
                // OK.
                if (res.ToLower() == "expired")
                {
                    stb.AppendLine("Licensperioden och förlängningsläget för " + sernopr + " är nu slut. Programment har nu slutat att fungera. \"Förläng licensperiod\"");
                    frmYesNo3WPF f2 = new frmYesNo3WPF();
                    f2.frmYesNo3(stb.ToString());
                    f2.ShowDialog();
                    f2.Close();
                    this.Hide();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Cursor = Cursors.Arrow;
                }
                else
                {
                    // The message subtracts the 30 extension days; for example, res 40 shows "10
                    // dagar kvar". Yes or Cancel closes with OK, and No starts an extension.
                    if (Convert.ToInt32(res) > 30)
                    {
                        stb.AppendLine("Licensinformation för " + sernopr);
                        stb.AppendLine("Nu har ni " + (Convert.ToInt32(res) - 30).ToString() + " dagar kvar.");
                        stb.AppendLine("Vill ni förlänga licensperioden i förtid? Kontakta er återförsäljare.");
                        frmYesNo2WPF f4 = new frmYesNo2WPF();
                        f4.frmYesNo2(stb.ToString(), false);
                        f4.ShowDialog();
                        if (f4.Result == ValbeVik.BDialogResult.Yes || f4.Result == ValbeVik.BDialogResult.Cancel)
                        {
                            f4.Close();
                            this.Hide();
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            this.Cursor = Cursors.Arrow;
                            return;
                        }
                        else if (f4.Result == ValbeVik.BDialogResult.No)
                        {
                            f4.Close();
                            int status = 0;
                            this.Cursor = Cursors.WaitCursor;
                            // ExtendLicense reports success through its return value and a
                            // separate code through status.
                            bool stat = GblVal.ExtendLicense(this, ref status);
                            this.Cursor = Cursors.Arrow;

                            if (stat)
                            {
                                string rd = GblVal.IxdeRoReg.RegisteredDate;
                                // After a successful extension the new expiry is the decrypted
                                // registration date plus TotalDays from the refreshed
                                // GblVal.IxdeRoReg; for example, TotalDays 365 puts it 365 days
                                // after registration.
                                GblVal.ExpiryDate = DateTime.ParseExact(GblVal.Dycrypt(rd), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(Convert.ToDouble(GblVal.IxdeRoReg.TotalDays)).ToString("yyyy-MM-dd");
                                MessageBox.Show("Licensens giltighetstid har uppdaterats.\nNytt Exp. Datum : " + GblVal.ExpiryDate, GblVal.productcaption + " Förläng licenstid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.Hide();
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            // A status of 1 also hides the form with OK, even when stat is false.
                            if (status == 1)
                            {
                                this.Hide();
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            this.Cursor = Cursors.Arrow;
                        }
                    }
                    else if (Convert.ToInt32(res) <= 30 && Convert.ToInt32(res) >= 0)
                    {
                        stb.AppendLine("Licensperioden har gått ut. Nu har programmet övergått till förlängningsläge.");
                        stb.AppendLine("Nu har ni " + Convert.ToInt32(res) + " dagar kvar i förlängningsläge.");
                        stb.AppendLine("Välj något av nedansstående alternativ. \"Fortsätt i förlängningsläge\" / Förläng licensperioden");
                        frmYesNo2WPF f3 = new frmYesNo2WPF();
                        f3.frmYesNo2(stb.ToString(), true);
                        f3.ShowDialog();
                        if (f3.Result == ValbeVik.BDialogResult.Yes || f3.Result == ValbeVik.BDialogResult.Cancel)
                        {
                            f3.Close();

                            this.Hide();
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            this.Cursor = Cursors.Arrow;
                            return;
                        }
                        else if (f3.Result == ValbeVik.BDialogResult.No)
                        {
                            f3.Close();
                            int status = 0;
                            this.Cursor = Cursors.WaitCursor;
                            // Same extension sequence as the branch above; the expiry is
                            // recomputed from the refreshed registration data.
                            bool stat = GblVal.ExtendLicense(this, ref status);
                            this.Cursor = Cursors.Arrow;

                            if (stat)
                            {
                                string rd = GblVal.IxdeRoReg.RegisteredDate;
                                GblVal.ExpiryDate = DateTime.ParseExact(GblVal.Dycrypt(rd), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(Convert.ToDouble(GblVal.IxdeRoReg.TotalDays)).ToString("yyyy-MM-dd");
                                MessageBox.Show("Licensens giltighetstid har uppdaterats.\nNytt Exp. Datum : " + GblVal.ExpiryDate, GblVal.productcaption + " Förläng licenstid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.Hide();
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            if (status == 1)
                            {
                                this.Hide();
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            }

                            this.Cursor = Cursors.Arrow;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Toggles the width between 440 and 880; any other width becomes 440. The form is then
        /// re-centred for its new size.
        /// </summary>
        private void btnExpand_Click(object sender, EventArgs e)
        {
            if (this.Width == 440)
            {
                this.Width = 880;
            }
            else
            {
                this.Width = 440;
            }

            this.Location = new Point(
                 (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                 (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // Records whether Ctrl was held during the last key press.
            ControlKey = e.Control;
        }

        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
            rk = rk.CreateSubKey(regPath);

            string reged = (string)rk.GetValue("Registered");
            string pass = string.Empty;
            if (rk.GetValue("Registered") == null)
            {
                pass = (string)rk.GetValue("Password");
                if ((string)rk.GetValue("Password") == null)
                {
                    pass = string.Empty;
                }

                reged = string.Empty;
            }
        }

        /// <summary>
        /// Widens the form to 675 and centres it, hides it, then opens Form1 modally in online mode
        /// with the same password name and registry path. This form stays hidden after Form1
        /// closes.
        /// </summary>
        private void buttononline_Click(object sender, EventArgs e)
        {
            this.Width = 675;
            CenterToScreen();
            this.Location = new Point(
                 (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                 (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            IsOnlineRegistration = true;
            groupBox1.Visible = false;
            Hide();
            Form1 f = new Form1(getpassword, regPath);
            f.IsOnlineRegistration = true;
            f.ShowDialog();
        }

        /// <summary>
        /// Manual counterpart of buttononline_Click: it also hides this form, but opens Form1 with
        /// IsOnlineRegistration false.
        /// </summary>
        private void linkLabeloffline_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Width = 675;
            CenterToScreen();
            this.Location = new Point(
                 (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                 (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            IsOnlineRegistration = false;
            Hide();
            Form1 f = new Form1(getpassword, regPath);
            f.IsOnlineRegistration = false;
            f.ShowDialog();
        }

        /// <summary>
        /// The handler wired to the button; disabling it first keeps a second click from opening
        /// another Form1.
        /// </summary>
        private void buttononline_Click_1(object sender, EventArgs e)
        {
            buttononline.Enabled = false;
            buttononline_Click(sender, e);
        }

        /// <summary>
        /// The handler wired to the link; it is disabled first for the same reason.
        /// </summary>
        private void linkLabeloffline_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabeloffline.Enabled = false;
            linkLabeloffline_LinkClicked(sender, e);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container, which owns toolTip1, together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. The product-key group and the details text start
        /// hidden and btnRegisternew starts disabled, so Form1_Load decides what is shown. The
        /// placeholder text in richTextBox1 is replaced in Load for registered installs. Load,
        /// KeyDown and KeyUp are wired here, while btnRegisternew's Click is attached in
        /// Form1_Load. The form is a fixed, top-most dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1Copy));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnRegisternew = new System.Windows.Forms.Button();
            this.linkLabeloffline = new System.Windows.Forms.LinkLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.buttononline = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(135, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(226, 20);
            this.textBox1.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Location = new System.Drawing.Point(343, 338);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(266, 27);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(39, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Product Key";
            // 
            // btnRegisternew
            // 
            this.btnRegisternew.Enabled = false;
            this.btnRegisternew.Location = new System.Drawing.Point(64, 228);
            this.btnRegisternew.Name = "btnRegisternew";
            this.btnRegisternew.Size = new System.Drawing.Size(177, 61);
            this.btnRegisternew.TabIndex = 30;
            this.btnRegisternew.Text = "IxdeRo TELE är Registrerad – Förläng licenstid?";
            this.btnRegisternew.UseVisualStyleBackColor = true;
            // 
            // linkLabeloffline
            // 
            this.linkLabeloffline.AutoSize = true;
            this.linkLabeloffline.Location = new System.Drawing.Point(172, 151);
            this.linkLabeloffline.Name = "linkLabeloffline";
            this.linkLabeloffline.Size = new System.Drawing.Size(88, 13);
            this.linkLabeloffline.TabIndex = 29;
            this.linkLabeloffline.TabStop = true;
            this.linkLabeloffline.Text = "Aktivera manuellt";
            this.linkLabeloffline.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabeloffline_LinkClicked_1);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(44, 151);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(126, 13);
            this.label17.TabIndex = 28;
            this.label17.Text = "Ingen tillgång till internet?";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.buttononline);
            this.groupBox5.Location = new System.Drawing.Point(15, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(275, 100);
            this.groupBox5.TabIndex = 27;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Aktivera licens";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(37, 28);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(200, 13);
            this.label18.TabIndex = 1;
            this.label18.Text = "Aktivera licens för CADdirek TELE online";
            // 
            // buttononline
            // 
            this.buttononline.Location = new System.Drawing.Point(66, 58);
            this.buttononline.Name = "buttononline";
            this.buttononline.Size = new System.Drawing.Size(143, 23);
            this.buttononline.TabIndex = 0;
            this.buttononline.Text = "Aktivera nu";
            this.buttononline.UseVisualStyleBackColor = true;
            this.buttononline.Click += new System.EventHandler(this.buttononline_Click_1);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.Location = new System.Drawing.Point(3, 24);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(297, 181);
            this.richTextBox1.TabIndex = 31;
            this.richTextBox1.Text = "IxdeRo TELE är registrerad\n\nLicense Type\t: Kommersiell licens\n\nVersion\t\t: 2.19.01\n\nReg. Datum\t:\n\nExp. Datum\t:\n\nDagar kvar\t:\n\nLicens nummer\t:";
            this.richTextBox1.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::ValbeVik.Properties.Resources.TELE1;
            this.pictureBox2.Location = new System.Drawing.Point(42, 312);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(220, 45);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // Form1Copy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(304, 376);
            this.Controls.Add(this.btnRegisternew);
            this.Controls.Add(this.linkLabeloffline);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1Copy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IxdeRo License Manager";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnRegisternew;
        private System.Windows.Forms.LinkLabel linkLabeloffline;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button buttononline;
        private System.Windows.Forms.RichTextBox richTextBox1;
    }
}
