/// <summary>
/// Holds one shared instance that XORs a byte array with a repeating four-byte key and computes a
/// 16-bit CRC; byte i uses key byte i % 4, so applying EncryptComm twice returns the input.
/// </summary>
public class CRC16AndXOR
{
    private static readonly CRC16AndXOR m_Instance = new CRC16AndXOR();

    private readonly byte[] m_Key = { 0x5A, 0x3C, 0xA7, 0x19 };

    public static CRC16AndXOR Instance
    {
        get { return m_Instance; }
    }

    public byte[] EncryptComm(byte[] data)
    {
        byte[] result = new byte[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            result[i] = (byte)(data[i] ^ m_Key[i % m_Key.Length]);
        }
        return result;
    }

    // CRC-16/CCITT: polynomial 0x1021, initial value 0xFFFF.
    public short GetCrc16(byte[] data)
    {
        ushort crc = 0xFFFF;
        for (int i = 0; i < data.Length; i++)
        {
            crc ^= (ushort)(data[i] << 8);
            for (int bit = 0; bit < 8; bit++)
            {
                if ((crc & 0x8000) != 0)
                    crc = (ushort)((crc << 1) ^ 0x1021);
                else
                    crc = (ushort)(crc << 1);
            }
        }
        // The unsigned CRC is reinterpreted as signed, so values of 0x8000 and above come back
        // negative; empty input returns 0xFFFF, which is -1.
        return (short)crc;
    }
}
