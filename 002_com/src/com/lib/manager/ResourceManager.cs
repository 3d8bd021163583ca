/*
 * Loads assets in one of two ways. Resources.Load answers before the call returns, and
 * NetWorks.RequestLocal answers through its callback. Results are wrapped in NetWorks.HttpData
 * with status 1, or with status 0 and the exception message when Resources.Load throws. Both paths
 * first look up the URL in a key-value store, which the IData members Set, Get, Remove and Clear
 * maintain; loading never writes to it, so only values placed with Set are reused. Instance is
 * assigned in Start, so callers that run earlier see null.
 */
using UnityEngine;
using System.Collections.Generic;
using com.lib.net;
using com.lib.even;
using System;

namespace com.lib.manager
{
    public class ResourceManager : MonoBehaviour, IData
    {
        public enum AssetsType
        {
            Resource,
            Assets,
        }

        public static ResourceManager Instance = null;

        private Dictionary<object, object> item = new Dictionary<object, object>();

        private void Start()
        {
            Instance = this;
        }

        /**
       * @param url：地址
       * @param callback：回调
       * @param type：assetsbundle方式加载的版本类型
       * @param asset:资源加载的方式，如果是Data or CdnData 需要远程配置
       * @param cache:是否采用Resource Cache 存储
       * @param :资源类型
       * */
        public void LoadAssets(string url, EventPool.NetCallBack callback,LocalType type= LocalType.Data,AssetsType asset = AssetsType.Resource,bool cache=false,Type loadtype=null)
        {
            // With Resource the callback has run by the time LoadAssets returns; with Assets it
            // may run later.
            switch(asset)
            {
                case AssetsType.Resource:
                    callback(LoadAssets(url, cache, loadtype));
                    break;
                case AssetsType.Assets:
                    LoadAssets(callback,url,type);
                    break;
            }
        }

        private void LoadAssets(EventPool.NetCallBack callback,string url,LocalType type)
        {
            if (item.ContainsKey(url))
            {
                // A value stored with Set under this URL is returned as the asset without any
                // request.
                callback(new NetWorks.HttpData(1, item[url]));
            }
            else
            NetWorks.Instance.RequestLocal(url, callback,type);
        }

        private NetWorks.HttpData LoadAssets(string url,bool Cache,Type type)
        {
            try
            {
                if (item.ContainsKey(url))
                {
                    return new NetWorks.HttpData(1, item[url]);
                }
                // Resources.Load returns null for a missing asset instead of throwing, so status 1
                // can carry a null object.
                UnityEngine.Object o = Resources.Load(url, type);
                return new NetWorks.HttpData(1, o);
            }
            catch(Exception e)
            {
                return new NetWorks.HttpData(0, e.Message);
            }
        }

        /**
       * Resource 卸载资源
       * */
        public void UnLoad()
        {
            // Frees loaded assets that are no longer referenced, then forces a managed garbage
            // collection.
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        /// <summary>
        /// Adds the key or overwrites it, so the latest Set wins.
        /// </summary>
        public void Set(object key, object val)
        {
            if(item.ContainsKey(key))
            {
                item[key] = val;
            }
            else
            {
                item.Add(key, val);
            }
        }

        public object Get(object key)
        {
            if (item.ContainsKey(key))
            {
                return item[key];
            }
            return null;
        }

        public void Clear()
        {
            item.Clear();
        }

        public bool HasKey(object key)
        {
            return item.ContainsKey(key);
        }

        public void Remove(object key)
        {
            if(item.ContainsKey(key))
            {
                item.Remove(key);
            }
        }

        public int getCount
        {
            get
            {
                return item.Count;
            }
        }

        /// <summary>
        /// Returns the live dictionary, so changes made through it affect later lookups and loads.
        /// </summary>
        public object data
        {
            get
            {
                return item;
            }
        }
    }
}
