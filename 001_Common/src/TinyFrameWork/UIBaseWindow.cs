/*
 * Base of the windows UIManager creates. Awake calls InitWindowOnAwake, which subclasses override
 * to set windowID and hook up buttons. The default show and hide only toggle the GameObject, and
 * HideWindow calls onComplete right after deactivating.
 */
using System;
using UnityEngine;

namespace TinyFrameWork
{
    public class UIBaseWindow : MonoBehaviour
    {
        public WindowID windowID;
        public WindowID preWindowID;
        public UIWindowData windowData = new UIWindowData();
        public bool IsLock;
        public static bool IsFangyan;

        protected virtual void Awake()
        {
            // Unity runs Awake during AddComponent when the object is active, so a window set up
            // this way is initialised before AddComponent returns.
            InitWindowOnAwake();
        }

        public virtual void InitWindowOnAwake()
        {
        }

        public virtual void InitWindowData()
        {
        }

        public virtual void ResetWindow()
        {
        }

        public virtual void ShowWindow()
        {
            gameObject.SetActive(true);
        }

        public virtual void HideWindow(Action onComplete = null)
        {
            gameObject.SetActive(false);
            if (onComplete != null)
                onComplete();
        }

        public virtual void DestroyWindow()
        {
            Destroy(gameObject);
        }
    }
}
