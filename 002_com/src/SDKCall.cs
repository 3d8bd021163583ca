/*
 * Logs each received message and resends it as event 100405, wrapped in an SDKData.
 */
using UnityEngine;
using com.lib.program;

public class SDKCall : MonoBehaviour {

    void Receive(string msg) {
        Debug.Log(msg);
        EventTools.SendEvent(100405, new SDKData(msg));
    }
}

public class SDKData : IEventParam
{

    public string msg { get; set; }

    public SDKData(string _msg)
    {
        this.msg = _msg;
    }
}
