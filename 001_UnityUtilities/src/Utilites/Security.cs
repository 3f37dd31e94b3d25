/*
 * Encrypts text with AES under one key, the SHA-256 hash of a constant string, so the key is 32
 * bytes and the same on every run. Encrypt uses the random IV that Aes.Create generates and writes
 * it ahead of the cipher before Base64 encoding. Decrypt reads that many leading bytes back as the
 * IV and decrypts the rest, so it expects exactly the layout Encrypt writes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Utilites.Security
{
    /// <summary>
    /// AES with a fixed key; the text is Base64 of a fresh IV followed by the cipher.
    /// </summary>
    public static class Security
    {
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("VideoPoker.Storage"));

        public static string Encrypt(string data)
        {
            using (Aes aes = Aes.Create())
            {
                byte[] plain = Encoding.UTF8.GetBytes(data);
                byte[] cipher = aes.CreateEncryptor(Key, aes.IV).TransformFinalBlock(plain, 0, plain.Length);
                byte[] result = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(result, 0);
                cipher.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string Decrypt(string data)
        {
            byte[] all = Convert.FromBase64String(data);
            using (Aes aes = Aes.Create())
            {
                // BlockSize is 128 bits, so the IV is the first 16 bytes.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(all, iv, iv.Length);
                byte[] plain = aes.CreateDecryptor(Key, iv).TransformFinalBlock(all, iv.Length, all.Length - iv.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
