using End.HttpHelper.GameBox.QQ;
using End.HttpHelper.Net;
using QuaveRen;
using System;
using System.Text;
using Xunit;

namespace Tests
{
    public class BytesTests
    {
        [Fact]
        public void ByteBufferWritesWhatByteDataReaderReads()
        {
            ByteBuffer buf = new ByteBuffer();
            buf.Put(true);
            buf.Put((byte)0xFE);
            buf.PutInt(0);
            buf.Put(new byte[] { 0, 3, 0x61, 0x62, 0x63 });
            buf.PutInt(-2);
            buf.PutInt(2, 0x01020304u);
            Assert.False(buf.Peek());
            byte[] data = buf.ToByteArray();
            Assert.Equal(15, data.Length);

            ByteDataReader r = new ByteDataReader(data);
            Assert.True(r.GetBoolean());
            Assert.Equal(254, r.GetUSignedByte());
            Assert.Equal(0x01020304, r.GetInt32(true));
            Assert.Equal("abc", r.GetString(true));
            Assert.Equal(-2, r.GetInt32(true));
            Assert.Equal(15, r.GetSeekIndex());

            // 不反转时按小端读
            r.SetSeek(2);
            Assert.Equal(0x04030201, r.GetInt32());
            r.SetData(new byte[] { 1, 2, 0, 0, 0, 0, 0, 0 });
            Assert.Equal(0x0201, r.GetInt16());
            r.AddSeek(-2);
            Assert.Equal(0x0102, r.GetInt16(true));
            r.AddSeek(-2);
            Assert.Equal(0x0201L, r.GetInt64());
            Assert.Throws<IndexOutOfRangeException>(() => r.GetInt16());
            Assert.Throws<ArgumentException>(() => r.GetBytes(1));
        }

        private static readonly byte[] Ip = { 0x45, 0, 0, 42, 0x12, 0x34, 0x40, 0, 64, 6, 0xAB, 0xCD, 127, 0, 0, 1, 10, 0, 0, 2 };
        private static readonly byte[] Tcp = { 0x1F, 0x90, 0xC3, 0x50, 0, 0, 0, 1, 0, 0, 1, 0, 0x50, 0x12, 0xFF, 0xFF, 0, 0, 0, 0, (byte)'h', (byte)'i' };

        [Fact]
        public void TcpPacketDecodesIPv4AndTcpHeaders()
        {
            byte[] packet = new byte[Ip.Length + Tcp.Length];
            Ip.CopyTo(packet, 0);
            Tcp.CopyTo(packet, Ip.Length);
            TcpPacket tcp = new TcpPacket(packet);
            IPPacket ip = tcp.IPPacket;
            Assert.Equal(new object[] { 4, 20, 42, 0x1234, 2, 0, (byte)64, 0xABCD },
                new object[] { ip.Version, ip.HeadLen, ip.DataLen, ip.Identification, ip.Flag, ip.Excursion, ip.TTL, ip.CheckSum });
            Assert.Equal("127.0.0.1", ip.SrcAddr.ToString());
            Assert.Equal("10.0.0.2", ip.DestAddr.ToString());
            Assert.Equal(new object[] { 8080, 50000, 1u, 256u, 20, 0x12, 65535 },
                new object[] { tcp.SrcPort, tcp.DestPort, tcp.SequenceNo, tcp.NextSeqNo, tcp.HeadLen, tcp.Flag, tcp.WindowSize });
            Assert.Equal("hi", Encoding.ASCII.GetString(tcp.Body));
        }

        [Fact]
        public void PacketOptionsOffsetsAndOtherProtocols()
        {
            // 头长 24 的 IP 头（4 字节选项），放在更大数组的第 3 字节起
            byte[] packet = new byte[3 + 24 + Tcp.Length];
            Ip.CopyTo(packet, 3);
            packet[3] = 0x46;
            new byte[] { 1, 1, 1, 0 }.CopyTo(packet, 3 + 20);
            Tcp.CopyTo(packet, 3 + 24);
            TcpPacket tcp = new TcpPacket(packet, 3, 24 + Tcp.Length);
            Assert.Equal(new byte[] { 1, 1, 1, 0 }, tcp.IPPacket.option);
            Assert.Equal(8080, tcp.SrcPort);
            Assert.Equal(2, tcp.Data.Length);
            Assert.Equal(3, tcp.Data.RawStart);

            byte[] udp = (byte[])Ip.Clone();
            udp[9] = 17;
            IPPacket ip = new IPPacket(udp);
            Assert.Equal(0, ip.Data.Length);
            Assert.Throws<NotSupportedException>(() => new TcpPacket(ip));
        }
    }
}
