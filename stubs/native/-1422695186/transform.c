/* Stand-in for the camera SDK's native transform library (outside code), which ImageHelper and
   HistogramHelper load through NativeLibrary under the name they ask for (built as lib<name>.so)
   and call with cdecl. Each export is also given the name those callers ask GetProcAddress for
   (their ResourceStrings number). */
#include <stddef.h>
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))

/* The transport format record ImageHelper passes: nine 32-bit fields, five used. The values are
   those of the SDK stand-in's enums: alignment LSB 0, MSB 1; endianness Intel 0, MSB 1. */
struct transport_format {
    uint32_t color_code, alignment, bit_depth, endianness, bayer_pattern, reserved[4];
};

/* ImageHelper calls this on a 16-bit frame to get one byte a pixel: count pixels are read in the
   record's byte order and keep the top 8 of their bit_depth significant bits (MSB-aligned values
   their high byte). */
EXPORT uint32_t uit_packed12_to16(uint8_t *dst, const uint8_t *src, uint32_t count, uint32_t flags,
                                  const struct transport_format *format) __asm__("\"UIT_Packed12To16\"");
uint32_t uit_packed12_to16(uint8_t *dst, const uint8_t *src, uint32_t count, uint32_t flags,
                           const struct transport_format *format)
{
    unsigned shift = (format->alignment == 0 && format->bit_depth > 8 && format->bit_depth <= 16)
                         ? format->bit_depth - 8 : 8;
    (void)flags;
    for (uint32_t i = 0; i < count; i++) {
        unsigned v = format->endianness == 0 ? (unsigned)src[2 * i] | src[2 * i + 1] << 8
                                             : (unsigned)src[2 * i] << 8 | src[2 * i + 1];
        v >>= shift;
        dst[i] = v > 255 ? 255 : (uint8_t)v;
    }
    return 0;
}

/* Bayer demosaicing of one byte a pixel into B, G, R bytes: each pixel takes the red, the mean
   green and the blue of the 2x2 cell it starts (the last row and column use the cell before).
   The pattern is the SDK stand-in's enUniBayerPattern: 0 RGGB, 1 GRBG, 2 GBRG, 3 BGGR. */
EXPORT uint32_t uit_raw8_to_bgr(uint8_t *dst, const uint8_t *src, uint32_t width, uint32_t height,
                                uint32_t pattern) __asm__("\"UIT_Raw 8To BGR\"");
uint32_t uit_raw8_to_bgr(uint8_t *dst, const uint8_t *src, uint32_t width, uint32_t height,
                         uint32_t pattern)
{
    unsigned rx = (pattern == 1 || pattern == 3), ry = (pattern == 2 || pattern == 3);
    if (width < 2 || height < 2)
        return 1;
    for (uint32_t y = 0; y < height; y++) {
        for (uint32_t x = 0; x < width; x++) {
            uint32_t x0 = x < width - 1 ? x : x - 1, y0 = y < height - 1 ? y : y - 1;
            unsigned site[4];
            for (unsigned dy = 0; dy < 2; dy++)
                for (unsigned dx = 0; dx < 2; dx++)
                    site[((x0 + dx) ^ rx) % 2 + 2 * (((y0 + dy) ^ ry) % 2)] =
                        src[(size_t)(y0 + dy) * width + x0 + dx];
            uint8_t *out = dst + 3 * ((size_t)y * width + x);
            out[0] = (uint8_t)site[3];
            out[1] = (uint8_t)((site[1] + site[2]) / 2);
            out[2] = (uint8_t)site[0];
        }
    }
    return 0;
}

EXPORT uint32_t packed12_to16_by_number(uint8_t *, const uint8_t *, uint32_t, uint32_t,
                                        const struct transport_format *)
    __asm__("\"-1422689486\"") __attribute__((alias("\"UIT_Packed12To16\"")));
EXPORT uint32_t raw8_to_bgr_by_number(uint8_t *, const uint8_t *, uint32_t, uint32_t, uint32_t)
    __asm__("\"-1422691550\"") __attribute__((alias("\"UIT_Raw 8To BGR\"")));
