using System;
using System.IO;

/// <summary>
/// Reply to the version request: major, minor, build and revision as 32-bit integers.
/// </summary>
public sealed class VersionResponse : CommandBase
{
	private Version m_version;

	public VersionResponse(uint id, Coordinates coordinates, Version version) : base(PacketType.Version, id, coordinates)
	{
		m_version = version;
	}

	public override void Serialize(BinaryWriter writer)
	{
		base.Serialize(writer);
		writer.Write(m_version.Major);
		writer.Write(m_version.Minor);
		writer.Write(m_version.Build);
		writer.Write(m_version.Revision);
	}
}
