/*
 * Plain holders that pair a socket with a byte array; MyRawData also records how many bytes in
 * data are valid.
 */
using System.Net.Sockets;

namespace End.HttpHelper.Net
{
    public class MyRawData
    {
        public byte[] data;
        public int length;
        public Socket socket;
    }

    class SocketData
    {
        public Socket Socket { get; set; }
        public byte[] Data { get; set; }
    }
}
