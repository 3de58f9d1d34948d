/*
 * Derives a 64-bit key from this assembly's identity and caches it in encrypted form.
 * ComputeLicenseKey answers only calls from within the same assembly that also pass a stack-frame
 * check. It hashes the public key token, the assembly name, and bytes drawn from a metadata token
 * and a seed, then stores the result through TeaCipherState. The seed comes from nested types
 * whose methods mix those types' metadata tokens through SeedMixer, so the key depends on how the
 * types are laid out in metadata. A lock on the cipher state serializes all access to the cached
 * key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;

#pragma warning disable 169

internal static class LicenseValidator
{
    /// <summary>
    /// Holds the cached key in encrypted form; its constructor encrypts zero as the initial
    /// content.
    /// </summary>
    static LicenseValidator.TeaCipherState cipherState = new LicenseValidator.TeaCipherState();

    /// <summary>
    /// NoInlining keeps this method in its own stack frame, so the calling-assembly and frame
    /// checks see the real caller. Any other caller gets 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long ComputeLicenseKey()
    {
        Assembly callingAssembly = Assembly.GetCallingAssembly();

        if (callingAssembly != typeof(LicenseValidator).Assembly || !IsCallerTrusted())
        {
            return 0L;
        }

        lock (cipherState)
        {
            long licenseKey = cipherState.Decrypt();

            // A zero result means no key has been stored yet, so the key is built and cached.
            // Later calls return the decrypted value.
            if (licenseKey == 0L)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                List<byte> bytes = new List<byte>();

                AssemblyName assemblyName;

                try
                {
                    assemblyName = assembly.GetName();
                }
                catch
                {
                    assemblyName = new AssemblyName(assembly.FullName);
                }

                byte[] key = assemblyName.GetPublicKeyToken();
                // An empty token is treated like null and adds no bytes.
                if (key != null && key.Length == 0) key = null;

                if (key != null)
                {
                    bytes.AddRange(key);
                }

                // Encoding.Unicode writes UTF-16 little-endian, two bytes per character of the
                // name.
                bytes.AddRange(Encoding.Unicode.GetBytes(assemblyName.Name));
                int typeToken = GetMetadataToken(typeof(LicenseValidator));

                int seed = (LicenseValidator.SeedFifthHolder.ComputeSeedFive());

                // The four bytes of each 32-bit value are interleaved in a fixed order: token byte
                // 3, seed byte 2, token byte 1, seed byte 0, token byte 2, seed byte 1, token byte
                // 0, seed byte 3.
                bytes.Add((byte)((typeToken) >> 24));
                bytes.Add((byte)((seed) >> 16));
                bytes.Add((byte)((typeToken) >> 8));
                bytes.Add((byte)((seed)));
                bytes.Add((byte)((typeToken) >> 16));
                bytes.Add((byte)((seed) >> 8));
                bytes.Add((byte)((typeToken)));
                bytes.Add((byte)((seed) >> 24));


                int count = bytes.Count;
                ulong hash = 0ul;

                // For each byte, the loop adds the byte, adds the hash shifted left by 20, and
                // xors the hash shifted right by 12, all wrapping in 64 bits. Each byte is zeroed
                // after use so the input does not stay in the list.
                for (int i = 0; i != count; i++)
                {
                    hash += bytes[i]; hash += hash << 20; hash ^= hash >> 12;
                    bytes[i] = 0;
                }

                // These final steps spread the influence of the last bytes across the whole value
                // before it is xored with a fixed constant.
                hash += hash << 6;
                hash ^= hash >> 22;
                hash += hash << 30;

                licenseKey = (long)hash;
                licenseKey ^= 4989787389131593649L;

                cipherState.Encrypt(licenseKey);
            }

            return licenseKey;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool IsCallerTrusted()
    {
        if (!CheckCallingFrame()) return false;

        return true;
    }

    /// <summary>
    /// Frame 0 is this method, frame 1 is IsCallerTrusted, frame 2 is the method that called it,
    /// and frame 3 is that method's caller. The check rejects when frame 3 is missing, belongs to
    /// RuntimeMethodHandle, or comes from another assembly. It relies on every method in the chain
    /// keeping its own frame, which is why they are all marked NoInlining.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool CheckCallingFrame()
    {
        StackTrace stackTrace = new StackTrace();

        StackFrame frame = stackTrace.GetFrame(3);
        MethodBase method = frame == null ? null : frame.GetMethod();
        Type declaringType = method == null ? null : method.DeclaringType;

        if (declaringType == typeof(RuntimeMethodHandle)) return false;
        if (declaringType == null) return false;
        if (declaringType.Assembly != typeof(LicenseValidator).Assembly) return false;

        return true;
    }

    /// <summary>
    /// Metadata tokens are fixed when the assembly is built, so every value derived from them is
    /// the same on each run of the same build.
    /// </summary>
    static int GetMetadataToken(Type type)
    {
        return type.MetadataToken;
    }

    /// <summary>
    /// Each seed holder's method combines metadata tokens of the holder types, and some call other
    /// holders. ComputeSeedFive calls ComputeSeedFour, which calls ComputeSeedTwo, which calls
    /// ComputeSeedThree and ComputeSeedSix; ComputeSeedSix calls ComputeSeedOne, which calls no
    /// other holder.
    /// </summary>
    private sealed class SeedFirstHolder
    {
        public SeedFirstHolder()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ComputeSeedOne()
        {
            return LicenseValidator.SeedMixer.MixCombine(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFirstHolder)), LicenseValidator.SeedMixer.MixLow(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFifthHolder)), LicenseValidator.SeedMixer.MixHigh(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedSixthHolder)), LicenseValidator.SeedMixer.MixCombine(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedThirdHolder)), LicenseValidator.SeedMixer.MixLow(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedSecondHolder)), LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFourthHolder)))))));
        }
    }

    private sealed class SeedSecondHolder
    {
        public SeedSecondHolder()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ComputeSeedTwo()
        {
            return LicenseValidator.SeedMixer.MixHigh(LicenseValidator.SeedMixer.MixHigh(LicenseValidator.SeedThirdHolder.ComputeSeedThree(), LicenseValidator.SeedMixer.MixLow(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedSecondHolder)), LicenseValidator.SeedSixthHolder.ComputeSeedSix())), LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFourthHolder)));
        }
    }

    private sealed class SeedThirdHolder
    {
        public SeedThirdHolder()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ComputeSeedThree()
        {
            return unchecked(LicenseValidator.SeedMixer.MixCombine(LicenseValidator.SeedMixer.MixLow(LicenseValidator.SeedSixthHolder.ComputeSeedSix() ^ ~-~-~-(-~~-~-527758450), LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFirstHolder))), LicenseValidator.SeedMixer.MixHigh(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFifthHolder)) ^ LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFourthHolder)), ~-(-~~-~-~1934872177))));
        }
    }

    private sealed class SeedFourthHolder
    {
        public SeedFourthHolder()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ComputeSeedFour()
        {
            return LicenseValidator.SeedMixer.MixLow(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFourthHolder)), LicenseValidator.SeedMixer.MixCombine(LicenseValidator.SeedMixer.MixHigh(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedSecondHolder)), LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFifthHolder))), LicenseValidator.SeedMixer.MixCombine(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedThirdHolder)) ^ ~unchecked(-~-(-~~-~1333340894)), LicenseValidator.SeedSecondHolder.ComputeSeedTwo())));
        }
    }

    /// <summary>
    /// All three mixers work on int with wraparound. Operator precedence matters here: in MixLow,
    /// subtraction binds tighter than xor, so x is xored with the result of y minus a constant.
    /// </summary>
    private static class SeedMixer
    {
        internal static int MixLow(int x, int y)
        {
            return x ^ y - ~unchecked(-~-(-~~-~-764467800));
        }

        internal static int MixHigh(int x, int y)
        {
            return unchecked(x - ~-~-(-~~-~2142167302) ^ y + -~-~~-(-~~2083511481));
        }

        internal static int MixCombine(int x, int y)
        {
            return x ^ (y - ~unchecked(-(-~~-~-(-~~-896546542))) ^ x - y);
        }
    }

    /// <summary>
    /// Keeps a 64-bit value as two 32-bit halves encrypted with an XTEA-style routine of 32 rounds
    /// and a four-entry key table.
    /// </summary>
    private sealed class TeaCipherState
    {
        private int lowHalf, highHalf;

        internal TeaCipherState()
        {
            Encrypt(0L);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal long Decrypt()
        {
            // Callers from outside this assembly, or callers that fail the frame check, get a
            // fixed value instead of the stored one.
            if (Assembly.GetCallingAssembly() != typeof(LicenseValidator.TeaCipherState).Assembly) return 2918384L;
            if (!LicenseValidator.IsCallerTrusted()) return 2918384L;

            unchecked
            {
                const int key3 = unchecked(-~~-(-~-~-~~1849859926));
                const int key1 = unchecked(-~~-~-~-~-94030061);
                const int key2 = unchecked(-~-~~-(-~-~~1583095143));
                const int key0 = unchecked(-~~-~-~-(-~~-1032557810));

                int delta = ~unchecked(-~-(-~~-~1640531524));
                int sum = ~unchecked(-~-~-(-~~-~957401308));

                int[] keyTable = new int[] { key0, key1, key2, key3 };

                int y = lowHalf;
                int z = highHalf;

                {
                    // The rounds run Encrypt's steps in reverse order: z is undone before y, and
                    // sum steps down by delta each round.
                    for (int e = 0; e != 32; e++)
                    {
                        z -= ((y << 4) ^ (y >> 5)) + y ^ sum + keyTable[sum >> 11 & 3];
                        sum -= delta;
                        y -= ((z << 4) ^ (z >> 5)) + z ^ sum + keyTable[sum & 3];
                    }
                }

                {
                    // The key table is cleared after use so its entries do not stay in memory.
                    for (int e = 0; e != 4; e++) keyTable[e] = 0;
                }

                // y is cast through uint so that a negative low half does not sign-extend into the
                // high 32 bits.
                ulong ls = (ulong)z << 32;
                ls |= (uint)y; return (long)ls;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Encrypt(long key)
        {
            // Stores nothing for callers from another assembly or callers that fail the frame
            // check.
            if (Assembly.GetCallingAssembly() != typeof(LicenseValidator.TeaCipherState).Assembly) return;
            if (!LicenseValidator.IsCallerTrusted()) return;

            unchecked
            {
                const int key1 = unchecked(-~~-~-~-~-94030061);
                const int key0 = unchecked(-~-~-~~-~-~-1032557808);
                const int key2 = ~unchecked(-(-~~-~-~1583095138));
                const int key3 = unchecked(-~~-(-~~-(-~~1849859924)));
                const int delta = unchecked(-~-~-~~-~1640531528);

                int[] keyTable = new int[] { key0, key1, key2, key3 };

                int sum = 0;
                // The low and high 32 bits of the key become the two halves. Each round adds to
                // one half a mix of the other half, sum, and a key entry chosen by sum & 3 or by
                // bits 11 and 12 of sum.
                int y = (int)(key); // lower half
                int z = (int)(key >> 32); // upper half

                for (int round = 0; round != 32; round++)
                {
                    y += ((z << 4) ^ (z >> 5)) + z ^ (sum + keyTable[sum & 3]);
                    sum += delta;
                    z += ((y << 4) ^ (y >> 5)) + y ^ sum + keyTable[sum >> 11 & 3];
                }

                for (int e = 0; e != 4; e++) keyTable[e] = 0;
                lowHalf = y; highHalf = z;
            }
        }
    }

    private sealed class SeedFifthHolder
    {
        public SeedFifthHolder()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ComputeSeedFive()
        {
            return LicenseValidator.SeedMixer.MixCombine(LicenseValidator.SeedMixer.MixHigh(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedSixthHolder)), LicenseValidator.SeedMixer.MixCombine(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFifthHolder)), LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedSecondHolder)))), LicenseValidator.SeedFourthHolder.ComputeSeedFour());
        }
    }

    private sealed class SeedSixthHolder
    {
        public SeedSixthHolder()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ComputeSeedSix()
        {
            return LicenseValidator.SeedMixer.MixLow(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedThirdHolder)), LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFirstHolder)) ^ LicenseValidator.SeedMixer.MixHigh(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedSixthHolder)), LicenseValidator.SeedMixer.MixCombine(LicenseValidator.GetMetadataToken(typeof(LicenseValidator.SeedFourthHolder)), LicenseValidator.SeedFirstHolder.ComputeSeedOne())));
        }
    }
}
