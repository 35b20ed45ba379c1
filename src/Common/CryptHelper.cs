using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DevDiaryControls.Common
{
    /// <summary>
    /// String encryption with a key (AES, key derived from the key text). Decrypting with a
    /// wrong key throws a CryptographicException.
    /// </summary>
    public static class CryptHelper
    {
        /// <summary>
        /// Stored layout: salt (16) | key check (16) | IV (one AES block, 16) | ciphertext. An
        /// empty plaintext still pads to one block: 64 bytes, 88 Base64 characters.
        /// </summary>
        private const int SaltSize = 16;
        private const int CheckSize = 16;

        public static string EncryptString(string key, string plainText)
        {
            using (var output = new MemoryStream())
            {
                EncryptStream(key, new MemoryStream(Encoding.UTF8.GetBytes(plainText)), output);
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string DecryptString(string key, string cipherText)
        {
            using (var output = new MemoryStream())
            {
                DecryptStream(key, new MemoryStream(Convert.FromBase64String(cipherText)), output);
                return Encoding.UTF8.GetString(output.ToArray());
            }
        }

        /// <summary>
        /// Writes salt, key check and IV, then the AES ciphertext of the input.
        /// </summary>
        internal static void EncryptStream(string key, Stream input, Stream output)
        {
            // A fresh salt on every call, so the same text and key never give the same output
            // twice.
            byte[] salt = new byte[SaltSize];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            using (Aes aes = CreateAes(key, salt, out byte[] check))
            {
                aes.GenerateIV();
                output.Write(salt, 0, salt.Length);
                output.Write(check, 0, check.Length);
                output.Write(aes.IV, 0, aes.IV.Length);
                using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    input.CopyTo(crypto);
                    // Writes the padded last block; without it the final bytes of the input are
                    // lost.
                    crypto.FlushFinalBlock();
                }
            }
        }

        internal static void DecryptStream(string key, Stream input, Stream output)
        {
            byte[] salt = ReadExactly(input, SaltSize);
            byte[] storedCheck = ReadExactly(input, CheckSize);
            using (Aes aes = CreateAes(key, salt, out byte[] check))
            {
                // The check is compared before decrypting, so a wrong key fails with this message
                // rather than with a padding error or garbage text.
                if (!check.SequenceEqual(storedCheck))
                    throw new CryptographicException("Wrong key");
                aes.IV = ReadExactly(input, aes.BlockSize / 8);
                using (var crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    crypto.CopyTo(output);
            }
        }

        private static Aes CreateAes(string key, byte[] salt, out byte[] check)
        {
            // A null key is treated as "". The AES key (32 bytes, AES-256) and the check are
            // successive outputs of one derivation, so both depend on key and salt, but the stored
            // check is not the key.
            using (var derive = new Rfc2898DeriveBytes(key ?? "", salt, 10000))
            {
                Aes aes = Aes.Create();
                aes.Key = derive.GetBytes(32);
                check = derive.GetBytes(CheckSize);
                return aes;
            }
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked; this loops until count bytes are read and
        /// throws if the data ends first.
        /// </summary>
        private static byte[] ReadExactly(Stream input, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = input.Read(buffer, read, count - read);
                if (n == 0)
                    throw new CryptographicException("Data is too short");
                read += n;
            }
            return buffer;
        }
    }
}
