/*
 * Caches downloaded image bytes by URL, shared through a lazily created singleton. SetImage
 * returns cached bytes at once, or starts a background download through ThreadPool and returns
 * null, so callers must ask again later. The caller and the worker thread both lock the
 * dictionary.
 */
using System.Collections.Generic;
using System.Net;
using UnityEngine;
using ixranix.Scripts.Manager;
namespace ixranix.Scripts.Lib.Manager {
    public class ImageManager {
        private static ImageManager instance = null;
        public Dictionary<string, byte[]> array=new Dictionary<string, byte[]>();
        public static ImageManager Instance {
            get {
                if (instance==null) {
                    instance=new ImageManager();
                }return instance;
            }
        }
        public byte[] SetImage(string url) {
            lock (array) {
                if (array.ContainsKey(url)) {
                    return array[url];
                }else {
                    // The url is passed as the thread's data argument and read back as
                    // o.ToString().
                    ThreadPool.Instance.OpenThread(o => {
                            WebClient client = new WebClient();
                            byte[] data = client.DownloadData(o.ToString());
                            lock (array) {
                                // Another download of the same url may have finished first, and
                                // Add would throw on the duplicate key.
                                if (array.ContainsKey(url)) {
                                    array[url] = data;
                                }
                                else {
                                    array.Add(url, data);
                                }
                            }
                    }, url);
                    // Until the first download finishes, each call for this url starts another
                    // download.
                    return null;
                }
            }
        }
    }
}
