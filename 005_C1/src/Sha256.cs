/*
 * Computes a SHA-256 digest in managed code. Input bytes fill 64-byte blocks, and each full block
 * is compressed into an eight-word state. Finish then appends the 0x80 marker, zero fill and the
 * 64-bit big-endian bit count before the last compression. The state is written out big-endian as
 * 32 bytes. Each call builds its own state, block and schedule arrays, so calls share no data.
 */
using System;

internal static class Sha256
{
    /// <summary>
    /// Sixty-four per-round constants, indexed by round number in ProcessBlock.
    /// </summary>
    private static readonly uint[] RoundConstants = new uint[]
    {
        1116352408u, 1899447441u, 3049323471u, 3921009573u, 961987163u, 1508970993u, 2453635748u, 2870763221u,
        3624381080u, 310598401u, 607225278u, 1426881987u, 1925078388u, 2162078206u, 2614888103u, 3248222580u,
        3835390401u, 4022224774u, 264347078u, 604807628u, 770255983u, 1249150122u, 1555081692u, 1996064986u,
        2554220882u, 2821834349u, 2952996808u, 3210313671u, 3336571891u, 3584528711u, 113926993u, 338241895u,
        666307205u, 773529912u, 1294757372u, 1396182291u, 1695183700u, 1986661051u, 2177026350u, 2456956037u,
        2730485921u, 2820302411u, 3259730800u, 3345764771u, 3516065817u, 3600352804u, 4094571909u, 275423344u,
        430227734u, 506948616u, 659060556u, 883997877u, 958139571u, 1322822218u, 1537002063u, 1747873779u,
        1955562222u, 2024104815u, 2227730452u, 2361852424u, 2428436474u, 2756734187u, 3204031479u, 3329325298u
    };

    public static byte[] ComputeHash(byte[] buffer)
    {
        if (buffer == null)
        {
            throw new ArgumentNullException("buffer");
        }

        uint[] state = InitialHashValues();
        ulong bitLength = 0ul;
        byte[] block = new byte[64];
        uint[] schedule = new uint[64];
        int blockIndex = 0;

        for (int i = 0; i < buffer.Length; i++)
        {
            block[blockIndex++] = buffer[i];
            // Counts bits rather than bytes, because the length field at the end is in bits.
            bitLength += 8ul;
            if (blockIndex == 64)
            {
                ProcessBlock(schedule, state, block);
                blockIndex = 0;
            }
        }

        // Runs even for empty input, which hashes a single block made only of padding.
        Finish(schedule, state, block, blockIndex, bitLength);

        byte[] hash = new byte[32];
        for (int i = 0; i < 8; i++)
        {
            hash[i * 4] = (byte)(state[i] >> 24);
            hash[i * 4 + 1] = (byte)(state[i] >> 16);
            hash[i * 4 + 2] = (byte)(state[i] >> 8);
            hash[i * 4 + 3] = (byte)state[i];
        }
        return hash;
    }

    private static uint[] InitialHashValues()
    {
        return new uint[] { 1779033703u, 3144134277u, 1013904242u, 2773480762u, 1359893119u, 2600822924u, 528734635u, 1541459225u };
    }

    private static void ProcessBlock(uint[] schedule, uint[] state, byte[] block)
    {
        Array.Clear(schedule, 0, schedule.Length);
        for (int i = 0; i < 16; i++)
        {
            // Each group of four block bytes becomes one big-endian word.
            schedule[i] = (uint)block[i * 4] << 24 | (uint)block[i * 4 + 1] << 16 | (uint)block[i * 4 + 2] << 8 | block[i * 4 + 3];
        }
        for (int i = 16; i < 64; i++)
        {
            // Extends the 16 words to 64, each built from four earlier words; uint addition wraps
            // modulo 2^32.
            schedule[i] = SmallSigma1(schedule[i - 2]) + schedule[i - 7] + SmallSigma0(schedule[i - 15]) + schedule[i - 16];
        }

        uint a = state[0];
        uint b = state[1];
        uint c = state[2];
        uint d = state[3];
        uint e = state[4];
        uint f = state[5];
        uint g = state[6];
        uint h = state[7];

        // Sixty-four rounds shift the eight working variables along, mixing in one constant and
        // one schedule word per round.
        for (int i = 0; i < 64; i++)
        {
            uint temp1 = h + BigSigma1(e) + Choose(e, f, g) + RoundConstants[i] + schedule[i];
            uint temp2 = BigSigma0(a) + Majority(a, b, c);
            h = g;
            g = f;
            f = e;
            e = d + temp1;
            d = c;
            c = b;
            b = a;
            a = temp1 + temp2;
        }

        // Adds the block's result to the earlier state, so each block's output depends on every
        // block before it.
        state[0] += a;
        state[1] += b;
        state[2] += c;
        state[3] += d;
        state[4] += e;
        state[5] += f;
        state[6] += g;
        state[7] += h;
    }

    private static void Finish(uint[] schedule, uint[] state, byte[] block, int index, ulong bitLength)
    {
        block[index++] = 0x80;
        // The 8-byte length needs bytes 56 to 63. If the marker pushed index past 56, this block
        // is zero-filled and compressed, and the length goes into a fresh block. So 55 input bytes
        // fit in one block, while 56 need two.
        if (index > 56)
        {
            while (index < 64)
            {
                block[index++] = 0;
            }
            ProcessBlock(schedule, state, block);
            index = 0;
        }

        while (index < 56)
        {
            block[index++] = 0;
        }

        block[56] = (byte)(bitLength >> 56);
        block[57] = (byte)(bitLength >> 48);
        block[58] = (byte)(bitLength >> 40);
        block[59] = (byte)(bitLength >> 32);
        block[60] = (byte)(bitLength >> 24);
        block[61] = (byte)(bitLength >> 16);
        block[62] = (byte)(bitLength >> 8);
        block[63] = (byte)bitLength;
        ProcessBlock(schedule, state, block);
    }

    private static uint RotateRight(uint value, int bits)
    {
        // Called only with shifts from 2 to 25, so neither shift amount is 0 or 32.
        return value >> bits | value << 32 - bits;
    }

    private static uint Choose(uint x, uint y, uint z)
    {
        // Each bit comes from y where x is 1 and from z where x is 0.
        return x & y ^ ~x & z;
    }

    private static uint Majority(uint x, uint y, uint z)
    {
        // Each bit takes the value held by at least two of the three inputs.
        return x & y ^ x & z ^ y & z;
    }

    private static uint SmallSigma0(uint x)
    {
        return RotateRight(x, 7) ^ RotateRight(x, 18) ^ x >> 3;
    }

    private static uint SmallSigma1(uint x)
    {
        return RotateRight(x, 17) ^ RotateRight(x, 19) ^ x >> 10;
    }

    private static uint BigSigma0(uint x)
    {
        return RotateRight(x, 2) ^ RotateRight(x, 13) ^ RotateRight(x, 22);
    }

    private static uint BigSigma1(uint x)
    {
        return RotateRight(x, 6) ^ RotateRight(x, 11) ^ RotateRight(x, 25);
    }
}
