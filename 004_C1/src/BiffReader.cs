/*
 * Reads BIFF records either from a raw stream or from a RecordList of entries that were already
 * split. ReadRecord replaces the shared record state (RecordCode, DataLength, RecordData and
 * DataStream) with the next record. The typed readers pull bytes from DataStream and call
 * ReadRecord themselves when the current record is used up, so a value can span a record boundary.
 * Strings, file paths and RK-packed numbers are decoded on top of these primitives. Progress
 * events report the source position against ProgressLength.
 */
using System;
using System.IO;
using System.Text;
using C1.Excel;

class BiffReader
{
    internal Stream Source;
    internal Stream DataStream;
    internal ushort RecordCode;
    internal short DataLength;
    internal byte[] RecordData;
    internal RecordList BlockSource;
    internal long ProgressLength;
    internal event ExpressionEventHandler Progress;

    /// <summary>
    /// Stream mode: the record headers are read from the stream itself. The default length of -1
    /// switches progress events off, because they fire only for a positive ProgressLength.
    /// </summary>
    internal BiffReader(Stream a, long b = -1)
    {
        Source = DataStream = a;
        ProgressLength = b;
    }

    /// <summary>
    /// Wraps a stream that holds one record's payload. No Source or BlockSource is set, so
    /// ReadRecord leaves the state untouched. DataLength is the stream length cast to short.
    /// </summary>
    internal BiffReader(Stream a, BiffRecordType b)
    {
        DataStream = a;
        RecordCode = (ushort)b;
        DataLength = (short)a.Length;
    }

    /// <summary>
    /// List mode: the record code is taken from the list's current entry, and later ReadRecord
    /// calls advance through the list.
    /// </summary>
    internal BiffReader(Stream a, RecordList b)
    {
        DataStream = a;
        BlockSource = b;
        RecordCode = (ushort)b.CurrentRecord.Type;
        DataLength = (short)a.Length;
    }

    /// <summary>
    /// Loads the next record and makes DataStream a fresh view over its payload, capped at
    /// short.MaxValue bytes. Each typed reader relies on this to continue across records.
    /// </summary>
    internal void ReadRecord()
    {
        if (BlockSource != null)
        {
            RecordEntry gb = BlockSource.Advance();
            RecordCode = (ushort)gb.Type;
            if (RecordCode == 2150)
            {
                // RC2150 starts w FRT header (offset 14)
                DataLength = (short)Math.Min(Math.Max(0, gb.Data.Length - 14), short.MaxValue);
                RecordData = new byte[DataLength];
                if (DataLength > 0)
                    Array.Copy(gb.Data, 14, RecordData, 0, DataLength);
            }
            else
            {
                RecordData = gb.Data;
                DataLength = (short)Math.Min(RecordData.Length, short.MaxValue);
            }
            DataStream = new MemoryStream(RecordData, 0, DataLength);
        }
        else if (Source != null)
        {
            // The code and the length are two little-endian 16-bit values that come before each
            // payload.
            RecordCode = (ushort)(Source.ReadByte() + (Source.ReadByte() << 8));
            DataLength = (short)(Source.ReadByte() + (Source.ReadByte() << 8));
            if (DataLength > 0)
            {
                // The buffer is only grown and then reused, so RecordData can be longer than the
                // current record. Readers must bound themselves by DataLength, as CopyRecordData
                // does.
                if (RecordData == null || RecordData.Length < DataLength)
                    RecordData = new byte[DataLength];

                StreamHelper.ReadFully(Source, RecordData, 0, DataLength);
                DataStream = new MemoryStream(RecordData, 0, DataLength);

                // The event fires only when there is a subscriber and a positive total length.
                if (Progress != null && ProgressLength > 0L)
                    Progress(this, new StreamProgressEventArgs(Source.Position, ProgressLength));
            }
        }
    }

    internal byte[] CopyRecordData()
    {
        byte[] result = new byte[DataLength];
        Array.Copy(RecordData, result, result.Length);
        return result;
    }

    /// <summary>
    /// Returns the type of the next record without consuming it. In list mode the list position is
    /// restored, and the end of the list reports Bof. In stream mode the code seeks back two bytes,
    /// so Source must support seeking.
    /// </summary>
    internal BiffRecordType PeekRecordType()
    {
        if (BlockSource != null)
        {
            int oldPos = BlockSource.position;
            RecordEntry nextr = BlockSource.Advance();
            BlockSource.position = oldPos;
            return nextr == null ? BiffRecordType.Bof : nextr.Type;
        }
        else
        {
            ushort result = (ushort)(Source.ReadByte() + (Source.ReadByte() << 8));
            Source.Position -= 2;
            return (BiffRecordType)result;
        }
    }

