/*
 * Holds a format version and a content version. They are read and written natively as fields 1 and
 * 2 through VersionFormatter, and as text in the form format, space, content. The nested converter
 * calls ToString and Parse with throwing enabled, so converter text round-trips through that same
 * pair of methods.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using C1.TalreNex.NativeSerialization;
using C1.TalreNex;

[EditorBrowsable(EditorBrowsableState.Never)]
[TypeConverter(typeof(VersionPair.VersionPairConverter))]
internal class VersionPair : IC1NativeSerializable
{
    #region Fields

    private Version _formatVersion;
    /// <summary>
    /// Backs ContentVersion and serialized field 2.
    /// </summary>
    private Version _OQLVersion;

    #endregion  Fields

    #region Wrapper (DL)

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal const int FormatVersionTag = 1;

    private const int FormatVersionField = 1;
    private const int ContentVersionField = 2;

    #endregion Wrapper (DL)

    #region Constructors

    internal VersionPair()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public VersionPair(String formatVersion, String OQLVersion)
    {
        // Each string must be a valid Version with two to four numeric components; otherwise the
        // Version constructor throws.
        _formatVersion = new Version(formatVersion);
        _OQLVersion = new Version(OQLVersion);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public VersionPair(Version formatVersion, Version OQLVersion)
    {
        _formatVersion = formatVersion;
        _OQLVersion = OQLVersion;
    }

    #endregion  Constructors

    #region Serializable

    virtual internal void NS_Serialize(NativeWriter f)
    {
        f.m_ap(1, _formatVersion, VersionFormatter.Instance, false, false, false);
        f.m_ap(2, _OQLVersion, VersionFormatter.Instance, false, false, false);
    }

    virtual internal void NS_Deserialize(NativeReader f)
    {
        while (f.syd())
            NS_DeserializeProp(f);
    }

    virtual internal void NS_DeserializeProp(NativeReader f)
    {
        // Other field numbers are ignored, and each versioned field must hold a Version or the
        // cast throws.
        switch (f.p_a)
        {
            case 1:
                _formatVersion = (Version) f.msfd(null, VersionFormatter.Instance, null);
                break;

            case 2:
                _OQLVersion = (Version) f.msfd(null, VersionFormatter.Instance, null);
                break;
        }
    }

    #endregion (Serializable)

    #region Public Properties

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Version FormatVersion
    {
        get { return _formatVersion; }
        set { _formatVersion = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Version ContentVersion
    {
        get { return _OQLVersion; }
        set { _OQLVersion = value; }
    }

    #endregion Public Properties

    #region Public Methods

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override String ToString()
    {
        // Both versions must be set; with either one null, as after the parameterless constructor,
        // this throws NullReferenceException.
        return String.Format("{0} {1}", _formatVersion.ToString(), _OQLVersion.ToString());
    }

    #endregion Public Methods

    #region Public Static Methods

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static VersionPair Parse(String s, bool throwOnError)
    {
        // Splits on single spaces, so exactly one space must separate the versions: 1.0 2.3.4
        // parses, but a doubled space gives three parts and fails. A null string throws from Split
        // before any check.
        string[] parts = s.Split(' ');

        if (parts.Length == 2)
        {
            // Any failure from the Version constructors is swallowed, so throwOnError alone
            // decides between the exception below and null.
            try
            {
                return new VersionPair(parts[0], parts[1]);
            }
            catch
            {
            }
        }

        if (throwOnError)
            throw (new Exception(String.Format("String [{0}] does not represent an instance of type [{1}].", s, typeof(VersionPair).Name)));

        return null;
    }

    #endregion Public Static Methods

    #region Nested types

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class VersionPairConverter : C1.TalreNex.TypeConverterBase
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object ObjFromString(ITypeDescriptorContext context, string s)
        {
            // Passing true makes invalid text raise an exception from the converter instead of
            // yielding null.
            return VersionPair.Parse(s, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override string StringFromObj(ITypeDescriptorContext context, object obj)
        {
            return ((VersionPair) obj).ToString();
        }
    }

    #endregion Nested types

    #region IC1NativeSerializable Members

    void IC1NativeSerializable.Serialize(NativeWriter f)
    {
        NS_Serialize(f);
    }

    void IC1NativeSerializable.Deserialize(NativeReader f)
    {
        NS_Deserialize(f);
    }

    #endregion IC1NativeSerializable Members
}
