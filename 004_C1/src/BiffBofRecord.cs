/// <summary>
/// Holds the six fields of a BOF record. They are either filled with fixed values for a given
/// substream type or parsed from the current record of a BiffReader. WriteTo always writes them
/// back as a 16-byte record, so fields absent from a shorter source record are written as zero.
/// </summary>
class BiffBofRecord
{
    short _version, _type, _build, _year;
    uint _fileHistory, _lowestVersion;
    internal BiffBofRecord(BofType sp)
    {
        // This version value is the same one that IsBiff8 tests for, so a record built here
        // reports IsBiff8 as true.
        _version = (short)(1536);
        _type = (short)(int)sp;
        _build = (short)(3515);
        _year = (short)(1996);
        _fileHistory = (uint)(16577);
        _lowestVersion = (uint)(262);
    }

    /// <summary>
    /// Version and type are always read; the later fields are read only when the record's
    /// DataLength is large enough, and otherwise they stay zero.
    /// </summary>
    internal BiffBofRecord(BiffReader a)
    {
        _version = (short)a.ReadInt16();
        _type = a.ReadInt16();
        if (a.DataLength >= 4)
        {
            _build = a.ReadInt16();
            _year = a.ReadInt16();
        }

        if (a.DataLength >= 16)
        {
            _fileHistory = a.ReadUInt32();
            _lowestVersion = a.ReadUInt32();
        }
    }

    internal void WriteTo(BiffWriter a)
    {
        a.BeginRecord(BiffRecordType.Bof);
        a.WriteInt16(_version);
        a.WriteInt16(_type);
        a.WriteInt16(_build);
        a.WriteInt16(_year);

        a.WriteUInt32((uint)_fileHistory);
        a.WriteUInt32((uint)_lowestVersion);
        a.EndRecord();
    }

    internal BofType SubstreamType
    {
        get { return (BofType)_type; }
    }

    internal bool IsBiff8
    {
        // Any version other than this exact value, including a zero from an empty record, reports
        // false.
        get { return _version == 0x600; }
    }
}
