/*
 * Calls a method on the current Android activity, taking the method name from the first argument
 * and passing one empty string.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class SDKCallBackUtil
{

    [DllImport("__Internal")]
    static extern void IosItem(string title, string msg);

    public static void Action(params System.Object[] data)
    {
        CallAndroid(data);
    }

    private static void CallAndroid(params System.Object[] data)
    {
        AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject act = actClass.GetStatic<AndroidJavaObject>("currentActivity");
        // data needs at least one element; any further elements are ignored.
        act.Call(data[0].ToString(), "");
    }
}
