/*
 * Runs repeating timers in 100 ms steps. Awake schedules Action every 0.1 s, and Action starts one
 * coroutine per timer; a frame later the coroutine adds 100 to the timer's elapsed time. When the
 * elapsed time equals the duration, it resets to zero, the fire count goes up, and the callback
 * receives a LockData carrying the id, the count and the data. A timer is removed after repet
 * calls, or at its next step after KillTimer flags it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.lib.even;
namespace com.lib.manager
{
    public class TimerLock : MonoBehaviour
    {
        /// <summary>
        /// The getter increments before it returns, so the first id handed out is 3.
        /// </summary>
        private int currentId = 2;

        private int getId
        {
            get
            {
                currentId++;
                return currentId;
            }
        }

        public Dictionary<int, TimerData> item = new Dictionary<int, TimerData>();

        public static TimerLock Instance = null;

        void Awake()
        {
            Instance = this;
            InvokeRepeating("Action", 0, 0.1f);
        }

        /// <summary>
        /// No id is returned, so a caller who needs KillTimer must read the id from the LockData
        /// given to its callback.
        /// </summary>
        public void AddTimer(int deution,int repet, EventPool.EventCall callback, object data=null)
        {
            int id = getId;
            TimerData temp = new TimerData(id,repet,deution,callback,data);
            item.Add(id, temp);
        }

        private void Action()
        {
            // The keys are copied because the coroutines started here remove entries from item.
            List<int> temp = new List<int>(item.Keys);
            for (int i = 0; i < temp.Count; i++)
            {
                StartCoroutine(ExtendProgress(temp[i]));
            }
        }

        public void KillTimer(int id)
        {
            if (item.ContainsKey(id))
            {
                item[id].isStop=true;
            }
        }

        private IEnumerator ExtendProgress(int id)
        {
            yield return null;
            TimerData data = item[id];
            if(!data.isStop)
            {
                data.currentduetion += 100;
                // The test is for equality, so the duration must be a multiple of 100. For
                // example, 300 fires every third step, while 250 never matches.
                if (data.currentduetion == data.duetion)
                {
                    data.currentduetion = 0;
                    data.fream += 1;
                    LockData ld = new LockData(data.id,data.fream,data.data);
                    data.callback(ld);
                    // The count starts at 0 and reaches 1 on the first call, so with repet 0 or
                    // less the timer runs until it is killed.
                    if (data.fream == data.repet)
                    {
                        item.Remove(data.id);
                    }
                }
            }
            else
            {
                item.Remove(data.id);
            }
        }
    }
    /// <summary>
    /// Passed to timer callbacks: the timer id, how many times the timer has fired including this
    /// call, and the caller's data.
    /// </summary>
    public class LockData : IToolsParam
    {
        public LockData(int _id, int _fream, object _data)
        {
            id = _id;
            fream = _fream;
            data = _data;
        }
        public int id { get; set; }

        public int fream { get; set; }

        public object data { get; set; }
    }

    /// <summary>
    /// Per-timer state that ExtendProgress updates in place. fream counts the calls made so far and
    /// currentduetion the elapsed milliseconds.
    /// </summary>
    public class TimerData : IToolsParam
    {
        public int id { get; set; }

        public int fream { get; set; }

        public int repet { get; set; }

        public int duetion { get; set; }

        public EventPool.EventCall callback { get; set; }
        // 当前进度
        public int currentduetion { get; set; }

        public object data { get; set; }

        public bool isStop=false;

        public TimerData(int _id, int _repet, int _duetion, EventPool.EventCall _callback, object _data)
        {
            this.id = _id;
            this.repet = _repet;
            this.duetion = _duetion;
            this.callback = _callback;
            this.data = _data;
        }
       

        
    }
}
