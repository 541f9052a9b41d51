/*
 * Holds the settings and state that the licensing code shares: the registry path, file names and
 * the current IxdeRoRegistry record, plus helpers for logging, XML file storage, string encryption
 * and licence extension. The .sys file named from AppPath and eldirektfilename is written here and
 * by Form1, and read back by Secure.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using SecureApp;

namespace ValbeVik
{
    public static class GblVal
    {
        public static string regPath = @"Software\IxdeRo\TELE";
        public static string productcaption = "IxdeRo TELE";
        public static string version = "2.19.01";
        /// <summary>
        /// This is the directory of the assembly that holds GblVal; the .log and .sys files live
        /// there.
        /// </summary>
        public static string AppPath = Path.GetDirectoryName(typeof(GblVal).Assembly.Location);
        public static string eldirektfilename = "IxdeRoTELE";
        /// <summary>
        /// These are the milliseconds that frmInternetSpeed allows for the server ping before it
        /// treats the link as slow.
        /// </summary>
        public static int SlowSpeedCutOff = 3000;
        public static IxdeRoRegistry IxdeRoReg;
        public static string ExpiryDate;

        public static void AppendLog(string text)
        {
            File.AppendAllText(AppPath + "\\" + eldirektfilename + ".log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
        }

        public static T DeserialiseObject<T>(string filename)
        {
            using (StreamReader sr = new StreamReader(filename))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(sr);
            }
        }

        public static void SerialiseObject<T>(T obj, string filename)
        {
            using (StreamWriter sw = new StreamWriter(filename))
            {
                new XmlSerializer(typeof(T)).Serialize(sw, obj);
            }
        }

        private static ICryptoTransform Crypt(bool encrypt)
        {
            // Key and IV both come from fixed strings, so every call yields the same AES transform
            // and Dycrypt reverses Encrypt across runs; the 32 key bytes are drawn before the 16
            // IV bytes, so swapping the two calls would change both values.
            Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(productcaption, Encoding.UTF8.GetBytes(eldirektfilename));
            Aes aes = Aes.Create();
            aes.Key = pdb.GetBytes(32);
            aes.IV = pdb.GetBytes(16);
            return encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
        }

        public static string Encrypt(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(Crypt(true).TransformFinalBlock(data, 0, data.Length));
        }

        public static string Dycrypt(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            // Text that is not Base64 or fails padding throws here; Secure catches this and
            // reports error.
            return Encoding.UTF8.GetString(Crypt(false).TransformFinalBlock(data, 0, data.Length));
        }

        public static bool ExtendLicense(Form owner, ref int status)
        {
            GetLicenseBL g = new GetLicenseBL();
            string serialkey = (string)Registry.CurrentUser.CreateSubKey(regPath).GetValue("SerialKey");
            string totaldays = g.extendlicense(serialkey);
            // The server answers with a day count as text; zero or a negative count means refusal,
            // and a non-numeric reply throws from Convert.ToInt32.
            if (Convert.ToInt32(totaldays) <= 0)
            {
                MessageBox.Show(owner, "IxdeRo licensserver har inte godkänt förlängning av licens nummer " + serialkey + ".\nKontakta er återförsäljare eller support@vendor.example.", productcaption + " Förläng licenstid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // IxdeRoReg must already be set, as Form1 does after registering; the updated record
            // overwrites the .sys file, and status becomes 1 only on success.
            IxdeRoReg.RegisteredDate = g.getminregdate(serialkey);
            IxdeRoReg.TotalDays = totaldays;
            SerialiseObject(IxdeRoReg, AppPath + "\\" + eldirektfilename + ".sys");
            status = 1;
            return true;
        }
    }
}
