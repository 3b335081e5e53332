// Written for this build: the OLE property set ([MS-OLEPS]) of a BIFF workbook's summary streams,
// which no part holds. Reading takes the author (PIDSI_AUTHOR) of the SummaryInformation section into
// the workbook; the write side is the frame XlsBookWriter fills (its sections, property offsets and
// typed values).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using C1.Excel;

/// <summary>What a section being written keeps: its property count, format id and the property offsets.</summary>
internal class XlsWriteContext
{
    internal XlsWriteContext(SummaryInfoReader owner)
    {
        Owner = owner;
    }

    internal SummaryInfoReader Owner { get; }

    /// <summary>Number of properties of the section.</summary>
    internal int p_b;

    /// <summary>The section's format id (FMTID) as written.</summary>
    internal byte[] p_c;

    /// <summary>Property id and the position its value starts at, by property index.</summary>
    internal readonly SortedDictionary<int, KeyValuePair<int, long>> Offsets = new SortedDictionary<int, KeyValuePair<int, long>>();
}

internal class SummaryInfoReader
{
    const int PidCodePage = 1;
    const int PidAuthor = 4;
    static readonly Guid SummaryInformation = new Guid("F29F85E0-4FF9-1068-AB91-08002B27B3D9");

    protected readonly C1XLBook p_a;

    public SummaryInfoReader(C1XLBook workbook)
    {
        p_a = workbook;
    }

    /// <summary>Reads the property set; the author of a SummaryInformation section goes to the workbook.</summary>
    internal void Read(BinaryReader reader)
    {
        Stream s = reader.BaseStream;
        if (s.Length < 48 || reader.ReadUInt16() != 0xFFFE)
            return;
        s.Position = 24;
        int sections = reader.ReadInt32();
        for (int i = 0; i < sections; i++)
        {
            s.Position = 28 + 20 * i;
            var fmtid = new Guid(reader.ReadBytes(16));
            long start = reader.ReadUInt32();
            if (fmtid == SummaryInformation)
                ReadSection(reader, start);
        }
    }

    void ReadSection(BinaryReader reader, long start)
    {
        Stream s = reader.BaseStream;
        s.Position = start + 4;
        int count = reader.ReadInt32();
        var offsets = new Dictionary<int, long>();
        for (int i = 0; i < count; i++)
        {
            int id = reader.ReadInt32();
            offsets[id] = start + reader.ReadUInt32();
        }
        Encoding encoding = Encoding.Default;
        if (offsets.TryGetValue(PidCodePage, out long cp))
        {
            s.Position = cp;
            if (reader.ReadInt32() == (int)XlsRecordIds.INT16)
            {
                int codePage = reader.ReadUInt16();
                try
                {
                    encoding = codePage == 1200 ? Encoding.Unicode : Encoding.GetEncoding(codePage);
                }
                catch (Exception)
                {
                    // A code page this machine lacks: the default one stands.
                }
            }
        }
        if (offsets.TryGetValue(PidAuthor, out long at))
        {
            s.Position = at;
            if (reader.ReadInt32() == (int)XlsRecordIds.STR)
            {
                int length = reader.ReadInt32();
                string author = encoding.GetString(reader.ReadBytes(length)).TrimEnd('\0');
                if (author.Length > 0)
                    p_a.Author = author;
            }
        }
    }

    protected virtual void WriteDocumentInfo(XlsWriteContext context, BinaryWriter writer)
    {
    }

    protected virtual bool TryWriteRecord(XlsWriteContext context, BinaryWriter writer, int type, int index, object entry)
    {
        return false;
    }

    protected virtual XlsWriteContext CreateContext(int section)
    {
        return new XlsWriteContext(this);
    }

    /// <summary>Notes that property <paramref name="id"/> (the <paramref name="index"/>th of the section) starts here.</summary>
    protected void m_i(XlsWriteContext context, BinaryWriter writer, int index, int id)
    {
        context.Offsets[index] = new KeyValuePair<int, long>(id, writer.BaseStream.Position);
    }

    /// <summary>Writes a typed property value (type, value, padding to four bytes).</summary>
    protected void m_d(BinaryWriter writer, XlsRecordIds type, object value)
    {
        writer.Write((int)type);
        switch (type)
        {
            case XlsRecordIds.INT16:
                writer.Write(Convert.ToInt16(value));
                writer.Write((short)0);
                break;
            case XlsRecordIds.INT32:
                writer.Write(Convert.ToInt32(value));
                break;
            case XlsRecordIds.BOOL:
                writer.Write(Convert.ToBoolean(value) ? -1 : 0);
                break;
            default:
                var text = value as StringBuilder ?? new StringBuilder(Convert.ToString(value) + "\0");
                m_h(writer, text);
                break;
        }
    }

    /// <summary>Writes a code page string: its byte count, its bytes, padding to four bytes.</summary>
    protected void m_h(BinaryWriter writer, StringBuilder text)
    {
        byte[] bytes = Encoding.Default.GetBytes(text.ToString());
        writer.Write(bytes.Length);
        writer.Write(bytes);
        for (int pad = (4 - bytes.Length % 4) % 4; pad > 0; pad--)
            writer.Write((byte)0);
    }

    /// <summary>The property type a value is written as.</summary>
    protected XlsRecordIds m_f(object value)
    {
        if (value is short)
            return XlsRecordIds.INT16;
        if (value is int)
            return XlsRecordIds.INT32;
        if (value is bool)
            return XlsRecordIds.BOOL;
        return XlsRecordIds.STR;
    }
}

/// <summary>The text object record of a text box (TXO); the shape keeps the one it was read with.</summary>
internal class TxO
{
}
