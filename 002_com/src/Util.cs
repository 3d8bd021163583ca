/*
 * Static helpers shared across the app: storage path fields, Base64 text conversion, Unity logging
 * with an optional type suffix, transform copying, date helpers and folder packing through
 * UPKFolder. streamingAssetsPath and persistentDataPath start empty and must be assigned before
 * other classes build file paths from them. dataPath is read from Unity once, when the class
 * initializes.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

using com.lib.compress;
using System.Security.Cryptography.X509Certificates;
public class Util
{

    public static String streamingAssetsPath = String.Empty;
    public static String persistentDataPath = String.Empty;
    public static String dataPath = Application.dataPath + "/";
    public static string Decode(string val)
    {
        return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(val));
    }

    public static string Encode(string val)
    {
        return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(val));
    }

    /// <summary>
    /// True exactly when Unity reports NotReachable, so true means no network is available.
    /// </summary>
    public static bool netBeUsed { get { return Application.internetReachability == NetworkReachability.NotReachable; } }

    /// <summary>
    /// With a type, " at type: " and the type name are appended, e.g. "load failed at type: Util".
    /// </summary>
    public static void Log(string msg, Type type = null)
    {
        if (type == null)
        {
            Debug.Log(msg);
        }
        else
            Debug.Log(msg + " at type: " + type);
    }

    public static void LogWarning(string msg, Type type = null)
    {
        if (type == null)
        {
            Debug.LogWarning(msg);
        }
        else
            Debug.LogWarning(msg + " at type: " + type);
    }

    public static void LogError(string msg, Type type = null)
    {
        if (type == null)
        {
            Debug.LogError(msg);
        }
        else
            Debug.LogError(msg + " at type: " + type);
    }


    /// <summary>
    /// The clone is placed under parent, then reset to local position zero and scale one, and given
    /// the source's name so the "(Clone)" suffix Instantiate adds is dropped.
    /// </summary>
    public static Transform CopyChild(Transform parent, Transform child)
    {
        Transform item = GameObject.Instantiate(child);
        item.parent = parent;
        item.localPosition = Vector3.zero;
        item.localScale = Vector3.one;
        item.name = child.name;
        return item;
    }

    /// <summary>
    /// Uses the local clock, e.g. 29 for February in a leap year.
    /// </summary>
    public static Int32 DaysInMonth { get { return DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month); } }

    /// <summary>
    /// Whole seconds only; getTimerBySecond(90) gives 00:01:30.
    /// </summary>
    public static TimeSpan getTimerBySecond(int seconds)
    {
        return new TimeSpan(0, 0, seconds);

    }

    /// <summary>
    ///将文件夹压缩 
    /// </summary>
    public static void CompressFloder(String floder, String outpath, ProgressDelegate delete)
    {
        UPKFolder.PackFolderAsync(floder, outpath, delete);
    }

    /// <summary>
    /// 解压文件
    /// </summary>
    public static void UnCompressFloder(String src, String outpath, ProgressDelegate delete)
    {
        UPKFolder.UnPackFolderAsync(src, outpath, delete);
    }
}
