/*
 * 游戏消息的编解码，收发两边共用。
 * 帧 = 4字节长度(大端，不含自身) + 4字节消息类型(大端) + 一个值。
 * 值 = 1字节标记 + 数据：0 null；1 int(4字节)；2 long(8字节)；3 string(2字节长度 + UTF-8)；
 * 4 bool(1字节)；5 列表(4字节个数 + 各个值)。整数都是大端。
 * 解码时顶层列表为 List<object>，嵌套列表为 ArrayList。
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using End.HttpHelper.GameBox.QQ;
using QuaveRen;

namespace End.EVTANIACore.NetService
{
    public static class MessageCodec
    {
        /// <summary>
        /// 编码成一帧(含长度)
        /// </summary>
        public static byte[] Encode(int type, object payload)
        {
            ByteBuffer buf = new ByteBuffer();
            buf.PutInt(0);
            buf.PutInt(type);
            PutValue(buf, payload);
            byte[] frame = buf.ToByteArray();
            buf.PutInt(0, (uint)(frame.Length - 4));
            return buf.ToByteArray();
        }

        private static void PutValue(ByteBuffer buf, object v)
        {
            if (v == null)
            {
                buf.Put((byte)0);
            }
            else if (v is int || v is short || v is byte)
            {
                buf.Put((byte)1);
                buf.PutInt(Convert.ToInt32(v));
            }
            else if (v is long)
            {
                long l = (long)v;
                buf.Put((byte)2);
                buf.PutInt((uint)(l >> 32));
                buf.PutInt((uint)l);
            }
            else if (v is string)
            {
                byte[] s = Encoding.UTF8.GetBytes((string)v);
                buf.Put((byte)3);
                buf.Put((byte)(s.Length >> 8));
                buf.Put((byte)s.Length);
                buf.Put(s);
            }
            else if (v is bool)
            {
                buf.Put((byte)4);
                buf.Put((bool)v);
            }
            else if (v is IList)
            {
                IList list = (IList)v;
                buf.Put((byte)5);
                buf.PutInt(list.Count);
                foreach (object o in list)
                {
                    PutValue(buf, o);
                }
            }
            else
            {
                throw new NotSupportedException("不支持的消息数据类型：" + v.GetType());
            }
        }

        /// <summary>
        /// 解码一帧的内容(不含长度)，顶层为列表
        /// </summary>
        public static List<object> Decode(byte[] body, out int type)
        {
            ByteDataReader reader = new ByteDataReader(body);
            type = reader.GetInt32(true);
            object v = GetValue(reader);
            if (v == null)
            {
                return new List<object>();
            }
            if (v is ArrayList)
            {
                return new List<object>(((ArrayList)v).ToArray());
            }
            return new List<object>() { v };
        }

        private static object GetValue(ByteDataReader reader)
        {
            int tag = reader.GetIntByte();
            switch (tag)
            {
                case 0: return null;
                case 1: return reader.GetInt32(true);
                case 2: return reader.GetInt64(true);
                case 3: return reader.GetString(true);
                case 4: return reader.GetBoolean();
                case 5:
                    int count = reader.GetInt32(true);
                    ArrayList list = new ArrayList(count);
                    for (int i = 0; i < count; i++)
                    {
                        list.Add(GetValue(reader));
                    }
                    return list;
                default: throw new InvalidDataException("未知的数据标记：" + tag);
            }
        }

        /// <summary>
        /// 从流中读一帧的内容(不含长度)，流结束时返回 null
        /// </summary>
        public static byte[] ReadFrame(Stream stream)
        {
            byte[] head = ReadFully(stream, 4);
            if (head == null)
            {
                return null;
            }
            int len = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
            return ReadFully(stream, len);
        }

        private static byte[] ReadFully(Stream stream, int len)
        {
            byte[] data = new byte[len];
            int read = 0;
            while (read < len)
            {
                int n = stream.Read(data, read, len - read);
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            return data;
        }
    }
}
