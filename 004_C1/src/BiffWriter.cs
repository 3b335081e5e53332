/*
 * Writes BIFF records to a target stream. BeginRecord opens a fresh in-memory buffer, the Write
 * methods append to it, and EndRecord emits the header and payload and then drops the buffer, so
 * writes must sit between those two calls. Data too long for one record is split by WriteContinued
 * and WriteStringCore, which close the current record and open Continue records mid-write. Each
 * EndRecord can raise a progress event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using C1.Excel;

class BiffWriter
{
    internal Stream Target;
    internal BinaryWriter Writer;
    internal ushort RecordCode;
    internal long ContinueLimit;
    internal event ExpressionEventHandler Progress;

    /// <summary>
    /// ContinueLimit is used only as the total reported in progress events.
    /// </summary>
    internal BiffWriter(Stream a, long b = -1)
    {
        ContinueLimit = b;
        Target = a;
    }

    internal void BeginRecord(BiffRecordType a)
    {
        MemoryStream output = new MemoryStream();
        Writer = new BinaryWriter(output);
        RecordCode = (ushort)a;
    }

    /// <summary>
    /// Emits the code and then the payload length, each as two little-endian bytes, followed by the
    /// buffered payload.
    /// </summary>
    internal void EndRecord()
    {
        MemoryStream output = Writer.BaseStream as MemoryStream;
        byte[] buff = output.ToArray();
        Target.WriteByte((byte)(RecordCode & 0xFF));
        Target.WriteByte((byte)(RecordCode >> 8));
        Target.WriteByte((byte)(buff.Length & 0xFF));
        Target.WriteByte((byte)(buff.Length >> 8));
        Target.Write(buff, 0, buff.Length);
        Writer = null;
        output.Dispose();

        if (Progress != null)
        {
            long next = ContinueLimit;
            // Without a positive limit, the reported total is 16384 beyond the current position,
            // so the ratio stays below one. Example: at position 1000 the total is 17384.
            if (next <= 0)
                next = Target.Position + 16384; //make-believe minimum 16K per cell record
            Progress(this, new StreamProgressEventArgs(Target.Position, next));
        }
    }

    internal void WriteByte(byte a)
    {
        Writer.Write(a);
    }

    internal void WriteBytes(byte[] a)
    {
        Writer.Write(a);
    }

    internal void WriteBytesRange(byte[] a, int b, int c)
    {
        Writer.Write(a, b, c);
    }

    internal void WriteInt16(short a)
    {
        Writer.Write((short)a);
    }

    internal void WriteInt32(int a)
    {
        Writer.Write((int)a);
    }

    internal void WriteUInt16(ushort a)
    {
        Writer.Write(a);
    }

    internal void WriteUInt32(uint a)
    {
        Writer.Write((uint)a);
    }

    internal void WriteDouble(double a)
    {
        Writer.Write((double)a);
    }

    internal void WriteString(string a)
    {
        WriteStringCore(null, a, false);
    }

    internal void WriteUnicodeString(string a)
    {
        WriteStringCore(null, a, true);
    }

    internal void WriteRichText(C1XLBook a, object b)
    {
        WriteStringCore(a, b, false);
    }

    /// <summary>
    /// Splits a into chunks of 0x2020 - b bytes. Every chunk after the first goes into a new
    /// Continue record. The first chunk's size is adjusted by 8 minus the bytes already buffered in
    /// the current record.
    /// </summary>
    internal void WriteContinued(byte[] a, int b)
    {
        int cnt = 0x2020 - b;
        for (int i = 0; i < a.Length; )
        {
            int cur = Math.Min(a.Length - i, cnt);
            if (i > 0)
            {
                // write previous, and start a new record
                EndRecord();
                BeginRecord(BiffRecordType.Continue);
            }
            else // account for buffered data
                cur += 8 - (int)Writer.BaseStream.Position;

            Writer.Write(a, i, cur);
            i += cur;
        }
    }

    /// <summary>
    /// b is either a plain string or an RtfConverter whose plain text and font runs are written.
    /// The text is cut to 32767 characters and encoded as 8-bit when every character fits. A count
    /// field comes first, one byte when c is true and 16 bits otherwise. The encoded bytes then
    /// follow in chunks of at most 0x2006, each chunk preceded by its own flag byte.
    /// </summary>
    private void WriteStringCore(C1XLBook a, object b, bool c)
    {
        string strVal;
        Dictionary<int, int> fontRuns = new Dictionary<int, int>();
        RtfConverter richBuilder = b as RtfConverter;

        if (richBuilder != null)
        {
            strVal = richBuilder.PlainText;
            fontRuns = richBuilder.FontIndexByOffset;
            if (strVal.Length == 0)
                strVal = " ";    // account for MSFT special handling of empty strings with formatting runs
        }
        else
        {
            strVal = b as string; 
        }

        //limit 32767 max chars
        if (strVal.Length > 32767)
            strVal = strVal.Substring(0, 32767);

        byte[] buff;
        bool isAsc;
        buff = EncodeString(strVal, false, out isAsc);

        // The estimate is the payload, plus the flag byte, plus the count field. If it would push
        // the record past 0x2006 bytes, the whole string starts in a new Continue record.
        int approxSize = buff.Length + 1 + (buff.Length == 0 ? 0 : c ? 1 : 2);
        if ((int)Writer.BaseStream.Length + approxSize > 0x2006)
        {
            EndRecord();
            BeginRecord(BiffRecordType.Continue);
        }

        if (c)
            Writer.Write((byte)strVal.Length);
        else
            Writer.Write((short)strVal.Length);

        int bytesMax = 0x2006;
        for (int i = 0; i < buff.Length; i += bytesMax)
        {
            if (i > 0)
            {
                // write previous, and start a new record
                EndRecord();
                BeginRecord(BiffRecordType.Continue);
            }

            int cur = Math.Min(bytesMax, buff.Length - i);
            byte flags = (byte)(isAsc ? 0 : 1);

            // Only the first chunk carries flag bit 8 and the 16-bit run count. After all the
            // text, each run is written as an offset and font index pair.
            if (i == 0 && fontRuns.Count > 0)
                flags |= 8;

            Writer.Write(flags);
            if (i == 0 && fontRuns.Count > 0)
                Writer.Write((ushort)fontRuns.Count);

            Writer.Write(buff, i, cur);
        }

        if (fontRuns.Count > 0)
        {
            foreach (int chidx in fontRuns.Keys)
            {
                Writer.Write((ushort)chidx);
                Writer.Write((ushort)fontRuns[chidx]);
            }
        }
    }

    /// <summary>
    /// When b is false, the string is encoded as one byte per character if every character is below
    /// 256, and c is set to true. Any higher character, or b set to true, gives UTF-16LE. Example:
    /// "é" stays one byte, while "€" gives two bytes per character.
    /// </summary>
    private static byte[] EncodeString(string a, bool b, out bool c)
    {
        var uni = Encoding.Unicode.GetBytes(a);
        var asc = new byte[a.Length];
        for (int i = 0; i < a.Length; i++)
        {
            asc[i] = (byte)a[i];
        }

        c = false;
        if (!b && uni.Length == 2 * asc.Length)
        {
            c = true;
            for (int i = 0; i < asc.Length; i++)
            {
                if (uni[2 * i] != asc[i] || uni[2 * i + 1] != 0)
                {
                    c = false;
                    break;
                }
            }
        }

        return c ? asc : uni;
    }

    /// <summary>
    /// Encodes the string only to learn whether the 8-bit form is possible.
    /// </summary>
    internal static bool RequiresUnicode(string a)
    {
        bool isAsciiStr;
        EncodeString(a, false, out isAsciiStr);
        return !isAsciiStr;
    }

    /// <summary>
    /// Writes the raw characters with no count or flag byte. b forces UTF-16.
    /// </summary>
    internal void WriteChars(string a, bool b)
    {
        bool temp;
        byte[] buff = EncodeString(a, b, out temp);
        Writer.Write(buff, 0, buff.Length);
    }
}
