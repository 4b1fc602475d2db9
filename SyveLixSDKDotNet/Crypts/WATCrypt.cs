/*
 * Turns UTF-8 text into Base64 DES ciphertext and back, using one ASCII key held for the object's
 * lifetime. Encrypt needs the key to be exactly 8 bytes. Poly decrypts its calibration file one
 * line at a time through Decrypt.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SyveLix.SDK.DotNet.Crypts
{
    /// <summary>
    /// String Encoder for transparent encoding channels
    /// </summary>
    class WATCrypt
    {
        private byte[] skey;
        /// <summary>
        /// WAT Transparent Cryption
        /// </summary>
        /// <param name="strKey">8 bytes ASCII Code stand for Key</param>
        public WATCrypt(string strKey)
        {
            skey = Encoding.ASCII.GetBytes(strKey);
        }

        #region De/Encryption
        /// <summary>
        /// Encrypt data
        /// </summary>
        /// <param name="p_data">Plane text input</param>
        public string Encrypt(string p_data)
        {
            if (skey.Length != 8)
            {
                throw new Exception("Invalid key. Key length must be 8 byte.");
            }
            using DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
            dsp.Key = skey;
            dsp.IV = skey;
            var memorystream = new System.IO.MemoryStream();
            using var encryptor = dsp.CreateEncryptor();
            using var cryptostreamEncr = new CryptoStream(memorystream, encryptor, CryptoStreamMode.Write);

            byte[] inputBUFF = Encoding.UTF8.GetBytes(p_data);
            cryptostreamEncr.Write(inputBUFF, 0, inputBUFF.Length);
            // Writes the last padded block. With the default PKCS7 padding, a 5-byte input gives 8
            // bytes (12 Base64 characters), and an 8-byte input gives 16 bytes.
            cryptostreamEncr.FlushFinalBlock();
            return Convert.ToBase64String(memorystream.ToArray());
        }
        /// <summary>
        /// Decrypt a cipher text with KEY
        /// </summary>
        /// <param name="p_data">BASE64-encoded cipher text</param>
        /// <returns></returns>
        public string Decrypt(string p_data)
        {
            using DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
            dsp.Key = skey;
            dsp.IV = skey;
            var memorystream = new System.IO.MemoryStream();
            using var decryptor = dsp.CreateDecryptor();
            using var cryptostream = new CryptoStream(memorystream, decryptor, CryptoStreamMode.Write);

            // Input that is not valid Base64 throws a FormatException before any decryption.
            byte[] inputBUFF = Convert.FromBase64String(p_data);
            cryptostream.Write(inputBUFF, 0, inputBUFF.Length);
            // Padding is removed here, and this throws if the key does not match or the data is
            // corrupt.
            cryptostream.FlushFinalBlock();

            // GetBuffer returns the stream's whole internal array, which can extend past the
            // written length with zero bytes. Trim removes them, along with any NUL characters at
            // either end of the plaintext.
            return Encoding.UTF8.GetString(memorystream.GetBuffer()).Trim('\0');
        }
        #endregion
    }
}
