/*
 * Keeps the friend list in memory keyed by friendId and announces changes as FriendRespose events
 * on the FriendTools id. AddFriend and DelFriend update the dictionary and send the event.
 * CallBack, registered by Init, passes the event to the interface by FriendType, or logs if Init
 * has not run.
 */
using UnityEngine;
using System.Collections.Generic;
namespace com.lib.program{
	public class FriendManager {
		private static FriendManager instance=null;
		public static FriendManager Instance {
			get {
				if(instance==null){
					instance=new FriendManager();
				}
				return instance;
			}
		}
		private Dictionary<System.Object,FriendData> item =new Dictionary<System.Object, FriendData>();
		public FriendInterFace _interfaces=null;
		public enum FriendType{
			AddFriend,
			DelFriend
		}
		public void Init(FriendInterFace interfaces){
			this._interfaces=interfaces;
			EventTools.RegisterEvent(SNumTools.getInt(EventId.FriendTools),CallBack);
		}
		private void CallBack(object param){
			if(_interfaces==null){
				Loggers.Log(this.GetType(),"FriendInterFace is not init ");	
			}else{
				FriendRespose fr=param as FriendRespose;
				switch(fr.type){
				case FriendType.AddFriend:
					_interfaces.AddFriendCallBack(fr);
					break;
				case FriendType.DelFriend:
					_interfaces.DelFriendCallBack(fr);
					break;
				}
			}
		}
		public void AddFriend(FriendData fd){
			if(item.ContainsKey(fd.friendId)){
				// The same friendId replaces the earlier entry, so Count does not grow.
				item[fd.friendId]=fd;
			}else{
				item.Add(fd.friendId,fd);
			}	
			FriendRespose fr=new FriendRespose(fd,FriendType.AddFriend,fd.friendId);
			EventTools.SendEvent(SNumTools.getInt(EventId.FriendTools),fr);
		}
		public FriendData getFriendDataById(System.Object id){
			if(item.ContainsKey(id)){
				return item[id];
			}
			return null;
		}
		/// <summary>
		/// Returns the live dictionary; changes made through it send no event.
		/// </summary>
		public Dictionary<System.Object, FriendData> getAllData{
			get{
				return item;
			}
		}
		/// <summary>
		/// A fresh copy on each call; editing the list leaves the store unchanged.
		/// </summary>
		public List<FriendData> getFriendData{
			get{
				List<FriendData> list=new List<FriendData>();
				foreach (KeyValuePair<System.Object, FriendData> kvp in item) {
					list.Add(kvp.Value);
				}
				return list;
			}
		}
		public int Count{
			get{
				return item.Count;
			}
		}
		public void DelFriend(System.Object friendId){
			if(item.ContainsKey(friendId)){
				item.Remove(friendId);
			}	
			// Sent whether or not the id was present, so listeners also hear about unknown ids.
			FriendRespose fr=new FriendRespose(null,FriendType.DelFriend,friendId);
			EventTools.SendEvent(SNumTools.getInt(EventId.FriendTools),fr);
		}
	}
}
