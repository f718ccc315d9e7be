/*
 * 替代品：FluorineFx 不在 NuGet 上，这里只写 QuaveRen/AMFRemote.cs 调用到的部分。
 * AMFMessage 与 AMF0 消息的读写（大端）：版本、头、体，值支持 number、boolean、string、
 * long string、object、null、undefined、ECMA 数组、严格数组和日期。
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FluorineFx.IO
{
    public class AMFHeader
    {
        public string Name;
        public bool MustUnderstand;
        public object Content;
    }

    public class AMFBody
    {
        public string Target;
        public string Response;
        public object Content;
    }

    public class AMFMessage
    {
        public ushort Version;
        public List<AMFHeader> Headers = new List<AMFHeader>();
        public List<AMFBody> Bodies = new List<AMFBody>();
    }

    public class AMFSerializer : BinaryWriter
    {
        public AMFSerializer(Stream stream) : base(stream) { }

        public void WriteMessage(AMFMessage message)
        {
            WriteUShort(message.Version);
            WriteUShort(message.Headers.Count);
            foreach (AMFHeader h in message.Headers)
            {
                WriteUTF(h.Name);
                Write(h.MustUnderstand);
                WriteWithLength(h.Content);
            }
            WriteUShort(message.Bodies.Count);
            foreach (AMFBody b in message.Bodies)
            {
                WriteUTF(b.Target ?? "null");
                WriteUTF(b.Response ?? "null");
                WriteWithLength(b.Content);
            }
            Flush();
        }

        private void WriteWithLength(object value)
        {
            MemoryStream ms = new MemoryStream();
            new AMFSerializer(ms).WriteData(value);
            WriteInt((int)ms.Length);
            Write(ms.ToArray());
        }

        private void WriteUShort(int v)
        {
            Write((byte)(v >> 8));
            Write((byte)v);
        }

        private void WriteInt(int v)
        {
            WriteUShort(v >> 16);
            WriteUShort(v & 0xFFFF);
        }

        private void WriteUTF(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s);
            WriteUShort(b.Length);
            Write(b);
        }

        private void WriteDouble(double d)
        {
            byte[] b = BitConverter.GetBytes(d);
            Array.Reverse(b);
            Write(b);
        }

        public void WriteData(object value)
        {
            if (value == null)
            {
                Write((byte)5);
            }
            else if (value is bool)
            {
                Write((byte)1);
                Write((bool)value);
            }
            else if (value is string)
            {
                byte[] b = Encoding.UTF8.GetBytes((string)value);
                if (b.Length > 0xFFFF)
                {
                    Write((byte)12);
                    WriteInt(b.Length);
                }
                else
                {
                    Write((byte)2);
                    WriteUShort(b.Length);
                }
                Write(b);
            }
            else if (value is DateTime)
            {
                Write((byte)11);
                WriteDouble((((DateTime)value).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds);
                WriteUShort(0);
            }
            else if (value is IDictionary)
            {
                Write((byte)3);
                foreach (DictionaryEntry e in (IDictionary)value)
                {
                    WriteUTF(e.Key.ToString());
                    WriteData(e.Value);
                }
                WriteUShort(0);
                Write((byte)9);
            }
            else if (value is IList)
            {
                IList list = (IList)value;
                Write((byte)10);
                WriteInt(list.Count);
                foreach (object o in list)
                {
                    WriteData(o);
                }
            }
            else if (value is IConvertible)
            {
                Write((byte)0);
                WriteDouble(Convert.ToDouble(value));
            }
            else
            {
                throw new NotSupportedException("AMF0 不支持的类型 " + value.GetType());
            }
        }
    }

    public class AMFDeserializer : BinaryReader
    {
        public AMFDeserializer(Stream stream) : base(stream) { }

        public AMFMessage ReadAMFMessage()
        {
            AMFMessage message = new AMFMessage();
            message.Version = (ushort)ReadUShort();
            int headers = ReadUShort();
            for (int i = 0; i < headers; i++)
            {
                AMFHeader h = new AMFHeader();
                h.Name = ReadUTF();
                h.MustUnderstand = ReadBoolean();
                ReadInt();
                h.Content = ReadData();
                message.Headers.Add(h);
            }
            int bodies = ReadUShort();
            for (int i = 0; i < bodies; i++)
            {
                AMFBody b = new AMFBody();
                b.Target = ReadUTF();
                b.Response = ReadUTF();
                ReadInt();
                b.Content = ReadData();
                message.Bodies.Add(b);
            }
            return message;
        }

        private byte[] ReadAll(int n)
        {
            byte[] b = ReadBytes(n);
            if (b.Length < n) throw new EndOfStreamException();
            return b;
        }

        private int ReadUShort()
        {
            byte[] b = ReadAll(2);
            return (b[0] << 8) | b[1];
        }

        private int ReadInt()
        {
            return (ReadUShort() << 16) | ReadUShort();
        }

        private string ReadUTF()
        {
            return Encoding.UTF8.GetString(ReadAll(ReadUShort()));
        }

        private double ReadDoubleBE()
        {
            byte[] b = ReadAll(8);
            Array.Reverse(b);
            return BitConverter.ToDouble(b, 0);
        }

        private Dictionary<string, object> ReadProperties(Dictionary<string, object> obj)
        {
            while (true)
            {
                string key = ReadUTF();
                byte type = ReadByte();
                if (key.Length == 0 && type == 9)
                {
                    return obj;
                }
                obj[key] = ReadData(type);
            }
        }

        public object ReadData()
        {
            return ReadData(ReadByte());
        }

        private object ReadData(byte type)
        {
            switch (type)
            {
                case 0: return ReadDoubleBE();
                case 1: return ReadBoolean();
                case 2: return ReadUTF();
                case 3: return ReadProperties(new Dictionary<string, object>());
                case 5:
                case 6: return null;
                case 8:
                    ReadInt();
                    return ReadProperties(new Dictionary<string, object>());
                case 10:
                    object[] arr = new object[ReadInt()];
                    for (int i = 0; i < arr.Length; i++)
                    {
                        arr[i] = ReadData();
                    }
                    return arr;
                case 11:
                    DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ReadDoubleBE());
                    ReadUShort();
                    return d;
                case 12: return Encoding.UTF8.GetString(ReadAll(ReadInt()));
                default: throw new NotSupportedException("AMF0 不支持的类型标记 " + type);
            }
        }
    }
}
