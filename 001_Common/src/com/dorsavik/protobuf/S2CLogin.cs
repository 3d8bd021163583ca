/*
 * Declares the protobuf-net contracts for a login exchange and the user data carried with it.
 * C2SLogin carries a username and two ints. S2CLogin carries three strings and nine optional
 * nested sub-messages built from the Pb* types below. PbCurrency is also the only field of
 * S2CCurrency, and S2CUpdateTask repeats the three tagged ints of PbUserTask.PbTask. Every type
 * keeps unknown wire fields in an extension object that is created lazily, and any scalar equal to
 * its declared default is left off the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.dorsavik.protobuf {
		/// <summary>
		/// All three fields are optional, so a C2SLogin with an empty username and both ints at 0
		/// serializes to zero bytes.
		/// </summary>
		[Serializable, ProtoContract(Name = @"C2SLogin")]
		public class C2SLogin : IExtensible
		{
			private string _username = string.Empty;
				[ProtoMember(1, IsRequired=false, Name=@"username", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue("")]
				public string username
				{
					get { return _username; }
					set { _username = value; }
				}
			private int _channelId;
				/// <summary>
				/// TwosComplement writes the int as a plain varint. For example, channelId 5
				/// becomes the tag byte 0x10 (field 2, wire type 0) followed by 0x05. A negative
				/// value is sign-extended and takes ten bytes.
				/// </summary>
				[ProtoMember(2, IsRequired=false, Name=@"channelId", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int channelId
				{
					get { return _channelId; }
					set { _channelId = value; }
				}
			private int _vcode;
				/// <summary>
				/// Field 3 uses the tag byte 0x18, and the value is written only when it is
				/// non-zero.
				/// </summary>
				[ProtoMember(3, IsRequired=false, Name=@"vcode", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int vcode
				{
					get { return _vcode; }
					set { _vcode = value; }
				}
			/// <summary>
			/// Starts null. It is created only when GetExtensionObject is called with
			/// createIfMissing true, which protobuf-net does when it meets a field number this
			/// class does not declare. Those stored bytes are written out again on the next
			/// serialize.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		/// <summary>
		/// Tags 1 to 3 are strings and tags 4 to 11 are nested messages. Each nested message stays
		/// null unless the sender set it, so a consumer has to null-check each one before reading
		/// its members.
		/// </summary>
		[Serializable, ProtoContract(Name = @"S2CLogin")]
		public class S2CLogin : IExtensible
		{
			private string _primarykey = string.Empty;
				/// <summary>
				/// Strings are length-delimited. A primarykey of "ab" is written as 0x0A (field 1,
				/// wire type 2), then the length 0x02, then the two UTF-8 bytes.
				/// </summary>
				[ProtoMember(1, IsRequired=false, Name=@"primarykey", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue("")]
				public string primarykey
				{
					get { return _primarykey; }
					set { _primarykey = value; }
				}
			private string _nickname = string.Empty;
				[ProtoMember(2, IsRequired=false, Name=@"nickname", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue("")]
				public string nickname
				{
					get { return _nickname; }
					set { _nickname = value; }
				}
			private string _matchurl = string.Empty;
				/// <summary>
				/// When the sender leaves this field out, a reader gets string.Empty rather than
				/// null, because the field initializer is never overwritten.
				/// </summary>
				[ProtoMember(3, IsRequired=false, Name=@"matchurl", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue("")]
				public string matchurl
				{
					get { return _matchurl; }
					set { _matchurl = value; }
				}
			private PbUserWeapon _userWeapon;
				/// <summary>
				/// A nested message is written under its tag as a length-prefixed block. If the
				/// object is non-null but all its fields are at their defaults, it is still written
				/// with length 0, and the reader gets a non-null empty object instead of null.
				/// </summary>
				[ProtoMember(4, IsRequired=false, Name=@"userWeapon", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(null)]
				public PbUserWeapon userWeapon
				{
					get { return _userWeapon; }
					set { _userWeapon = value; }
				}
			private PbUserFriend _userFriend;
				[ProtoMember(5, IsRequired=false, Name=@"userFriend", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(null)]
				public PbUserFriend userFriend
				{
					get { return _userFriend; }
					set { _userFriend = value; }
				}
			private PbUserArmyRankUp _userArmyRankUp;
				[ProtoMember(6, IsRequired=false, Name=@"userArmyRankUp", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(null)]
				public PbUserArmyRankUp userArmyRankUp
				{
					get { return _userArmyRankUp; }
					set { _userArmyRankUp = value; }
				}
			private PbCurrency _pbCurrency;
				/// <summary>
				/// PbCurrency is also the sole field of S2CCurrency, so changing its tags or types
				/// changes the wire format of both messages.
				/// </summary>
				[ProtoMember(7, IsRequired=false, Name=@"pbCurrency", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(null)]
				public PbCurrency pbCurrency
				{
					get { return _pbCurrency; }
					set { _pbCurrency = value; }
				}
			private PbUserTask _userTask;
				[ProtoMember(8, IsRequired=false, Name=@"userTask", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(null)]
				public PbUserTask userTask
				{
					get { return _userTask; }
					set { _userTask = value; }
				}
			private PbUserCharacter _userCharacter;
				[ProtoMember(9, IsRequired=false, Name=@"userCharacter", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(null)]
				public PbUserCharacter userCharacter
				{
					get { return _userCharacter; }
					set { _userCharacter = value; }
				}
			private PbUserExtra _userExtra;
				[ProtoMember(10, IsRequired=false, Name=@"userExtra", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(null)]
				public PbUserExtra userExtra
				{
					get { return _userExtra; }
					set { _userExtra = value; }
				}
			private PbUserStatistics _userStatistics;
				/// <summary>
				/// Tags up to 15 fit in one tag byte. Here field 11 with wire type 2 gives 0x5A; a
				/// tag above 15 would need two bytes.
				/// </summary>
				[ProtoMember(11, IsRequired=false, Name=@"userStatistics", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(null)]
				public PbUserStatistics userStatistics
				{
					get { return _userStatistics; }
					set { _userStatistics = value; }
				}
			/// <summary>
			/// Each message instance owns its own extension storage. Nested Pb* objects keep their
			/// unknown fields separately from this one.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		/// <summary>
		/// Holds two optional strings in tags 1 and 2. Both arrive as empty strings when they are
		/// not sent.
		/// </summary>
		[Serializable, ProtoContract(Name = @"S2CBreakReconnection")]
		public class S2CBreakReconnection : IExtensible
		{
			private string _ipPort = string.Empty;
				[ProtoMember(1, IsRequired=false, Name=@"ipPort", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue("")]
				public string ipPort
				{
					get { return _ipPort; }
					set { _ipPort = value; }
				}
			private string _roomId = string.Empty;
				[ProtoMember(2, IsRequired=false, Name=@"roomId", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue("")]
				public string roomId
				{
					get { return _roomId; }
					set { _roomId = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		/// <summary>
		/// Wraps a single PbCurrency under tag 1. If currency is null, the whole message serializes
		/// to zero bytes.
		/// </summary>
		[Serializable, ProtoContract(Name = @"S2CCurrency")]
		public class S2CCurrency : IExtensible
		{
			private PbCurrency _currency;
				[ProtoMember(1, IsRequired=false, Name=@"currency", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(null)]
				public PbCurrency currency
				{
					get { return _currency; }
					set { _currency = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		/// <summary>
		/// Combines a repeated list of PbWeapon entries with two plain int fields.
		/// </summary>
		[Serializable, ProtoContract(Name = @"PbUserWeapon")]
		public class PbUserWeapon : IExtensible
		{
			/// <summary>
			/// The list is created once and has no setter, so callers add to it or clear it in
			/// place. On read, protobuf-net appends each decoded entry, so deserializing into an
			/// existing instance adds to the entries already there instead of replacing them.
			/// </summary>
			private readonly List<PbUserWeapon.PbWeapon> _weaponList = new List<PbUserWeapon.PbWeapon>();
				/// <summary>
				/// This is a repeated field, with no IsRequired or DefaultValue. One tag-1
				/// length-delimited record is written per element, in list order, so two weapons
				/// produce two 0x0A records and an empty list produces none.
				/// </summary>
				[ProtoMember(1, Name=@"weaponList", DataFormat = DataFormat.Default)]
				public List<PbUserWeapon.PbWeapon> weaponList
				{
					get { return _weaponList; }
				}
		
			private int _usedMainId;
				/// <summary>
				/// The value is written only when it is non-zero, and a reader also sees 0 when the
				/// field was never sent, so 0 cannot be told apart from absent.
				/// </summary>
				[ProtoMember(2, IsRequired=false, Name=@"usedMainId", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int usedMainId
				{
					get { return _usedMainId; }
					set { _usedMainId = value; }
				}
			private int _usedAssistId;
				[ProtoMember(3, IsRequired=false, Name=@"usedAssistId", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int usedAssistId
				{
					get { return _usedAssistId; }
					set { _usedAssistId = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// Element type of weaponList. An entry with id 0 and degree 0 encodes as the empty
			/// record 0x0A 0x00, but it still adds one item to the list on read.
			/// </summary>
			[Serializable, ProtoContract(Name = @"PbWeapon")]
			public class PbWeapon : IExtensible
			{
				private int _id;
					[ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
					[System.ComponentModel.DefaultValue(default(int))]
					public int id
					{
						get { return _id; }
						set { _id = value; }
					}
				private int _degree;
					[ProtoMember(2, IsRequired=false, Name=@"degree", DataFormat = DataFormat.TwosComplement)]
					[System.ComponentModel.DefaultValue(default(int))]
					public int degree
					{
						get { return _degree; }
						set { _degree = value; }
					}
				private IExtension extensionObject;
				IExtension IExtensible.GetExtensionObject(bool createIfMissing)
					{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
		
		}
	
		/// <summary>
		/// Holds a single int under tag 1; armyId 3 encodes as 0x08 0x03.
		/// </summary>
		[Serializable, ProtoContract(Name = @"PbUserArmyRankUp")]
		public class PbUserArmyRankUp : IExtensible
		{
			private int _armyId;
				[ProtoMember(1, IsRequired=false, Name=@"armyId", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int armyId
				{
					get { return _armyId; }
					set { _armyId = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		/// <summary>
		/// Holds only a repeated list of PbFriend. With an empty list the message has no bytes of
		/// its own, yet S2CLogin still writes tag 5 with length 0 when this object is non-null.
		/// </summary>
		[Serializable, ProtoContract(Name = @"PbUserFriend")]
		public class PbUserFriend : IExtensible
		{
			/// <summary>
			/// Uses the same get-only, append-on-read list pattern as weaponList.
			/// </summary>
			private readonly List<PbUserFriend.PbFriend> _friendList = new List<PbUserFriend.PbFriend>();
				[ProtoMember(1, Name=@"friendList", DataFormat = DataFormat.Default)]
				public List<PbUserFriend.PbFriend> friendList
				{
					get { return _friendList; }
				}
		
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			[Serializable, ProtoContract(Name = @"PbFriend")]
			public class PbFriend : IExtensible
			{
				/// <summary>
				/// Friend ids are strings here, unlike the int ids of PbWeapon, PbTask and
				/// PbCharacter.
				/// </summary>
				private string _id = string.Empty;
					[ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = DataFormat.Default)]
					[System.ComponentModel.DefaultValue("")]
					public string id
					{
						get { return _id; }
						set { _id = value; }
					}
				private string _name = string.Empty;
					[ProtoMember(2, IsRequired=false, Name=@"name", DataFormat = DataFormat.Default)]
					[System.ComponentModel.DefaultValue("")]
					public string name
					{
						get { return _name; }
						set { _name = value; }
					}
				private IExtension extensionObject;
				IExtension IExtensible.GetExtensionObject(bool createIfMissing)
					{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
		
		}
	
		/// <summary>
		/// Holds three ints under tags 1 to 3. A value of 0 is omitted and read back as 0, so a
		/// reader always sees a defined value for each of the three.
		/// </summary>
		[Serializable, ProtoContract(Name = @"PbCurrency")]
		public class PbCurrency : IExtensible
		{
			private int _gold;
				/// <summary>
				/// gold 300 encodes as 0x08 followed by the varint 0xAC 0x02. The first byte holds
				/// the low seven bits with the continuation bit set, and the second holds 300
				/// &gt;&gt; 7, which is 2.
				/// </summary>
				[ProtoMember(1, IsRequired=false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int gold
				{
					get { return _gold; }
					set { _gold = value; }
				}
			private int _money;
				[ProtoMember(2, IsRequired=false, Name=@"money", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int money
				{
					get { return _money; }
					set { _money = value; }
				}
			private int _repairPoint;
				[ProtoMember(3, IsRequired=false, Name=@"repairPoint", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int repairPoint
				{
					get { return _repairPoint; }
					set { _repairPoint = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		/// <summary>
		/// Holds two repeated lists of the same PbTask type, told apart only by tag: 1 for
		/// dailyTaskList and 2 for mainTaskList. The list an entry belongs to is recorded only by
		/// that tag.
		/// </summary>
		[Serializable, ProtoContract(Name = @"PbUserTask")]
		public class PbUserTask : IExtensible
		{
			/// <summary>
			/// Get-only and appended to on read, like weaponList, so decoding into a reused
			/// instance adds to the entries already present.
			/// </summary>
			private readonly List<PbUserTask.PbTask> _dailyTaskList = new List<PbUserTask.PbTask>();
				[ProtoMember(1, Name=@"dailyTaskList", DataFormat = DataFormat.Default)]
				public List<PbUserTask.PbTask> dailyTaskList
				{
					get { return _dailyTaskList; }
				}
		
			private readonly List<PbUserTask.PbTask> _mainTaskList = new List<PbUserTask.PbTask>();
				[ProtoMember(2, Name=@"mainTaskList", DataFormat = DataFormat.Default)]
				public List<PbUserTask.PbTask> mainTaskList
				{
					get { return _mainTaskList; }
				}
		
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// Its tags and types match S2CUpdateTask field for field, so the bytes of one parse as
			/// the other.
			/// </summary>
			[Serializable, ProtoContract(Name = @"PbTask")]
			public class PbTask : IExtensible
			{
				private int _id;
					[ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
					[System.ComponentModel.DefaultValue(default(int))]
					public int id
					{
						get { return _id; }
						set { _id = value; }
					}
				private int _process;
					[ProtoMember(2, IsRequired=false, Name=@"process", DataFormat = DataFormat.TwosComplement)]
					[System.ComponentModel.DefaultValue(default(int))]
					public int process
					{
						get { return _process; }
						set { _process = value; }
					}
				private int _state;
					[ProtoMember(3, IsRequired=false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
					[System.ComponentModel.DefaultValue(default(int))]
					public int state
					{
						get { return _state; }
						set { _state = value; }
					}
				private IExtension extensionObject;
				IExtension IExtensible.GetExtensionObject(bool createIfMissing)
					{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
		
		}
	
		/// <summary>
		/// Holds a repeated list of PbCharacter entries under tag 1, using the same get-only list
		/// pattern as weaponList.
		/// </summary>
		[Serializable, ProtoContract(Name = @"PbUserCharacter")]
		public class PbUserCharacter : IExtensible
		{
			private readonly List<PbUserCharacter.PbCharacter> _characterList = new List<PbUserCharacter.PbCharacter>();
				[ProtoMember(1, Name=@"characterList", DataFormat = DataFormat.Default)]
				public List<PbUserCharacter.PbCharacter> characterList
				{
					get { return _characterList; }
				}
		
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// Each entry has three ints in tags 1 to 3. An entry with all three at 0 still counts
			/// as one list item.
			/// </summary>
			[Serializable, ProtoContract(Name = @"PbCharacter")]
			public class PbCharacter : IExtensible
			{
				private int _id;
					[ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
					[System.ComponentModel.DefaultValue(default(int))]
					public int id
					{
						get { return _id; }
						set { _id = value; }
					}
				private int _state;
					[ProtoMember(2, IsRequired=false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
					[System.ComponentModel.DefaultValue(default(int))]
					public int state
					{
						get { return _state; }
						set { _state = value; }
					}
				private int _weaponId;
					[ProtoMember(3, IsRequired=false, Name=@"weaponId", DataFormat = DataFormat.TwosComplement)]
					[System.ComponentModel.DefaultValue(default(int))]
					public int weaponId
					{
						get { return _weaponId; }
						set { _weaponId = value; }
					}
				private IExtension extensionObject;
				IExtension IExtensible.GetExtensionObject(bool createIfMissing)
					{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
		
		}
	
		/// <summary>
		/// phoneNum is a string under tag 2, while the other three fields are ints under tags 1, 3
		/// and 4.
		/// </summary>
		[Serializable, ProtoContract(Name = @"PbUserExtra")]
		public class PbUserExtra : IExtensible
		{
			private int _headPortraitId;
				[ProtoMember(1, IsRequired=false, Name=@"headPortraitId", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int headPortraitId
				{
					get { return _headPortraitId; }
					set { _headPortraitId = value; }
				}
			private string _phoneNum = string.Empty;
				[ProtoMember(2, IsRequired=false, Name=@"phoneNum", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue("")]
				public string phoneNum
				{
					get { return _phoneNum; }
					set { _phoneNum = value; }
				}
			private int _channelId;
				/// <summary>
				/// Has the same name and type as C2SLogin.channelId but sits under tag 3 here
				/// instead of tag 2. Tag numbers are scoped per message, so the two do not
				/// conflict.
				/// </summary>
				[ProtoMember(3, IsRequired=false, Name=@"channelId", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int channelId
				{
					get { return _channelId; }
					set { _channelId = value; }
				}
			private int _versionCode;
				[ProtoMember(4, IsRequired=false, Name=@"versionCode", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int versionCode
				{
					get { return _versionCode; }
					set { _versionCode = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		/// <summary>
		/// Holds two int counters under tags 1 and 2. Each is omitted on the wire when it is 0.
		/// </summary>
		[Serializable, ProtoContract(Name = @"PbUserStatistics")]
		public class PbUserStatistics : IExtensible
		{
			private int _totalNum;
				[ProtoMember(1, IsRequired=false, Name=@"totalNum", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int totalNum
				{
					get { return _totalNum; }
					set { _totalNum = value; }
				}
			private int _winNum;
				[ProtoMember(2, IsRequired=false, Name=@"winNum", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int winNum
				{
					get { return _winNum; }
					set { _winNum = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		/// <summary>
		/// Holds the same three tagged ints as PbUserTask.PbTask, but as a top-level message. No
		/// field says which of PbUserTask's two lists the task belongs to.
		/// </summary>
		[Serializable, ProtoContract(Name = @"S2CUpdateTask")]
		public class S2CUpdateTask : IExtensible
		{
			private int _id;
				[ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int id
				{
					get { return _id; }
					set { _id = value; }
				}
			private int _process;
				[ProtoMember(2, IsRequired=false, Name=@"process", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int process
				{
					get { return _process; }
					set { _process = value; }
				}
			private int _state;
				[ProtoMember(3, IsRequired=false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int state
				{
					get { return _state; }
					set { _state = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
