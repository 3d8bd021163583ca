/*
 * Saves and loads one ConfigTools record and two text blobs as files under the folder held in
 * path, passing each file through BufferManager encoding when written and decoding when read.
 * Every method builds its file name from the static path, which comes from
 * Util.persistentDataPath, so that value must be set before this class is first used or before
 * Init runs. Each loader returns null when its file does not exist.
 */
using System;
using System.IO;
using System.Text;
using com.lib.param;
using MiniJSON;
using System.Collections.Generic;

public class ConfigToolsManager
{

    /// <summary>
    /// Evaluated once when the class is first touched; Init recomputes it from the then-current
    /// persistentDataPath.
    /// </summary>
    static string path = Util.persistentDataPath + "cm/";
    public static void Init(string floder)
    {
        if (!Directory.Exists(floder))
        {
            Directory.CreateDirectory(floder);
        }
        path = Util.persistentDataPath + "cm/";
    }

    public static void AddAppend(string path, bool append, int saveType, System.Object msg)
    {

    }

    public static void SaveMe(ConfigTools p)
    {
        // Only the data dictionary is stored; LoadMe wraps the decoded dictionary in a new
        // ConfigTools.
        byte[] b = BufferManager.Encode(p.data);
        File.WriteAllBytes(path + "me.hsdb", b);
    }

    /// <summary>
    /// 本地测试
    /// </summary>
    public static void LocalEditorTools()
    {
    }

    public static ConfigTools LoadMe()
    {
        if (File.Exists(path + "me.hsdb"))
        {
            byte[] d = File.ReadAllBytes(path + "me.hsdb");
            Dictionary<string, System.Object> result = BufferManager.DecodeArray(d);
            ConfigTools rs = new ConfigTools();
            rs.data = result;
            return rs;
        }
        return null;
    }



    public static void SaveNearMsg(string json)
    {
        // Text becomes UTF-8 bytes before encoding, and the loaders undo both steps in reverse
        // order.
        byte[] b = System.Text.Encoding.UTF8.GetBytes(json);
        byte[] o = BufferManager.Encode(b);
        File.WriteAllBytes(path + "near.hsdb", o);
    }
    public static string LoadNearMsg(string json)
    {
        if (File.Exists(path + "near.hsdb"))
        {
            byte[] d = File.ReadAllBytes(path + "near.hsdb");
            byte[] rs = BufferManager.Decode(d);
            return System.Text.Encoding.UTF8.GetString(rs);
        }
        return null;
    }
    public static void SaveFriendMsg(string json)
    {
        byte[] b = System.Text.Encoding.UTF8.GetBytes(json);
        byte[] o = BufferManager.Encode(b);
        File.WriteAllBytes(path + "friend.hsdb", o);
    }
    public static string LoadFriendMsg(string json)
    {
        if (File.Exists(path + "friend.hsdb"))
        {
            byte[] d = File.ReadAllBytes(path + "friend.hsdb");
            byte[] rs = BufferManager.Decode(d);
            return System.Text.Encoding.UTF8.GetString(rs);
        }
        return null;
    }
}
