/*
 * Computes the standard table-driven CRC-32 of a byte range; the 256-entry table is built once,
 * when the class is first used.
 */
namespace ElneVex
{
    /// <summary>
    /// CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320)
    /// </summary>
    public static class Crc32
    {
        private static readonly uint[] table_ = makeTable();

        private static uint[] makeTable()
        {
            var t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++) { c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; }
                t[i] = c;
            }
            return t;
        }

        public static uint Calc(byte[] buf, int off, int len)
        {
            // Starts with all bits set and inverts at the end, so ASCII "123456789" gives
            // 0xCBF43926.
            uint c = 0xFFFFFFFFu;
            for (int i = off; i < off + len; i++) { c = table_[(c ^ buf[i]) & 0xFF] ^ (c >> 8); }
            return c ^ 0xFFFFFFFFu;
        }
    }
}
