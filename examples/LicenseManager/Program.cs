using System;
using System.Windows.Forms;
using Microsoft.Win32;
using SecureApp;
using ValbeVik;

// Does IxdeRo TELE's part: opens the licence dialog with the password that IxdeRo TELE keeps under its key.
static class Program
{
    [STAThread]
    static void Main()
    {
        string password = (string)Registry.CurrentUser.CreateSubKey(GblVal.regPath).GetValue("Password", string.Empty);
        using (Form1Copy f = new Form1Copy(password, GblVal.regPath))
        {
            Console.WriteLine(f.ShowDialog());
        }
    }
}
