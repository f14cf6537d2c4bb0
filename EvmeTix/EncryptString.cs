using System;
using System.Security.Cryptography;
using System.Text;

namespace EvmeTix
{
    /// <summary>
    /// 字符串加密：Triple DES（24 字节密钥），ECB 模式，PKCS7 填充，明文按 UTF-8，密文为 Base64。
    /// 同一明文与密钥总是得到同一密文（密码按密文保存与比较）。
    /// </summary>
    public static class EncryptString
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="text">明文</param>
        /// <param name="key">24 字节密钥</param>
        /// <returns>Base64 密文</returns>
        public static string Encrypt(string text, byte[] key)
        {
            using (TripleDES des = CreateDes(key))
            using (ICryptoTransform encryptor = des.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// 解密（Encrypt 的逆运算）
        /// </summary>
        /// <param name="text">Base64 密文</param>
        /// <param name="key">24 字节密钥</param>
        /// <returns>明文</returns>
        public static string Decrypt(string text, byte[] key)
        {
            using (TripleDES des = CreateDes(key))
            using (ICryptoTransform decryptor = des.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static TripleDES CreateDes(byte[] key)
        {
            TripleDES des = TripleDES.Create();
            des.Key = key;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }
    }
}