    internal BiffRecordType RecordType
    {
        get { return (BiffRecordType)RecordCode; }
    }

    internal short RecordSize
    {
        get { return DataLength; }
    }

    internal long StreamPosition
    {
        get { return DataStream.Position; }
        set { DataStream.Position = value; }
    }

    internal short RemainingLength
    {
        // Clamped at zero, so a position past the payload never gives a negative count.
        get { return (short)Math.Max(0, DataLength - DataStream.Position); }
    }

    internal byte ReadByte()
    {
        // When the current record is exhausted, the next record is loaded first, so single bytes
        // continue seamlessly into the next record.
        if (this.RecordSize - this.StreamPosition < 1)
            this.ReadRecord();

        return (byte)(DataStream.ReadByte());
    }

    internal byte[] ReadBytes(int a)
    {
        return ReadBytesChunked(a, true);
    }

    /// <summary>
    /// Reads a bytes, limited per pass by RemainingLength. When b is true it moves to the next
    /// record until the count is met. Example: a=10 with 4 bytes left takes 4, calls ReadRecord,
    /// then takes 6. When b is false it returns only what is left in the current record, which can
    /// be fewer than a.
    /// </summary>
    internal byte[] ReadBytesChunked(int a, bool b)
    {
        MemoryStream stream = new MemoryStream(a);
        byte[] buff = new byte[Math.Min(a, 0x2020)];
        while (true)
        {
            int read = Math.Min(a, RemainingLength);
            DataStream.Read(buff, 0, read);
            stream.Write(buff, 0, read);
            a -= read;
            if (a <= 0 || !b)
                break;
            ReadRecord();
        }
        return stream.ToArray();
    }

    internal short ReadInt16()
    {
        // Each of these helpers reads its bytes through ReadBytes, so the value may span two
        // records. It is then decoded little-endian by BinaryReader.
        using (MemoryStream ms = new MemoryStream(ReadBytes(2)))
        using (BinaryReader br = new BinaryReader(ms))
            return br.ReadInt16();
    }

    internal int ReadInt32()
    {
        using (MemoryStream ms = new MemoryStream(ReadBytes(4)))
        using (BinaryReader br = new BinaryReader(ms))
            return br.ReadInt32();
    }

    internal ushort ReadUInt16()
    {
        using (MemoryStream ms = new MemoryStream(ReadBytes(2)))
        using (BinaryReader br = new BinaryReader(ms))
            return br.ReadUInt16();
    }

    internal uint ReadUInt32()
    {
        using (MemoryStream ms = new MemoryStream(ReadBytes(4)))
        using (BinaryReader br = new BinaryReader(ms))
            return br.ReadUInt32();
    }

    internal double ReadDouble2()
    {
        using (MemoryStream ms = new MemoryStream(ReadBytes(8)))
        using (BinaryReader br = new BinaryReader(ms))
            return br.ReadDouble();
    }

    internal double ReadRkNumber()
    {
        return DecodeRk(ReadInt32());
    }

    internal string ReadString()
    {
        return ReadStringCore(null, false, -1);
    }

    /// <summary>
    /// The character count is a single byte rather than 16 bits. The argument plays no part in the
    /// read.
    /// </summary>
    internal string ReadShortString(bool a)
    {
        return ReadStringCore(null, true, -1);
    }

    internal string ReadStringOfLength(int a)
    {
        return ReadStringCore(null, false, a);
    }

    internal string ReadRichString(C1XLBook a)
    {
        return ReadStringCore(a, false, -1);
    }

    internal ushort ReadWord()
    {
        return (ushort)ReadUInt16();
    }

    /// <summary>
    /// A negative c means the character count is read from the data first, as one byte when b is
    /// true and as 16 bits otherwise. A zero count at the very end of the record yields an empty
    /// string. The option flags come next: bit 1 selects UTF-16, bit 8 adds a 16-bit run count, and
    /// bit 4 adds a 32-bit size of extended data.
    /// </summary>
    private string ReadStringCore(C1XLBook a, bool b, int c)
    {
        if (this.DataLength == 0)
            return string.Empty;

        if (c < 0)
        {
            c = b ? ReadByte() : ReadInt16();
            if (c == 0 && RecordSize == StreamPosition)
                return string.Empty;
        }

        byte flags = ReadByte();
        bool unicode = (flags & 1) != 0;
        bool richString = (flags & 8) != 0;
        int fontRuns = richString ? ReadInt16() : 0;
        bool extendedString = (flags & 4) != 0;
        int extDataSize = extendedString ? ReadInt32() : 0;

        string result = ReadChars(unicode, c);
        // ReadChars stops at the end of the record. The recursive call then reads the next
        // record's own flag byte and the remaining count. Example: if c=10 and 6 characters were
        // read, the recursion reads 4 more, each possibly in a different encoding.
        if (result.Length < c)
        {
            // this is a continued record, so read next record and append the text
            ReadRecord();
            result += ReadStringCore(a, b, c - result.Length);
        }

        if (fontRuns > 0 && a != null)
        {
            // font formatting runs
            RtfConverter frf= new RtfConverter(a);
            for (int i = 0; i < fontRuns; i++)
                frf.FontIndexByOffset.Add((int)ReadUInt16(), (int)ReadUInt16());

            frf.PlainText = result;
            result = frf.Rtf;
        }

        if (extDataSize > 0)
            ReadBytes(extDataSize);   // skip (rare) extended data

        return result;
    }

