// Stand-ins for the deflate library's parts that CopyEncoder uses; bits are written least significant first.
namespace Unity.IO.Compression
{
    internal class DeflateInput
    {
        public byte[] Buffer;
        public int StartIndex;
        public int Count;

        public void ConsumeBytes(int n)
        {
            StartIndex += n;
            Count -= n;
        }
    }

    internal class OutputBuffer
    {
        public byte[] Bytes;
        public int BytesWritten;
        public int BitsInBuffer;
        private uint bitBuf;

        public int FreeBytes { get { return Bytes.Length - BytesWritten; } }

        public void WriteBits(int n, uint bits)
        {
            bitBuf |= bits << BitsInBuffer;
            for (BitsInBuffer += n; BitsInBuffer >= 8; BitsInBuffer -= 8, bitBuf >>= 8)
                Bytes[BytesWritten++] = (byte)bitBuf;
        }

        public void FlushBits()
        {
            // pads the bits to a whole byte
            WriteBits(-BitsInBuffer & 7, 0);
        }

        public void WriteUInt16(ushort value)
        {
            WriteBytes(new[] { (byte)value, (byte)(value >> 8) }, 0, 2);
        }

        public void WriteBytes(byte[] bytes, int start, int count)
        {
            System.Array.Copy(bytes, start, Bytes, BytesWritten, count);
            BytesWritten += count;
        }
    }
}
