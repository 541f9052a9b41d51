using System;
using System.Net;
using System.Net.NetworkInformation;

namespace SecureApp
{
    public class GetLicenseBL
    {
        // The IxdeRo licence server; IXDERO_LICENSE_SERVER points at another one, e.g. localhost:8765.
        private string server = Environment.GetEnvironmentVariable("IXDERO_LICENSE_SERVER") ?? "www.license-server.example";

        private string Ask(string action, string serialkey)
        {
            using (WebClient wc = new WebClient())
            {
                // A null serial becomes empty, and escaping keeps characters such as & or spaces
                // from breaking the query string; web errors propagate to the callers.
                return wc.DownloadString("http://" + server + "/" + action + "?serialkey=" + Uri.EscapeDataString(serialkey ?? string.Empty));
            }
        }

        public bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public bool IsAddressAvailable()
        {
            // Only a WebException counts as unreachable; any other exception still propagates.
            try
            {
                Ask("ping", string.Empty);
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        public string getminregdate(string serialkey)
        {
            return Ask("getminregdate", serialkey);
        }

        public string gettotaldays(string serialkey)
        {
            return Ask("gettotaldays", serialkey);
        }

        public string getproductkey(string serialkey)
        {
            return Ask("getproductkey", serialkey);
        }

        public string extendlicense(string serialkey)
        {
            return Ask("extendlicense", serialkey);
        }
    }
}
