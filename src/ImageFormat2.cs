/*
 * Holds an image layout (width, height, pitch, color code, alignment, endianness and Bayer
 * pattern) and copies it to or from a binary stream. The getters and setters do no checking, so
 * any value, including a zero size, is stored exactly as given.
 */
using System;
using System.IO;
using AlliedVisionTech.UniFoundationNet;

public sealed class ImageFormat2 {
	#region Private Fields

	private UInt32 width;
	private UInt32 height;
	private AlliedVisionTech.UniFoundationNet.enUniColorCode colorCode;
	private AlliedVisionTech.UniFoundationNet.enUniAlignment alignment;
	private UInt32 pitch;
	private AlliedVisionTech.UniFoundationNet.enUniEndianness endianness;
	private AlliedVisionTech.UniFoundationNet.enUniBayerPattern bayerPattern;

	#endregion Private Fields

	#region Public Methods

	public UInt32 GetWidth() {
		return width;
	}

	public void SetWidth(UInt32 value) {
		width = value;
	}

	public UInt32 GetHeight() {
		return height;
	}

	public void SetHeight(UInt32 value) {
		height = value;
	}

	public AlliedVisionTech.UniFoundationNet.enUniColorCode GetColorCode() {
		return colorCode;
	}

	public void SetColorCode(AlliedVisionTech.UniFoundationNet.enUniColorCode value) {
		colorCode = value;
	}

	public AlliedVisionTech.UniFoundationNet.enUniAlignment GetAlignment() {
		return alignment;
	}

	public void SetAlignment(AlliedVisionTech.UniFoundationNet.enUniAlignment value) {
		alignment = value;
	}

	public UInt32 GetPitch() {
		return pitch;
	}

	public void SetPitch(UInt32 value) {
		pitch = value;
	}

	public enUniEndianness GetEndianness() {
		return endianness;
	}

	public void SetEndianness(enUniEndianness value) {
		endianness = value;
	}

	public enUniBayerPattern GetBayerPattern() {
		return bayerPattern;
	}

	public void SetBayerPattern(enUniBayerPattern value) {
		bayerPattern = value;
	}

	/// <summary>
	/// Writes seven UInt32 values, 28 bytes in all, with each enum cast to its numeric value;
	/// ReadFrom must read them back in exactly this order.
	/// </summary>
	public void WriteTo(BinaryWriter writer) {
		writer.Write(width);
		writer.Write(height);
		writer.Write((UInt32) colorCode);
		writer.Write((UInt32) alignment);
		writer.Write(pitch);
		writer.Write((UInt32) endianness);
		writer.Write((UInt32) bayerPattern);
	}

	/// <summary>
	/// Mirrors WriteTo field for field. Casting back to the enums accepts any number, even one that
	/// no enum member names, and a stream shorter than 28 bytes throws EndOfStreamException.
	/// </summary>
	public void ReadFrom(BinaryReader reader) {
		width = reader.ReadUInt32();
		height = reader.ReadUInt32();
		colorCode = (AlliedVisionTech.UniFoundationNet.enUniColorCode) reader.ReadUInt32();
		alignment = (AlliedVisionTech.UniFoundationNet.enUniAlignment) reader.ReadUInt32();
		pitch = reader.ReadUInt32();
		endianness = (enUniEndianness) reader.ReadUInt32();
		bayerPattern = (enUniBayerPattern) reader.ReadUInt32();
	}

	#endregion Public Methods
}
