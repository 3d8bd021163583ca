/*
 * Stores rank entries by id with upsert semantics and exposes them as a live dictionary or a
 * copied list. Unlike the other managers, adding sends no event. CallBack only logs when Init has
 * not set the interface; otherwise it does nothing.
 */
using UnityEngine;
using System.Collections.Generic;
namespace com.lib.program
{
	public class RankManager {
		private static RankManager instance=null;
		public static RankManager Instance {
			get {
				if(instance==null){
					instance=new RankManager();
				}
				return instance;
			}
		}
		private Dictionary<System.Object,RankData> item =new Dictionary<System.Object, RankData>();
		public void AddItem(RankData r){
			// An entry with an existing id overwrites the earlier one.
			if(item.ContainsKey(r.id)){
				item[r.id]=r;
			}else{
				item.Add(r.id,r);
			}
		}
		private RankInterFace interFace=null;
		public List<RankData> getAllDataByList{
			get{
				List<RankData> list=new List<RankData>();
				foreach (KeyValuePair<System.Object, RankData> kvp in item) {
					list.Add(kvp.Value);
				}
				return list;
			}
		}
		public Dictionary<System.Object, RankData> getAllData{
			get{
				return item;
			}
		}
		public void Init(RankInterFace interfaces){
			this.interFace=interfaces;
			EventTools.RegisterEvent(SNumTools.getInt(EventId.RankManager),CallBack);
		}
		private void CallBack(object param){
			if(interFace==null){
				Loggers.Log(this.GetType(),"ShopInterFace is not init ");	
			}
		}
	}
}
