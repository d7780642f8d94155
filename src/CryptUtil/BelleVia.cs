using System;
using System.Security.Cryptography;
using System.Text;

namespace CryptUtil
{
    /// <summary>
    /// Decrypts the strings that the printer's settings keep encrypted, such as the zip password.
    /// </summary>
    public static class BelleVia
    {
        /// <summary>
        /// The password with which the printer's settings encrypt their strings.
        /// </summary>
        public const string STRING_ENCRYPTION_PASSWORD = "OutlookEmail.StringEncryption";

        private const int SaltSize = 16;
        private const int IVSize = 16;
        private const int Iterations = 1000;

        /// <summary>
        /// cipherText is Base64 text of a 16-byte salt, a 16-byte IV and the AES-256-CBC cipher
        /// text of the UTF-8 string. The key is derived from password and the salt by
        /// Rfc2898DeriveBytes. A wrong password or broken text throws.
        /// </summary>
        public static string DecryptString(string cipherText, string password)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            byte[] salt = new byte[SaltSize];
            byte[] iv = new byte[IVSize];
            Array.Copy(data, 0, salt, 0, SaltSize);
            Array.Copy(data, SaltSize, iv, 0, IVSize);

            using (Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes(password, salt, Iterations))
            using (Aes aes = Aes.Create())
            {
                aes.Key = keyBytes.GetBytes(32);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, SaltSize + IVSize, data.Length - SaltSize - IVSize);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
