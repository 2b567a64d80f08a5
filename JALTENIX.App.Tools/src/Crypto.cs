using System;
using System.Security.Cryptography;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Encryption of the company codes and names. The project holds no key, so both directions
    /// refuse with a CryptographicException; the stored codes stay encrypted.
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// Always refuses: there is no key to encrypt with.
        /// </summary>
        public static string Encrypt(string aText)
        {
            throw new CryptographicException("No encryption key is available.");
        }

        /// <summary>
        /// Reads the Base64 text (a FormatException for text that is not Base64), then refuses:
        /// there is no key to decrypt with.
        /// </summary>
        public static string Decrypt(string anEncryptedText)
        {
            Convert.FromBase64String(anEncryptedText);
            throw new CryptographicException("No decryption key is available.");
        }
    }
}
