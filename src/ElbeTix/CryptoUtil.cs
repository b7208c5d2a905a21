using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ElbeTix
{
    /// <summary>
    /// encryption of a text, the result in Base64: RC2 with the key and IV it is initialized with
    /// (the keystore password's, all zero, which DES refuses as weak), DES with the product key
    /// </summary>
    public class CryptoUtil
    {
        private byte[] key;
        private byte[] iv;

        /// <summary>
        /// Stores the array references themselves, so later changes to the caller's arrays change
        /// the cipher. It must be called before the instance Encrypt.
        /// </summary>
        public void Initialize(byte[] key, byte[] iv)
        {
            this.key = key;
            this.iv = iv;
        }

        public string Encrypt(string text)
        {
            return Encrypt(text, new RC2CryptoServiceProvider(), key, iv);
        }

        public static string Encrypt(string text, byte[] key, byte[] iv)
        {
            return Encrypt(text, new DESCryptoServiceProvider(), key, iv);
        }

        /// <summary>
        /// The output is Base64 of the padded ciphertext. "abc" (3 UTF-8 bytes) under DES pads to
        /// one 8-byte block, giving 12 Base64 characters.
        /// </summary>
        private static string Encrypt(string text, SymmetricAlgorithm cipher, byte[] key, byte[] iv)
        {
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, cipher.CreateEncryptor(key, iv), CryptoStreamMode.Write);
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
            // Key and IV are the same fixed bytes, so equal text always gives equal output.
            return CryptoUtil.Encrypt(text, Key, Key);
        }
    }
}
