/*
 * Singleton window manager. ShowWindow reuses a live window, or creates one by loading a Resources
 * prefab named after the WindowID without its prefix, adding the component type registered for
 * that id and caching it by id. Windows live under a root object that persists across scenes. A
 * show mode of HideOther hides every other open window first. Destroyed windows are dropped from
 * the cache when next looked up, and a destroyed root makes GetInstance start a fresh manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TinyFrameWork
{
    public class UIManager
    {
        private const string IdPrefix = "WindowID_";

        private static UIManager m_Instance;

        /// <summary>
        /// Maps each id to the component added on creation. Ids missing here get a plain
        /// UIBaseWindow, and four info-page ids share UIInfoPage.
        /// </summary>
        private static readonly Dictionary<WindowID, Type> m_WindowTypes = new Dictionary<WindowID, Type>
        {
            { WindowID.WindowID_MainMenu, typeof(MainMenu) },
            { WindowID.WindowID_UIGameMain, typeof(BRIDEMEX.GameMain) },
            { WindowID.WindowID_UIZGameMain, typeof(BRIDEMEX.FennoDorMain) },
            { WindowID.WindowID_DDZUIGameMain, typeof(BRIDEMEX.DDZGameMain) },
            { WindowID.WindowID_UINNGameMain, typeof(BRIDEMEX.NNGameMain) },
            { WindowID.WindowID_BackDDZGameMainPanel, typeof(BRIDEMEX.BackDDZGameMainPanel) },
            { WindowID.WindowID_Zhanji, typeof(UIzhanji) },
            { WindowID.WindowID_Zhanjizhong, typeof(Zhanjizhong) },
            { WindowID.WindowID_chakanhuifang, typeof(chakanhuifang) },
            { WindowID.WindowID_UIPlayBack, typeof(UIPlayBack) },
            { WindowID.WindowID_UIDDZPaijujieshu, typeof(DDZPaijujieshu) },
            { WindowID.WindowID_UICommonMessageBox, typeof(UICommonMessageBox) },
            { WindowID.WindowID_Loading, typeof(Loading) },
            { WindowID.WindowID_UITishikuang, typeof(Tishikuang) },
            { WindowID.WindowID_CreateMajing, typeof(CreateMajing) },
            { WindowID.WindowID_CreateMajing2, typeof(CreateMajing2) },
            { WindowID.WindowID_JoinRoom, typeof(JoinRoom) },
            { WindowID.WindowID_DaiKaiPanel, typeof(DaiKaiPanel) },
            { WindowID.WindowID_UIIPTiShi, typeof(UIIPTiShi) },
            { WindowID.WindowID_UITuiChu, typeof(UITuiChu) },
            { WindowID.WindowID_UIJiesantishi, typeof(UIJiesantishi) },
            { WindowID.WindowID_UIJiesantishizjh, typeof(UIJiesantishizjh) },
            { WindowID.WindowID_UIJiesanfangjian, typeof(UIJiesanfangjian) },
            { WindowID.WindowID_Shezhi, typeof(UIShezhi) },
            { WindowID.WindowID_UILiaotian, typeof(UILiaotian) },
            { WindowID.WindowID_UIFenxiang, typeof(UIFenxiang) },
            { WindowID.WindowID_UIBipai, typeof(UIBipai) },
            { WindowID.WindowID_UIJiaZhu, typeof(UIJiaZhu) },
            { WindowID.WindowID_UIxiaojujieshuzjh, typeof(UIxiaojujieshu) },
            { WindowID.WindowID_UIxiaojujieshunn, typeof(UIxiaojujieshuNN) },
            { WindowID.WindowID_UIJiangZhuang, typeof(UIJiangZhuang) },
            { WindowID.WindowID_UIJiangZhuangMJ, typeof(UIJiangZhuangMJ) },
            { WindowID.WindowID_UIJinJiMJ, typeof(UIJinJiMJ) },
            { WindowID.WindowID_UIJinJiDDZ, typeof(UIJinJiDDZ) },
            { WindowID.WindowID_UIPaihang, typeof(UIPaihang) },
            { WindowID.WindowID_E_MailPanel, typeof(E_MailPanel) },
            { WindowID.WindowID_Xiaoxi, typeof(Xiaoxi) },
            { WindowID.WindowID_UIFankuixinxi, typeof(UIFankuixinxi) },
            { WindowID.WindowID_UIFankuixinxi2, typeof(UIFankuixinxi2) },
            { WindowID.WindowID_ZhuanPan, typeof(ZhuanPan) },
            { WindowID.WindowID_Shimingrenzheng, typeof(Shimingrenzheng) },
            { WindowID.WindowID_UIGengxin, typeof(UIGengxin) },
            { WindowID.WindowID_UIHuodong, typeof(UIInfoPage) },
            { WindowID.WindowID_UILianxiwomen, typeof(UIInfoPage) },
            { WindowID.WindowID_RolesMajiang, typeof(UIInfoPage) },
            { WindowID.WindowID_Roles, typeof(UIInfoPage) },
            { WindowID.WindowID_UIBiSaiChang, typeof(UIBiSaiChang) },
            { WindowID.WindowID_UIjieguojiesuan_match, typeof(UIjieguojiesuan_match) },
            { WindowID.WindowID_UIGGPaijujieshu, typeof(UIGGPaijujieshu) },
            { WindowID.WindowID_UIDDZjieguojiesuan, typeof(UIDDZjieguojiesuan) },
            { WindowID.WindowID_UIDDZjieguojiesuan_match, typeof(UIDDZjieguojiesuan_match) },
            { WindowID.WindowID_UIjieguojiesuan_luck, typeof(JieguojiesuanItem_luck) },
            { WindowID.WindowID_UIjieguojiesuan, typeof(UIjieguojiesuan) },
            { WindowID.WindowID_UIPaijujieshu, typeof(UIPaijujieshu) },
            { WindowID.WindowID_UIUserInformation, typeof(UseriInformation) }
        };

        private readonly GameObject m_Root;
        /// <summary>
        /// Cache keyed by id. An entry may hold a destroyed component, which GetWindow removes.
        /// </summary>
        private readonly Dictionary<WindowID, UIBaseWindow> m_Windows = new Dictionary<WindowID, UIBaseWindow>();

        private UIManager()
        {
            m_Root = new GameObject("UIRoot");
            // DontDestroyOnLoad keeps the root and every window under it across scene loads.
            UnityEngine.Object.DontDestroyOnLoad(m_Root);
        }

        public static UIManager GetInstance()
        {
            // Unity's overloaded null check makes a destroyed root compare as null. In that case
            // the whole manager and its window cache are replaced, and the old windows are
            // forgotten.
            if (m_Instance == null || m_Instance.m_Root == null)
                m_Instance = new UIManager();
            return m_Instance;
        }

        public UIBaseWindow ShowWindow(WindowID id, object data = null)
        {
            UIBaseWindow window = GetWindow(id);
            // A window that is already showing is returned as is, without running ShowWindow again
            // or applying HideOther. To refresh its contents it must be hidden first.
            if (window != null && window.gameObject.activeSelf)
                return window;
            if (window == null)
                window = CreateWindow(id);
            // Only windows whose windowData has HideOther close the others. The default DoNothing
            // leaves them open.
            if (window.windowData.showMode == UIWindowShowMode.HideOther)
                HideOthers(window);
            // The object is activated before the virtual ShowWindow, so overrides run on an active
            // object even when they don't call the base.
            window.gameObject.SetActive(true);
            window.ShowWindow();
            return window;
        }

        /// <summary>
        /// Unknown or destroyed ids are ignored, and onComplete is then never called.
        /// </summary>
        public void HideWindow(WindowID id, Action onComplete = null)
        {
            UIBaseWindow window = GetWindow(id);
            if (window != null)
                window.HideWindow(onComplete);
        }

        public void CloseMessageBox(WindowID id)
        {
            HideWindow(id);
        }

        private UIBaseWindow GetWindow(WindowID id)
        {
            UIBaseWindow window;
            // Unity's == reports a destroyed component as null here. Such stale entries are
            // purged, so the id gets a fresh window next time.
            if (!m_Windows.TryGetValue(id, out window))
                return null;
            if (window == null)
            {
                m_Windows.Remove(id);
                return null;
            }
            return window;
        }

        private UIBaseWindow CreateWindow(WindowID id)
        {
            // The enum name without "WindowID_" is both the Resources path and the object name.
            // For example, WindowID_JoinRoom loads "JoinRoom".
            string name = id.ToString().Substring(IdPrefix.Length);
            GameObject prefab = Resources.Load(name) as GameObject;
            // Without a prefab an empty object is made, so the component's public references stay
            // unset.
            GameObject go = prefab != null ? UnityEngine.Object.Instantiate(prefab) : new GameObject();
            go.name = name;
            go.transform.parent = m_Root.transform;
            Type type;
            if (!m_WindowTypes.TryGetValue(id, out type))
                type = typeof(UIBaseWindow);
            UIBaseWindow window = (UIBaseWindow)go.AddComponent(type);
            // The window is stored under the requested id, not under the windowID the component
            // sets for itself, so lookups always use the registration key.
            m_Windows[id] = window;
            return window;
        }

        private void HideOthers(UIBaseWindow shown)
        {
            // A copy is enumerated so the cache can change while windows are being hidden without
            // breaking the loop.
            foreach (UIBaseWindow window in new List<UIBaseWindow>(m_Windows.Values))
            {
                // Destroyed entries and inactive windows are skipped. Each open window goes
                // through its own HideWindow override.
                if (window != null && window != shown && window.gameObject.activeSelf)
                    window.HideWindow();
            }
        }
    }
}
