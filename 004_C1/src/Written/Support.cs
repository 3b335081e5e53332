// Written for this build: small helpers 004's code calls and no part holds (the message lookup,
// full stream reads, a window on a compound file's stream) and the record layouts it reads, with
// the values the file formats fix ([MS-XLS] CF flags and SerAr types, [MS-OLEPS] property types).
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

/// <summary>
/// Looks a message up by the name of the property asking for it (its getter without "get_") in
/// Messages.ResourceManager, in the UI culture; without a manager or an entry the given text stands.
/// </summary>
internal static class ResourceLocator
{
    internal static string GetString(MethodBase method, string defaultText)
    {
        var manager = Messages.ResourceManager;
        if (manager == null || method == null)
            return defaultText;
        string key = method.Name.StartsWith("get_", StringComparison.Ordinal) ? method.Name.Substring(4) : method.Name;
        try
        {
            return manager.GetString(key, Messages.UICulture) ?? defaultText;
        }
        catch (System.Resources.MissingManifestResourceException)
        {
            return defaultText;
        }
    }
}

/// <summary>Reads until the count asked for is in the buffer or the stream ends.</summary>
internal static class StreamHelper
{
    internal static int ReadFully(Stream source, byte[] buffer, int offset, int count)
    {
        int read = 0, n;
        while (read < count && (n = source.Read(buffer, offset + read, count - read)) > 0)
            read += n;
        return read;
    }

    internal static int m_a(Stream source, byte[] buffer, int offset, int count)
    {
        return ReadFully(source, buffer, offset, count);
    }

    internal static async Task<int> m_c(Stream source, byte[] buffer, int offset, int count)
    {
        int read = 0, n;
        while (read < count && (n = await source.ReadAsync(buffer, offset + read, count - read).ConfigureAwait(false)) > 0)
            read += n;
        return read;
    }
}

/// <summary>
/// A read-only window of a compound file's stream (a stream entry's sectors that follow each other):
/// <c>length</c> bytes from <c>start</c>; <c>oeb</c> moves it onto another stream and place.
/// </summary>
internal class SectorStream : Stream
{
    Stream _source;
    long _start, _length, _position;

    internal SectorStream(Stream source, long start, long length)
    {
        oeb(source, start, length);
    }

    internal void oeb(Stream source, long start, long length)
    {
        _source = source;
        _start = start;
        _length = length;
        _position = 0;
    }

    public override bool CanRead => true;
    public override bool CanSeek => true;
    public override bool CanWrite => false;
    public override long Length => _length;

    public override long Position
    {
        get { return _position; }
        set { _position = value; }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        long left = _length - _position;
        if (left <= 0)
            return 0;
        if (count > left)
            count = (int)left;
        _source.Position = _start + _position;
        int n = _source.Read(buffer, offset, count);
        _position += n;
        return n;
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        switch (origin)
        {
            case SeekOrigin.Begin: _position = offset; break;
            case SeekOrigin.Current: _position += offset; break;
            default: _position = _length + offset; break;
        }
        return _position;
    }

    public override void Flush() { }
    public override void SetLength(long value) { throw new NotSupportedException(); }
    public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
}

/// <summary>Which formatting blocks a CF record holds ([MS-XLS] 2.4.42 rgbdxf flags).</summary>
[Flags]
internal enum ConditionalFormatFlags : uint
{
    FontBlock = 0x04000000,
    BorderBlock = 0x10000000,
    PatternBlock = 0x20000000,
}

/// <summary>Types of the elements of an array constant ([MS-XLS] 2.5.192 SerAr reserved1).</summary>
internal enum ArrayElementType : byte
{
    Empty = 0x00,
    Number = 0x01,
    String = 0x02,
    Boolean = 0x04,
    Error = 0x10,
}

/// <summary>Property value types of the summary information streams ([MS-OLEPS] 2.15 PropertyType).</summary>
internal enum XlsRecordIds : short
{
    INT16 = 0x0002,
    INT32 = 0x0003,
    BOOL = 0x000B,
    STR = 0x001E,
}

namespace C1.Excel
{
    /// <summary>Handles the workbook's progress while it is loaded or saved.</summary>
    public delegate void XLProgressEventHandler(object sender, XLProgressEventArgs e);
}
