/*
 * Encrypts and decrypts strings with DES, using a key kept in one static field that every call
 * reads. DesEncrypt turns UTF-8 text into Base64 ciphertext, and DesDecrypt turns that Base64 back
 * into text. Both derive the key and IV from the first eight characters of the current key.
 * Changing Key between the two calls therefore stops earlier output from decrypting.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
namespace DT_171H.data
{
    public class ClassSecurity
    {
        private static string key = "changeme";

        private ClassSecurity() { }

        public static string Key
        {
            set { key = value; }
            get { return key; }
        }

        /// <summary>
        /// DES 加密
        /// </summary>
        public static string DesEncrypt(string encryptString)
        {
            // Substring(0, 8) throws ArgumentOutOfRangeException when the key is shorter than
            // eight characters. The IV is the same byte array as the key, so DesDecrypt must
            // derive both the same way.
            byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] rgbIV = rgbKey;
            byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
            using (DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider())
            using (ICryptoTransform transform = dCSP.CreateEncryptor(rgbKey, rgbIV))
            using (MemoryStream mStream = new MemoryStream())
            using (CryptoStream cStream = new CryptoStream(mStream, transform, CryptoStreamMode.Write))
            {
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the padded last block into mStream. Without it, ToArray
                // would miss the final bytes and decryption would fail.
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
        }

        /// <summary>
        /// DES 解密
        /// </summary>
        public static string DesDecrypt(string decryptString)
        {
            byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] rgbIV = rgbKey;
            byte[] inputByteArray = Convert.FromBase64String(decryptString);
            using (DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider())
            using (ICryptoTransform transform = dCSP.CreateDecryptor(rgbKey, rgbIV))
            using (MemoryStream mStream = new MemoryStream())
            using (CryptoStream cStream = new CryptoStream(mStream, transform, CryptoStreamMode.Write))
            {
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                // Invalid Base64 makes FromBase64String throw, and wrong key bytes or damaged data
                // usually make FlushFinalBlock throw on bad padding.
                return System.Text.Encoding.UTF8.GetString(mStream.ToArray());
            }
        }
    }
}
