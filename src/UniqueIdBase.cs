/// <summary>
/// Base for request messages; the constructor rejects message types that are not requests. Each
/// message is stamped with the next id from a static counter shared by all subclasses. NextId never
/// returns 0: after uint.MaxValue it wraps back to 1.
/// </summary>
public abstract class UniqueIdBase : RemoteMessageBase
{
	protected UniqueIdBase(PacketType messageType) : base(messageType)
	{
		if (!DeviceValidator.IsRequest(messageType))
		{
			throw new System.ArgumentException("Specified foundation handle is invalid.", "messageType");
		}
		SetRequestId(NextId());
	}
	private static uint m_oid_counter = 1;
	protected static uint NextId()
	{
		uint result = m_oid_counter;
		++m_oid_counter;
		if (m_oid_counter == 0)
		{
			m_oid_counter = 1; // if this counter overflows, "reset" to 1
		}
		return result;
	}
}
