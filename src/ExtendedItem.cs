using System;
using System.IO;

/// <summary>
/// Record with an additional value
/// </summary>
public class ExtendedItem : UIntRecord
{
	private UInt32 m_Value;
	
	// Construction
	protected ExtendedItem(PacketType packetType, UInt32 id, Coordinates coordinates, UInt32 value, UInt32 extraValue) : 
		base(packetType, id, coordinates, value) 
	{ 
		m_Value = extraValue;
	}

	/// <summary>
	/// This constructor leaves the extra value at 0 until Deserialize or SetExtraValue sets it.
	/// </summary>
	protected ExtendedItem(PacketType packetType) : base(packetType) {}


	public override void Serialize(BinaryWriter bw)
	{
		// The base fields come first, then the extra value; Deserialize must use the same order.
		base.Serialize(bw);
		// Write out the additional custom data
		bw.Write(m_Value);
	}


	public override void Deserialize(BinaryReader br)
	{
		base.Deserialize(br);

		// Read in the additional custom data
		m_Value = br.ReadUInt32();
	}

	/// <summary>
	/// Value getter
	/// </summary>
	public UInt32 GetExtraValue()
	{
		return m_Value;
	}

	/// <summary>
	/// Value setter
	/// </summary>
	public void SetExtraValue(UInt32 value)
	{
		m_Value = value;
	}

}
