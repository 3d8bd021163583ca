/*
 * Survives scene loads and passes each application pause, resume and quit event from Unity to the
 * matching Umeng analytics call.
 */
using UnityEngine;

public class UmengManager : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        
        DontDestroyOnLoad(transform.gameObject);
	}
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else
        {
            Umeng.Analytics.onResume();
        }
    }
    void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }

}
