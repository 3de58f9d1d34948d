/*
 * Holds two unrelated types. PayloadMessage is an invoke record with a numeric key and an optional
 * byte payload, written after the base record's fields as key, length and bytes. Histogram counts
 * samples into bins while tracking the lowest and highest sample, the largest bin count and a
 * running sum. It needs SetBinCount and Reset before AddSample, and SetSampleCount before
 * ComputeMean.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class MessageBase : IdentifiedRecord
{
    protected MessageBase(PacketType type, uint id) : base(type, id) { }
    protected MessageBase(PacketType type) : base(type) { }
}

public sealed class PayloadMessage : MessageBase
{
    private uint m_messageSerial;
    private byte[] m_pSerializedMsg; //serialized message object
    public PayloadMessage(uint id, uint messageSerial, byte[] pSerializedMsg) : base(PacketType.Invoke, id)
    {
        m_messageSerial = messageSerial;
        m_pSerializedMsg = pSerializedMsg;
    }
    public PayloadMessage() : base(PacketType.Invoke) { }
    public override void Serialize(System.IO.BinaryWriter bw)
    {
        base.Serialize(bw);
        bw.Write(m_messageSerial);
        // A null payload is written as length UInt32.MaxValue with no bytes, so Deserialize can
        // tell it apart from an empty array, which writes length 0.
        if (m_pSerializedMsg == null)
        {
            bw.Write(UInt32.MaxValue);
        }
        else
        {
            bw.Write((uint)m_pSerializedMsg.Length);
            bw.Write(m_pSerializedMsg);
        }
    }
    public override void Deserialize(System.IO.BinaryReader br)
    {
        base.Deserialize(br);
        m_messageSerial = br.ReadUInt32();
        uint serializedMsgLength = br.ReadUInt32();
        if (serializedMsgLength == 0xFFFFFFFF)
        {
            m_pSerializedMsg = null;
        }
        else
        {
            m_pSerializedMsg = br.ReadBytes((int)serializedMsgLength);
        }
    }
    public uint GetKey() { return m_messageSerial; }
    public void SetKey(uint i) { m_messageSerial = i; }
    public byte[] GetPayload() { return m_pSerializedMsg; }
    public void SetPayload(byte[] b) { m_pSerializedMsg = b; }
}

public sealed class Histogram
{ 
  //Private VarS
  private uint[] m_HistogramArray;
  private uint m_uiArrayPeak;
  private uint m_uiArrayMinimum;
  private uint m_uiArrayMaximum;
  private double m_dblAccumulator;
  private double m_dblMean;
  private uint m_uiPixelWeighting;
  private string m_ucpValueName;
  private bool m_bIsValid = true;
  private Color m_Colour = Color.Black;

  public Histogram()
  {

  }
  public string GetLabel() { return m_ucpValueName; }
  public void SetLabel(string s) { m_ucpValueName = s; }
  public bool IsVisible()
  {
    return m_bIsValid;
  }

  public void SetVisible(bool bValid)
  {
    m_bIsValid = bValid;
  }

  //Array Size Observer 
  public uint GetBinCount()
  {
   if (m_HistogramArray != null)
   {
    return (uint)m_HistogramArray.Length;
   }
   return 0;
 }

 //Array Size Mutator
 public void SetBinCount(uint size)
 {
  // An array of the same size is kept with its counts; only a new size allocates a fresh, zeroed
  // array.
  if ( m_HistogramArray == null || (m_HistogramArray.Length != size))
    {
     m_HistogramArray = new uint[size];
	   }
 }

 public uint GetSampleCount() 
 {
	return m_uiPixelWeighting; 
 }

 public void SetSampleCount(uint weighting) 
 {
	m_uiPixelWeighting = weighting;
 }

 //Individual Array Entry Observer
 public uint GetBin(uint index)
 {
  return m_HistogramArray[index];
 }

 //Getters
 public uint GetPeakCount()
 {
  return m_uiArrayPeak;
 }
 public uint GetMinValue()
 {
  return m_uiArrayMinimum;
 }
 public uint GetMaxValue()
 {
  return m_uiArrayMaximum;
 }

 public double GetMean()
 {
	return m_dblMean;
 }

  public Color GetColor() 
  { 
    return m_Colour; 
  }
  
  public void SetColor(Color colour) 
  { 
    m_Colour = colour;
  }

 //Reset State Buffers
 public void Reset()
 {
  Array.Clear(m_HistogramArray,0,m_HistogramArray.Length);
  m_uiArrayPeak = 0;
  // The minimum starts at the bin count, above every valid index, so the first sample lowers it;
  // without Reset it stays at 0.
  m_uiArrayMinimum = (uint)m_HistogramArray.Length;
  m_uiArrayMaximum = 0;
  m_dblAccumulator = 0;
  m_dblMean = 0;
 }

   //Statistics Calculators
 public void ComputeMean()
 {
	// The divisor comes from SetSampleCount, not from AddSample. Samples 10, 20 and 30 with a
	// count of 3 give 20, and a count of 0 gives NaN or infinity from the double division.
	m_dblMean = m_dblAccumulator / m_uiPixelWeighting;
 }

  //Individual Array Entry Accumulator
 public void AddSample(uint iPixel)
 {
  //Increment Entry Member
  m_HistogramArray[iPixel]++;
  // Each sample is its own bin index, so it must be below the bin count; the running sum feeds
  // ComputeMean.
  m_dblAccumulator += iPixel;

  //Calculate Statistical Members
  if (iPixel < m_uiArrayMinimum)
  {
   m_uiArrayMinimum = iPixel;
  }
  if (iPixel > m_uiArrayMaximum)
  {
   m_uiArrayMaximum = iPixel;
  }

  //Majoritarian Check
  if (m_HistogramArray[iPixel] > m_uiArrayPeak)
  {
   m_uiArrayPeak = m_HistogramArray[iPixel];
  }
 }
}
