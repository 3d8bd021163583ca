using UnityEngine;

namespace com.lib.manager
{
/// <summary>
/// Only two channels: background music and one-shot effects.
/// </summary>
public enum PlayType
{
    BG, //背景音乐
    SHOT, //效果音乐
}
}
