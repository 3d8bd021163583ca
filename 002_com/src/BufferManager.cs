using System;
using System.Collections.Generic;
using System.Text;
using MiniJSON;

/// <summary>
/// Encoding of the local data files under cm/: the bytes are stored as base64 text. A dictionary is
/// written as its MiniJSON text first.
/// </summary>
public class BufferManager
{
    public static byte[] Encode(byte[] data)
    {
        return Encoding.ASCII.GetBytes(Convert.ToBase64String(data));
    }

    public static byte[] Encode(Dictionary<string, object> data)
    {
        return Encode(Encoding.UTF8.GetBytes(Json.Serialize(data)));
    }

    public static byte[] Decode(byte[] data)
    {
        return Convert.FromBase64String(Encoding.ASCII.GetString(data));
    }

    /// <summary>
    /// Returns null when the decoded text is not a JSON object.
    /// </summary>
    public static Dictionary<string, object> DecodeArray(byte[] data)
    {
        return Json.Deserialize(Encoding.UTF8.GetString(Decode(data))) as Dictionary<string, object>;
    }
}
