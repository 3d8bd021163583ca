/*
 * Keeps an in-memory table of rows per file name, read from encoded JSON arrays under
 * persistentDataPath + "cm/", and rewrites the whole file after each change. InitDataBase must run
 * for a name first, because Add, Update, Remove and AddALL check data.ContainsKey and do nothing
 * otherwise. SaveYinQing maps an integer operation code onto these methods. Each write turns every
 * row's data dictionary into one JSON array, encodes it as UTF-8, passes it through
 * BufferManager.Encode and overwrites the file.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Text;
using System.IO;
using MiniJSON;
using com.lib.param;

public class LocalTools
{

    /// <summary>
    /// Keyed by file name, which is also the file's name on disk; Select hands out these same list
    /// instances, so edits made through them change the cache without touching the file.
    /// </summary>
    public static Dictionary<string, List<ConfigTools>> data = new Dictionary<string, List<ConfigTools>>();

    /// <summary>
    /// Expects a JSON array of objects, e.g. [{"id":1},{"id":2}] yields two rows; if the text is
    /// not an array the as-cast gives null and the foreach throws.
    /// </summary>
    private static List<ConfigTools> getJsonList(string json)
    {
        List<System.Object> list = Json.Deserialize(json) as List<System.Object>;
        List<ConfigTools> data = new List<ConfigTools>();
        foreach (System.Object obj in list)
        {
            ConfigTools item = new ConfigTools();
            Dictionary<string, System.Object> d = obj as Dictionary<string, System.Object>;
            foreach (KeyValuePair<string, System.Object> p in d)
            {
                item.Set(p.Key, p.Value);
            }
            data.Add(item);
        }
        return data;
    }

    private static ConfigTools getJson(string json)
    {
        Dictionary<string, System.Object> dic = Json.Deserialize(json) as Dictionary<string, System.Object>;
        ConfigTools rs = new ConfigTools();
        foreach (KeyValuePair<string, System.Object> p in dic)
        {
            rs.Set(p.Key, p.Value);
        }
        return rs;
    }

    /// <summary>
    /// A missing file still registers an empty list so later writes work; Dictionary.Add throws if
    /// the same name is initialized twice.
    /// </summary>
    public static void InitDataBase(string fileName)
    {
        if (File.Exists(Util.persistentDataPath + "cm/" + fileName))
        {
            String json = Encoding.UTF8.GetString(BufferManager.Decode(File.ReadAllBytes(Util.persistentDataPath + "cm/" + fileName)));
            List<ConfigTools> rs = getJsonList(json);
            data.Add(fileName, rs);
        }
        else
        {
            data.Add(fileName, new List<ConfigTools>());
        }
    }

    public enum LocalType
    {
        ADD = 0, UPDATE = 1, DELETE = 2, SELECT = 3, AddALL = 4
    }

    public static System.Object SaveYinQing(String path, Int32 state, String val, String param1, String param2)
    {
        // Enum.Parse also accepts numbers outside the enum, so a state of 7 matches no case and
        // the method returns null.
        switch ((LocalType)Enum.Parse(typeof(LocalType), state.ToString()))
        {
            case LocalType.ADD:
                Add(path, val);
                break;
            case LocalType.UPDATE:
                Update(path, val, param1);
                break;
            case LocalType.DELETE:
                Remove(path, val, param1);
                break;
            case LocalType.AddALL:
                AddALL(path, val);
                break;
            case LocalType.SELECT:
                return Select(path);
        }
        return null;
    }

    public static List<ConfigTools> Select(String path)
    {

        if (data.ContainsKey(path))
        {
            return data[path];
        }
        else
            return new List<ConfigTools>();
    }

    /// <summary>
    /// val is a key name, not a value: the first row whose data contains that key is removed, e.g.
    /// rows [{a:1},{b:2}] with val "b" leave [{a:1}].
    /// </summary>
    public static void Remove(String path, String val, String param1)
    {
        if (data.ContainsKey(path))
        {
            List<ConfigTools> d = data[path];
            for (int i = 0; i < d.Count; i++)
            {
                ConfigTools p = d[i];
                if (p.data.ContainsKey(val))
                {
                    d.RemoveAt(i);
                    List<Dictionary<string, System.Object>> list = new List<Dictionary<string, System.Object>>();
                    foreach (ConfigTools p1 in d)
                    {
                        list.Add(p1.data);
                    }
                    String json = Json.Serialize(list);
                    File.WriteAllBytes(Util.persistentDataPath + "cm/" + path, BufferManager.Encode(Encoding.UTF8.GetBytes(json)));
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The first row holding key val is replaced outright by the object parsed from param1, not
    /// merged with it.
    /// </summary>
    static void Update(String path, String val, String param1)
    {
        if (data.ContainsKey(path))
        {
            List<ConfigTools> d = data[path];
            for (int i = 0; i < d.Count; i++)
            {
                ConfigTools p = d[i];
                if (p.data.ContainsKey(val))
                {
                    d[i] = getJson(param1);
                    List<Dictionary<string, System.Object>> list = new List<Dictionary<string, System.Object>>();
                    foreach (ConfigTools p1 in d)
                    {
                        list.Add(p1.data);
                    }
                    String json = Json.Serialize(list);
                    File.WriteAllBytes(Util.persistentDataPath + "cm/" + path, BufferManager.Encode(Encoding.UTF8.GetBytes(json)));
                    break;
                }
            }
        }
    }

    /// <summary>
    /// val must be a single JSON object; it becomes one new row appended at the end.
    /// </summary>
    static void Add(String path, String val)
    {
        if (data.ContainsKey(path))
        {
            List<ConfigTools> rs = data[path];
            rs.Add(getJson(val));
            List<Dictionary<string, System.Object>> list = new List<Dictionary<string, System.Object>>();
            foreach (ConfigTools p in rs)
            {
                list.Add(p.data);
            }
            String json = Json.Serialize(list);
            File.WriteAllBytes(Util.persistentDataPath + "cm/" + path, BufferManager.Encode(Encoding.UTF8.GetBytes(json)));
        }
    }

    /// <summary>
    /// Writes val straight to the file and replaces the in-memory list with the rows parsed from
    /// val.
    /// </summary>
    static void AddALL(String path, String val)
    {
        // val must be a JSON array of objects, the same shape InitDataBase reads back.
        if (data.ContainsKey(path))
        {
            File.WriteAllBytes(Util.persistentDataPath + "cm/" + path, BufferManager.Encode(Encoding.UTF8.GetBytes(val)));
            data[path] = getJsonList(val);
        }
    }
}
