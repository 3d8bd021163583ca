using System;
using System.Globalization;
using LitJson;

// The project's own additions to LitJson, global so that files that name LitJson only by its full
// name (MMOGameSocket) see them too.
public static class JsonExtensions
{
    extension(JsonData data)
    {
        // True when data is an object holding key with a non-null value.
        public bool HasValue(string key)
        {
            return data != null && data.IsObject && data.ContainsKey(key) && data[key] != null;
        }

        // The value of key converted to T; defaultValue when it is missing, null, not a plain
        // value or not convertible to T.
        public T TryGet<T>(string key, T defaultValue)
        {
            if (!data.HasValue(key))
                return defaultValue;
            JsonData value = data[key];
            object raw;
            switch (value.GetJsonType())
            {
                case JsonType.Int:
                    raw = (int)value;
                    break;
                case JsonType.Long:
                    raw = (long)value;
                    break;
                case JsonType.Double:
                    raw = (double)value;
                    break;
                case JsonType.Boolean:
                    raw = (bool)value;
                    break;
                case JsonType.String:
                    raw = (string)value;
                    break;
                default:
                    return defaultValue;
            }
            try
            {
                return (T)Convert.ChangeType(raw, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return defaultValue;
            }
        }
    }

    extension(JsonMapper)
    {
        // ToJson with pretty printing switched on or off.
        public static string ToJson(object obj, bool pretty)
        {
            if (!pretty)
                return JsonMapper.ToJson(obj);
            JsonWriter writer = new JsonWriter();
            writer.PrettyPrint = true;
            JsonMapper.ToJson(obj, writer);
            return writer.ToString();
        }
    }
}
