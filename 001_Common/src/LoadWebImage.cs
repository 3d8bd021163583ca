/*
 * Loads an image into the UITexture on the same object from an http(s) URL or a local file.
 * Downloads run off the main thread and hand their bytes over under a lock; Update picks them up
 * and builds the Texture2D on the main thread, where Unity requires it.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public class LoadWebImage : MonoBehaviour
{
    private static readonly HttpClient m_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

    private UITexture m_Texture;
    private string m_Url;
    private string m_LoadedUrl;
    private byte[] m_LoadedBytes;

    void Awake()
    {
        m_Texture = GetComponent<UITexture>();
    }

    void Update()
    {
        byte[] bytes = null;
        lock (this)
        {
            // Bytes from a URL other than the latest seturl are dropped, so a slow earlier
            // download never replaces a newer image.
            if (m_LoadedBytes != null && m_LoadedUrl == m_Url)
                bytes = m_LoadedBytes;
            // Cleared every frame, accepted or not, so each download is applied at most once.
            m_LoadedBytes = null;
        }
        if (bytes != null)
            SetBytes(bytes);
    }

    public void seturl(string url)
    {
        m_Url = url;
        if (string.IsNullOrEmpty(url))
        {
            settextureNull();
            return;
        }
        if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
        {
            Task.Run(() => Download(url));
        }
        else if (File.Exists(url))
        {
            // A local file loads synchronously; a path that does not exist leaves the texture as
            // it was.
            SetBytes(File.ReadAllBytes(url));
        }
    }

    public void settextureNull()
    {
        if (m_Texture != null)
            m_Texture.mainTexture = null;
    }

    public void setgrey(bool grey)
    {
        if (m_Texture != null)
            m_Texture.color = grey ? Color.gray : Color.white;
    }

    private async Task Download(string url)
    {
        try
        {
            byte[] bytes = await m_Http.GetByteArrayAsync(url);
            lock (this)
            {
                m_LoadedUrl = url;
                m_LoadedBytes = bytes;
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("LoadWebImage " + url + ": " + e.Message);
        }
    }

    private void SetBytes(byte[] bytes)
    {
        if (m_Texture == null)
            return;
        Texture2D texture = new Texture2D(2, 2);
        if (texture.LoadImage(bytes))
            m_Texture.mainTexture = texture;
    }
}
