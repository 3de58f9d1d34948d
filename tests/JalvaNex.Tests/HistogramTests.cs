/*
 * Feeds small one-row buffers to HistogramHelper.BuildHistograms and checks bin counts, means and
 * peak counts. Build wraps the colour code and bit depth in a little-endian transport format,
 * always with height 1, no buffer mode and an RGGB pattern, and returns the options object the
 * histograms are written into.
 */
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;
using Xunit;

public class HistogramTests
{
    private static HistogramHelper.RecordingOptions Build(enUniColorCode code, uint bitDepth, uint width, byte[] buffer)
    {
        UniTransportFormatInfo format = new UniTransportFormatInfo { ColorCode = code, BitDepth = bitDepth, Endianness = enUniEndianness.enUEN_Intel };
        HistogramHelper.RecordingOptions options = new HistogramHelper.RecordingOptions();
        HistogramHelper.BuildHistograms(width, 1, format, BufferMode.E_DBM_NONE, enUniBayerPattern.RGGB_GreenRedRow_BlueGreenRow, buffer, options);
        return options;
    }

    [Fact]
    public void KnownBuffersGiveTheirHistograms()
    {
        HistogramHelper.RecordingOptions mono = Build(enUniColorCode.enUCC_Mono8, 8, 4, new byte[] { 0, 5, 5, 255 });
        Histogram h = Assert.Single(mono.Histograms);
        // Mono8 bytes 0, 5, 5, 255: bin 5 holds 2 and is the peak, one histogram of 256 bins.
        Assert.Equal(new uint[] { 256, 1, 2, 1, 2 }, new[] { h.GetBinCount(), h.GetBin(0), h.GetBin(5), h.GetBin(255), mono.PeakCount });
        // Mean of the four samples: (0 + 5 + 5 + 255) / 4 = 66.25.
        Assert.Equal(265 / 4.0, h.GetMean());

        // Packed 12 bits: 0xABC and 0x123, one bin each of 4096.
        h = Assert.Single(Build(enUniColorCode.enUCC_Mono12, 12, 2, new byte[] { 0xAB, 0xC3, 0x12 }).Histograms);
        Assert.Equal(new uint[] { 4096, 1, 1 }, new[] { h.GetBinCount(), h.GetBin(0xABC), h.GetBin(0x123) });

        // Three channels from interleaved bytes.
        HistogramHelper.RecordingOptions rgb = Build(enUniColorCode.enUCC_RGB8, 8, 2, new byte[] { 1, 2, 3, 1, 9, 3 });
        Assert.Equal(3, rgb.Histograms.Length);
        // RGB pixels (1,2,3) and (1,9,3): red bin 1 and blue bin 3 each hold 2, green splits 1 and
        // 1 over bins 2 and 9, so the peak is 2.
        Assert.Equal(new uint[] { 2, 1, 1, 2, 2 }, new[] { rgb.Histograms[0].GetBin(1), rgb.Histograms[1].GetBin(2), rgb.Histograms[1].GetBin(9), rgb.Histograms[2].GetBin(3), rgb.PeakCount });
    }
}
