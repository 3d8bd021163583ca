/*
 * Extends UIManager with one settable property holding an untyped proxy id.
 */
using System;
using com.lib.manager;

public class UIProxy : UIManager
{
    public System.Object proxyId
    {
        set;
        get;
    }
}
