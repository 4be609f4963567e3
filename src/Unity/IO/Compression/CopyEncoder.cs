using System;

namespace Unity.IO.Compression
{
    internal class CopyEncoder
    {
        /// <summary>
        /// Covers the 3-bit block header rounded up to one byte, plus the 2-byte LEN and 2-byte
        /// NLEN fields.
        /// </summary>
        private const int PaddingSize = 5;

        /// <summary>
        /// The biggest pending block we can make is 65535 bytes. This is max value of "count"
        /// which we support in a pending block.
        /// </summary>
        private const int MaxUncompressedBlockSize = 65536;

        public CopyEncoder()
        {
        }

        /// <summary>
        /// Compress a block using a copy "encoder".
        ///
        /// Unlike actual compression encoders, this encoder is not operating on the data in 32KB windows and maintaining history,
        /// it's simply writing the data to the ouput buffer. The "block" defined by deflate is scoped only to the
        /// encoder and the encoding buffer, so it does not have to be persued all the way to the output.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        /// <param name="isFinal"></param>
        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            int count = 0;

            if (input != null)
            {
                // The header, any pending bits and the length fields must fit in the free space
                // together with the copied data.
                count = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                // LEN is a 16-bit field, so one block holds at most 65536 - 5 = 65531 bytes.
                if (count > (MaxUncompressedBlockSize - PaddingSize))
                {
                    count = (MaxUncompressedBlockSize - PaddingSize);
                }
            }
            
            // Three bits: BFINAL, then BTYPE 00, which marks a stored (uncompressed) block.
            if(isFinal)
                output.WriteBits(3,1); // Final block, uncompressed
            else
                output.WriteBits(3,0); // Not final block, uncompressed
            
            // Stored block data must begin on a byte boundary, so the partial header byte is
            // padded out first.
            output.FlushBits();
            
            // With null input this still writes a valid empty block: LEN 0 and NLEN 0xFFFF.
            WriteLenNLen((ushort)count, output);

            if(input != null && count > 0)
            {
                output.WriteBytes(input.Buffer, input.StartIndex, count);
                input.ConsumeBytes(count);
            }

            return;
        }

        /// <summary>
        /// Write the length specified (and the +1's complement) to the output.
        /// </summary>
        /// <param name="len"></param>
        /// <param name="output"></param>
        private void WriteLenNLen(UInt16 len, OutputBuffer output)
        {
            output.WriteUInt16(len);

            // NLEN is the bitwise complement of LEN; for example, LEN 0x0005 gives NLEN 0xFFFA.
            UInt16 nlen = (UInt16)~len;

            output.WriteUInt16(nlen);
        }
    }
}
