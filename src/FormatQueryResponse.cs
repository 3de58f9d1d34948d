using System;
using System.IO;

/// <summary>
/// Reply to the transport format query: the format (empty when there is none), then a 32-bit
/// length and the data bytes, UInt32.MaxValue as the length marking no data.
/// </summary>
public sealed class FormatQueryResponse : ExtendedItem
{
	private ImageFormat2 m_format;
	private byte[] m_data;

	public FormatQueryResponse(uint id, Coordinates coordinates, uint cameraId) : base(PacketType.FormatQuery, id, coordinates, cameraId, 0u)
	{
	}

	public ImageFormat2 GetFormat()
	{
		return m_format;
	}

	public void SetFormat(ImageFormat2 value)
	{
		m_format = value;
	}

	public void SetData(byte[] value)
	{
		m_data = value;
	}

	public override void Serialize(BinaryWriter writer)
	{
		base.Serialize(writer);
		(m_format ?? new ImageFormat2()).WriteTo(writer);
		if (m_data == null)
		{
			writer.Write(UInt32.MaxValue);
		}
		else
		{
			writer.Write((UInt32)m_data.Length);
			writer.Write(m_data);
		}
	}
}
