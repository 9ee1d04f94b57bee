namespace UltraWave_Suite.GARRALIA170.Packet
{
    /// <summary>
    /// CRC-16-CCITT: polynomial 0x1021, start value 0xFFFF, bits taken most significant first,
    /// no final XOR. "123456789" gives 0x29B1.
    /// </summary>
    public static class Crc16
    {
        private const int POLYNOMIAL = 0x1021;

        /// <summary>
        /// Checksum over the first length bytes of buffer.
        /// </summary>
        public static int Crc16CITT(byte[] buffer, int length)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= buffer[i] << 8;
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 0x8000) != 0)
                        crc = ((crc << 1) ^ POLYNOMIAL) & 0xFFFF;
                    else
                        crc = (crc << 1) & 0xFFFF;
                }
            }
            return crc;
        }
    }
}
