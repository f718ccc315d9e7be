/*
 * Encrypts a string with DES into Base64 text and reverses it. Both directions derive the key and
 * IV from the UTF-8 bytes of the static Key, so Encrypt output decrypts only while Key is
 * unchanged. Most failures, including bad input or a key of the wrong length, give an empty string
 * rather than an exception.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace End.DataCore.Encryption
{

    public class DESEncrytion
    {
        private static byte[] IV =new Byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
        /// <summary>
        /// Shared by every call. DES needs an 8-byte key, so if the UTF-8 form of this value has
        /// any other length, both methods end in their catch and return an empty string.
        /// </summary>
        public static string Key = "CHANGEME";
        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Encrypt(String str)
        {
            byte[] key = System.Text.Encoding.UTF8.GetBytes(Key);
            byte[] iv = IV;

            // This conversion runs before the try, so a null str throws ArgumentNullException
            // instead of returning empty.
            byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str); //定义字节数组，用来存储要加密的字符串

            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider(); //实例化加/解密类对象
                MemoryStream MStream = new MemoryStream(); //实例化内存流对象

                //使用内存流实例化加密流对象
                des.Key = System.Text.Encoding.UTF8.GetBytes(Key);//定义字节数组，用来存储密钥
                // The IV comes from the same key bytes, which matches Decrypt, where the decryptor
                // is built from identical key and IV arrays.
                des.IV = System.Text.Encoding.UTF8.GetBytes(Key);

                CryptoStream CStream = new CryptoStream(MStream, des.CreateEncryptor(), CryptoStreamMode.Write);
                CStream.Write(byStr, 0, byStr.Length);//向加密流中写入数据
                // FlushFinalBlock writes the last padded block; without it the ciphertext would be
                // cut short. A 5-byte input becomes 8 bytes of ciphertext, that is 12 Base64
                // characters.
                CStream.FlushFinalBlock(); //释放加密流

                MStream.Flush();
                return Convert.ToBase64String(MStream.ToArray());//返回加密后的字符串
            }
            catch (Exception)
            {
                // Even an empty input encrypts to one padded block, so an empty return here means
                // the encryption failed.
                return string.Empty;
            }

        }

        #region DESEncrypt 解密
        /// <summary>
        /// 解密函数
        /// </summary>
        /// <param name="pToDecrypt">要解密的以Base64</param>
        /// <returns>已解密的字符串</returns>
        public static String Decrypt(String pToDecrypt)
        {
            try
            {
                byte[] key = System.Text.Encoding.UTF8.GetBytes(Key);
                byte[] iv = System.Text.Encoding.UTF8.GetBytes(Key);

                // Null or non-Base64 input throws here and ends in the catch, which returns an
                // empty string.
                byte[] inputByteArray = Convert.FromBase64String(pToDecrypt);//定义字节数组，用来存储要解密的字符串
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();//实例化解密类对象 
                MemoryStream mStream = new MemoryStream(); //实例化内存流对象
                CryptoStream cStream = new CryptoStream(mStream, des.CreateDecryptor(key, iv), CryptoStreamMode.Write);//使用内存流实例化加密流对象
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
               //返回解密后的字符串
                return System.Text.Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        #endregion 
    }
}
