/*
 * Writes a grayscale image as an uncompressed little-endian TIFF with one image directory and one
 * strip. WriteTiff lays the file out in a fixed order: the 8-byte header from WriteMagicComputer,
 * a tag count and ten directory entries from WriteSimTag, a zero next-directory link, the
 * NUL-terminated label, then every pixel as a 16-bit value row by row. StructToBytes turns the
 * packed header and entry structs into raw bytes.
 */
using System;
using System.Text;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;
using AlliedVisionTech.UniFunctionCollectionNet;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

internal sealed class TiffImageWriter
{
    #region Attributes

    private Size _size;
    private UniTransportFormatInfo _uniTransformInfo;
    private byte[] _pixels;
    private string _label;

    #endregion

    #region Constructor

    public TiffImageWriter(Size size, UniTransportFormatInfo uniTransformInfo, byte[] pixels, string label)
    {
        _size = size;
        _uniTransformInfo = uniTransformInfo;
        _pixels = pixels;
        _label = label;
    }

    #endregion

    #region Write file

    /// <summary>
    /// write TIF
    /// </summary>
    /// <param name="Writer"></param>
    internal void WriteTiff(BinaryWriter Writer)
    {
        // Byte position just past the directory, where the label goes: 8-byte header + 2-byte tag
        // count + 10 entries of 12 bytes + 4-byte next-directory link = 134. It holds only while
        // exactly NUMBER_OF_TIFF_TAGS entries are written below.
        uint offset = (uint)((Marshal.SizeOf(typeof(TiffHeader))) + sizeof(UInt16) + NUMBER_OF_TIFF_TAGS * (Marshal.SizeOf(typeof(TiffIfdEntry))) + sizeof(UInt32) /* segments */ );

        uint sizeofAttribute;
        uint countOfAttribute;
        enUniColorCode colorcode = _uniTransformInfo.ColorCode;
        // Only the six listed color codes are accepted, and each is stored as 16 bits per sample
        // with one sample per pixel; any other code throws before anything is written.
        switch (colorcode)
        {
            case enUniColorCode.ftM8:
            case enUniColorCode.ftR8:
            case enUniColorCode.ftG8:
            case enUniColorCode.ftB8:
            case enUniColorCode.fpI8:
            case enUniColorCode.fpI8flat:
                sizeofAttribute = 16;
                countOfAttribute = 1;
                break;
            default:
                throw new Exception("Unknown ImageFormat = " + _uniTransformInfo.ColorCode + " of image.");
        }

        // Two bytes per pixel follow from the 16 bits chosen above: a 640 x 480 image gives 640 *
        // 480 * 16 / 8 = 614400 bytes.
        uint imageByteCount = (uint)((_size.Width * _size.Height * sizeofAttribute) / 8);
        //tiff id

        WriteMagicComputer(Writer);

        //count of tags
        Writer.Write((UInt16)NUMBER_OF_TIFF_TAGS);


        // Entries go out in ascending tag order, as TIFF readers expect.
        WriteSimTag(Writer, TiffTag.TAG_NEW_SUBFILE_TYPE, TiffFieldType.TIFF_LONG, 1, (uint)0);


        WriteSimTag(Writer, TiffTag.TAG_IMAGE_WIDTH, TiffFieldType.TIFF_LONG, 1, (uint)_size.Width);


        WriteSimTag(Writer, TiffTag.TAG_IMAGE_LENGTH, TiffFieldType.TIFF_LONG, 1, (uint)_size.Height);


        // SHORT values sit in the four-byte value field; with little-endian output they land in
        // its first two bytes, where readers look for them.
        WriteSimTag(Writer, TiffTag.TAG_BITS_PER_SAMPLE, TiffFieldType.TIFF_SHORT, 1, sizeofAttribute);


        WriteSimTag(Writer, TiffTag.TAG_PHOTOMETRIC_INTERPRETATION, TiffFieldType.TIFF_SHORT, 1, (uint)1);


        // The count includes the NUL byte written after the label, and the value is the offset 134
        // where the label text begins.
        WriteSimTag(Writer, TiffTag.TAG_IMAGE_DESCRIPTION, TiffFieldType.TIFF_ASCII, (uint)(_label.Length + 1), offset);


        // Pixel data follows the label directly: with the label "cam" the strip starts at 134 + 3
        // + 1 = 138.
        offset += (uint)_label.Length + 1;


        // Strips
        WriteSimTag(Writer, TiffTag.TAG_STRIP_OFFSETS, TiffFieldType.TIFF_LONG, (uint)1, offset);


        WriteSimTag(Writer, TiffTag.TAG_SAMPLES_PER_PIXEL, TiffFieldType.TIFF_SHORT, (uint)1, countOfAttribute);


        WriteSimTag(Writer, TiffTag.TAG_ROWS_PER_STRIP, TiffFieldType.TIFF_SHORT, (uint)1, (uint)_size.Height);


        WriteSimTag(Writer, TiffTag.TAG_STRIP_BYTE_COUNTS, TiffFieldType.TIFF_LONG, (uint)1, imageByteCount);


        // A zero next-directory offset ends the chain, so the file holds one image.
        Writer.Write((UInt32)0);

        byte[] labelText = System.Text.Encoding.ASCII.GetBytes(_label);

        Writer.Write(labelText);
        Writer.Write((byte)0);
        // Rows outer and columns inner give the row-by-row order the single strip needs; each
        // value is narrowed to 16 bits.
        for (int heightIndex = 0; heightIndex < _size.Height; heightIndex++)
        {
            for (int widthIndex = 0; widthIndex < _size.Width; widthIndex++)
            {
                uint pixel = MiviRio.ImageHelper.ReadPixelValue(_pixels, heightIndex, widthIndex, (uint)_size.Width, _uniTransformInfo);
                Writer.Write((UInt16)pixel);
            }
        }
    }
    /// <summary>
    /// Write TIFF header.
    /// </summary>
    /// <param name="Writer"></param>
    void WriteMagicComputer(BinaryWriter Writer)
    {
        TiffHeader MyFileHeader;

        MyFileHeader = new TiffHeader();

        // 0x4949 is the "II" little-endian mark, matching BinaryWriter's byte order; 42 is the
        // TIFF magic number, and the first directory starts at byte 8, right after this header.
        MyFileHeader.byteOrder = 0x4949;
        MyFileHeader.magic = 42;
        MyFileHeader.firstIfdOffset = 8;

        Writer.Write(StructToBytes(MyFileHeader));
    }
    /// <summary>
    /// Write TIFF tag
    /// </summary>
    /// <param name="Writer"></param>
    /// <param name="Tag"></param>
    /// <param name="FieldType"></param>
    /// <param name="WriteCount"></param>
    /// <param name="WriteValue"></param>
    void WriteSimTag(BinaryWriter Writer, TiffTag Tag, TiffFieldType FieldType, UInt32 WriteCount, UInt32 WriteValue)
    {
        TiffIfdEntry MyDirEntry;

        MyDirEntry = new TiffIfdEntry();

        MyDirEntry.tag = (UInt16)Tag;
        MyDirEntry.fieldType = (UInt16)FieldType;
        MyDirEntry.count = WriteCount;
        MyDirEntry.valueOrOffset = (UInt32)WriteValue;

        Writer.Write(StructToBytes(MyDirEntry));
    }
    #endregion

