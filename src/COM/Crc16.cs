namespace EjViewer.COM
{
    /// <summary>
    /// CRC-16 (reflected polynomial 0xA001, initial value 0) of an STX frame, sent as four
    /// lower-case hexadecimal characters, most significant first.
    /// </summary>
    internal class Crc16
    {
        private const ushort polynomial = 0xA001;

        public byte[] ComputeChecksumBytes(byte[] bytes)
        {
            ushort crc = 0;

            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (ushort)(((crc & 1) != 0) ? ((crc >> 1) ^ polynomial) : (crc >> 1));
                }
            }

            return System.Text.Encoding.ASCII.GetBytes(crc.ToString("x4"));
        }
    }
}
