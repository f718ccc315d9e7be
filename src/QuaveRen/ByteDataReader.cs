/*
 * Reads typed values one after another from a byte array, advancing a shared cursor by the size of
 * each read. Multi-byte integers and the string length prefix are built by copying bytes and
 * passing them to BitConverter, with a reverse flag choosing the byte order. Reads must follow the
 * layout of the data, since nothing checks that the cursor stays in range, and reading past the
 * end throws. SetData, SetSeek and AddSeek move the cursor directly.
 */
using System;
using System.Linq;
using System.Text;
using End.DataCore.Log;

namespace QuaveRen
{
    /// <summary>
    /// 字节读取类
    /// </summary>
    public class ByteDataReader
    {
        private byte[] data = null;
        /// <summary>
        /// Position of the next byte to read. Every Get method advances it by the number of bytes
        /// it consumed.
        /// </summary>
        private int seekIndex = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="d">数据字节</param>
        public ByteDataReader(byte[] d)
        {
            data = d;
            seekIndex = 0;
        }
        /// <summary>
        /// 放入数据
        /// </summary>
        /// <param name="d">数据</param>
        public void SetData(byte[] d)
        {
            // Swapping in new data restarts reading from offset 0.
            seekIndex = 0;
            data = d;
        }
        /// <summary>
        /// 获取游标值
        /// </summary>
        /// <returns></returns>
        public int GetSeekIndex()
        {
            return seekIndex;
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public byte[] GetData()
        {
            return data;
        }
        /// <summary>
        /// 获取byte
        /// </summary>
        /// <param name="length">指定长度</param>
        /// <returns></returns>
        public byte[] GetBytes(int length)
        {
            // Copies length bytes starting at the cursor. Buffer.BlockCopy throws
            // ArgumentException when fewer bytes remain, and the cursor is then left unmoved.
            byte[] rel = new byte[length];
            Buffer.BlockCopy(data, this.seekIndex, rel, 0, length);
            this.seekIndex += length;
            return rel;
        }
        /// <summary>
        /// 获取16位有符号整形数
        /// </summary>
        /// <param name="reverse">标示是否反转处理字节</param>
        /// <returns></returns>
        public int GetInt16(bool reverse = false)
        {
            // The two bytes are first taken in swapped order and then swapped back unless reverse
            // is set. On a little-endian host the default therefore reads the stream as
            // little-endian, and reverse reads it as big-endian: bytes 01 02 give 513 by default
            // and 258 with reverse.
            byte[] _data = new byte[] { data[this.seekIndex + 1], data[this.seekIndex] };
            if (!reverse)
            {
                Array.Reverse(_data);
            }
            int rel = BitConverter.ToInt16(_data, 0);
            this.seekIndex += 2;
            return rel;
        }
        /// <summary>
        /// 获取无符号byte类型
        /// </summary>
        /// <returns></returns>
        public int GetUSignedByte()
        {
            // Returns the byte as a value from 0 to 255. GetIntByte below does the same.
            int rel = data[this.seekIndex];
            this.seekIndex++;
            return rel;
        }
        /// <summary>
        /// 获取整形的数值
        /// </summary>
        /// <returns></returns>
        public int GetIntByte()
        {
            int rel = data[this.seekIndex];
            this.seekIndex++;
            return rel;
        }
        /// <summary>
        /// 获取32位整形
        /// </summary>
        /// <param name="reverse"></param>
        /// <returns></returns>
        public int GetInt32(bool reverse = false)
        {
            // Follows the same byte-order rule as GetInt16 over four bytes. On a little-endian
            // host, bytes 00 00 01 00 give 65536 by default and 256 with reverse.
            byte[] _data = new byte[] { data[this.seekIndex + 3], data[this.seekIndex + 2], data[this.seekIndex + 1], data[this.seekIndex] };
            if (!reverse)
            {
                Array.Reverse(_data);
            }
            int rel = BitConverter.ToInt32(_data, 0);// 4 byte
            this.seekIndex += 4;
            return rel;
        }
        /// <summary>
        /// 获取long类型数据
        /// </summary>
        /// <param name="reverse"></param>
        /// <returns></returns>
        public Int64 GetInt64(bool reverse = false)
        {
            // Reads eight bytes under the same rule as GetInt32.
            byte[] _data = new byte[] { 
                data[this.seekIndex + 7], data[this.seekIndex + 6], data[this.seekIndex + 5], data[this.seekIndex + 4],
                data[this.seekIndex + 3], data[this.seekIndex + 2], data[this.seekIndex + 1], data[this.seekIndex] };
            if (!reverse)
            {
                Array.Reverse(_data);
            }
            long rel = BitConverter.ToInt64(_data, 0);
            this.seekIndex += 8;
            return rel;
        }
        /// <summary>
        /// 获取字符串
        /// </summary>
        /// <param name="reverse"></param>
        /// <returns></returns>
        public string GetString(bool reverse = false)
        {
            // A two-byte length under the GetInt16 rule comes before the UTF-8 bytes. With
            // reverse, 00 03 61 62 63 reads length 3, returns "abc" and moves the cursor 5 bytes
            // on. A length of zero or less returns an empty string after consuming only the two
            // prefix bytes.
            byte[] _data = new byte[] { data[this.seekIndex + 1], data[this.seekIndex] };
            if (!reverse)
            {
                Array.Reverse(_data);
            }
            int strlength = BitConverter.ToInt16(_data, 0);
            this.seekIndex += 2;
            if (strlength <= 0)
            {
                return "";
            }
            try
            {
                string rel = Encoding.UTF8.GetString(data, this.seekIndex, strlength);
                this.seekIndex += strlength;
                return rel;
            }
            catch (Exception e)
            {
                // Logs the length, cursor and array size before rethrowing, which shows how far
                // the prefix pointed past the end.
                LogManager.GetLogger().Error("strlength:" + strlength + " seek:" + this.seekIndex + " datalength:" + this.data.Length);
                throw e;
            }
        }
        /// <summary>
        /// 获取boolean
        /// </summary>
        /// <returns></returns>
        public bool GetBoolean()
        {
            // Any nonzero byte reads as true.
            bool rel = BitConverter.ToBoolean(data, this.seekIndex);
            this.seekIndex += 1;
            return rel;
        }
        /// <summary>
        /// 增加游标长度
        /// </summary>
        /// <param name="length"></param>
        public void AddSeek(int length)
        {
            // Neither AddSeek nor SetSeek checks bounds, so an out-of-range cursor only fails at
            // the next read.
            this.seekIndex += length;
        }
        /// <summary>
        /// 设置游标
        /// </summary>
        /// <param name="sk"></param>
        public void SetSeek(int sk)
        {
            this.seekIndex = sk;
        }
    }
}
