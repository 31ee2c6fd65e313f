/*
 * Encrypts and decrypts strings with Rijndael, deriving the key and IV from a secret sentence with
 * Rfc2898DeriveBytes over a fixed salt. The derived key and IV are cached per secret in static
 * dictionaries shared by both methods, so each secret is derived once and later calls reuse it.
 * Ciphertext travels as Base64, and Encrypt and Decrypt must be given the same secret to
 * round-trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CALRITRA.Compagnons.VALMETOR
{
    internal class Encryption
    {
        static readonly byte[] salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
        /// <summary>
        /// Keyed by the secret sentence; entries are never removed, so they last for the life of
        /// the process.
        /// </summary>
        static readonly Dictionary<string, byte[]> keysCache = new Dictionary<string, byte[]>();
        static readonly Dictionary<string, byte[]> IVCache = new Dictionary<string, byte[]>();

        public static string Encrypt(string input, string secretSentence)
        {
            // Empty input is rejected as well as null, and both throw ArgumentNullException.
            if (string.IsNullOrEmpty(input))
                throw new ArgumentNullException("input");
            if (string.IsNullOrEmpty(secretSentence))
                throw new ArgumentNullException("secretSentence");

            string output = "";
            RijndaelManaged alg = null;

            try
            {
                // The derived bytes come out in sequence. The key takes the first KeySize/8 bytes
                // (32 with the default 256-bit key) and the IV takes the next BlockSize/8 (16 with
                // the default 128-bit block), so the key must be derived before the IV.
                Rfc2898DeriveBytes pwd = new Rfc2898DeriveBytes(secretSentence, salt);
                alg = new RijndaelManaged();
                // Let us derive a key and IV
                if (!keysCache.ContainsKey(secretSentence))
                    keysCache.Add(secretSentence, pwd.GetBytes(alg.KeySize / 8));
                alg.Key = keysCache[secretSentence];
                if (!IVCache.ContainsKey(secretSentence))
                    IVCache.Add(secretSentence, pwd.GetBytes(alg.BlockSize / 8));
                alg.IV = IVCache[secretSentence];

                using (ICryptoTransform encryptor = alg.CreateEncryptor(alg.Key, alg.IV))
                {
                    using (MemoryStream result = new MemoryStream())
                    {
                        // Disposing the writer flushes the text as UTF-8 and disposes the
                        // CryptoStream, which writes the final padded block. The bytes are read
                        // only after this block ends.
                        using (CryptoStream stream = new CryptoStream(result, encryptor, CryptoStreamMode.Write))
                            using (StreamWriter writer = new StreamWriter(stream))
                                writer.Write(input);

                        // MemoryStream.ToArray still works after the CryptoStream has closed the
                        // stream.
                        output = Convert.ToBase64String(result.ToArray());
                    }
                }
            }
            finally
            {
                // Clear releases the algorithm's resources on success and failure alike.
                if (alg != null)
                    alg.Clear();
            }

            return output;
        }

        public static string Decrypt(string input, string secretSentence)
        {
            if (string.IsNullOrEmpty(input))
                throw new ArgumentNullException("input");
            if (string.IsNullOrEmpty(secretSentence))
                throw new ArgumentNullException("secretSentence");

            string output = "";
            RijndaelManaged alg = null;
            try
            {
                alg = new RijndaelManaged();
                Rfc2898DeriveBytes pwd = new Rfc2898DeriveBytes(secretSentence, salt);
                // Let us derive a key and IV
                if (!keysCache.ContainsKey(secretSentence))
                    keysCache.Add(secretSentence, pwd.GetBytes(alg.KeySize / 8));
                alg.Key = keysCache[secretSentence];
                if (!IVCache.ContainsKey(secretSentence))
                    IVCache.Add(secretSentence, pwd.GetBytes(alg.BlockSize / 8));
                alg.IV = IVCache[secretSentence];

                using (ICryptoTransform decryptor = alg.CreateDecryptor(alg.Key, alg.IV))
                {
                    // Input that is not valid Base64 throws FormatException here.
                    using (MemoryStream cypher = new MemoryStream(Convert.FromBase64String(input)))
                    {
                        using (CryptoStream stream = new CryptoStream(cypher, decryptor, CryptoStreamMode.Read))
                            using (StreamReader reader = new StreamReader(stream))
                                output = reader.ReadToEnd();
                    }
                }
            }
            finally
            {
                if (alg != null)
                    alg.Clear();
            }

            return output;
        }
    }
}
