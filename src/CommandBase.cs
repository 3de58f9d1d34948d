/// <summary>
/// Base for commands carrying a request id and a Coordinates value, serialized after the base
/// fields.
/// </summary>
public abstract class CommandBase : RemoteMessageBase
{
	protected CommandBase(PacketType foundation, uint id, Coordinates pid) : base(foundation)
	{
		if (!DeviceValidator.IsReply(foundation))
		{
			throw new System.ArgumentException("Specified foundation handle is invalid.", "foundation");
		}
		SetRequestId(id);
		m_pid = pid;
	}
	/// <summary>
	/// This constructor skips the foundation check and leaves the id and m_pid unset.
	/// </summary>
	protected CommandBase(PacketType foundation) : base(foundation)
	{
		// This ctor is to be called only from derived classes that load the state from a serialized file directly afterwards,
		// but still need to have the base class initialized.
		// Do not "otherwise" use this ctor.
	}
	private Coordinates m_pid;
	/// <summary>
	/// GetMode() method.
	/// </summary>
	public Coordinates GetMode()
	{
		return m_pid;
	}
	/// <summary>
	/// SetMode() method.
	/// </summary>
	public void SetMode(Coordinates pid)
	{
		m_pid = pid;
	}
	public override void Serialize(System.IO.BinaryWriter stream)
	{
		base.Serialize(stream);
		// Wire order: base fields, then m_pid as a uint. Deserialize must read in the same order.
		stream.Write((uint)m_pid);
	}
	public override void Deserialize(System.IO.BinaryReader stream)
	{
		base.Deserialize(stream);
		m_pid = (Coordinates)stream.ReadUInt32();
	}
}
