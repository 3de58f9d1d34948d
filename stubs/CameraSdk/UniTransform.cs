// Stand-in for the camera SDK's image conversions (outside code): a frame in the caller's buffer
// (rows unpadded, as GetNativeImageEx delivers it) becomes the pixels of the caller's Bitmap, which
// is 8-bit indexed (grey values) or 24-bit RGB.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using AlliedVisionTech.UniFoundationNet;

namespace AlliedVisionTech.UniTransformNet
{
    /// <summary>
    /// The channel order asked of a colour target: RGB24 keeps each pixel's colour in the Bitmap,
    /// BGR24 exchanges red and blue. Grey values look the same in both.
    /// </summary>
    public enum enUniSimpleImageFormat
    {
        enSIF_RGB24,
        enSIF_BGR24
    }

    public static class UniTransform
    {
        private const int Cell2x2 = 0, Bilinear3x3 = 1, Mono2x2 = 2, Yuv422 = 3, Lcaa = 4, Lcaav = 5;

        /// <summary>
        /// The bits one pixel takes in a frame buffer. 12-bit codes are packed (two pixels in three
        /// bytes), YUV411 takes six bytes for four pixels and YUV422 four bytes for two.
        /// </summary>
        public static uint GetBitsPerPixel(enUniColorCode colorCode)
        {
            switch (colorCode)
            {
                case enUniColorCode.enUCC_Mono8:
                case enUniColorCode.enUCC_Raw8:
                case enUniColorCode.enUCC_Raw8_View1:
                case enUniColorCode.enUCC_Raw8_View2:
                case enUniColorCode.enUCC_YCbCr8_CbYCr:
                    return 8;
                case enUniColorCode.enUCC_Mono12:
                case enUniColorCode.enUCC_Y12_Packed:
                case enUniColorCode.enUCC_Raw12_Packed:
                case enUniColorCode.enUCC_Raw12_Packed_View1:
                case enUniColorCode.enUCC_Raw12_Packed_View2:
                case enUniColorCode.enUCC_Raw12_View2:
                case enUniColorCode.enUCC_YUV411_8:
                    return 12;
                case enUniColorCode.enUCC_Mono16:
                case enUniColorCode.enUCC_Y16:
                case enUniColorCode.enUCC_Raw16:
                case enUniColorCode.enUCC_Raw16_Packed:
                case enUniColorCode.enUCC_Raw16_Packed_View1:
                case enUniColorCode.enUCC_Raw16_View1:
                case enUniColorCode.enUCC_Raw16_View2:
                case enUniColorCode.enUCC_YUV422_8:
                    return 16;
                case enUniColorCode.enUCC_RGB8:
                case enUniColorCode.enUCC_YUV444_8:
                    return 24;
                case enUniColorCode.enUCC_RGBA8:
                    return 32;
                case enUniColorCode.enUCC_RGB12_V1_PACKED:
                case enUniColorCode.enUCC_RGB12_V2_PACKED:
                    return 36;
            }
            // The short names may share values with the codes above, so they are tested apart.
            if (colorCode == enUniColorCode.RAW12) return 12;
            if (colorCode == enUniColorCode.RAW16) return 16;
            if (colorCode == enUniColorCode.RAW8 || colorCode == enUniColorCode.ftM8 || colorCode == enUniColorCode.ftR8 ||
                colorCode == enUniColorCode.ftG8 || colorCode == enUniColorCode.ftB8 || colorCode == enUniColorCode.fpI8 ||
                colorCode == enUniColorCode.fpI8flat)
                return 8;
            return 0;
        }

        /// <summary>The version of this library, one byte each for major, minor, build and revision.</summary>
        public static uint GetVersion()
        {
            Version v = typeof(UniTransform).Assembly.GetName().Version;
            return (uint)(((v.Major & 0xFF) << 24) | ((v.Minor & 0xFF) << 16) | ((Math.Max(v.Build, 0) & 0xFF) << 8) | (Math.Max(v.Revision, 0) & 0xFF));
        }

        public static void Y8ImageTransform(Bitmap bmp, byte[] buffer, enUniSimpleImageFormat format)
        {
            byte[] grey = new byte[bmp.Width * bmp.Height];
            Array.Copy(buffer, grey, grey.Length);
            Store(bmp, grey, false, format);
        }

        /// <summary>Packed 12-bit pixels: each keeps its high 8 bits.</summary>
        public static void Y12ImageTransform(Bitmap bmp, byte[] buffer, enUniSimpleImageFormat format)
        {
            byte[] grey = new byte[bmp.Width * bmp.Height];
            Packed12BitTo8Bit(grey, buffer, (uint)bmp.Width, (uint)bmp.Height);
            Store(bmp, grey, false, format);
        }

