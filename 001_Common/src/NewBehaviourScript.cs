using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Set before the Log call below so that message is suppressed.
        Debuger.EnableLog = false;
        Debuger.Log("示例作者");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
