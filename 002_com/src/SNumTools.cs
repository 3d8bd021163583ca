/*
 * Extension methods convert any value to int, float or bool, returning a fallback rather than
 * throwing, and add Base64 text helpers plus a shared random generator.
 */
using System;
using System.Text;

public static class SNumTools
{
    private static Random _ran = new Random((int)DateTime.Now.ToFileTimeUtc());

    public static int getInt<T>(this T o)
    {
        try
        {
            return Convert.ToInt32(o);
        }
        catch (Exception)
        {
            // A real -1 and a failed conversion look the same to callers.
            return -1;
        }
    }
    public static float getFloat<T>(this T o)
    {
        try
        {
            return Convert.ToSingle(o);
        }
        catch (Exception)
        {
            return -1;
        }
    }
    public static bool getBool<T>(this T o)
    {
        try
        {
            return Convert.ToBoolean(o);
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static int getRandom(int min, int max) {
        // max is exclusive, so getRandom(1, 4) returns 1, 2 or 3; Random.Next throws when min
        // exceeds max.
        return _ran.Next(min, max);
    }

    // 将字符串根据base64解码
    public static string Decode<T>(this T val)
    {
        // Throws FormatException when the text is not valid Base64.
        return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(val.ToString()));
    }

    // 将字符串根据base64编码
    public static string Encode<T>(this T val)
    {
        return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(val.ToString()));
    }
}
