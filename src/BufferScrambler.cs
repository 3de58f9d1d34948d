/*
 * Transforms a buffer in place by XORing each byte with header byte 1, a pseudo-random stream and
 * the preceding original byte.
 */
using System;

internal static class BufferScrambler {
	#region Public Methods

	/// <summary>Decrypts the data in place, using bytes of the header as key</summary>
	public static Byte[] Scramble(Byte[] header, Byte[] data) {
		Byte key = header[1];
		Int32 length = data.Length;
		Byte previous = ((Byte) (length + 11 ^ key + 7));
		UInt32 seed = (UInt32) ((header[0]) | (header[2]) << 8) + (((UInt32) previous) << 3);
		UInt16 random = 0;
		for (Int32 index = 0; index < length; index++) {
			if ((index & 1) == 0) {
				// Each step yields 16 bits, used as two masks: the low byte at the even index and
				// the high byte at the next index.
				seed = seed*214013 + 2531011;
				random = (UInt16) (seed >> 16);
			}
			Byte mask = (Byte) random;
			random >>= 8;

			Byte current = data[index];
			data[index] = ((Byte) (current ^ key ^ previous + 3 ^ mask));
			previous = current;
		}
		return data;
	}

	#endregion Public Methods
}
