/*
 * Holds nine 32-bit values (seven plain ones, a color code and a trailing value) and moves them to
 * and from a binary stream as one fixed record. WriteTo and ReadFrom use the same field order, so
 * a record written by one reads back intact through the other.
 */
using System.IO;

/// <summary>
/// Encapsulates seven values, a color code and a trailing value.
/// </summary>
public sealed class ColorRecord
{
	// Local variables
	private uint	  m_FirstValue;
	private uint	  m_SecondValue;
	private uint	  m_ThirdValue;
	private uint	  m_FourthValue;
	private uint	  m_FifthValue;
	private uint	  m_SixthValue;
	private uint	  m_SeventhValue;
	/// <summary>
	/// Stored as the enum but written and read as a plain uint, so any 32-bit number read from a
	/// stream is kept even if it names no enum member.
	/// </summary>
	private AlliedVisionTech.UniFoundationNet.enUniColorCode m_ColorCode;
	private uint	  m_TrailingValue;

	public ColorRecord()
	{
		m_FirstValue	= 0;
		m_SecondValue	= 0;
		m_ThirdValue	= 0;
		m_FourthValue	= 0;
		m_FifthValue	= 0;
		m_SixthValue	= 0;
		m_SeventhValue	= 0;
		// The literal 0 converts to any enum type, so this sets the code whose underlying value is
		// zero.
		m_ColorCode		= 0;
		m_TrailingValue	= 0;
	}


	public uint GetFirstValue()
	{
		return m_FirstValue;
	}

	public void SetFirstValue(uint value)
	{
		m_FirstValue = value;
	}


	public uint GetSecondValue()
	{
		return m_SecondValue;
	}

	public void SetSecondValue(uint value)
	{
		m_SecondValue = value;
	}


	public uint GetThirdValue()
	{
		return m_ThirdValue;
	}

	public void SetThirdValue(uint value)
	{
		m_ThirdValue = value;
	}


	public uint GetFourthValue()
	{
		return m_FourthValue;
	}

	public void SetFourthValue(uint value)
	{
		m_FourthValue = value;
	}


	public uint GetFifthValue()
	{
		return m_FifthValue;
	}

	public void SetFifthValue(uint value)
	{
		m_FifthValue = value;
	}


	public uint GetSixthValue()
	{
		return m_SixthValue;
	}

	public void SetSixthValue(uint value)
	{
		m_SixthValue = value;
	}


	public uint GetSeventhValue()
	{
		return m_SeventhValue;
	}

	public void SetSeventhValue(uint value)
	{
		m_SeventhValue = value;
	}


	public AlliedVisionTech.UniFoundationNet.enUniColorCode GetColorCode()
	{
		return m_ColorCode;
	}

	public void SetColorCode(AlliedVisionTech.UniFoundationNet.enUniColorCode value)
	{
		m_ColorCode = value;
	}


	public uint GetTrailingValue()
	{
		return m_TrailingValue;
	}

	public void SetTrailingValue(uint value)
	{
		m_TrailingValue = value;
	}


	/// <summary>
	/// Writes nine uint values, 36 bytes in all in BinaryWriter's little-endian layout; changing
	/// the order here needs the same change in ReadFrom.
	/// </summary>
	public void WriteTo(BinaryWriter bw)
	{
		// Write out the data
		bw.Write(m_FirstValue);
		bw.Write(m_SecondValue);
		bw.Write(m_ThirdValue);
		bw.Write(m_FourthValue);
		bw.Write(m_FifthValue);
		bw.Write(m_SixthValue);
		bw.Write(m_SeventhValue);
		bw.Write((uint)m_ColorCode);
		bw.Write(m_TrailingValue);
	}


	/// <summary>
	/// If the stream ends early, BinaryReader throws partway, and fields already read keep their
	/// new values while the rest keep their old ones.
	/// </summary>
	public void ReadFrom(BinaryReader br)
	{
		// Read the data
		m_FirstValue    = br.ReadUInt32();
		m_SecondValue   = br.ReadUInt32();
		m_ThirdValue    = br.ReadUInt32();
		m_FourthValue   = br.ReadUInt32();
		m_FifthValue    = br.ReadUInt32();
		m_SixthValue    = br.ReadUInt32();
		m_SeventhValue  = br.ReadUInt32();
		m_ColorCode     = (AlliedVisionTech.UniFoundationNet.enUniColorCode) br.ReadUInt32();
		m_TrailingValue = br.ReadUInt32();
	}

}
