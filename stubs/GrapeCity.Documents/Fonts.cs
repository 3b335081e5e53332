// Stand-in for the GrapeCity Documents font types that 004's workbook measures text with (not
// served): a TrueType font read from its file (the metrics of its head, hhea and post tables, the
// glyph of a character from cmap, the glyph advance from hmtx) and the system font collection,
// which finds a family by the names in the font files of the system's font folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GrapeCity.Documents.Text
{
    /// <summary>The font tables 004 reads.</summary>
    public enum TableTag
    {
        Cmap,
        Hmtx,
    }

    /// <summary>A TrueType font (one font of a file).</summary>
    public class Font
    {
        readonly byte[] _data;
        readonly Dictionary<string, int> _tables = new Dictionary<string, int>();

        Font(byte[] data)
        {
            _data = data;
            int count = U16(4);
            for (int i = 0; i < count; i++)
            {
                int rec = 12 + 16 * i;
                _tables[Encoding.ASCII.GetString(data, rec, 4)] = (int)U32(rec + 8);
            }
            int head = Table("head");
            UnitsPerEm = U16(head + 18);
            int macStyle = U16(head + 44);
            FontBold = (macStyle & 1) != 0;
            FontItalic = (macStyle & 2) != 0;
            int hhea = Table("hhea");
            HorizontalAscender = S16(hhea + 4);
            HorizontalDescender = S16(hhea + 6);
            HorizontalLineGap = S16(hhea + 8);
            NumberOfHMetrics = U16(hhea + 34);
            IsFixedPitch = _tables.TryGetValue("post", out int post) && U32(post + 12) != 0;
            FamilyName = ReadFamilyName();
        }

        /// <summary>Reads the font from the stream (a TrueType file; the index and flag are kept as the callers pass them).</summary>
        public static Font FromStream(Stream stream, int index, bool leaveOpen)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            if (!leaveOpen)
                stream.Dispose();
            return new Font(ms.ToArray());
        }

        internal static Font FromFile(string path)
        {
            return new Font(File.ReadAllBytes(path));
        }

        public string FamilyName { get; }
        public int UnitsPerEm { get; }
        public bool FontBold { get; }
        public bool FontItalic { get; }
        public bool IsFixedPitch { get; }
        public int HorizontalAscender { get; }
        public int HorizontalDescender { get; }
        public int HorizontalLineGap { get; }

        /// <summary>Ascender to descender, in font units.</summary>
        public int HorizontalHeight => HorizontalAscender - HorizontalDescender;

        /// <summary>The height plus the line gap, in font units.</summary>
        public int HorizontalLineSpacing => HorizontalHeight + HorizontalLineGap;

        internal int NumberOfHMetrics { get; }

        public FontTables CreateFontTables(TableTag tag)
        {
            return new FontTables(this, tag);
        }

        internal int Table(string tag)
        {
            if (!_tables.TryGetValue(tag, out int offset))
                throw new InvalidDataException("Die Schriftdatei hat keine Tabelle '" + tag + "'.");
            return offset;
        }

        internal bool HasTable(string tag) => _tables.ContainsKey(tag);

        internal int U16(int at) => (_data[at] << 8) | _data[at + 1];
        internal short S16(int at) => (short)U16(at);
        internal uint U32(int at) => ((uint)_data[at] << 24) | ((uint)_data[at + 1] << 16) | ((uint)_data[at + 2] << 8) | _data[at + 3];

        string ReadFamilyName()
        {
            if (!_tables.TryGetValue("name", out int name))
                return null;
            int count = U16(name + 2);
            int strings = name + U16(name + 4);
            string mac = null;
            for (int i = 0; i < count; i++)
            {
                int rec = name + 6 + 12 * i;
                int platform = U16(rec), nameId = U16(rec + 6), length = U16(rec + 8), offset = U16(rec + 10);
                if (nameId != 1)
                    continue;
                if (platform == 3 || platform == 0)
                    return Encoding.BigEndianUnicode.GetString(_data, strings + offset, length);
                if (platform == 1 && mac == null)
                    mac = Encoding.ASCII.GetString(_data, strings + offset, length);
            }
            return mac;
        }
    }

    /// <summary>A table of a font: the glyph of a character (cmap) or the advance of a glyph (hmtx).</summary>
    public class FontTables
    {
        readonly Font _font;
        readonly TableTag _tag;
        readonly int _cmap4 = -1;

        internal FontTables(Font font, TableTag tag)
        {
            _font = font;
            _tag = tag;
            if (tag == TableTag.Cmap)
            {
                int cmap = font.Table("cmap");
                int count = font.U16(cmap + 2);
                for (int i = 0; i < count; i++)
                {
                    int rec = cmap + 4 + 8 * i;
                    int platform = font.U16(rec), encoding = font.U16(rec + 2);
                    int sub = cmap + (int)font.U32(rec + 4);
                    if (font.U16(sub) == 4 && (platform == 3 && (encoding == 1 || encoding == 0) || platform == 0))
                    {
                        _cmap4 = sub;
                        if (platform == 3 && encoding == 1)
                            break;
                    }
                }
            }
        }

        /// <summary>The glyph of a character (0 when the font has none).</summary>
        public ushort MapChar(int ch)
        {
            if (_tag != TableTag.Cmap || _cmap4 < 0 || ch > 0xFFFF)
                return 0;
            var f = _font;
            int segCount = f.U16(_cmap4 + 6) / 2;
            int ends = _cmap4 + 14;
            int starts = ends + 2 * segCount + 2;
            int deltas = starts + 2 * segCount;
            int rangeOffsets = deltas + 2 * segCount;
            for (int s = 0; s < segCount; s++)
            {
                if (ch > f.U16(ends + 2 * s))
                    continue;
                int start = f.U16(starts + 2 * s);
                if (ch < start)
                    return 0;
                int delta = f.S16(deltas + 2 * s);
                int rangeOffset = f.U16(rangeOffsets + 2 * s);
                if (rangeOffset == 0)
                    return (ushort)((ch + delta) & 0xFFFF);
                int glyphAt = rangeOffsets + 2 * s + rangeOffset + 2 * (ch - start);
                int glyph = f.U16(glyphAt);
                return glyph == 0 ? (ushort)0 : (ushort)((glyph + delta) & 0xFFFF);
            }
            return 0;
        }

        /// <summary>The advance width of a glyph, in font units (glyphs past the metrics take the last advance).</summary>
        public ushort GetGlyphWidth(int glyph)
        {
            if (_tag != TableTag.Hmtx)
                return 0;
            int hmtx = _font.Table("hmtx");
            int n = _font.NumberOfHMetrics;
            int index = glyph < n ? glyph : n - 1;
            return (ushort)_font.U16(hmtx + 4 * index);
        }
    }

    public class FontCollection
    {
        static SystemFontCollection _system;

        /// <summary>The fonts installed on this machine.</summary>
        public static SystemFontCollection SystemFonts => _system ?? (_system = new SystemFontCollection());
    }

    /// <summary>The TrueType fonts of the system's font folders, by family and style.</summary>
    public class SystemFontCollection
    {
        readonly List<(string Family, bool Bold, bool Italic, string Path)> _fonts = new List<(string, bool, bool, string)>();

        internal SystemFontCollection()
        {
            var folders = new List<string>
            {
                Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                "/usr/share/fonts",
                "/usr/local/share/fonts",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local/share/fonts"),
            };
            foreach (string folder in folders)
            {
                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                    continue;
                foreach (string file in Directory.EnumerateFiles(folder, "*.*", SearchOption.AllDirectories))
                {
                    if (!file.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase))
                        continue;
                    try
                    {
                        var font = Font.FromFile(file);
                        if (font.FamilyName != null)
                            _fonts.Add((font.FamilyName, font.FontBold, font.FontItalic, file));
                    }
                    catch (Exception)
                    {
                        // Not a font this reader understands: left out of the collection.
                    }
                }
            }
        }

        /// <summary>The font of that family in the style asked for, else of that family in another style, else null.</summary>
        public Font FindFamilyName(string familyName, bool bold, bool italic)
        {
            string any = null;
            foreach (var f in _fonts)
            {
                if (!string.Equals(f.Family, familyName, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (f.Bold == bold && f.Italic == italic)
                    return Font.FromFile(f.Path);
                if (any == null || (!f.Bold && !f.Italic))
                    any = f.Path;
            }
            return any == null ? null : Font.FromFile(any);
        }
    }
}
