// Stand-in for Chilkat.Crypt2 (Chilkat crypto component): AES decryption of an encoded string, over System.Security.Cryptography.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Chilkat
{
    public class Crypt2
    {
        private byte[] iv;
        private byte[] key;

        public string CryptAlgorithm { get; set; }
        public string CipherMode { get; set; }
        public int KeyLength { get; set; }
        /// <summary>3: the plain text was padded with spaces to whole blocks.</summary>
        public int PaddingScheme { get; set; }
        /// <summary>Encoding of the cipher text: "hex" or "base64".</summary>
        public string EncodingMode { get; set; }

        /// <summary>There is no Chilkat licence behind this stand-in, so it unlocks nothing and always answers false.</summary>
        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }

        public void SetEncodedIV(string iv, string encoding)
        {
            this.iv = Decode(iv, encoding);
        }

        public void SetEncodedKey(string key, string encoding)
        {
            this.key = Decode(key, encoding);
        }

        /// <summary>AES-CBC with space padding, the settings the callers make; others throw NotSupportedException.</summary>
        public string DecryptStringENC(string encryptedText)
        {
            if (!string.Equals(CryptAlgorithm, "aes", StringComparison.OrdinalIgnoreCase) || !string.Equals(CipherMode, "cbc", StringComparison.OrdinalIgnoreCase) || PaddingScheme != 3)
                throw new NotSupportedException("Only AES-CBC with space padding is supported.");
            byte[] data = Decode(encryptedText, EncodingMode);
            byte[] keyBytes = (byte[])key.Clone();
            Array.Resize(ref keyBytes, KeyLength / 8);
            using (Aes aes = Aes.Create())
            {
                aes.Mode = System.Security.Cryptography.CipherMode.CBC;
                aes.Padding = PaddingMode.None;
                using (ICryptoTransform decryptor = aes.CreateDecryptor(keyBytes, iv))
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length)).TrimEnd(' ');
            }
        }

        private static byte[] Decode(string text, string encoding)
        {
            switch (encoding.ToLowerInvariant())
            {
                case "hex":
                    byte[] bytes = new byte[text.Length / 2];
                    for (int i = 0; i < bytes.Length; i++)
                        bytes[i] = Convert.ToByte(text.Substring(2 * i, 2), 16);
                    return bytes;
                case "base64":
                    return Convert.FromBase64String(text);
                default:
                    return Encoding.GetEncoding(encoding).GetBytes(text);
            }
        }
    }
}
