/*
 * Holds the player's mail in memory, keyed by emailId, and reports every change through an event.
 * Each public mutator updates the dictionary, wraps the result in an EmailRespose tagged with an
 * EmailType and sends it on the EmailTools event id. CallBack, registered by Init, routes that
 * response to the matching interface method. Init must run first, or responses are only logged.
 */
using UnityEngine;
using System.Collections.Generic;
namespace com.lib.program
{
	public class EmailManager {
		private static EmailManager instance=null;
		public static EmailManager Instance {
			get {
				if(instance==null){
					instance=new EmailManager();
				}
				return instance;
			}
		}
		private EmailInterFace interFace=null;
		/// <summary>
		/// A mail with an existing emailId replaces the stored one instead of throwing.
		/// </summary>
		private Dictionary<System.Object,EmailData> item =new Dictionary<System.Object, EmailData>();
		
		public enum EmailType{
			AddEmail,
			DelOneEmail,
			DelAllEmail,
			ReadEmail,
			GetFuJian,
		}
		public void Init(EmailInterFace interfaces){
			this.interFace=interfaces;
			EventTools.RegisterEvent(SNumTools.getInt(EventId.EmailTools),CallBack);
		}
		private void CallBack(object param){
			if(interFace==null){
				Loggers.Log(this.GetType(),"EmailInterFace is not init ");	
			}else{
				EmailRespose er=param as EmailRespose;
				switch(er.type){
				case EmailType.AddEmail:
					interFace.AddEmailCallBack(er);
					break;
				case EmailType.DelAllEmail:
					interFace.DelAllEmailCallBack(er);
					break;
				case EmailType.DelOneEmail:
					interFace.DelOneEmailCallBack(er);
					break;
				case EmailType.GetFuJian:
					interFace.GetFuJianCallBack(er);
					break;
				case EmailType.ReadEmail:
					interFace.ReadEmailCallBack(er);
					break;
				}
			}
		}
		
		
		public void AddEmail(EmailData data){
			if(item.ContainsKey(data.emailId)){
				item[data.emailId]=data;
			}else{
				item.Add(data.emailId,data);
			}	
			EmailRespose er=new EmailRespose(data,EmailType.AddEmail,data.emailId);
			EventTools.SendEvent(SNumTools.getInt(EventId.EmailTools),er);
		}
		/// <summary>
		/// Returns true only for a read mail that has no enclosure or whose enclosure was
		/// collected; anything else, including an unknown id, returns false and sends no event.
		/// </summary>
		public bool DelEmailOne(System.Object emailId){
			if(item.ContainsKey(emailId)){
				EmailData data=item[emailId];
				if(data.isRead){
					if(data.enclosure==null){
						item.Remove(emailId);
						EmailRespose er=new EmailRespose(null,EmailType.DelOneEmail,emailId);
						EventTools.SendEvent(SNumTools.getInt(EventId.EmailTools),er);
						return true;
					}else{
						if(data.isGet){
							item.Remove(emailId);
							EmailRespose er=new EmailRespose(null,EmailType.DelOneEmail,emailId);
							EventTools.SendEvent(SNumTools.getInt(EventId.EmailTools),er);
							return true;
						}
					}
				}
			}
			return false;
		}
		public EmailData getEmailDataById(System.Object emailId){
			if(item.ContainsKey(emailId)){
				return item[emailId];
			}
			return null;
		}
		public List<EmailData> getAllEmailData{
			get{
				List<EmailData> list=new List<EmailData>();
				foreach (KeyValuePair<System.Object, EmailData> kvp in item) {
					list.Add(kvp.Value);
				}
				return list;
			}
		}	
		public  void ReadEmail(System.Object emailId){
			if(item.ContainsKey(emailId)){
				// Sends ReadEmail on every call, even for a mail already read.
				item[emailId].isRead=true;	
				EmailRespose er=new EmailRespose(item[emailId],EmailType.ReadEmail,emailId);
				EventTools.SendEvent(SNumTools.getInt(EventId.EmailTools),er);	
			}
		}
		public  void getEnclosure(System.Object emailId){
			if(item.ContainsKey(emailId)){
				EmailData data=item[emailId];
				// isGet flips only once, so repeat calls send nothing; the event's third argument
				// is the enclosure, not the id.
				if(data.enclosure!=null && !data.isGet){
					data.isGet=true;
					EmailRespose er=new EmailRespose(data,EmailType.GetFuJian,data.enclosure);
					EventTools.SendEvent(SNumTools.getInt(EventId.EmailTools),er);	
				}
			}
		}
		public void DelAllEmail(){
			// Ids are gathered first and removed after the loop, since removing from a Dictionary
			// during foreach throws. Example: A read with no enclosure, B read with an uncollected
			// enclosure and C unread give delids [A].
			List<System.Object> delids=new List<object>();
			foreach (KeyValuePair<System.Object, EmailData> kvp in item) {
				EmailData data=kvp.Value;
				if(data.isRead){
					if(data.enclosure==null){
						delids.Add(data.emailId);
					}else{
						if(data.isGet){
							delids.Add(data.emailId);
						}
					}
				}
			}
			for (int i = 0; i < delids.Count; i++) {
				item.Remove(delids[i]);
			}
			
			// Sent even when nothing was removed; the payload is the list of removed ids.
			EmailRespose er=new EmailRespose(null,EmailType.DelAllEmail,delids);
			EventTools.SendEvent(SNumTools.getInt(EventId.EmailTools),er);		
		}
	}
}
