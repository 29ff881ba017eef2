/*
 * Turns Base64 DES-CBC ciphertext into UTF-8 text, with one fixed eight-byte value serving as both
 * key and IV.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace MovieMaker.Common.Utls
{
    public static class FTPUtl
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("WebMsgK1");

        /// <summary>
        /// DES-CBC 解密 Base64 文本, 密钥同为 IV
        /// </summary>
        public static string DesDecrypt(string text)
        {
            using (var des = DES.Create())
            {
                des.Key = Key;
                // Bad Base64 or bad padding throws instead of returning.
                return Encoding.UTF8.GetString(des.DecryptCbc(Convert.FromBase64String(text), Key));
            }
        }
    }
}
