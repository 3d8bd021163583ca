using System;
using ProtoBuf;

namespace com.dorsavik.protobuf {
		/// <summary>
		/// Weapon update carried in S2CChangeWeapon.weaponMessage. No field of it is read; fields
		/// sent by the server are kept as extension data.
		/// </summary>
		[Serializable, ProtoContract(Name = @"S2CUpdateWeapon")]
		public class S2CUpdateWeapon : IExtensible
		{
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
