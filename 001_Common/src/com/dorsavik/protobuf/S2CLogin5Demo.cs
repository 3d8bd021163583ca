/*
 * Declares five small protobuf-net messages. S2CTaskValue carries one int, C2STaskReward and
 * C2STaskValueBox each carry an id, and S2CTaskReward and S2CTaskValueBox each pair a bool result
 * with an id. The two result-plus-id types have identical tags and types, so their bytes are
 * interchangeable, as are those of C2STaskReward and C2STaskValueBox; nothing in the bytes tells
 * them apart.
 */
using System;
using ProtoBuf;

namespace com.dorsavik.protobuf {
		[Serializable, ProtoContract(Name = @"S2CTaskValue")]
		public class S2CTaskValue : IExtensible
		{
			private int _value;
				/// <summary>
				/// A value of 0 is omitted, so a message holding 0 serializes to zero bytes.
				/// </summary>
				[ProtoMember(1, IsRequired=false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int value
				{
					get { return _value; }
					// Inside the setter, value is the implicit parameter, not the property of the
					// same name, so this line stores the incoming number.
					set { _value = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		[Serializable, ProtoContract(Name = @"C2STaskReward")]
		public class C2STaskReward : IExtensible
		{
			private int _id;
				/// <summary>
				/// id 0 is not written, so a reader cannot tell an id of 0 from a missing one.
				/// </summary>
				[ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int id
				{
					get { return _id; }
					set { _id = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		[Serializable, ProtoContract(Name = @"S2CTaskReward")]
		public class S2CTaskReward : IExtensible
		{
			private bool _result;
				/// <summary>
				/// result true encodes as 0x08 0x01, while false is the default and is left out.
				/// For example, true with id 7 gives 0x08 0x01 0x10 0x07, and false with id 7 gives
				/// only 0x10 0x07.
				/// </summary>
				[ProtoMember(1, IsRequired=false, Name=@"result", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(default(bool))]
				public bool result
				{
					get { return _result; }
					set { _result = value; }
				}
			private int _id;
				[ProtoMember(2, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int id
				{
					get { return _id; }
					set { _id = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		[Serializable, ProtoContract(Name = @"C2STaskValueBox")]
		public class C2STaskValueBox : IExtensible
		{
			private int _id;
				[ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int id
				{
					get { return _id; }
					set { _id = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		[Serializable, ProtoContract(Name = @"S2CTaskValueBox")]
		public class S2CTaskValueBox : IExtensible
		{
			private bool _result;
				/// <summary>
				/// Same encoding as S2CTaskReward.result: true is written as 0x08 0x01, and false
				/// is omitted.
				/// </summary>
				[ProtoMember(1, IsRequired=false, Name=@"result", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(default(bool))]
				public bool result
				{
					get { return _result; }
					set { _result = value; }
				}
			private int _id;
				[ProtoMember(2, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
				[System.ComponentModel.DefaultValue(default(int))]
				public int id
				{
					get { return _id; }
					set { _id = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
