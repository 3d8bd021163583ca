/*
 * Makes a new WaitForSeconds on every call, for a coroutine to yield on.
 */
using UnityEngine;

public static class WaitFor
{
    public static WaitForSeconds Seconds(float seconds)
    {
        return new WaitForSeconds(seconds);
    }
}
