/*
 * Encrypts and decrypts text with Rijndael, using an IV and key that both methods cut from the
 * same embedded constant. Encrypt turns the text into UTF-8, encrypts it and returns Base64.
 * Decrypt reverses those steps, so Decrypt(Encrypt(s)) gives back s. Each method returns an empty
 * string if any step throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SyveLix.SDK.Crypts
{
    class WATCrypt
    {
        public string Encrypt(string p_data)
        {
            string esuElement = "{<ENCRYPTION_KEY_AND_IV_PLACEHOLDER>}";

            try
            {
                RijndaelManaged rijndaelManaged = new RijndaelManaged();
                // The first character is skipped, the next 24 characters give the IV and the 24
                // after those give the key; Decrypt must slice the constant the same way or it
                // cannot read the text back.
                byte[] iV = Convert.FromBase64String(esuElement.Substring(1, 24));   //Convert base64 string
                byte[] key = Convert.FromBase64String(esuElement.Substring(25, 24));
                rijndaelManaged.IV = iV;
                rijndaelManaged.Key = key;

                byte[] bytes = Encoding.UTF8.GetBytes(p_data);
                ICryptoTransform transform = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                    {
                        using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                        {
                            streamWriter.Write(p_data);
                        }
                        // ToArray runs only after the writer is disposed, because that closes the
                        // CryptoStream, which writes the final padded block; with the default CBC
                        // mode and PKCS7 padding, "abc" becomes one 16-byte block, returned as 24
                        // Base64 characters.
                        bytes = memoryStream.ToArray();
                    }
                }

                return Convert.ToBase64String(bytes);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public string Decrypt(string p_data)
        {
            string esuElement = "{<ENCRYPTION_KEY_AND_IV_PLACEHOLDER>}";

            try
            {
                RijndaelManaged rijndaelManaged = new RijndaelManaged();
                byte[] iV = Convert.FromBase64String(esuElement.Substring(1, 24));
                byte[] key = Convert.FromBase64String(esuElement.Substring(25, 24));
                rijndaelManaged.IV = iV;
                rijndaelManaged.Key = key;

                // Null or non-Base64 input throws here, and the catch below turns that into an
                // empty string.
                byte[] array = Convert.FromBase64String(p_data);
                ICryptoTransform transform = rijndaelManaged.CreateDecryptor(rijndaelManaged.Key, rijndaelManaged.IV);

                using (MemoryStream memoryStream = new MemoryStream(array))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read))
                    {
                        using (StreamReader streamReader = new StreamReader(cryptoStream))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Wrong key material or corrupted ciphertext fails the padding check and also ends
                // here.
                return "";
            }
        }
    }
}
