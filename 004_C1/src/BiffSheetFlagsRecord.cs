/// <summary>
/// Holds a sheet index and two flag bytes. They are parsed in that order from a BiffReader, or
/// given directly, and written back in the same order as a four-byte SheetFlags record.
/// </summary>
class BiffSheetFlagsRecord
{
    internal ushort SheetIndex;
    internal byte FlagsA;
    internal byte FlagsB;

    internal BiffSheetFlagsRecord(BiffReader a)
    {
        this.SheetIndex = a.ReadWord();
        this.FlagsA = a.ReadByte();
        this.FlagsB = a.ReadByte();
    }

    /// <summary>
    /// The arguments are truncated by the casts to 16 and 8 bits.
    /// </summary>
    internal BiffSheetFlagsRecord(uint a, int b, int c)
    {
        this.SheetIndex = (ushort)a;
        this.FlagsA = (byte)b;
        this.FlagsB = (byte)c;
    }

    internal void WriteTo(BiffWriter a)
    {
        a.BeginRecord(BiffRecordType.SheetFlags);
        a.WriteUInt16(this.SheetIndex);
        a.WriteByte(this.FlagsA);
        a.WriteByte(this.FlagsB);
        a.EndRecord();
    }
}
