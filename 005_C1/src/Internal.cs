/*
 * Provides bit helpers over uint arrays and two sorted lookup tables. BitOps treats a uint[] as a
 * bit array of 32 bits per word, with bit i in word i >> 5 at position i & 31, and zeroes whole
 * words either from the start or over a span. EntryTable reads a two-byte count from a stream
 * followed by that many six-byte records, decodes each through PackedEntry, and then answers
 * binary-search queries. Those searches assume entries sorted by Offset and non-overlapping, as
 * RangeSet does for its ranges.
 */
using System.IO;

static internal class BitOps
{
    // Returns the number of uint's required to store numBits.
    internal static int WordCountFor(int numBits)
    {
        if (numBits <= 0)
        {
            return 0;
        }
        else
        {
            // This is ceiling division by 32: 32 bits give (31 >> 5) + 1 = 1 word, and 33 bits
            // give (32 >> 5) + 1 = 2 words.
            return ((numBits - 1) >> 5) + 1;
        }
    }

    internal static unsafe void ClearWords(uint[] words, int numBits)
    {
        // round up to nearest 32 bits
        int numWords = WordCountFor(numBits);
        // Clamp so that a bit count larger than the array never writes past its end.
        if (numWords > words.Length)
        {
            numWords = words.Length;
        }
        if (numWords <= 0)
        {
            return;
        }

        fixed (uint* pdata = words)
        {
            uint* p = pdata;

            // The loop is unrolled by four words, and the loop after it clears the 0 to 3 words
            // left over.
            while (numWords >= 4)
            {
                p[0] = 0;
                p[1] = 0;
                p[2] = 0;
                p[3] = 0;
                numWords -= 4;
                p += 4;
            }

            while (numWords > 0)
            {
                p[0] = 0;
                --numWords;
                ++p;
            }
        }
    }

    internal static unsafe void ClearTail(uint[] words, int startBit, int endBit)
    {
        // NOTE: we do not clear out the whole last word as certain JBIG2 encoders will
        // change the image stride without clearing pixels on right

        // round down to word that contains beginning of area to clear
        int numWords = WordCountFor(startBit + 1) - 1;
        // numWords is the index of the word holding startBit, and endWords rounds endBit up to a
        // word count. For example, startBit 40 gives WordCountFor(41) - 1 = 1 and endBit 70 gives
        // 3, so whole words 1 and 2 are zeroed.
        int endWords = WordCountFor(endBit);
        if (numWords < 0)
        {
            numWords = 0;
        }
        if (endWords > words.Length)
        {
            endWords = words.Length;
        }
        int count = endWords - numWords;
        if (count <= 0)
        {
            return;
        }

        fixed (uint* pdata = words)
        {
            uint* p = pdata + numWords;

            while (count >= 4)
            {
                p[0] = 0;
                p[1] = 0;
                p[2] = 0;
                p[3] = 0;
                count -= 4;
                p += 4;
            }

            while (count > 0)
            {
                p[0] = 0;
                --count;
                ++p;
            }
        }
    }

    /// <summary>
    /// For example, index 37 tests bit 37 &amp; 31 = 5 of word 37 &gt;&gt; 5 = 1.
    /// </summary>
    internal static bool GetBit(uint[] words, int index)
    {
        return ((words[index >> 5] & (1 << (index & ((1 << 5) - 1)))) != 0);
    }

    internal static void SetBit(uint[] words, int index)
    {
        // The OR sets only the addressed bit and leaves the rest of the word unchanged.
        words[index >> 5] |= (uint)(1 << (index & ((1 << 5) - 1)));
    }
}

/// <summary>
/// A six-byte record whose top bit of the first three bytes picks the layout. If it is clear, the
/// record holds a 23-bit offset, a 16-bit width and one value. If it is set, it holds a 23-bit
/// offset, an 8-bit width and two values. Secondary 255 marks the one-value form.
/// </summary>
struct PackedEntry
{
    public int Offset;
    public ushort Width;
    public byte Primary;
    public byte Secondary;

    internal unsafe PackedEntry(byte* p)
    {
        int value = (((p[0] << 8) + p[1]) << 8) + p[2];
        // For example, leading bytes 0x80 0x00 0x10 give value 0x800010, which has bit 23 set, so
        // Offset becomes 16.
        if ((value & (1 << 23)) == 0)
        {
            Offset = value;
            Width = (ushort)((p[3] << 8) + p[4]);
            Primary = p[5];
            Secondary = 255;
        }
        else
        {
            Offset = value & ((1 << 23) - 1);
            Width = p[3];
            Primary = p[4];
            Secondary = p[5];
        }
    }

