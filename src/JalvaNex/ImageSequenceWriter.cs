/*
 * Open writes headers sized for the expected frame count, AddFrame appends each bitmap as a 00db
 * chunk and notes its offset, and Close appends the idx1 index and rewrites the headers with the
 * real count. Calls must come in that order, each bitmap having the size and pixel format given to
 * Open. WriteHeaders seeks to the start, overwrites the fixed 224-byte head and returns to the
 * end, so it serves both before the first frame and after the last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace JalvaNex
{
    /// <summary>
    /// Writes bitmaps as the frames of one uncompressed AVI video (bottom-up DIB frames) played at
    /// the given frame rate. The headers are written when the file is opened and again, with the
    /// number of frames actually added, when it is closed.
    /// </summary>
    internal sealed class ImageSequenceWriter : IDisposable
    {
        // RIFF header, 'hdrl' list (avih, strl with strh and strf) and the 'movi' list header.
        private const int MoviFourCCOffset = 220;
        private BinaryWriter writer;
        private Size size;
        private PixelFormat pixelFormat;
        private double frameRate;
        private int rowSize;
        private List<uint> frameOffsets = new List<uint>();

        /// <summary>Opens (creates) the file for frames of one size and pixel format.</summary>
        public void Open(string fileName, Size size, PixelFormat pixelFormat, uint frameCount, double frameRate)
        {
            this.size = size;
            this.pixelFormat = pixelFormat;
            this.frameRate = frameRate;
            // DIB rows are padded to a multiple of 4 bytes: width 641 at 24 bits is 1923 bytes,
            // and (1923 + 3) & ~3 gives 1924.
            this.rowSize = (size.Width * Image.GetPixelFormatSize(pixelFormat) / 8 + 3) & ~3;
            this.writer = new BinaryWriter(new FileStream(fileName, FileMode.Create));
            WriteHeaders(frameCount);
        }

        /// <summary>Adds the bitmap as the next frame.</summary>
        public void AddFrame(Bitmap bitmap)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.ReadOnly, pixelFormat);
            try
            {
                // idx1 offsets count from the movi FourCC at byte 220, so the first frame, written
                // at 224, gets offset 4.
                frameOffsets.Add((uint)(writer.BaseStream.Position - MoviFourCCOffset));
                WriteFourCC("00db");
                writer.Write(rowSize * size.Height);
                byte[] row = new byte[rowSize];
                int pixelBytes = size.Width * Image.GetPixelFormatSize(pixelFormat) / 8;
                // A positive DIB height means bottom-up storage, so the bitmap's last row goes
                // first; only pixelBytes are copied per row, and the padding of the reused buffer
                // stays zero.
                for (int y = size.Height - 1; y >= 0; y--)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, pixelBytes);
                    writer.Write(row);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>Writes the index and the final headers and closes the file.</summary>
        public void Close()
        {
            WriteFourCC("idx1");
            // Each index entry is 16 bytes: FourCC, flags, offset and size.
            writer.Write(frameOffsets.Count * 16);
            foreach (uint offset in frameOffsets)
            {
                WriteFourCC("00db");
                writer.Write(0x10);  // AVIIF_KEYFRAME
                writer.Write(offset);
                writer.Write(rowSize * size.Height);
            }
            // Runs after the index so the RIFF size, which counts the index, matches the file.
            WriteHeaders((uint)frameOffsets.Count);
            Dispose();
        }

        /// <summary>
        /// Can be called more than once; without Close the file keeps the headers written by Open
        /// and no index.
        /// </summary>
        public void Dispose()
        {
            if (writer != null)
            {
                writer.Close();
                writer = null;
            }
        }

        private void WriteHeaders(uint frames)
        {
            int frameBytes = rowSize * size.Height;
            int moviSize = 4 + (int)frames * (8 + frameBytes);
            // With 1000 as the scale, rate over scale is the frame rate: 25 fps gives 25000, and
            // 29.97 gives 29970.
            uint rate = (uint)Math.Round(frameRate * 1000.0);
            writer.Seek(0, SeekOrigin.Begin);
            WriteFourCC("RIFF");
            // The RIFF size counts 'AVI ', the hdrl list (8 + 192), the movi list (8 + moviSize)
            // and the idx1 chunk (8 + 16 per frame).
            writer.Write(4 + 8 + 192 + 8 + moviSize + 8 + (int)frames * 16);
            WriteFourCC("AVI ");
            WriteFourCC("LIST");
            writer.Write(192);
            WriteFourCC("hdrl");
            WriteFourCC("avih");
            writer.Write(56);
            // Microseconds per frame, 40000 at 25 fps; a rate of 0 or less writes 0 instead of
            // dividing.
            writer.Write(frameRate > 0.0 ? (uint)(1000000.0 / frameRate) : 0u);
            writer.Write((uint)(frameBytes * frameRate));
            writer.Write(0);
            writer.Write(0x10);  // AVIF_HASINDEX
            writer.Write(frames);
            writer.Write(0);
            writer.Write(1);
            writer.Write(frameBytes);
            writer.Write(size.Width);
            writer.Write(size.Height);
            writer.Write(new byte[16]);
            WriteFourCC("LIST");
            writer.Write(4 + 64 + 48);
            WriteFourCC("strl");
            WriteFourCC("strh");
            writer.Write(56);
            WriteFourCC("vids");
            WriteFourCC("DIB ");
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            writer.Write(1000);
            writer.Write(rate);
            writer.Write(0);
            writer.Write(frames);
            writer.Write(frameBytes);
            writer.Write(-1);
            writer.Write(0);
            writer.Write((short)0);
            writer.Write((short)0);
            writer.Write((short)size.Width);
            writer.Write((short)size.Height);
            WriteFourCC("strf");
            writer.Write(40);
            writer.Write(40);
            writer.Write(size.Width);
            writer.Write(size.Height);
            writer.Write((short)1);
            writer.Write((short)Image.GetPixelFormatSize(pixelFormat));
            writer.Write(0);
            writer.Write(frameBytes);
            writer.Write(new byte[16]);
            WriteFourCC("LIST");
            writer.Write(moviSize);
            WriteFourCC("movi");
            writer.Seek(0, SeekOrigin.End);
        }

        private void WriteFourCC(string fourCC)
        {
            writer.Write(Encoding.ASCII.GetBytes(fourCC));
        }
    }
}
