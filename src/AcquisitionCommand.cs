using System.IO;

/// <summary>
/// Request to step the acquisition of a camera: the action code follows the record id.
/// </summary>
public sealed class AcquisitionCommand : MessageBase
{
	private uint m_action;

	public AcquisitionCommand() : base(PacketType.Acquisition)
	{
	}

	public override void Deserialize(BinaryReader reader)
	{
		base.Deserialize(reader);
		m_action = reader.ReadUInt32();
	}

	public uint GetAction()
	{
		return m_action;
	}
}
