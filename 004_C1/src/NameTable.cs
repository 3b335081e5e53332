using System;
using System.Collections;
using System.Collections.Generic;
using C1.Excel;

/// <summary>
/// Shared string table object.
/// </summary>
internal class NameTable
{
    #region Fields and Properties ---
    #region Fields ---
    readonly C1XLBook _book;
    /// <summary>
    /// Returns thoal number of not unique strings in shared string table.
    /// </summary>
    internal int ChangeCount;
    /// <summary>
    /// Hashtable keeps every unique string in shared string table
    /// and it's index.
    /// </summary>
    private Dictionary<string, int> _hashTable = new Dictionary<string, int>();
    /// <summary>
    /// List of unique shared strings and rich text.
    /// </summary>
    private List<Object> _strList = new List<Object>();
    #endregion

    #region Constructor
    public NameTable(C1XLBook book)
    {
        _book = book;
    }
    #endregion

    #region Properties ---
    /// <summary>
    /// Returns count of unique shared strings and rich text in shared string table.
    /// </summary>
    public int ItemCount
    {
        get { return _strList.Count; }
    }
    /// <summary>
    /// Returns thoal number of not unique strings in shared string table.
    /// </summary>
    public int AddCount
    {
        get { return ChangeCount; }
    }
    /// <summary>
    /// Provides access to every unique string and rich text.
    /// </summary>
    public Object this[int index]
    {
        get { return _strList[index]; }
    }
    #endregion
    #endregion

    #region Methods ---

    #region Public methods ---
    /// <summary>
    /// clears allshared strings and rich text.
    /// </summary>
    public void Reset()
    {
        ChangeCount = 0;
        _strList.Clear();
        _hashTable.Clear();
    }
    /// <summary>
    /// adds new shared string or rich text, skipping ones already in the table.
    /// </summary>
    public void Add(Object a)
    {
        string b;
        // Rich text is keyed by its RTF markup and anything else by ToString, so plain and
        // formatted entries with the same visible text stay separate.
        if (a is RtfConverter)
            b = ((RtfConverter)a).Rtf;
        else
            b = a.ToString();

        if (!_hashTable.ContainsKey(b))
        {
            // The new entry's position is the list count taken before the append, so the
            // dictionary value always matches its list position; a duplicate keeps its first
            // position.
            _hashTable.Add(b, ItemCount);
            _strList.Add(a);
        }
        // Counted on every call, duplicates included, so ChangeCount is the total number of uses
        // and never less than ItemCount.
        ChangeCount++;
    }
    /// <summary>
    /// returns index of shared string or rich text
    /// </summary>
    public int IndexOf(string a)
    {
        // Throws KeyNotFoundException for a string that was never added; no -1 is returned here.
        return _hashTable[a];
    }
    /// <summary>
    /// fill document with data from stream.
    /// </summary>
    internal void Load(BiffReader a)
    {
        Reset();
        // read number of string AND number of separate strings
        ChangeCount = a.ReadInt32();
        int b = a.ReadInt32();
        for (int c = 0; c < b; c++)
        {
            // read the string
            string d = a.ReadRichString(_book);
            // add string to hash-table
            _hashTable[d] = ItemCount;
            _strList.Add(d);
        }
    }
    /// <summary>
    /// Writes every string to the stream as a shared string table record.
    /// </summary>
    internal void Save(BiffWriter a)
    {
        a.BeginRecord(BiffRecordType.SST);
        // Save writes both counts as they stand, so they must stay consistent with what Add or
        // Load recorded.
        a.WriteInt32(ChangeCount);		// output number of string AND
        a.WriteInt32(ItemCount); 			// output number of separate strings
        for (int b = 0; b < ItemCount; b++)
            a.WriteRichText(_book, this[b]);		// write out all the strings
        a.EndRecord();
    }
    #endregion
    #endregion
}