        /// <summary>
        /// 16-bit pixels in the byte order of the transport format; the top 8 of their BitDepth
        /// significant bits are shown (MSB-aligned values are read from their high byte).
        /// </summary>
        public static void Y16ImageTransform(Bitmap bmp, byte[] buffer, enUniSimpleImageFormat format, UniTransportFormatInfo info)
        {
            bool intel = info.Endianness == enUniEndianness.enUEN_Intel;
            int shift = (info.Alignment == enUniAlignment.enUAL_LSB && info.BitDepth > 8 && info.BitDepth <= 16) ? (int)info.BitDepth - 8 : 8;
            byte[] grey = new byte[bmp.Width * bmp.Height];
            for (int i = 0; i < grey.Length; i++)
            {
                int value = intel ? (buffer[2 * i + 1] << 8) | buffer[2 * i] : (buffer[2 * i] << 8) | buffer[2 * i + 1];
                grey[i] = (byte)Math.Min(value >> shift, 255);
            }
            Store(bmp, grey, false, format);
        }

        /// <summary>Bytes R, G, B a pixel.</summary>
        public static void RGB8ImageTransform(Bitmap bmp, byte[] buffer, enUniSimpleImageFormat format)
        {
            Store(bmp, Interleaved(buffer, bmp.Width * bmp.Height, 3), true, format);
        }

        /// <summary>Bytes R, G, B, A a pixel; the alpha byte is dropped.</summary>
        public static void RGBA8ImageTransform(Bitmap bmp, byte[] buffer, enUniSimpleImageFormat format)
        {
            Store(bmp, Interleaved(buffer, bmp.Width * bmp.Height, 4), true, format);
        }

        /// <summary>Four pixels in six bytes: U Y0 Y1 V Y2 Y3.</summary>
        public static void YUV411ImageTransform(Bitmap bmp, byte[] buffer, enUniSimpleImageFormat format)
        {
            byte[] bgr = new byte[3 * bmp.Width * bmp.Height];
            for (int i = 0; i < bgr.Length / 3; i++)
            {
                int k = 6 * (i / 4), j = i % 4;
                PutYuv(bgr, i, buffer[k + 1 + j + j / 2], buffer[k], buffer[k + 3]);
            }
            Store(bmp, bgr, true, format);
        }

        /// <summary>Two pixels in four bytes: U Y0 V Y1.</summary>
        public static void YUV422ImageTransform(Bitmap bmp, byte[] buffer, enUniSimpleImageFormat format)
        {
            byte[] bgr = new byte[3 * bmp.Width * bmp.Height];
            for (int i = 0; i < bgr.Length / 3; i++)
            {
                int k = 4 * (i / 2);
                PutYuv(bgr, i, buffer[k + 1 + 2 * (i % 2)], buffer[k], buffer[k + 2]);
            }
            Store(bmp, bgr, true, format);
        }

        /// <summary>Three bytes a pixel: U Y V.</summary>
        public static void YUV444ImageTransform(Bitmap bmp, byte[] buffer, enUniSimpleImageFormat format)
        {
            byte[] bgr = new byte[3 * bmp.Width * bmp.Height];
            for (int i = 0; i < bgr.Length / 3; i++)
            {
                PutYuv(bgr, i, buffer[3 * i + 1], buffer[3 * i], buffer[3 * i + 2]);
            }
            Store(bmp, bgr, true, format);
        }

        /// <summary>
        /// Packed 12-bit pixels (high 8 bits of pixel 0, the two low nibbles, high 8 bits of pixel 1)
        /// to one byte a pixel holding the high 8 bits.
        /// </summary>
        public static void Packed12BitTo8Bit(byte[] destination, byte[] source, uint width, uint height)
        {
            for (long i = 0; i < (long)width * height; i++)
            {
                destination[i] = source[i * 3 / 2 + (i & 1)];
            }
        }

        // Bayer demosaicing of one byte a pixel into the 24-bit Bitmap.
        public static void Raw8ToBGR(Bitmap bmp, byte[] buffer, enUniBayerPattern pattern) { Demosaic(bmp, buffer, pattern, Cell2x2, false); }
        public static void Raw8ToBGR_mono(Bitmap bmp, byte[] buffer, enUniBayerPattern pattern) { Demosaic(bmp, buffer, pattern, Mono2x2, false); }
        public static void Raw8ToBGR_3x3(Bitmap bmp, byte[] buffer, enUniBayerPattern pattern) { Demosaic(bmp, buffer, pattern, Bilinear3x3, false); }
        public static void Raw8ToBGR_IntYUV422(Bitmap bmp, byte[] buffer, enUniBayerPattern pattern) { Demosaic(bmp, buffer, pattern, Yuv422, false); }
        public static void Raw8ToBGR_IntLCAA(Bitmap bmp, byte[] buffer, enUniBayerPattern pattern) { Demosaic(bmp, buffer, pattern, Lcaa, false); }
        public static void Raw8ToBGR_IntLCAAV(Bitmap bmp, byte[] buffer, enUniBayerPattern pattern) { Demosaic(bmp, buffer, pattern, Lcaav, false); }

