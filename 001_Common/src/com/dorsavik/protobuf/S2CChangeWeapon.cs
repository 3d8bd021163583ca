/*
 * Declares a protobuf-net message that pairs a bool flag with an optional nested S2CUpdateWeapon
 * message. Fields are matched on the wire by tag number, not by name.
 */
using System;
using ProtoBuf;

namespace com.dorsavik.protobuf {
		[Serializable, ProtoContract(Name = @"S2CChangeWeapon")]
		public class S2CChangeWeapon : IExtensible
		{
			private bool _result;
				/// <summary>
				/// false equals the default and is omitted, so a message with result false and a
				/// null weaponMessage serializes to zero bytes.
				/// </summary>
				[ProtoMember(1, IsRequired=false, Name=@"result", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(default(bool))]
				public bool result
				{
					get { return _result; }
					set { _result = value; }
				}
			private S2CUpdateWeapon _weaponMessage;
				/// <summary>
				/// A null value is not written, and a reader that sees no tag 2 leaves this
				/// property null.
				/// </summary>
				[ProtoMember(2, IsRequired=false, Name=@"weaponMessage", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue(null)]
				public S2CUpdateWeapon weaponMessage
				{
					get { return _weaponMessage; }
					set { _weaponMessage = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
