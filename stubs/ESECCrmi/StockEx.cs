// Stand-in for the store client's encryption helper (ESECCrmi.StockEx): real AES encryption with
// a key derived from the passphrase and salt.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ESECCrmi
{
    public class StockEx
    {
        /// <summary>
        /// Encrypts the text with a keySize-bit key derived from passphrase and salt by
        /// iterations rounds of hashName, in CBC mode with initVector, and returns it in Base64.
        /// </summary>
        public string SetData(string text, string passphrase, string salt, string hashName, int iterations,
            string initVector, int keySize)
        {
            PasswordDeriveBytes key = new PasswordDeriveBytes(passphrase, Encoding.ASCII.GetBytes(salt), hashName, iterations);
            using (RijndaelManaged cipher = new RijndaelManaged())
            using (MemoryStream result = new MemoryStream())
            {
                cipher.Mode = CipherMode.CBC;
                using (CryptoStream stream = new CryptoStream(result,
                    cipher.CreateEncryptor(key.GetBytes(keySize / 8), Encoding.ASCII.GetBytes(initVector)), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    stream.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(result.ToArray());
            }
        }
    }
}
