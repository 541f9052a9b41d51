/*
 * Tests the licence forms, the licence-record helpers and the registry helpers against a per-test
 * registry key and `.sys` record file. The constructor resets both and starts a timer that closes
 * any modal dialog the code under test opens, logging its title and message so tests can assert on
 * it after the blocking call returns. `WriteRecord` builds the serialised record that the
 * days-left, registered-status and extension code read. `Wired` shows whether a button's Click
 * handler was attached, which is how tests see which branch a form's load took.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SecureApp;
using ValbeVik;
using Xunit;

// Runs against the stand-in licence server that README starts (stubs/licenseserver.py), which refuses every licence.
public class LicenseManagerTests : IDisposable
{
    /// <summary>
    /// Record file path, rebuilt from `GblVal.AppPath` and `GblVal.eldirektfilename`; it is deleted
    /// before each test, so a test starts with no record unless it calls `WriteRecord`.
    /// </summary>
    private readonly string sysfile;
    private readonly RegistryKey rk;
    /// <summary>
    /// Dialog texts in the order they were closed; tests read `Last()`, so the latest dialog is the
    /// one asserted.
    /// </summary>
    private readonly List<string> dialogs = new List<string>();
    /// <summary>
    /// A `System.Windows.Forms` timer, so it ticks on the UI thread while `ShowDialog` pumps
    /// messages; without it a modal dialog would block the test forever.
    /// </summary>
    private readonly Timer closer = new Timer { Interval = 300 };

    public LicenseManagerTests()
    {
        // `GblVal.regPath` is static and shared, so setting it points every helper at the test
        // key; the false argument keeps the delete from throwing when the key is absent.
        GblVal.regPath = @"Software\IxdeRo\TELE.Tests";
        Registry.CurrentUser.DeleteSubKeyTree(GblVal.regPath, false);
        rk = Registry.CurrentUser.CreateSubKey(GblVal.regPath);
        sysfile = GblVal.AppPath + "\\" + GblVal.eldirektfilename + ".sys";
        File.Delete(sysfile);

        // Closes the modal dialogs that the code opens while a test waits, and keeps their texts.
        closer.Tick += (s, e) =>
        {
            // `ToList` snapshots the forms first, because `Close` changes `OpenForms` while it is
            // being enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                // A form without a `msgbox_text` field is logged with an empty message, which is
                // why the expected entry for `frmIsAddress` ends in ": ".
                FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                dialogs.Add(f.Text + ": " + (msg == null ? string.Empty : msg.GetValue(f)));
                f.Close();
            }
        };
        closer.Start();
    }

    public void Dispose()
    {
        closer.Dispose();
        Registry.CurrentUser.DeleteSubKeyTree(GblVal.regPath, false);
    }

    /// <summary>
    /// Searches nested controls by name; `Single` throws if zero or several match, failing the test
    /// instead of returning the wrong control.
    /// </summary>
    private static T Find<T>(Form f, string name) where T : Control
    {
        return (T)f.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// Reads the button's private event list, keyed by the static `Control.ClickEvent` object; a
    /// non-null entry means at least one Click handler is attached.
    /// </summary>
    private static bool Wired(Button b)
    {
        EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(b);
        return events[typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)] != null;
    }

    /// <summary>
    /// The registration date is encrypted as a dd-MM-yyyy string, the form the reading code
    /// expects.
    /// </summary>
    private void WriteRecord(string password, DateTime registered, int totaldays)
    {
        IxdeRoRegistry cr = new IxdeRoRegistry { Registered = "true", Password = password, RegisteredDate = GblVal.Encrypt(registered.ToString("dd-MM-yyyy")), TotalDays = totaldays.ToString() };
        GblVal.SerialiseObject(cr, sysfile);
    }

    [Fact]
    public void UnregisteredComputerShowsActivationChoices()
    {
        using (Form1Copy f = new Form1Copy(string.Empty, GblVal.regPath))
        {
            f.Show();
            Assert.True(Find<GroupBox>(f, "groupBox5").Visible);
            Assert.True(Find<Button>(f, "buttononline").Enabled);
            Assert.True(Find<LinkLabel>(f, "linkLabeloffline").Visible);
            Assert.False(Find<RichTextBox>(f, "richTextBox1").Visible);
            Assert.False(Find<Button>(f, "btnRegisternew").Visible);
        }
    }

    [Fact]
    public void RegisteredComputerShowsStatusAndChecksStoredLicence()
    {
        rk.SetValue("Registered", "true");
        rk.SetValue("DaysLeft", "400");
        rk.SetValue("SerialKey", "TELE-1234");
        rk.SetValue("UserName", "Anna Berg");
        // With DaysLeft 400 in the registry, the status asserted below shows 370+30 days and an
        // expiry 370 days from now.
        WriteRecord("produktnyckel", new DateTime(2026, 2, 1), 1095);
        using (Form1Copy f = new Form1Copy("produktnyckel", GblVal.regPath))
        {
            f.Show();
            string status = Find<RichTextBox>(f, "richTextBox1").Text;
            Assert.Contains("IxdeRo TELE är registrerad", status);
            Assert.Contains("Version\t\t: 2.19.01", status);
            Assert.Contains("Reg. Datum\t: 2026-02-01", status);
            Assert.Contains("Exp. Datum\t: " + DateTime.Now.AddDays(370).ToString("yyyy-MM-dd"), status);
            Assert.Contains("Dagar kvar\t: 370+30 dagar", status);
            Assert.Contains("Licens nummer\t: TELE-1234", status);
            Assert.False(Find<GroupBox>(f, "groupBox5").Visible);
            Assert.True(Wired(Find<Button>(f, "btnRegisternew")));
        }

        // Without a password in the record the stored key is checked, and a key of another licence is refused.
        WriteRecord(string.Empty, new DateTime(2026, 2, 1), 1095);
        // The password differs from the record, so the form must not wire `btnRegisternew`, while
        // the status box still shows.
        using (Form1Copy f = new Form1Copy("QUJDRA==", GblVal.regPath))
        {
            f.Show();
            Assert.True(Find<RichTextBox>(f, "richTextBox1").Visible);
            Assert.False(Wired(Find<Button>(f, "btnRegisternew")));
        }
    }

    [Fact]
    public void OnlineActivationIsRefusedByLicenceServer()
    {
        using (Form1 f = new Form1(string.Empty, GblVal.regPath))
        {
            f.IsOnlineRegistration = true;
            f.Show();
            // No server-unreachable dialog may appear before the user fills in the form.
            Assert.DoesNotContain(dialogs, d => d.StartsWith("IxdeRo licensserver"));
            Assert.False(Find<GroupBox>(f, "groupBox1").Visible);
            Find<TextBox>(f, "textBoxUserName").Text = "Anna Berg";
            Find<TextBox>(f, "textBoxSerialKey").Text = "TELE-1234";
            Find<Button>(f, "btnRegister").PerformClick();
            Assert.Equal("IxdeRo TELE Registrering: Licens nummer TELE-1234 är inte godkänt för Anna Berg.", dialogs.Last().Split('\n')[0]);
            // `DialogResult` stays `None`, so the refused form stays open and nothing is written
            // to the registry or record file.
            Assert.Equal(DialogResult.None, f.DialogResult);
        }
        Assert.Null(rk.GetValue("Registered"));
        Assert.False(File.Exists(sysfile));

        // The licence server does not answer: frmIsAddress shows and Form1 closes.
        string server = Environment.GetEnvironmentVariable("IXDERO_LICENSE_SERVER");
        // Port 1 on localhost is expected to refuse connections, giving the no-answer branch.
        Environment.SetEnvironmentVariable("IXDERO_LICENSE_SERVER", "localhost:1");
        try
        {
            using (Form1 f = new Form1(string.Empty, GblVal.regPath))
            {
                f.IsOnlineRegistration = true;
                f.Show();
                Assert.Equal("IxdeRo licensserver: ", dialogs.Last());
                // On the no-answer branch the form is expected to dispose itself during `Show`.
                Assert.True(f.IsDisposed);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("IXDERO_LICENSE_SERVER", server);
        }
    }

    [Fact]
    public void ManualActivationRefusesKeyOfAnotherLicence()
    {
        using (Form1 f = new Form1(string.Empty, GblVal.regPath))
        {
            f.Show();
            Assert.True(Find<GroupBox>(f, "groupBox1").Visible);
            Find<TextBox>(f, "textBoxUserName").Text = "Anna Berg";
            Find<TextBox>(f, "textBoxSerialKey").Text = "TELE-1234";
            Find<TextBox>(f, "textBox1").Text = "QUJDRA==";
            Find<Button>(f, "btnRegister").PerformClick();
            Assert.StartsWith("IxdeRo TELE Registrering: Licens nummer TELE-1234 är inte godkänt", dialogs.Last());
            Assert.Equal(DialogResult.None, f.DialogResult);
        }
        Assert.Null(rk.GetValue("Registered"));
        Assert.False(File.Exists(sysfile));
        // A product key that is not a valid key string must also be refused, not throw.
        Assert.False(new BrandLicense().ValidateLicense("Anna Berg", "TELE-1234", "inte en nyckel"));
    }

    [Fact]
    public void DaysLeftAndExtensionRefused()
    {
        Secure ss = new Secure();
        ss.globalPath = GblVal.regPath;
        // With no record file the helper returns "error".
        Assert.Equal("error", ss.dayDifPutPresent_3year());

        // Expected values match total minus elapsed plus 30: 365-100+30 gives 295, and 365-396+30
        // gives -1, which is reported as "expired".
        WriteRecord("produktnyckel", DateTime.Now.Date.AddDays(-100), 365);
        Assert.Equal("295", ss.dayDifPutPresent_3year());
        Assert.Equal("295", rk.GetValue("DaysLeft"));

        WriteRecord("produktnyckel", DateTime.Now.Date.AddDays(-396), 365);
        Assert.Equal("expired", ss.dayDifPutPresent_3year());

        rk.SetValue("SerialKey", "TELE-1234");
        // `ExtendLicense` works on the static `GblVal.IxdeRoReg`, so the record must be loaded
        // into it first.
        GblVal.IxdeRoReg = GblVal.DeserialiseObject<IxdeRoRegistry>(sysfile);
        string before = File.ReadAllText(sysfile);
        int status = 0;
        // After a refusal, status stays 0 and neither `TotalDays` nor the file contents may
        // change.
        Assert.False(GblVal.ExtendLicense(null, ref status));
        Assert.StartsWith("IxdeRo TELE Förläng licenstid: IxdeRo licensserver har inte godkänt förlängning av licens nummer TELE-1234", dialogs.Last());
        Assert.Equal(0, status);
        Assert.Equal("365", GblVal.IxdeRoReg.TotalDays);
        Assert.Equal(before, File.ReadAllText(sysfile));
    }

    [Fact]
    public void DeleteKeyAndDeleteKeyUsers()
    {
        using (Form1Copy f = new Form1Copy(string.Empty, GblVal.regPath))
        {
            rk.SetValue("Exported", "true");
            Assert.True(f.DeleteKey("Exported"));
            Assert.Null(rk.GetValue("Exported"));
            Assert.False(f.DeleteKey("Exported"));

            // `DeleteKeyUsers` works under `HKEY_USERS`, so the test makes a user hive subkey
            // holding the same path.
            RegistryKey other = Registry.Users.CreateSubKey(@"S-1-5-21-1001\" + GblVal.regPath);
            other.SetValue("Exported", "true");
            Assert.True(f.DeleteKeyUsers("Exported"));
            Assert.Null(Registry.Users.OpenSubKey(@"S-1-5-21-1001\" + GblVal.regPath).GetValue("Exported"));
        }
    }
}
