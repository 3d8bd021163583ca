/*
 * Serializable id and title pair; MusicManager.GetStringChatesFromID looks up Title by matching
 * id.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.Xml.Serialization;
using TinyFrameWork;
using Common;

[Serializable]
public class StringChat
{
	public string id;
	public string Title;
	public int type;
	
	public StringChat(string mid,string mTitle)
	{
		id = mid ;
		Title = mTitle ;
	}
}
