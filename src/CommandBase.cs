/// <summary>
/// Base for commands carrying a request id and a Coordinates value, serialized after the base
/// fields.
/// </summary>
public abstract class CommandBase : RemoteMessageBase
{
	protected CommandBase(PacketType messageType, uint id, Coordinates coordinates) : base(messageType)
	{
		if (!DeviceValidator.IsReply(messageType))
		{
			throw new System.ArgumentException("Specified foundation handle is invalid.", "messageType");
		}
		SetRequestId(id);
		m_coordinates = coordinates;
	}
	/// <summary>
	/// This constructor skips the message type check and leaves the id and m_coordinates unset.
	/// </summary>
	protected CommandBase(PacketType messageType) : base(messageType)
	{
		// This ctor is to be called only from derived classes that load the state from a serialized file directly afterwards,
		// but still need to have the base class initialized.
		// Do not "otherwise" use this ctor.
	}
	private Coordinates m_coordinates;
	/// <summary>
	/// GetMode() method.
	/// </summary>
	public Coordinates GetMode()
	{
		return m_coordinates;
	}
	/// <summary>
	/// SetMode() method.
	/// </summary>
	public void SetMode(Coordinates coordinates)
	{
		m_coordinates = coordinates;
	}
	public override void Serialize(System.IO.BinaryWriter stream)
	{
		base.Serialize(stream);
		// Wire order: base fields, then m_coordinates as a uint. Deserialize must read in the same order.
		stream.Write((uint)m_coordinates);
	}
	public override void Deserialize(System.IO.BinaryReader stream)
	{
		base.Deserialize(stream);
		m_coordinates = (Coordinates)stream.ReadUInt32();
	}
}
