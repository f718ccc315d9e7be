/*
 * Decodes IPv4 and TCP headers from raw bytes. DataBuffer is a view over a shared array whose
 * start can move forward. IPPacket reads the IP header at the view's start, then moves that same
 * view past the header. TcpPacket then reads the TCP header and moves the view again, so its Data
 * ends up on the payload. No bytes are copied until Data or Body is read.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace End.HttpHelper.Net
{
    /// <summary>
    /// RawBuffer, RawStart and RawCount keep the original window, while start moves as headers are
    /// skipped.
    /// </summary>
    public class DataBuffer
    {
        public byte[] RawBuffer;
        public int RawStart;
        public int RawCount;

        private byte[] buffer;
        private int start;
        private int end;
       
        /// <summary>
        /// end never moves, so Length shrinks each time SetPosition moves start forward.
        /// </summary>
        public int Length
        {
            get
            {
                return end - start;
            }
        }
       
        /// <summary>
        /// The index counts from the current start, and only the array's own bounds check applies.
        /// </summary>
        public byte this[int index]
        {
            get
            {
                return buffer[start + index];
            }
        }

        public DataBuffer(byte[] data)
            : this(data, 0, data.Length)
        {
        }

        public DataBuffer(byte[] data, int start, int count)
        {
            this.RawBuffer = this.buffer = data;
            this.RawStart = this.start = start;
            this.RawCount = count;
            this.end = this.start + count;
        }

        /// <summary>
        /// Adds to the current start rather than setting it, so IPPacket and then TcpPacket each
        /// skip their own header in turn.
        /// </summary>
        public void SetPosition(int position)
        {
            this.start += position;
        }

        public byte[] Data
        {
            get
            {
                // Copies the bytes from the current start to end into a new array.
                byte[] data = new byte[this.Length];
                Array.Copy(this.buffer, this.start, data, 0, data.Length);
                return data;
            }
        }
    }
    /// <summary>
    /// IP数据包
    /// </summary>
    public class IPPacket
    {
        public int Version;
        public int HeadLen;
        public int DiffServices;
        public int DataLen;
        public int Identification;
        public int Flag;
        public int Excursion;
        public byte TTL;
        public  IPProtocolType Protocol;
        public int CheckSum;
        public System.Net.IPAddress SrcAddr;
        public System.Net.IPAddress DestAddr;

        public byte[] option;
        public DataBuffer Data;

        #region constructor

        public IPPacket(byte[] data)
            : this(new DataBuffer(data))
        {

        }

        public IPPacket(byte[] data, int start, int count)
            : this(new DataBuffer(data, start, count))
        {
        }

        public IPPacket(DataBuffer data)
        {
            // The high nibble of the first byte is the version and the low nibble is the header
            // length in 32-bit words; for example, 0x45 gives version 4 and 5 × 4 = 20 bytes.
            Version = (data[0] & 0xf0) >> 4;
            HeadLen = (data[0] & 0x0f) * 4;
            DiffServices = data[1];
            DataLen = (data[2] << 8) + data[3];
            Identification = (data[4] << 8) + data[5];
            // The top 3 bits of byte 6 are the flags; its low 5 bits together with byte 7 form the
            // 13-bit fragment offset.
            Flag = (data[6] >> 5);
            Excursion = ((data[6] & 0x1f) << 8) + data[7];
            TTL = data[8];
            Protocol = (IPProtocolType)(data[9]);
            CheckSum = (data[10] << 8) + data[11];

            // The source address is bytes 12–15 and the destination address is bytes 16–19, so the
            // buffer needs at least 20 bytes.
            byte[] ipsrc = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                ipsrc[i] = data[12 + i];
            }
            SrcAddr = new System.Net.IPAddress(ipsrc);

            byte[] ipdst = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                ipdst[i] = data[16 + i];
            }
           DestAddr = new System.Net.IPAddress(ipdst);

            // Options fill the gap between byte 20 and HeadLen; for example, a first byte of 0x46
            // gives 24 bytes and 4 option bytes.
            if (HeadLen > 20)
            {
                option = new byte[HeadLen - 20];
                for (int i = 0; i < option.Length; ++i)
                {
                    option[i] = data[20 + i];
                }
            }
            // skip head
            data.SetPosition(HeadLen);
            // Data is the same DataBuffer that was passed in, now starting after the IP header, so
            // the caller's buffer has moved too.
            Data = data;
        }
        #endregion constructor

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("SrcAddr:{0} DestAddr={1}\r\n", SrcAddr.ToString(), DestAddr.ToString());
            sb.AppendFormat("CheckSum: {0} Protocol:{1}\r\n",CheckSum,Protocol.ToString());
            sb.AppendFormat("Version: {0} HeadLen:{1}\r\n",Version,HeadLen);
            sb.AppendFormat("DataLen: {0} DiffServices:{1}\r\n", DataLen, DiffServices);
            return sb.ToString();
        }
    }

    /// <summary>
    /// TCP数据包
    /// </summary>
    public class TcpPacket
    {
        
        public int SrcPort;
        public int DestPort;
        public uint SequenceNo;
        public uint NextSeqNo;
        public int HeadLen;
        public int Flag;
        public int WindowSize;
        public int CheckSum;
        public int UrgPtr;

        public byte[] option;
        public IPPacket IPPacket;
        public DataBuffer Data;
        
        /// <summary>
        /// A new copy of the payload on each read.
        /// </summary>
        public byte[] Body
        {
            get
            {
                return this.Data.Data;
            }
        }

        #region constructor

        public TcpPacket(byte[] data)
            : this(new IPPacket(new DataBuffer(data)))
        {

        }

        public TcpPacket(byte[] data, int start, int count)
            : this(new IPPacket(new DataBuffer(data, start, count)))
        {
        }

        public TcpPacket(IPPacket packet)
        {
            // Only packets whose protocol byte is TCP are accepted; anything else throws
            // NotSupportedException.
            if (packet.Protocol != IPProtocolType.TCP)
            {
                throw new NotSupportedException(string.Format("TcpPacket not support {0}", packet.Protocol));
            }

            this.IPPacket = packet;
            DataBuffer buffer = packet.Data;

            SrcPort = (buffer[0] << 8) + buffer[1];
            DestPort = (buffer[2] << 8) + buffer[3];
            // Big-endian like the other fields; for example, bytes 01 02 03 04 give 0x01020304.
            // NextSeqNo below follows the same pattern.
            SequenceNo = (((uint)buffer[4]) << 24) + (((uint)buffer[5]) << 16) + (((uint)buffer[6]) << 8) + (uint)buffer[7];
            NextSeqNo = (((uint)buffer[8]) << 24) + (((uint)buffer[9]) << 16) + (((uint)buffer[10]) << 8) + (uint)buffer[11];

            // The high nibble of byte 12 times 4 gives the header length; for example, 0x50 gives
            // 20.
            HeadLen = ((buffer[12] & 0xf0) >> 4) * 4;
            // Keeps the low six bits of byte 13.
            Flag = buffer[13] & 0x3f;
            WindowSize = (buffer[14] << 8) + buffer[15];
            CheckSum = (buffer[16] << 8) + buffer[17];
            UrgPtr = (buffer[18] << 8) + buffer[19];

            if (HeadLen > 20)
            {
                option = new byte[HeadLen - 20];
                for (int i = 0; i < option.Length; ++i)
                {
                    option[i] = buffer[20 + i];
                }
            }
            // skip head
            buffer.SetPosition(HeadLen);
            // After skipping the TCP header, the buffer now starts at the payload.
            Data = buffer;
        }

        #endregion

        public Socket SocketHandler = null;

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("SrcPort:{0} DestPort={1}\r\n", SrcPort, DestPort);
            sb.AppendFormat("SequenceNo:{0} NextSeqNo={1}\r\n", SequenceNo, NextSeqNo);
            sb.AppendFormat("HeadLen:{0} Flag={1}\r\n", HeadLen, Flag);
            sb.AppendFormat("WindowSize:{0} CheckSum={1}\r\n", WindowSize, CheckSum);
            return sb.ToString();
        }
    }

   
}
