/*
 * Renders small known buffers through ImageHelper into bitmaps and compares pixel colours, then
 * writes a TIFF with TiffImageWriter and parses its header back. Render builds a transport format
 * with little-endian, LSB-aligned samples, creates a bitmap sized for the colour code and buffer
 * mode, and transforms the buffer into it. AssertPixels walks the expected triples in row-major
 * order and compares only red, green and blue, so alpha plays no part.
 */
using System;
using System.Drawing;
using System.IO;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;
using MiviRio;
using Xunit;

public class ImageTests
{
    private static Bitmap Render(enUniColorCode code, int width, int height, byte[] buffer, BufferMode mode = BufferMode.E_DBM_NONE, uint bitDepth = 8)
    {
        UniTransportFormatInfo format = new UniTransportFormatInfo { ColorCode = code, BitDepth = bitDepth, Endianness = enUniEndianness.enUEN_Intel, Alignment = enUniAlignment.enUAL_LSB };
        Bitmap bitmap = ImageHelper.CreateBitmap(code, width, height, mode);
        ImageHelper.TransformImage(bitmap, buffer, format, mode, enUniBayerPattern.RGGB_GreenRedRow_BlueGreenRow, false);
        return bitmap;
    }

    private static void AssertPixels(Bitmap bitmap, params int[] rgb)
    {
        for (int i = 0; i < rgb.Length / 3; i++)
        {
            Color c = bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width);
            Assert.Equal(Color.FromArgb(rgb[3 * i], rgb[3 * i + 1], rgb[3 * i + 2]), Color.FromArgb(c.R, c.G, c.B));
        }
    }

    [Fact]
    public void EachColorCodeFamilyBecomesABitmapWithItsPixels()
    {
        AssertPixels(Render(enUniColorCode.enUCC_Mono8, 2, 1, new byte[] { 10, 200 }), 10, 10, 10, 200, 200, 200);
        // A Raw8 pixel without demosaicing shows its value in red only: 90 becomes (90, 0, 0).
        AssertPixels(Render(enUniColorCode.enUCC_Raw8, 1, 1, new byte[] { 90 }), 90, 0, 0);
        // Packed 12 bits: 0xABC and 0x123 in three bytes, shown by their high 8 bits.
        AssertPixels(Render(enUniColorCode.enUCC_Mono12, 2, 1, new byte[] { 0xAB, 0xC3, 0x12 }), 0xAB, 0xAB, 0xAB, 0x12, 0x12, 0x12);
        // 12 significant bits, low byte first: 0x0ABC.
        AssertPixels(Render(enUniColorCode.enUCC_Mono16, 1, 1, new byte[] { 0xBC, 0x0A }, bitDepth: 12), 0xAB, 0xAB, 0xAB);
        AssertPixels(Render(enUniColorCode.enUCC_RGB8, 1, 1, new byte[] { 10, 20, 30 }), 10, 20, 30);
        AssertPixels(Render(enUniColorCode.enUCC_RGBA8, 1, 1, new byte[] { 10, 20, 30, 99 }), 10, 20, 30);
        // YUV411 packs four pixels as U, Y, Y, V, Y, Y; with chroma at the neutral 128 each Y
        // shows as grey.
        AssertPixels(Render(enUniColorCode.enUCC_YUV411_8, 4, 1, new byte[] { 128, 10, 20, 128, 30, 40 }), 10, 10, 10, 20, 20, 20, 30, 30, 30, 40, 40, 40);
        // YUV422 is U, Y, V, Y for two pixels and YUV444 is U, Y, V for one, again with neutral
        // chroma.
        AssertPixels(Render(enUniColorCode.enUCC_YUV422_8, 2, 1, new byte[] { 128, 50, 128, 150 }), 50, 50, 50, 150, 150, 150);
        AssertPixels(Render(enUniColorCode.enUCC_YUV444_8, 1, 1, new byte[] { 128, 77, 128 }), 77, 77, 77);

        // Demosaicing of an RGGB cell (red 200, greens 100, blue 50): from 16 bits through the
        // native transform library, from packed 12 bits, and from 8 bits.
        int[] cell = { 200, 100, 50, 200, 100, 50, 200, 100, 50, 200, 100, 50 };
        // Little-endian 16-bit samples, e.g. bytes 0, 200 make 0xC800, whose high byte 200 is
        // shown; the 2x2 mode turns the four samples into one colour at every pixel.
        AssertPixels(Render(enUniColorCode.enUCC_Y16, 2, 2, new byte[] { 0, 200, 0, 100, 0, 100, 0, 50 }, BufferMode.E_DBM_2X2, 16), cell);
        // Packed 12-bit pairs with zero low nibbles: 200, 0, 100 gives samples 0xC80 and 0x640,
        // shown as 200 and 100.
        AssertPixels(Render(enUniColorCode.enUCC_Y12_Packed, 2, 2, new byte[] { 200, 0, 100, 100, 0, 50 }, BufferMode.E_DBM_2X2, 12), cell);
        // The 8-bit path uses the 3x3 mode on a 2x2 frame and still gives the same colour at each
        // pixel.
        AssertPixels(Render(enUniColorCode.enUCC_YCbCr8_CbYCr, 2, 2, new byte[] { 200, 100, 100, 50 }, BufferMode.E_DBM_3X3), cell);

        // A packed RGB12 code is refused with ArgumentException.
        Assert.Throws<ArgumentException>(() => Render(enUniColorCode.enUCC_RGB12_V1_PACKED, 1, 1, new byte[5]));
    }

    [Fact]
    public void TiffWriterWritesSixteenBitSamplesAfterTheLabel()
    {
        string path = Path.GetTempFileName();
        UniTransportFormatInfo format = new UniTransportFormatInfo { ColorCode = enUniColorCode.ftM8, BitDepth = 8 };
        using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
        {
            new TiffImageWriter(new Size(3, 2), format, new byte[] { 1, 2, 3, 4, 5, 250 }, "cam").WriteTiff(writer);
        }
        using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
        {
            // 0x4949 is the little-endian TIFF byte-order mark and 42 its magic number; the next
            // uint32 is the offset of the first IFD.
            Assert.Equal(0x4949, reader.ReadUInt16());
            Assert.Equal(42, reader.ReadUInt16());
            reader.BaseStream.Position = reader.ReadUInt32();
            int tags = reader.ReadUInt16();
            uint width = 0, height = 0, bits = 0, label = 0, strip = 0;
            // Each IFD entry is tag, type, count and a 32-bit value; tags 256, 257, 258, 270 and
            // 273 are width, height, bits per sample, description offset and strip offset.
            for (int i = 0; i < tags; i++)
            {
                ushort tag = reader.ReadUInt16();
                reader.ReadUInt16();
                reader.ReadUInt32();
                uint value = reader.ReadUInt32();
                if (tag == 256) width = value;
                if (tag == 257) height = value;
                if (tag == 258) bits = value;
                if (tag == 270) label = value;
                if (tag == 273) strip = value;
            }
            // The 8-bit input is written as 16 bits per sample.
            Assert.Equal(new uint[] { 3, 2, 16 }, new[] { width, height, bits });
            reader.BaseStream.Position = label;
            // The description holds the label with its terminating NUL.
            Assert.Equal("cam\0", new string(reader.ReadChars(4)));
            reader.BaseStream.Position = strip;
            ushort[] samples = new ushort[6];
            for (int i = 0; i < samples.Length; i++) samples[i] = reader.ReadUInt16();
            // Each input byte becomes one 16-bit sample of the same value, and the strip ends the
            // file.
            Assert.Equal(new ushort[] { 1, 2, 3, 4, 5, 250 }, samples);
            Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);
        }
        File.Delete(path);
    }
}
