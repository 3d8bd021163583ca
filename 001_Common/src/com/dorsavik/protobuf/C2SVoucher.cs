/*
 * Declares a protobuf-net message with one optional string in field 1, plus extension storage that
 * keeps any unrecognised fields read from the wire.
 */
using System;
using ProtoBuf;

namespace com.dorsavik.protobuf {
		[Serializable, ProtoContract(Name = @"C2SVoucher")]
		public class C2SVoucher : IExtensible
		{
			private string _voucher = string.Empty;
				/// <summary>
				/// An empty voucher equals the declared default and is not written, so a receiver
				/// cannot tell an empty voucher from one that was never sent.
				/// </summary>
				[ProtoMember(1, IsRequired=false, Name=@"voucher", DataFormat = DataFormat.Default)]
				[System.ComponentModel.DefaultValue("")]
				public string voucher
				{
					get { return _voucher; }
					set { _voucher = value; }
				}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
