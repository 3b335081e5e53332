using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Describes a named file in the data directory together with its metadata, options and entries.
/// </summary>
internal sealed class ContentFile
{
    private string _fullPath;

    private string _brand;

    private MetadataBlock _key;

    private OptionSet _lkp;

    private List<ListEntry> _mapping;

    /// <summary>
    /// Initializes an instance of the <see cref="ContentFile"/> class.
    /// </summary>
    /// <param name="productName">the name</param>
    public ContentFile(string productName)
    {
        // The upper-case name is used only by UpperName. The path keeps the name's original case.
        _brand = productName.ToUpperInvariant();
        // The path is fixed when the object is built, so later changes to DataDirectory.f do not
        // affect it.
        _fullPath = Path.Combine(DataDirectory.f, productName);
        // The setters are private, so these three members are never null unless set to null inside
        // this class.
        Metadata = new MetadataBlock();
        Options = new OptionSet();
        Entries = new List<ListEntry>();
    }

    /// <summary>
    /// Gets the name in upper case.
    /// </summary>
    public string UpperName
    {
        get
        {
            return _brand;
        }
    }

    /// <summary>
    /// Gets the full path in the data directory.
    /// </summary>
    public string FullPath
    {
        get
        {
            return _fullPath;
        }
    }

    /// <summary>
    /// Gets the metadata block.
    /// </summary>
    public MetadataBlock Metadata
    {
        get
        {
            return _key;
        }
        private set
        {
            _key = value;
        }
    }

    /// <summary>
    /// Gets the option set.
    /// </summary>
    public OptionSet Options
    {
        get
        {
            return _lkp;
        }
        private set
        {
            _lkp = value;
        }
    }

    /// <summary>
    /// Gets the list entries.
    /// </summary>
    public List<ListEntry> Entries
    {
        get
        {
            return _mapping;
        }
        private set
        {
            _mapping = value;
        }
    }

    /// <summary>
    /// Gets the title from the metadata block, or an empty string.
    /// </summary>
    public string Title
    {
        get
        {
            // The null check still guards Metadata, so a missing block or title gives an empty
            // string rather than null.
            return Metadata?.p_c ?? string.Empty;
        }
    }
}
