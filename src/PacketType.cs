/// <summary>
/// Message types of the remote-control pipe. A client's requests lie below 0x01000000; the reply to
/// a request has the request's type plus 0x01000000; what the server sends unasked lies from
/// 0x02000000 on. Types 1, 0x01000002, 0x01000013 and 0x01000022 are written as numbers by their
/// message classes.
/// </summary>
public enum PacketType : uint
{
	// Requests
	Nack = 0x00000002,
	Acquisition = 0x00000003,
	CompactRecord = 0x00000004,
	ExecuteTransfer = 0x00000010,
	Range = 0x00000011,
	RegisterRead = 0x00000012,
	Invoke = 0x00000013,
	Ack = 0x00000020,
	CustomSetting = 0x00000021,
	Status = 0x00000022,
	Ping = 0x00000023,

	// Replies
	Control = 0x01000001,
	StandardElement = 0x01000003,
	Version = 0x01000004,
	Dimension = 0x01000010,
	FeatureSet = 0x01000011,
	Data = 0x01000012,
	AoiQuery = 0x01000020,
	AoiSet = 0x01000021,
	FormatQuery = 0x01000023,

	// Sent unasked
	CameraList = 0x02000001
}
