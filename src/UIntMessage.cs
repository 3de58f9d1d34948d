/*
 * Carries one UInt32 in an ExecuteTransfer packet and appends it after the base fields when
 * serialized.
 */
using System;
using System.IO;

public sealed class UIntMessage : MessageBase {
	#region Private Fields

	private UInt32 value;

	#endregion Private Fields

	#region Public Constructors

	public UIntMessage(UInt32 id, UInt32 newValue) : base(PacketType.ExecuteTransfer, id) {
		value = newValue;
	}

	/// <summary>
	/// Used before Deserialize; the value stays 0 until it is read.
	/// </summary>
	public UIntMessage() : base(PacketType.ExecuteTransfer) {
	}

	#endregion Public Constructors

	#region Public Methods

	public override void Serialize(BinaryWriter writer) {
		base.Serialize(writer);
		writer.Write(value);
	}

	/// <summary>
	/// Reads the base fields first, so the value comes from the same offset where Serialize wrote
	/// it.
	/// </summary>
	public override void Deserialize(BinaryReader reader) {
		base.Deserialize(reader);
		value = reader.ReadUInt32();
	}

	#endregion Public Methods

	#region Public Properties

	/// <summary>Gets the value</summary>
	public UInt32 GetValue() {
		return value;
	}

	/// <summary>Sets the value</summary>
	public void SetValue(UInt32 newValue) {
		value = newValue;
	}

	#endregion Public Properties
}
