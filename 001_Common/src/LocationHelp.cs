/*
 * Lazily created singleton that survives scene loads and runs a coroutine to get one location fix.
 * The callback runs only on success; every failure is just logged.
 */
using System;
using System.Collections;
using UnityEngine;

public class LocationHelp : MonoBehaviour
{
    private const float StartTimeout = 20f;

    private static LocationHelp m_Instance;

    public static LocationHelp Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject go = new GameObject("LocationHelp");
                DontDestroyOnLoad(go);
                m_Instance = go.AddComponent<LocationHelp>();
            }
            return m_Instance;
        }
    }

    public void GetLocation(Action<LocationInfo> onLocation)
    {
        StartCoroutine(Locate(onLocation));
    }

    private IEnumerator Locate(Action<LocationInfo> onLocation)
    {
        if (!Input.location.isEnabledByUser)
        {
            Debuger.Log("LocationHelp: " + LocationError.ERROR_NOT_ENABLED);
            yield break;
        }
        if (Input.location.status != LocationServiceStatus.Running)
        {
            // The service is never stopped here, so a later call finds it running and skips Start.
            Input.location.Start();
        }
        float waited = 0f;
        while (Input.location.status == LocationServiceStatus.Initializing && waited < StartTimeout)
        {
            yield return new WaitForSeconds(1f);
            waited += 1f;
        }
        if (Input.location.status != LocationServiceStatus.Running)
        {
            // Polling goes in one-second steps: still initializing after 20 polls gives waited 20
            // and a timeout; a failure after 3 s gives waited 3 and ERROR_FAILED.
            LocationError error = waited >= StartTimeout ? LocationError.ERROR_TIMEOUT : LocationError.ERROR_FAILED;
            Debuger.Log("LocationHelp: " + error);
            yield break;
        }
        onLocation(Input.location.lastData);
    }
}