    internal void Serialize(byte[] buffer)
    {
        uint value = (uint)this.Offset;
        // This mirrors the constructor's layout choice. In the two-value form only Width's low
        // byte is written, so such an entry round-trips only with Width below 256.
        if (this.Secondary == 255)
        {
            buffer[0] = (byte)(value >> 16);
            buffer[1] = (byte)(value >> 8);
            buffer[2] = (byte)(value);
            buffer[3] = (byte)(this.Width >> 8);
            buffer[4] = (byte)(this.Width);
            buffer[5] = Primary;
        }
        else
        {
            value |= (1 << 23);
            buffer[0] = (byte)(value >> 16);
            buffer[1] = (byte)(value >> 8);
            buffer[2] = (byte)(value);
            buffer[3] = (byte)(this.Width);
            buffer[4] = Primary;
            buffer[5] = Secondary;
        }
    }
}

/// <summary>
/// Both ends are inclusive, since Contains matches Start and End alike.
/// </summary>
struct IntRange
{
    public int Start;
    public int End;
    internal IntRange(int start, int end)
    {
        this.Start = start;
        this.End = end;
    }
}

class RangeSet
{
    private IntRange[] _ranges;
    internal RangeSet(IntRange[] ranges) { this._ranges = ranges; }
    internal IntRange[] Ranges { get { return this._ranges; } }
    internal bool Contains(int value)
    {
        IntRange[] ranges = this._ranges;
        int iLow = 0, iHigh = ranges.Length - 1;
        while (iLow <= iHigh)
        {
            int iMid = (iLow + iHigh) >> 1;
            IntRange r = ranges[iMid];
            if (value < r.Start)
                iHigh = iMid - 1;
            else if (value > r.End)
                iLow = iMid + 1;
            else
                return true;
        }
        return false;
    }
    internal int EncodedLength()
    {
        // The length starts at 3 and adds 3 for a single-value range and 6 otherwise, so ranges
        // [5,5] and [10,20] give 3 + 3 + 6 = 12.
        int n = 3;
        IntRange[] ranges = this._ranges;
        for (int i = 0, end = ranges.Length; i < end; ++i)
        {
            IntRange r = ranges[i];
            n += (r.Start == r.End) ? 3 : 6;
        }
        return n;
    }
}

class EntryTable
{
    internal PackedEntry[] Entries;

    internal unsafe EntryTable(System.IO.Stream stream)
    {
        // The count is read high byte first, so at most 65535 entries can be listed.
        int num = stream.ReadByte();
        num = (num << 8) | stream.ReadByte();

        int len = num * 6;
        byte[] buffer = new byte[len];
        // On a short read the constructor returns early, leaving Entries null.
        if (stream.Read(buffer, 0, len) != len)
            return;

        PackedEntry[] codes = new PackedEntry[num];
        this.Entries = codes;

        fixed (byte* pdict = buffer)
        {
            byte* p = pdict;
            for (int i = 0; i < num; ++i)
            {
                codes[i] = new PackedEntry(p);
                p += 6;
            }
        }
    }

    internal byte Lookup(int index, int value)
    {
        PackedEntry code = this.Entries[index];
        // For a two-value entry, the parity of the distance from Offset picks the value. With
        // Offset 10, value 13 is at odd distance and yields Secondary, while value 12 yields
        // Primary.
        return code.Secondary != 255 && ((value - code.Offset) & 1) != 0 ? code.Secondary : code.Primary;
    }

    internal int FindEntry(int value)
    {
        PackedEntry[] codes = this.Entries;
        int iLow = 0, iHigh = codes.Length - 1;
        while (iLow <= iHigh)
        {
            int iMid = (iLow + iHigh) >> 1;
            PackedEntry tableEntry = codes[iMid];
            // Width counts inclusively here, so an entry with Offset 100 and Width 4 matches
            // values 100 through 104.
            if (value < tableEntry.Offset)
                iHigh = iMid - 1;
            else if (value > tableEntry.Offset + tableEntry.Width)
                iLow = iMid + 1;
            else
                return iMid;
        }

        // not found
        return -1;
    }
}
