/*
 * Offers two string transforms. Md5 hashes UTF-8 text to 32 lowercase hex characters. Encrypt and
 * Decrypt pass UTF-8 text through DES in its default CBC mode with PKCS7 padding, under one key
 * and IV, and carry the cipher bytes as hex via Hex. Decrypt only reverses what Encrypt made with
 * the same Key, IV and encoding, so changing any of them leaves earlier ciphertexts undecryptable.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace VelreBex.Encrypt
{
    /// <summary>
    /// 加密：Md5 摘要；Encrypt/Decrypt 为可逆的编号加密，结果只含小写十六进制字符，
    /// 可直接作文件名和网址路径
    /// </summary>
    public static class CryptCore
    {
        /// <summary>
        /// Eight ASCII characters give the eight bytes DES needs for both key and IV. A string of
        /// any other length makes CreateEncryptor throw.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("VelreBex");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("Torrolin");

        /// <summary>
        /// 32 位小写十六进制 MD5
        /// </summary>
        public static string Md5(string v)
        {
            using (MD5 md5 = MD5.Create())
                return Hex(md5.ComputeHash(Encoding.UTF8.GetBytes(v ?? "")));
        }

        public static string Encrypt(string v)
        {
            using (DES des = DES.Create())
            {
                byte[] data = Encoding.UTF8.GetBytes(v ?? "");
                // Padding always adds at least one byte, up to the next multiple of 8. For
                // example, "abc" (3 bytes) becomes 8 cipher bytes, or 16 hex characters, while 8
                // input bytes become 16 cipher bytes, or 32 characters.
                return Hex(des.CreateEncryptor(Key, IV).TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// 无法解密时返回空字符串
        /// </summary>
        public static string Decrypt(string v)
        {
            try
            {
                // Null input, non-hex digits and bad padding all end in the catch and give "". An
                // odd-length string silently drops its last character, because the length is
                // halved with truncation.
                byte[] data = new byte[v.Length / 2];
                for (int i = 0; i < data.Length; i++)
                    data[i] = Convert.ToByte(v.Substring(i * 2, 2), 16);
                using (DES des = DES.Create())
                    return Encoding.UTF8.GetString(des.CreateDecryptor(Key, IV).TransformFinalBlock(data, 0, data.Length));
            }
            catch
            {
                return "";
            }
        }

        private static string Hex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
