using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SyveLix.SDK.Crypts
{
    internal class WATCrypt
    {
        private byte[] skey = new byte[8];
        public WATCrypt(string strKey)
        {
            this.skey = Encoding.ASCII.GetBytes(strKey);
        }
        public string Encrypt(string p_data)
        {
            if (skey.Length != 8)
            {
                throw new System.Exception("Invalid key. Key length must be 8 byte.");
            }
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = this.skey;
            des.IV = this.skey;

            MemoryStream memStream = new MemoryStream();

            // Now write the cipher text using a CryptoStream.
            CryptoStream csEncrypt = new CryptoStream(memStream, des.CreateEncryptor(), CryptoStreamMode.Write);
            byte[] byteData = Encoding.UTF8.GetBytes(p_data.ToCharArray());

            csEncrypt.Write(byteData, 0, byteData.Length);
            csEncrypt.FlushFinalBlock();
            return System.Convert.ToBase64String(memStream.ToArray());
        }
        public string Decrypt(string p_data)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = this.skey;
            des.IV = this.skey;

            MemoryStream memStream = new MemoryStream();
            CryptoStream csDecrypt = new CryptoStream(memStream, des.CreateDecryptor(),
                CryptoStreamMode.Write);
            byte[] byteData = System.Convert.FromBase64String(p_data);

            csDecrypt.Write(byteData, 0, byteData.Length);
            csDecrypt.FlushFinalBlock();
            return Encoding.UTF8.GetString(memStream.GetBuffer()).Trim('\0');
        }
    }
}
