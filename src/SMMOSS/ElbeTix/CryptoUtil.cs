using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ElbeTix
{
    /// <summary>
    /// DES encryption of a text, the result in Base64
    /// </summary>
    public class CryptoUtil
    {
        private byte[] key;
        private byte[] iv;

        public void Initialize(byte[] key, byte[] iv)
        {
            this.key = key;
            this.iv = iv;
        }

        public string Encrypt(string text)
        {
            return Encrypt(text, key, iv);
        }

        public static string Encrypt(string text, byte[] key, byte[] iv)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), CryptoStreamMode.Write);
            byte[] data = Encoding.UTF8.GetBytes(text);
            cs.Write(data, 0, data.Length);
            cs.FlushFinalBlock();
            cs.Close();
            return Convert.ToBase64String(ms.ToArray());
        }
    }

    /// <summary>
    /// encrypts the agent's account with the product key
    /// </summary>
    public class BribeliaCrypto
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("KEY_HERE");

        public string Encrypt(string text)
        {
            return CryptoUtil.Encrypt(text, Key, Key);
        }
    }
}
