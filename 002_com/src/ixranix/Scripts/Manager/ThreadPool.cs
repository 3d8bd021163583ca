/*
 * Runs each callback on its own new thread and records the thread in a dictionary under an
 * increasing id, so it can be aborted singly or all together. The callback and its argument travel
 * to Action packed in a Hashtable, which is passed as the thread's start parameter. Entries stay
 * in the dictionary after their thread ends; only Dispose removes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using com.lib.even;
namespace ixranix.Scripts.Manager {
    public class ThreadPool :IDisposable {
        private int id = 0;
        private static ThreadPool instance = null;
        public static ThreadPool Instance {
            get {
                if (instance == null) {
                    instance = new ThreadPool();
                }return instance;
            }
        }
        public Dictionary<int, ThreadData> data = new Dictionary<int, ThreadData>();
        /// <summary>
        /// The returned ThreadData carries the id that Dispose(int) needs.
        /// </summary>
        public ThreadData OpenThread(EventPool.EventParamCall callback, object data=null) {
            Hashtable table=new Hashtable();
            table["call"] = callback;
            table["data"] = data;
            ThreadData m=new ThreadData();
            // Ids start at 1 and rise by one per call, so the first call gets 1 and the second 2.
            m.threadId = getThread;
            ParameterizedThreadStart start=new ParameterizedThreadStart(Action);
            Thread thread=new Thread(start);
            m.thread = thread;
            // The thread is registered before it starts, so its entry exists even if it finishes
            // at once.
            lock (this.data) {
                this.data[m.threadId] = m;
            }
            thread.Start(table);
            return m;
        }



        /// <summary>
        /// Runs on the new thread and unpacks the table built by OpenThread.
        /// </summary>
        private void Action(object o) {
            Hashtable h = o as Hashtable;
            EventPool.EventParamCall _call = h["call"] as EventPool.EventParamCall;
            object obj = h["data"];
            _call(obj);
        }        
        public void Dispose() {
            foreach (KeyValuePair<int,ThreadData> v in data) {
                if (v.Value!=null) {
                    v.Value.thread.Abort();
                }
            }
            // The id counter is not reset, so later ids continue after the old ones.
            data.Clear();
        }
        public void Dispose(int id) {
            // An unknown id is ignored.
            if (data.ContainsKey(id)) {
                ThreadData t = data[id];
                if (t.thread!=null) {
                    t.thread.Abort();
                }
                data.Remove(id);
            }
        }
        private int getThread {
            get {
                lock (data) {
                    id++;
                    return id;
                }
            }
        }


    }
}
