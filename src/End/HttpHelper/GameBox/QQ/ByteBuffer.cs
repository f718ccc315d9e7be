/*
 * Builds a byte sequence in a MemoryStream, writing bools as one byte, single bytes, byte arrays
 * and 32-bit ints in big-endian order, and can overwrite an int at an earlier offset. _buffer is a
 * 16-byte scratch array used for the multi-byte writes.
 */
using System;
using System.IO;

namespace End.HttpHelper.GameBox.QQ {
    public class ByteBuffer {
        private byte[] _buffer;
        public Stream BaseStream;  

        public ByteBuffer() {
            BaseStream = new MemoryStream();
            _buffer = new byte[16];
        }

        public virtual long Seek(int offset, SeekOrigin origin) {
            return BaseStream.Seek(offset, origin);
        }

        /// <summary>
        /// True while bytes remain after the current position.
        /// </summary>
        public bool Peek() {
            return (BaseStream.Position < BaseStream.Length);
        }

        /// <summary>
        /// Copies the whole stream from position 0 and then puts the position back, so later Put
        /// calls keep appending.
        /// </summary>
        public byte[] ToByteArray() {
            long pos = BaseStream.Position;
            BaseStream.Position = 0;
            byte[] buffer = new byte[BaseStream.Length];
            BaseStream.Read(buffer, 0, buffer.Length);
            BaseStream.Position = pos;
            return buffer;
        }

        public void Put(bool value) {
            _buffer[0] = (byte)(value ? 0x01 : 0x00);
            BaseStream.Write(_buffer, 0, 1);
        }

        public void Put(byte value) {
            BaseStream.WriteByte(value);
        }

        public void Put(byte[] value) {
            if (value == null) {
                throw new ArgumentNullException("value");
            }
            BaseStream.Write(value, 0, value.Length);
        }

        public void PutInt(int value) {
            PutInt((uint)value);
        }

        /// <summary>
        /// The most significant byte goes first; for example, 0x01020304 is written as 01 02 03 04.
        /// </summary>
        public void PutInt(uint value) {
            _buffer[0] = (byte)(value >> 24);
            _buffer[1] = (byte)(value >> 16);
            _buffer[2] = (byte)(value >> 8);
            _buffer[3] = (byte)(value);
            BaseStream.Write(_buffer, 0, 4);
        }

        /// <summary>
        /// Overwrites four bytes at index, then returns to the old position; an index near the end
        /// extends the stream.
        /// </summary>
        public void PutInt(int index, uint value) {
            int pos = (int)(BaseStream.Position);
            Seek(index, SeekOrigin.Begin);
            PutInt(value);
            Seek(pos, SeekOrigin.Begin);
        }

        /// <summary>
        /// ReadByte returns -1 at the end of the stream, and the cast turns that into 255.
        /// </summary>
        public byte Get() {
            return (byte)BaseStream.ReadByte();
        }
    }
}
