/*
 * Downloads one http or https URL to a file on a background thread, reading chunks of up to 1024
 * bytes into a buffer sized by the length given to the constructor. A one-second Timer computes
 * the speed and queues an entry pointing at the shared DownLoadData in a static list. Each call to
 * the static Update passes the oldest queued entry to the callback and disposes that entry's timer
 * once finish is set. Starting a URL that is already registered flags the earlier instance as
 * aborted, and DesTory flags every registered instance.
 */
using UnityEngine;
using System.Net;
using System.IO;
using System;
using System.Collections.Generic;
using System.Threading;
namespace com.lib.manager
{
    public class DownLoadManager
    {
        public delegate void DownLoadFileManagerCallBack(DownLoadData data);

        private string _url = string.Empty;
        /// <summary>
        /// Expected byte length. It sizes the whole buffer and limits each read, and Start refuses
        /// to run when it is zero.
        /// </summary>
        private int _lenth = 0;
        private string _savepath = string.Empty;
        private DownLoadData dd = new DownLoadData();

        private DownLoadFileManagerCallBack _call = null;

        /// <summary>
        /// The value of currentLength at the previous tick, so the difference gives the bytes read
        /// during the last second.
        /// </summary>
        private int _downlast = 0;

        private Timer temp=null;

        /// <summary>
        /// Shared by all instances and keyed by URL, so starting the same URL again stops the
        /// earlier download.
        /// </summary>
        static Dictionary<string, DownLoadManager> data = new Dictionary<string, DownLoadManager>();

        /// <summary>
        /// The download loop checks this between reads. Another instance's Start or DesTory sets it
        /// from outside.
        /// </summary>
        private volatile bool aborted = false;
        
        public DownLoadManager(string url, int lenth, string savepath, DownLoadFileManagerCallBack call = null)
        {
            _url = url;
            _lenth = lenth;
            _savepath = savepath;
            _call = call;
        }

        public void AddTimerData()
        {
            // The timer first ticks after one second and then every second, until Update disposes
            // it.
            temp = new Timer(TimerCallBack, "", 1000, 1000);
        }

        void TimerCallBack(object o)
        {
            AddDonwloadgetData();
            // Each tick queues a reference to the same dd rather than a copy, so the callback sees
            // the values as they are when Update runs.
            CallBcakHelp c = new CallBcakHelp();
            c.call = _call;
            c.dd = dd;
            c.timer = temp;
            savedata.Add(c);
        }

        static List<CallBcakHelp> savedata = new List<CallBcakHelp>();

        /// <summary>
        /// This only sets the flags: each thread stops at its next loop check and closes its
        /// streams. The entries stay in data.
        /// </summary>
        public static void DesTory()
        {
            foreach (KeyValuePair<string, DownLoadManager> m in data)
            {
                m.Value.aborted = true;
            }
        }

        /// <summary>
        /// At most one queued entry is delivered per call, so entries wait in the list when ticks
        /// arrive faster than calls.
        /// </summary>
        public static void Update()
        {
            if (savedata.Count > 0)
            {
                CallBcakHelp m = savedata[0];
                if (m.call != null)
                {
                    m.call(m.dd);
                }
                // The timer is stopped only once an entry is delivered while finish is set.
                if (m.dd.finish)
                {
                    m.timer.Dispose();
                }
                savedata.RemoveAt(0);
            }
        }

        /// <summary>
        /// Returns false without starting when the URL is not http or https, or when the length is
        /// zero.
        /// </summary>
        public bool Start()
        {
            if (!_url.StartsWith("http://") && !_url.StartsWith("https://"))
            {
                return false;
            }
            if (_lenth == 0)
            {
                return false;
            }
            // The older download is flagged but not waited for, so both threads can run briefly.
            if (data.ContainsKey(_url))
            {
                data[_url].aborted = true;
                data.Remove(_url);
            }
            AddTimerData();
            Thread temp = new Thread(Download);
            temp.Start();
            data.Add(_url, this);
            return true;
        }

        public void AddDonwloadgetData()
        {
            // Speed is counted in whole kilobytes per tick. For example, 5000 new bytes give 5000
            // / 1024 = 4.
            int w = dd.currentLength - _downlast;
            int kp = w / 1024;
            dd.speed = kp;
            _downlast = dd.currentLength;
        }

        private void Download()
        {
            HttpWebResponse webResopnse = null;
            Stream st;
            byte[] by;
            int osize, size, rsize;
            FileStream fs;
            try
            {
                HttpWebRequest temp = WebRequest.Create(_url) as HttpWebRequest;
                webResopnse = temp.GetResponse() as HttpWebResponse;
                Debug.Log(_lenth);
                dd.fileLength = _lenth;
                dd.finish = false;
                dd.currentLength = 0;
                st = webResopnse.GetResponseStream();
                //缓存
                by = new byte[_lenth];
                osize = 0;
                //每次读取1024
                size = _lenth > 1024 ? 1024 : _lenth;
                rsize = st.Read(by, 0, size);
                // FileMode.CreateNew throws when the file already exists, which sends control into
                // the catch below.
                fs = new FileStream(_savepath, FileMode.CreateNew, FileAccess.Write);
                fs.Write(by, osize, rsize);
            }
            catch (Exception e)
            {
                // The request failed or the file already exists: the download ends here, short of
                // its length, and the response is released.
                Debug.Log(e.Message);
                if (webResopnse != null)
                {
                    webResopnse.Close();
                }
                dd.finish = true;
                return;
            }
       
            // The loop ends when a read returns 0 bytes, when aborted is set, or when an exception
            // is thrown.
            while (rsize > 0 && !aborted)
            {
                try
                {
                    dd.currentLength += rsize;
                    // The next read asks for the bytes still missing, capped at 1024. With 2500
                    // bytes expected and 2048 already read, it asks for 452.
                    size = dd.fileLength - dd.currentLength > 1024 ? 1024 : dd.fileLength - dd.currentLength;
                    osize += rsize;
                    // Each read lands at offset osize, so the whole file builds up in by, and the
                    // same slice is then written to the file.
                    rsize = st.Read(by, osize, size);
                    fs.Write(by, osize, rsize);
                }
                catch(Exception e)
                {
                    Debug.Log(e.Message);
                    break;
                }        
            }
            Debug.Log("Finisgh1111111");
            // Marked finished even when the loop left through an exception (not when stopped), and
            // the progress is then forced to the full length.
            dd.finish = !aborted;
            if (dd.finish)
            {
                dd.currentLength = dd.fileLength;
            }
            fs.Close();
            st.Close();
        }

    }


    /// <summary>
    /// Pairs a callback with the progress object and the timer that produced it, so Update can both
    /// deliver the data and stop the timer.
    /// </summary>
    public class CallBcakHelp
    {
        public DownLoadManager.DownLoadFileManagerCallBack call { get; set; }

        public DownLoadData dd { get; set; }

        public Timer timer { get; set; }
    }
}
