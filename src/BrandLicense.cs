/*
 * Checks a licence offline by verifying an RSA SHA-256 signature against a fixed public key, and
 * turns any failure, including malformed input, into false rather than an exception.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SecureApp
{
    public class BrandLicense
    {
        // IxdeRo's public key: a product key is IxdeRo's signature of the user name and licence number.
        private const string publicKey = "<RSAKeyValue><Modulus>9gESOITUk3aoENvzv7VnU7EULgNQVE6bLEa0afZQC+UNljo2Cip3FQRlccPYclVXcycq93egJI0DDA0ZrE2P1SK/huA/wXbOizWeW+NWL/bkcsafBqDMon5xVHXSGG998IpnRGpGrYVoTkCbZ/elV1Fi4wMmn2JVSvyKWU5ZLEr0SxbRUmdX8YskzSZzncl7hdbWCRZxMzVt3xjfpsGdr8sPB6qgp8s8I7oZHNuFrqeVi1/gYmI25iVvCXso3quas3Wv2pCz7hU5gUnmepDpr/yCYc46r8mlibBpl8TEVPRZVUJreOFk2YAlJ8T3uNuGaz1pcxhGvOb0B8UaLPdPdQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        public bool ValidateLicense(string username, string serialkey, string password)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(publicKey);
                    // The signed message is the user name and serial joined by a pipe, UTF-8
                    // encoded; the password must be the Base64 signature, so a non-Base64 password
                    // throws and lands in the catch.
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(username + "|" + serialkey), "SHA256", Convert.FromBase64String(password));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
