// Stand-in for the camera SDK (outside code and a device): how a simulated camera lays out its
// pixels per color code, and the moving test pattern it sends.
using AlliedVisionTech.UniFoundationNet;

namespace AlliedVisionTech.UniControlNet
{
    /// <summary>
    /// Pixel layouts: 8-bit samples one byte each; 12-bit samples two in three bytes (high 8 bits
    /// of the first, the low nibbles: first pixel's high, second's low, then high 8 bits of the
    /// second); 16-bit samples one little-endian word each, low bits aligned. The whole frame is
    /// one stream of samples, rows unpadded, as UniTransform.GetBitsPerPixel counts them.
    /// </summary>
    internal static class PixelLayout
    {
        internal static uint BitsPerPixel(enUniColorCode code)
        {
            uint samples = Channels(code);
            switch (code)
            {
                case enUniColorCode.enUCC_YUV411_8: return 12;
                case enUniColorCode.enUCC_YUV422_8: return 16;
            }
            return samples * Depth(code);
        }

        /// <summary>Bits of each value.</summary>
        internal static uint Depth(enUniColorCode code)
        {
            string name = code.ToString();
            if (name.Contains("12"))
                return 12;
            if (name.Contains("16"))
                return 16;
            return 8;
        }

        /// <summary>Samples a pixel takes (YUV 4:2:2 and 4:1:1 share their U and V).</summary>
        internal static uint Channels(enUniColorCode code)
        {
            switch (code)
            {
                case enUniColorCode.enUCC_RGB8:
                case enUniColorCode.enUCC_RGB12_V1_PACKED:
                case enUniColorCode.enUCC_RGB12_V2_PACKED:
                case enUniColorCode.enUCC_YUV444_8:
                case enUniColorCode.enUCC_YUV422_8:
                case enUniColorCode.enUCC_YUV411_8:
                    return 3;
                case enUniColorCode.enUCC_RGBA8:
                    return 4;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Renders frame number 'frame' of the scene, seen through the AOI of the free mode, into
        /// buffer; returns the bytes written. The scene is a diagonal ramp for a mono camera and
        /// color bands for a color one, both moving four pixels a frame; raw color codes of a
        /// color camera sample it through its Bayer pattern, laid over the free mode's own pixels
        /// (a decimated mode too). A LUT, if given, maps every value.
        /// </summary>
        internal static uint Render(byte[] buffer, FreeMode mode, AOI aoi, enUniBayerPattern bayer, long frame, uint[] lut, uint lutMax)
        {
            enUniColorCode code = mode.ColorCode;
            Writer w = new Writer(buffer, Depth(code), lut, lutMax);
            uint channels = Channels(code);
            bool color = bayer != enUniBayerPattern.UNDEFINED && bayer != enUniBayerPattern.EBP_UNKNOWN;
            int shift = (int)(frame % 1024) * 4;
            int[] rgb = new int[3];
            for (uint y = 0; y < aoi.Height; y++)
            {
                long sy = (aoi.Top + y) * mode.VerticalDecimation;
                for (uint x = 0; x < aoi.Width; x++)
                {
                    long sx = (aoi.Left + x) * mode.HorizontalDecimation;
                    Scene(sx, sy, shift, color || channels > 1, rgb);
                    if (channels == 1)
                        w.Put(color && IsRaw(code) ? rgb[BayerChannel(bayer, aoi.Left + x, aoi.Top + y)] : Luma(rgb));
                    else if (code == enUniColorCode.enUCC_YUV444_8)
                    {
                        w.Put(U(rgb)); w.Put(Luma(rgb)); w.Put(V(rgb));
                    }
                    else if (code == enUniColorCode.enUCC_YUV422_8)
                    {
                        if (x % 2 == 0) w.Put(U(rgb));
                        w.Put(Luma(rgb));
                        if (x % 2 == 0) w.Put(V(rgb));
                    }
                    else if (code == enUniColorCode.enUCC_YUV411_8)
                    {
                        if (x % 4 == 0) w.Put(U(rgb));
                        w.Put(Luma(rgb));
                        if (x % 4 == 1) w.Put(V(rgb));
                    }
                    else
                    {
                        w.Put(rgb[0]); w.Put(rgb[1]); w.Put(rgb[2]);
                        if (channels == 4)
                            w.Put(255);
                    }
                }
            }
            return w.Finish();
        }

        /// <summary>Codes that carry the sensor's own samples, which a color camera takes through its Bayer filter.</summary>
        private static bool IsRaw(enUniColorCode code)
        {
            return code.ToString().ToUpperInvariant().Contains("RAW") || code == enUniColorCode.enUCC_Y12_Packed
                || code == enUniColorCode.enUCC_Y16 || code == enUniColorCode.enUCC_YCbCr8_CbYCr;
        }

        /// <summary>8-bit scene values at a sensor position.</summary>
        private static void Scene(long sx, long sy, int shift, bool color, int[] rgb)
        {
            if (!color)
            {
                int v = (int)((sx + sy + shift) & 255);
                rgb[0] = rgb[1] = rgb[2] = v;
                return;
            }
            rgb[0] = (int)((sx + shift) & 255);
            rgb[1] = (int)((sy + shift) & 255);
            rgb[2] = 255 - (int)(((sx + sy) / 2 + shift) & 255);
        }

        private static int BayerChannel(enUniBayerPattern bayer, long sx, long sy)
        {
            int cell = (int)(sx & 1) + 2 * (int)(sy & 1); // 0 top left, 1 top right, 2 bottom left, 3 bottom right
            switch (bayer)
            {
                case enUniBayerPattern.RGGB_GreenRedRow_BlueGreenRow: return cell == 0 ? 0 : cell == 3 ? 2 : 1;
                case enUniBayerPattern.BGGR_BlueGreenRow_GreenRedRow: return cell == 0 ? 2 : cell == 3 ? 0 : 1;
                case enUniBayerPattern.GRBG_RedGreenRow_GreenBlueRow: return cell == 1 ? 0 : cell == 2 ? 2 : 1;
                default: return cell == 1 ? 2 : cell == 2 ? 0 : 1; // GBRG
            }
        }

        private static int Luma(int[] c)
        {
            return (77 * c[0] + 150 * c[1] + 29 * c[2]) >> 8;
        }

        private static int U(int[] c)
        {
            return Clamp(128 + ((-43 * c[0] - 85 * c[1] + 128 * c[2]) >> 8));
        }

        private static int V(int[] c)
        {
            return Clamp(128 + ((128 * c[0] - 107 * c[1] - 21 * c[2]) >> 8));
        }

        private static int Clamp(int v)
        {
            return v < 0 ? 0 : v > 255 ? 255 : v;
        }

        /// <summary>Writes 8-bit scene values as samples of the code's width and depth.</summary>
        private struct Writer
        {
            private readonly byte[] buffer;
            private readonly uint depth, lutMax;
            private readonly uint[] lut;
            private int pos, held;
            private bool holding;

            internal Writer(byte[] buffer, uint depth, uint[] lut, uint lutMax)
            {
                this.buffer = buffer; this.depth = depth; this.lut = lut; this.lutMax = lutMax;
                pos = 0; held = 0; holding = false;
            }

            internal void Put(int value8)
            {
                if (lut != null)
                    value8 = (int)(lut[value8 * (lut.Length - 1) / 255] * 255 / lutMax);
                int v = depth == 8 ? value8 : (value8 << (int)(depth - 8)) | (value8 >> (16 - (int)depth));
                if (depth == 8)
                    buffer[pos++] = (byte)v;
                else if (depth == 16)
                {
                    buffer[pos++] = (byte)v;
                    buffer[pos++] = (byte)(v >> 8);
                }
                else if (!holding)
                {
                    held = v;
                    holding = true;
                }
                else
                {
                    buffer[pos++] = (byte)(held >> 4);
                    buffer[pos++] = (byte)(((held & 15) << 4) | (v & 15));
                    buffer[pos++] = (byte)(v >> 4);
                    holding = false;
                }
            }

            internal uint Finish()
            {
                if (holding)
                {
                    buffer[pos++] = (byte)(held >> 4);
                    buffer[pos++] = (byte)((held & 15) << 4);
                    holding = false;
                }
                return (uint)pos;
            }
        }
    }
}
