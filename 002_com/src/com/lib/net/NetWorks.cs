using System;
using System.IO;
using System.Net.Http;
using System.Text;
using UnityEngine;
using com.lib.even;

namespace com.lib.net
{
    /// <summary>
    /// Loads a file path (or file:// address) or an http(s) address and calls back before
    /// returning.
    /// </summary>
    public class NetWorks
    {
        public class HttpData : IToolsParam
        {
            public HttpData(int _status, object _data)
            {
                status = _status;
                data = _data;
            }

            /// <summary>
            /// 1 on success; 0 on failure, with the error message as data.
            /// </summary>
            public int status { get; set; }

            public object data { get; set; }
        }

        private static NetWorks instance = null;

        public static NetWorks Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NetWorks();
                }
                return instance;
            }
        }

        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Data gives the UTF-8 text and Byte the bytes. Image, Audio and AssetBundle give the
        /// engine asset named after the file (a Texture2D, an AudioClip, a GameObject), once the
        /// file has been read.
        /// </summary>
        public void RequestLocal(string url, EventPool.NetCallBack callback, LocalType type)
        {
            HttpData result;
            try
            {
                result = new HttpData(1, ToData(url, Read(url), type));
            }
            catch (Exception e)
            {
                result = new HttpData(0, e.Message);
            }
            callback(result);
        }

        private byte[] Read(string url)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                return client.GetByteArrayAsync(url).GetAwaiter().GetResult();
            }
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                url = new Uri(url).LocalPath;
            }
            return File.ReadAllBytes(url);
        }

        private object ToData(string url, byte[] bytes, LocalType type)
        {
            string name = Path.GetFileNameWithoutExtension(url);
            switch (type)
            {
                case LocalType.Data:
                    return Encoding.UTF8.GetString(bytes);
                case LocalType.Byte:
                    return bytes;
                case LocalType.Image:
                    return Resources.Load(name, typeof(Texture2D));
                case LocalType.Audio:
                    return Resources.Load(name, typeof(AudioClip));
                default:
                    return Resources.Load(name, typeof(GameObject));
            }
        }
    }
}
