/*
 * Keeps per-day sign records in a lazily created singleton and links them to a caller-supplied
 * callback interface. Init stores the interface and subscribes CallBack to the SignManager event,
 * so refresh responses reach Refeh. Sign and BuJian mark an existing day as signed and notify the
 * interface.
 */
using System;
using System.Collections.Generic;
using SLua;
using Imsdk;
namespace com.lib.program
{
	public class SignManager
	{
		/// <summary>
		/// Keyed by day. Days missing from the map count as unsigned, and Sign and BuJian skip
		/// them.
		/// </summary>
		Dictionary<object, SignData> item = new Dictionary<object, SignData>();

		public static SignManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new SignManager();
				}
				return instance;
			}

		}

		SignInterFace interFace = null;
		public void Init(SignInterFace interfaces)
		{
			interFace = interfaces;
			EventTools.RegisterEvent(SNumTools.getInt<EventId>(EventId.SignManager), CallBack);
		}


		void CallBack(System.Object param)
		{
			if (interFace == null)
			{
				Loggers.Log(this.GetType(), "SignInterFace is not init ");
				return;
			}
			SignRespose sr = param as SignRespose;
			SignType st = sr.type;
			// Only Refeh responses are dispatched. Sign and BuSign responses get no action here.
			switch (st)
			{
				case SignType.Refeh:
					interFace.Refeh(sr);
					break;
			}
		}


		/// <summary>
		/// Returns the live dictionary, so callers' edits change what isSignByDay reports.
		/// </summary>
		public Dictionary<object,SignData> getAllData
		{
			get
			{
				return item;
			}
		}



		static SignManager instance = null;
		#region user
		public enum SignType
		{
			Refeh = 0,
			Sign,
			BuSign,
		}

		public interface SignInterFace
		{
			void Refeh(SignRespose sr);
			void Sign();
			void BuSign();
		}

		#endregion

		#region helper

		public bool isSignByDay(object day)
		{
			if (item.ContainsKey(day))
			{
				return item[day].sign;
			}
			else
				return false;
		}

		public void Sign(object day)
		{
			if (item.ContainsKey(day))
			{
				item[day].sign = true;
				interFace.Sign();
			}

		}
		public void BuJian(object day)
		{
			if (item.ContainsKey(day))
			{
				item[day].sign = true;
				interFace.BuSign();
			}
		}


		#endregion
	}
}