    /// <summary>
    /// b is a character count, doubled to a byte count for UTF-16. The read does not continue into
    /// the next record, which lets ReadStringCore detect the split. In 8-bit mode each byte becomes
    /// the char with that code.
    /// </summary>
    internal string ReadChars(bool a, int b)
    {
        int c = a ? 2 * b : b;
        byte[] str = ReadBytesChunked(c, false);

        if (a)
        {
            return Encoding.Unicode.GetString(str);
        }
        else
        {
            StringBuilder result = new StringBuilder(str.Length);
            for (int i = 0; i < str.Length; i++)
            {
                result.Append((char)str[i]);
            }
            return result.ToString();
        }
    }

    /// <summary>
    /// a is the encoded length. The first byte selects 8-bit (0) or 16-bit (1) characters, and any
    /// other value gives an empty path. In 16-bit mode every marker byte is followed by a padding
    /// byte. The next byte is a path-type code, and the value 1 means a further code byte follows.
    /// </summary>
    internal string ReadFilePath(int a)
    {
        if (a <= 2)
            return string.Empty;
        byte b = ReadByte();
        if (b > 1)
            return string.Empty;

        byte c = ReadByte();
        string result = string.Empty;
        bool d = b == 1;
        if (d)
            ReadByte(); // extended

        if (c == 1)
        {
            // special reference
            c = ReadByte();
            if (d)
                ReadByte();
        }
        else
            ++a;

        // A value above 9 is not a code but the first character of the path, so the stream is
        // moved back one byte to include it.
        if (c > 9)
        {
            --DataStream.Position;
            result = ReadChars(d, a - (d ? 2 : 1));
        }
        else
        {
            // Codes not handled here, such as 3, 7 or 9, leave the path empty.
            switch (c)
            {
                case 1: // same dir
                    result = ReadChars(d, a - 2);
                    // Example: "Cdata" becomes "C:" followed by a separator and "data", while a
                    // leading "@" turns into two separators.
                    if (result.StartsWith(@"@"))
                    {
                        result = "\u0003\u0003" + result.Substring(1);
                    }
                    else
                    {
                        result = string.Format("{0}:\u0003{1}", result[0], result.Substring(1));
                    }
                    break;

                case 2: // root dir
                    result = "\u0003" + ReadChars(d, a - 2);
                    break;

                case 4: // up
                    result = "..\u0003" + ReadChars(d, a - 2);
                    break;

                case 5: // unc
                    byte cch = ReadByte();
                    result = ReadChars(d, cch) ?? "";
                    break;

                case 6: // startup dir
                    result = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\u0003" + ReadChars(d, a - 2);
                    break;

                case 8: // alt startup dir
                    result = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "\u0003Custom Office Templates\u0003" + ReadChars(d, a - 2);
                    break;
            }
        }

        // U+0003 stands for a directory separator throughout the decoding and becomes a backslash
        // only at the end.
        return result.Replace("\u0003", "\\");
    }

    /// <summary>
    /// When bit value 2 is set, the upper 30 bits are a signed integer, recovered by an arithmetic
    /// shift. Otherwise the masked value becomes the high 32 bits of a double whose low 32 bits are
    /// zero: the zero is written first because BinaryWriter is little-endian. Example: 402 gives
    /// 100, and 403 gives 100 / 100 = 1.
    /// </summary>
    internal static double DecodeRk(int a)
    {
        double result = 0;

        if ((a & 2) != 0)    // bit 2 indicates integer or float
            result = (a >> 2);
        else 
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(ms);
                writer.Write(0);
                writer.Write((int)(a & 0xFFFFFFFC));
                ms.Position = 0;
                result = new BinaryReader(ms).ReadDouble();
            }

        if ((a & 1) != 0)    // bit 1 indicates the value was multiplied by 100
            result /= 100;

        return result;
    }
}
