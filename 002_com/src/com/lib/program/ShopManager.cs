/*
 * Serves shop items from an in-memory dictionary keyed by id, with lookup by id, filtering by type
 * and copying to a list. Nothing in this class adds items; the store is filled through the live
 * dictionary that getAllData returns. Refresh responses arrive on the ShopManager event id, and
 * CallBack forwards them to the interface after Init.
 */
using UnityEngine;
using System.Collections.Generic;
namespace com.lib.program
{
	public class ShopManager {
		private static ShopManager instance=null;
		public static ShopManager Instance {
			get {
				if(instance==null){
					instance=new ShopManager();
				}
				return instance;
			}
		}
		private Dictionary<System.Object,ShopData> item =new Dictionary<System.Object, ShopData>();
		private ShopInterFace interFace=null;
		public Dictionary<System.Object, ShopData> getAllData{
			get{
				return item;
			}
		}
		public enum ShopType{
			Refeh,
		}
		public void Init(ShopInterFace interfaces){
			this.interFace=interfaces;
			EventTools.RegisterEvent(SNumTools.getInt(EventId.ShopManager),CallBack);
		}
		private void CallBack(object param){
			if(interFace==null){
				Loggers.Log(this.GetType(),"ShopInterFace is not init ");	
			}else{
				ShopRespose sr=param as ShopRespose;
				switch(sr.type){
				case ShopType.Refeh:
					interFace.Refeh(sr);
					break;
				}
			}
		}
		/// <summary>
		/// Unknown ids give null, so callers must check.
		/// </summary>
		public ShopData getShopById(System.Object id){
			if(item.ContainsKey(id)){
				return item[id];
			}
			return null;
		}
		/// <summary>
		/// A linear scan over all items; an unmatched type yields an empty list, never null.
		/// </summary>
		public List<ShopData> getShopDataByType(int type){
			List<ShopData> list=new List<ShopData>();
			foreach (KeyValuePair<System.Object, ShopData> kvp in item) {
				if(kvp.Value.type==type){
					list.Add(kvp.Value);
				}
			}
			return list;
		}
		public List<ShopData> getShopData{
			get{
				List<ShopData> list=new List<ShopData>();
				foreach (KeyValuePair<System.Object, ShopData> kvp in item) {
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
	
	}
}