        // Complementary (cyan, yellow, green, magenta) sensors: yellow stands where the Bayer pattern
        // has red, cyan where it has blue, green beside yellow and magenta beside cyan.
        public static void IRaw8CYGMToBGR(Bitmap bmp, byte[] buffer, enUniBayerPattern pattern) { Demosaic(bmp, buffer, pattern, Cell2x2, true); }
        public static void IRaw8CYGMToBGR_Mono(Bitmap bmp, byte[] buffer, enUniBayerPattern pattern) { Demosaic(bmp, buffer, pattern, Mono2x2, true); }
        public static void IRaw8CYGMToBGR_3x3(Bitmap bmp, byte[] buffer, enUniBayerPattern pattern) { Demosaic(bmp, buffer, pattern, Bilinear3x3, true); }

        /// <summary>
        /// Each pixel averages the four sites of the colour cell over a window (the 2x2 cell it
        /// starts, or the 3x3 around it, which is bilinear interpolation). LCAA takes green at red
        /// and blue sites along the smoother direction, LCAAV also follows the centre's curvature;
        /// the YUV422 method shares the chroma of each pixel pair.
        /// </summary>
        private static void Demosaic(Bitmap bmp, byte[] raw, enUniBayerPattern pattern, int method, bool cygm)
        {
            int w = bmp.Width, h = bmp.Height;
            int rx = (pattern == enUniBayerPattern.GRBG_RedGreenRow_GreenBlueRow || pattern == enUniBayerPattern.BGGR_BlueGreenRow_GreenRedRow) ? 1 : 0;
            int ry = (pattern == enUniBayerPattern.GBRG_GreenBlueRow_RedGreenRow || pattern == enUniBayerPattern.BGGR_BlueGreenRow_GreenRedRow) ? 1 : 0;
            bool wide = method == Bilinear3x3 || method >= Lcaa;
            byte[] bgr = new byte[3 * w * h];
            int[] sum = new int[4], count = new int[4];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int x0 = wide ? Math.Max(x - 1, 0) : Math.Min(x, w - 2), x1 = wide ? Math.Min(x + 1, w - 1) : x0 + 1;
                    int y0 = wide ? Math.Max(y - 1, 0) : Math.Min(y, h - 2), y1 = wide ? Math.Min(y + 1, h - 1) : y0 + 1;
                    Array.Clear(sum, 0, 4);
                    Array.Clear(count, 0, 4);
                    for (int yy = y0; yy <= y1; yy++)
                        for (int xx = x0; xx <= x1; xx++)
                        {
                            int site = ((xx ^ rx) & 1) + 2 * ((yy ^ ry) & 1);
                            sum[site] += raw[yy * w + xx];
                            count[site]++;
                        }
                    int s0 = sum[0] / count[0], s1 = sum[1] / count[1], s2 = sum[2] / count[2], s3 = sum[3] / count[3];
                    int r, g, b;
                    if (cygm)
                    {
                        // s0 yellow (R+G), s1 green, s2 magenta (R+B), s3 cyan (G+B).
                        r = (s0 + s2 - s3) / 2;
                        g = ((s0 + s3 - s2) / 2 + s1) / 2;
                        b = (s3 + s2 - s0) / 2;
                    }
                    else
                    {
                        int centre = ((x ^ rx) & 1) + 2 * ((y ^ ry) & 1);
                        r = s0;
                        b = s3;
                        if (wide && (centre == 1 || centre == 2))
                            g = raw[y * w + x];
                        else if (method >= Lcaa)
                            g = EdgeGreen(raw, w, h, x, y, method == Lcaav);
                        else
                            g = (s1 + s2) / 2;
                    }
                    int i = y * w + x;
                    if (method == Mono2x2)
                        r = g = b = Luma(r, g, b);
                    bgr[3 * i] = Clamp(b);
                    bgr[3 * i + 1] = Clamp(g);
                    bgr[3 * i + 2] = Clamp(r);
                }
            }
            if (method == Yuv422)
            {
                for (int i = 0; i + 1 < w * h; i += 2)
                {
                    int ya = Luma(bgr[3 * i + 2], bgr[3 * i + 1], bgr[3 * i]), yb = Luma(bgr[3 * i + 5], bgr[3 * i + 4], bgr[3 * i + 3]);
                    int u = 128 + (((bgr[3 * i] - ya + bgr[3 * i + 3] - yb) * 577) >> 11);
                    int v = 128 + (((bgr[3 * i + 2] - ya + bgr[3 * i + 5] - yb) * 730) >> 11);
                    PutYuv(bgr, i, ya, u, v);
                    PutYuv(bgr, i + 1, yb, u, v);
                }
            }
            Store(bmp, bgr, true, enUniSimpleImageFormat.enSIF_RGB24);
        }

        /// <summary>Green at a red or blue site from the neighbours along the smaller gradient.</summary>
        private static int EdgeGreen(byte[] raw, int w, int h, int x, int y, bool curvature)
        {
            int row = y * w, c = raw[row + x];
            int l = raw[row + Mirror(x - 1, w)], r = raw[row + Mirror(x + 1, w)];
            int u = raw[Mirror(y - 1, h) * w + x], d = raw[Mirror(y + 1, h) * w + x];
            int ch = curvature ? 2 * c - raw[row + Mirror(x - 2, w)] - raw[row + Mirror(x + 2, w)] : 0;
            int cv = curvature ? 2 * c - raw[Mirror(y - 2, h) * w + x] - raw[Mirror(y + 2, h) * w + x] : 0;
            int gh = Math.Abs(l - r) + Math.Abs(ch), gv = Math.Abs(u - d) + Math.Abs(cv);
            if (gh < gv) return (2 * (l + r) + ch) / 4;
            if (gv < gh) return (2 * (u + d) + cv) / 4;
            return (2 * (l + r + u + d) + ch + cv) / 8;
        }

        private static int Mirror(int i, int n)
        {
            i = i < 0 ? -i : (i >= n ? 2 * (n - 1) - i : i);
            return Math.Min(Math.Max(i, 0), n - 1);
        }

        private static int Luma(int r, int g, int b)
        {
            return (77 * r + 150 * g + 29 * b) >> 8;
        }

        private static byte Clamp(int value)
        {
            return (byte)(value < 0 ? 0 : (value > 255 ? 255 : value));
        }

        /// <summary>BT.601 YUV (chroma centred on 128) to B, G, R at pixel i.</summary>
        private static void PutYuv(byte[] bgr, int i, int y, int u, int v)
        {
            u -= 128;
            v -= 128;
            bgr[3 * i] = Clamp(y + ((1814 * u) >> 10));
            bgr[3 * i + 1] = Clamp(y - ((352 * u + 731 * v) >> 10));
            bgr[3 * i + 2] = Clamp(y + ((1436 * v) >> 10));
        }

        /// <summary>R, G, B (and any further bytes) a pixel to B, G, R.</summary>
        private static byte[] Interleaved(byte[] buffer, int pixels, int step)
        {
            byte[] bgr = new byte[3 * pixels];
            for (int i = 0; i < pixels; i++)
            {
                bgr[3 * i] = buffer[step * i + 2];
                bgr[3 * i + 1] = buffer[step * i + 1];
                bgr[3 * i + 2] = buffer[step * i];
            }
            return bgr;
        }

        /// <summary>
        /// Writes grey values (one byte a pixel) or B, G, R triples into the Bitmap: an indexed
        /// Bitmap gets grey values, any other is written as 24-bit RGB.
        /// </summary>
        private static void Store(Bitmap bmp, byte[] pixels, bool color, enUniSimpleImageFormat format)
        {
            int w = bmp.Width, h = bmp.Height;
            bool indexed = bmp.PixelFormat == PixelFormat.Format8bppIndexed;
            bool swap = format == enUniSimpleImageFormat.enSIF_BGR24;
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, indexed ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb);
            try
            {
                byte[] row = new byte[indexed ? w : 3 * w];
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        int i = y * w + x;
                        int b = color ? pixels[3 * i] : pixels[i], g = color ? pixels[3 * i + 1] : b, r = color ? pixels[3 * i + 2] : b;
                        if (indexed)
                        {
                            row[x] = color ? (byte)Luma(r, g, b) : (byte)b;
                            continue;
                        }
                        row[3 * x] = (byte)(swap ? r : b);
                        row[3 * x + 1] = (byte)g;
                        row[3 * x + 2] = (byte)(swap ? b : r);
                    }
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
                }
            }
            finally
            {
                bmp.UnlockBits(data);
            }
        }
    }
}
