/*
 * Defines show/hide effect kinds, callback registration categories, and an interface that plays an
 * effect on a GameObject.
 */
using UnityEngine;

public enum EffectType
{
    Show,
    Hide
}

public enum RegisterType
{
    SDKCallBack,
    ErrorCallBack,
    SystemEvent,
    LuaDoSuccess,
    EffectPlay,
};

public interface LuaInterFaceL
{
    void PlayEffect(EffectType type, GameObject obj);
}
