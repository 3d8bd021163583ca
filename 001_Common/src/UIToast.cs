/*
 * Shows a single text label for a number of seconds. The instance is the one in the scene, or a
 * new persistent object created on first use. Each SetText replaces the text and restarts the hide
 * timer.
 */
using System.Collections;
using UnityEngine;

public class UIToast : MonoBehaviour
{
    private static UIToast m_Instance;

    public UILabel label;

    public static UIToast Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = FindObjectOfType<UIToast>();
                if (m_Instance == null)
                {
                    GameObject go = new GameObject("UIToast");
                    DontDestroyOnLoad(go);
                    // AddComponent runs Awake immediately, so the new toast has its label before
                    // Instance returns.
                    m_Instance = go.AddComponent<UIToast>();
                }
            }
            return m_Instance;
        }
    }

    void Awake()
    {
        // An instance placed in the scene registers itself here, before any lookup.
        m_Instance = this;
        if (label == null)
        {
            GameObject child = new GameObject("Label");
            child.transform.parent = transform;
            label = child.AddComponent<UILabel>();
        }
        label.gameObject.SetActive(false);
    }

    public void SetText(string text, int seconds)
    {
        Debug.Log("UIToast: " + text);
        label.text = text;
        label.gameObject.SetActive(true);
        // Cancels the previous hide. For example, a 3-second toast at t=0 followed by a second at
        // t=2 stays until t=5.
        StopAllCoroutines();
        StartCoroutine(HideLater(seconds));
    }

    private IEnumerator HideLater(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        label.gameObject.SetActive(false);
    }
}
