/*
 * Keeps popup GameObjects keyed by an id the caller chooses, creating each one under this object's
 * transform from a prefab loaded through ResourceManager. ShowPop activates a cached popup, plays
 * the show effect and calls any callback registered in showDataCall. HidePop plays the hide
 * effect, deactivates the popup and uses hideDataCall. HidePopDestroy destroys the object and
 * drops its entry and its hide callback. LoadPop creates a popup but leaves it inactive. Effects
 * are not played here: PlayEffect sends an EffectPlay event through EventUtil.
 */
using UnityEngine;
using System.Collections.Generic;
using com.lib.net;
using com.lib.param;
using com.lib.even;

namespace com.lib.manager
{
    public class UIManager : MonoBehaviour,LuaInterFaceL
    {
        /// <summary>
        /// Wraps the popup object handed to show and hide callbacks.
        /// </summary>
        public class PopData : IToolsParam
        {
            public PopData(GameObject obj)
            {
                item = obj;
            }

            public GameObject item { get; set; }
        }

        public Dictionary<object, GameObject> item = new Dictionary<object, GameObject>();

        public Dictionary<object, EventPool.EventCall> showDataCall = new Dictionary<object, EventPool.EventCall>();

        public Dictionary<object, EventPool.EventCall> hideDataCall = new Dictionary<object, EventPool.EventCall>();

        public static int depth = 0;
    
        public static UIManager Instance = null;
    
        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            item = new Dictionary<object, GameObject>();
            showDataCall = new Dictionary<object, EventPool.EventCall>();
            hideDataCall = new Dictionary<object, EventPool.EventCall>();
        }

        /**
        * @param proXyId ：唯一键
        * */
        public void HidePop(object proXyId)
        {
            if(item.ContainsKey(proXyId))
            {
                // The hide effect event is sent before the object is deactivated.
                PlayEffect(EffectType.Hide, item[proXyId]);
                item[proXyId].gameObject.SetActive(false);
                if(hideDataCall.ContainsKey(proXyId))
                {
                    hideDataCall[proXyId](new PopData(item[proXyId]));
                }
            }
        }

        /**
        * @param proXyId ：唯一键
        * */
        public void HidePopDestroy(object proXyId)
        {
            if (item.ContainsKey(proXyId))
            {
                Destroy(item[proXyId].gameObject);
                if(hideDataCall.ContainsKey(proXyId))
                {
                    // Any show callback for this id stays registered.
                    hideDataCall.Remove(proXyId);
                }
                item.Remove(proXyId);
            }
        }

        public int cacheCount
        {
            get
            {
                return item.Count;
            }
        }

        /**
        * @param name ：加载的物体
        * @param proXyId ：唯一键
        * */
        public void LoadPop(string name,object proXyId)
        {
            // An id that is already present is left as it is: nothing is loaded or shown.
            if (item.ContainsKey(proXyId))
            {
            }
            else
              ResourceManager.Instance.LoadAssets(name, (IToolsParam param) =>
                {
                    NetWorks.HttpData data = param as NetWorks.HttpData;
                    // The loaded asset must be a GameObject prefab carrying UIProxy, which
                    // receives proXyId so the instance knows its key.
                    GameObject obj = Instantiate(data.data as GameObject);
                    obj.transform.parent = transform;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    obj.GetComponent<UIProxy>().proxyId = proXyId;
                    item.Add(proXyId, obj);
                    // The popup stays inactive, so a later ShowPop with the same id activates it
                    // from the cache.
                    obj.gameObject.SetActive(false);
                }, LocalType.AssetBundle,ResourceManager.AssetsType.Resource,false,typeof(GameObject));
        }

        /**
        * @param name ：加载的物体的名字
        * @param proXyId ：唯一键
        * */
        public void ShowPop(string name, object proXyId, ResourceManager.AssetsType type= ResourceManager.AssetsType.Resource)
        {
            if (item.ContainsKey(proXyId))
            {
                item[proXyId].gameObject.SetActive(true);
                PlayEffect(EffectType.Show, item[proXyId]);
                if(showDataCall.ContainsKey(proXyId))
                {
                    showDataCall[proXyId](new PopData(item[proXyId]));
                }
            }
            else
            {
                // Unlike the cached path, a newly created popup plays the show effect but does not
                // call the show callback.
                ResourceManager.Instance.LoadAssets(name, (IToolsParam param) =>
                {
                    NetWorks.HttpData data = param as NetWorks.HttpData;
                    GameObject obj = Instantiate(data.data as GameObject);
                    obj.transform.parent = transform;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    obj.GetComponent<UIProxy>().proxyId = proXyId;
                    item.Add(proXyId, obj);
                    PlayEffect(EffectType.Show, item[proXyId]);
                }, LocalType.AssetBundle,type,false, typeof(GameObject));
            }
        }

        /// <summary>
        /// Nothing is played unless a handler is registered in EventUtil under
        /// RegisterType.EffectPlay.
        /// </summary>
        public void PlayEffect(EffectType type, GameObject obj)
        {
            EffectParam param = new EffectParam(1, obj, type);
            EventUtil.SendEvent(RegisterType.EffectPlay, param);
        }
    }
}
