/*
 * Lists the resource kinds: image, audio, byte, data and asset bundle.
 */
using UnityEngine;
using System;

namespace com.lib.net
{
    public enum LocalType
{
    Image,
    Audio,
    Byte,
    Data,
    AssetBundle
}
}