    #region Helper function

    /// <summary>
    /// Copies the struct through unmanaged memory, so the Pack = 1 layouts give exactly 8 bytes for
    /// the header and 12 for an entry, with no padding.
    /// </summary>
    static byte[] StructToBytes(object structure)
    {
        int size = Marshal.SizeOf((structure));
        byte[] byteArray = new byte[size];
        IntPtr pBuffer = Marshal.AllocHGlobal(size);
        Marshal.StructureToPtr(structure, pBuffer, true);
        Marshal.Copy(pBuffer, byteArray, 0, size);
        Marshal.FreeHGlobal(pBuffer);

        return byteArray;
    }


    /// <summary>
    /// Types that may be used in a tiff directory entry
    /// </summary>
    enum TiffFieldType
    {
        TIFF_SHORT = 3,
        TIFF_LONG = 4,
        TIFF_ASCII = 2
    };

    /// <summary>
    /// Tiff tags supported by this class
    /// </summary>
    enum TiffTag
    {
        TAG_NEW_SUBFILE_TYPE = 254,
        TAG_IMAGE_WIDTH = 256,
        TAG_IMAGE_LENGTH = 257,
        TAG_BITS_PER_SAMPLE = 258,
        TAG_PHOTOMETRIC_INTERPRETATION = 262,
        TAG_IMAGE_DESCRIPTION = 270,
        TAG_STRIP_OFFSETS = 273,
        TAG_SAMPLES_PER_PIXEL = 277,
        TAG_ROWS_PER_STRIP = 278,
        TAG_STRIP_BYTE_COUNTS = 279
    };
    #endregion
    #region Private structs

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct TiffHeader
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 byteOrder;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 magic;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 firstIfdOffset;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct TiffIfdEntry
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 tag; /* The tag identifier */
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 fieldType; /* The scalar type of the data items */
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 count; /* The number of items in the tag data */
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 valueOrOffset;  /* The byte offset to the data items */
    }



    /// <summary>
    /// Must equal the number of WriteSimTag calls in WriteTiff, since it is written as the tag
    /// count and also sets where the label and pixels start.
    /// </summary>
    const int NUMBER_OF_TIFF_TAGS = 10;

    #endregion
}
