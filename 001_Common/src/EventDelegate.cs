using System;
/// <summary>
/// 事件型委托
/// </summary>
/// <typeparam name="T"></typeparam>
/// <param name="e"></param>
public delegate void EventDelegate<T>(T e) where T : EventArgs;
