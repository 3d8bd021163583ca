/*
 * Loads prefabs and audio clips from Resources by joining folder and name with a slash, so
 * ("DDZPackCard", "UI/prefab") loads "UI/prefab/DDZPackCard".
 */
using UnityEngine;

public static class BundleManager
{
    public static Object LoadPrefab(string name, string folder)
    {
        return Resources.Load(folder + "/" + name);
    }

    public static AudioClip LoadAudioClip(string name, string ext = ".ogg", string folder = "sounds")
    {
        return Resources.Load<AudioClip>(folder + "/" + name);
    }

    public static AudioClip LoadAudioClipMP3(string name, string ext, string folder)
    {
        return Resources.Load<AudioClip>(folder + "/" + name);
    }
}
