/*
 * MemoryStream with little-endian helpers: ints, shorts and floats are written low byte first, and
 * ReadInt assembles four bytes the same way.
 */
using System;
using System.Buffers.Binary;
using System.IO;

public class MemoryStream_LittleEndian : MemoryStream
{
    public MemoryStream_LittleEndian()
    {
    }

    public MemoryStream_LittleEndian(byte[] buffer) : base(buffer)
    {
    }

    public int ReadInt()
    {
        int value = 0;
        for (int i = 0; i < 4; i++)
        {
            int b = ReadByte();
            // At end of stream the missing high bytes stay zero: bytes 0x34, 0x12 then end give
            // 0x1234.
            if (b < 0)
                break;
            value |= b << (8 * i);
        }
        return value;
    }

    public void WriteInt(int value)
    {
        byte[] bytes = new byte[4];
        BinaryPrimitives.WriteInt32LittleEndian(bytes, value);
        Write(bytes, 0, 4);
    }

    public void WriteShort(short value)
    {
        byte[] bytes = new byte[2];
        BinaryPrimitives.WriteInt16LittleEndian(bytes, value);
        Write(bytes, 0, 2);
    }

    public void WriteFloat(float value)
    {
        byte[] bytes = new byte[4];
        BinaryPrimitives.WriteSingleLittleEndian(bytes, value);
        Write(bytes, 0, 4);
    }

    public void WriteBytes(byte[] data, bool withLength)
    {
        // With the prefix, a 3-byte array writes 7 bytes: its length as a 4-byte int, then the
        // data.
        if (withLength)
            WriteInt(data.Length);
        Write(data, 0, data.Length);
    }
}
