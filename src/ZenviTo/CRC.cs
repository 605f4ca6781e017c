/*
 * Computes CRC-16 with polynomial 0x1021, initial value 0 and no final XOR over the first len
 * bytes, taking each byte from its high bit. This is the XMODEM form the tests check.
 */
namespace ZenviTo
{
    class CRC
    {
        public static ushort CRC16(byte[] ptr, ushort len)
        {
            short crc = 0;
            int i;
            int j = 0;
            short nsum = 0;
            int count = len;

            while (--count >= 0)
            {
                nsum = ptr[j];
                nsum <<= 8;
                crc ^= nsum;
                for (i = 0; i < 8; i++)
                {
                    // The short's sign bit is the CRC's top bit; the cast back to short drops the
                    // bit shifted out.
                    if ((crc & 0x8000) > 0)
                        crc = (short)((crc << 1) ^ 0x1021);
                    else
                    {
                        crc <<= 1;
                    }
                }
                ++j;
            }
            return (ushort)crc;
        }
    }
}
