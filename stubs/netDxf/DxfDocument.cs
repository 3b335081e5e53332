// Stand-in for netDxf (not served): the DXF document that 055's DxfDrawer builds. It holds the
// entities, text styles and line types added to it and writes them as a DXF file of sections
// HEADER, TABLES (LTYPE, LAYER, STYLE), ENTITIES, in the text or the binary DXF format.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;

namespace netDxf
{
    public class DxfDocument
    {
        readonly List<EntityObject> _entities = new List<EntityObject>();

        public DxfDocument() : this(DxfVersion.AutoCad2000) { }

        public DxfDocument(DxfVersion version)
        {
            Version = version;
            TextStyles.Add(TextStyle.Default);
            Linetypes.Add(new Linetype("ByLayer"));
            Linetypes.Add(new Linetype("ByBlock"));
            Linetypes.Add(Linetype.Continuous);
        }

        public DxfVersion Version { get; }

        public List<TextStyle> TextStyles { get; } = new List<TextStyle>();

        public List<Linetype> Linetypes { get; } = new List<Linetype>();

        public IReadOnlyList<EntityObject> Entities => _entities;

        public void AddEntity(EntityObject entity) => _entities.Add(entity);

        /// <summary>Writes the document to <paramref name="file"/>; <paramref name="isBinary"/> selects binary DXF.</summary>
        public bool Save(string file, bool isBinary = false)
        {
            using (var stream = File.Create(file))
            {
                return Save(stream, isBinary);
            }
        }

        public bool Save(Stream stream, bool isBinary = false)
        {
            var w = new DxfWriter();
            WriteHeader(w);
            WriteTables(w);
            w.Pair(0, "SECTION");
            w.Pair(2, "ENTITIES");
            foreach (var e in _entities)
            {
                e.Write(w);
            }
            w.Pair(0, "ENDSEC");
            w.Pair(0, "EOF");
            w.WriteTo(stream, isBinary);
            return true;
        }

        static string AcadVer(DxfVersion v)
        {
            switch (v)
            {
                case DxfVersion.AutoCad2000: return "AC1015";
                case DxfVersion.AutoCad2004: return "AC1018";
                case DxfVersion.AutoCad2007: return "AC1021";
                case DxfVersion.AutoCad2010: return "AC1024";
                case DxfVersion.AutoCad2013: return "AC1027";
                default: return "AC1032";
            }
        }

        void WriteHeader(DxfWriter w)
        {
            w.Pair(0, "SECTION");
            w.Pair(2, "HEADER");
            w.Pair(9, "$ACADVER");
            w.Pair(1, AcadVer(Version));
            w.Pair(9, "$DWGCODEPAGE");
            w.Pair(3, "ANSI_1252");
            w.Pair(9, "$HANDSEED");
            w.Pair(5, "FFFFF");
            w.Pair(0, "ENDSEC");
        }

        void WriteTables(DxfWriter w)
        {
            w.Pair(0, "SECTION");
            w.Pair(2, "TABLES");

            TableStart(w, "LTYPE", Linetypes.Count);
            foreach (var lt in Linetypes)
            {
                w.Pair(0, "LTYPE");
                w.Pair(5, w.NextHandle());
                w.Pair(100, "AcDbSymbolTableRecord");
                w.Pair(100, "AcDbLinetypeTableRecord");
                w.Pair(2, lt.Name);
                w.Pair(70, (short)0);
                w.Pair(3, lt.Description ?? "");
                w.Pair(72, (short)65);
                w.Pair(73, (short)lt.Segments.Count);
                w.Pair(40, lt.Segments.Sum(s => Math.Abs(s.Length)));
                foreach (var s in lt.Segments)
                {
                    w.Pair(49, s.Length);
                    w.Pair(74, (short)0);
                }
            }
            w.Pair(0, "ENDTAB");

            TableStart(w, "LAYER", 1);
            w.Pair(0, "LAYER");
            w.Pair(5, w.NextHandle());
            w.Pair(100, "AcDbSymbolTableRecord");
            w.Pair(100, "AcDbLayerTableRecord");
            w.Pair(2, "0");
            w.Pair(70, (short)0);
            w.Pair(62, (short)7);
            w.Pair(6, "Continuous");
            w.Pair(0, "ENDTAB");

            TableStart(w, "STYLE", TextStyles.Count);
            foreach (var ts in TextStyles)
            {
                w.Pair(0, "STYLE");
                w.Pair(5, w.NextHandle());
                w.Pair(100, "AcDbSymbolTableRecord");
                w.Pair(100, "AcDbTextStyleTableRecord");
                w.Pair(2, ts.Name);
                w.Pair(70, (short)0);
                w.Pair(40, 0.0);
                w.Pair(41, ts.WidthFactor);
                w.Pair(50, 0.0);
                w.Pair(71, (short)0);
                w.Pair(42, 2.5);
                w.Pair(3, ts.FontFile ?? "");
                w.Pair(4, "");
            }
            w.Pair(0, "ENDTAB");

            w.Pair(0, "ENDSEC");
        }

        static void TableStart(DxfWriter w, string name, int count)
        {
            w.Pair(0, "TABLE");
            w.Pair(2, name);
            w.Pair(5, w.NextHandle());
            w.Pair(100, "AcDbSymbolTable");
            w.Pair(70, (short)count);
        }
    }

    /// <summary>Collects group code/value pairs and writes them as text or binary DXF.</summary>
    internal class DxfWriter
    {
        readonly List<KeyValuePair<int, object>> _pairs = new List<KeyValuePair<int, object>>();
        int _handle = 0x20;

        public string NextHandle() => (_handle++).ToString("X");

        public void Pair(int code, object value) => _pairs.Add(new KeyValuePair<int, object>(code, value));

        public void Point(int code, double x, double y, double z)
        {
            Pair(code, x);
            Pair(code + 10, y);
            Pair(code + 20, z);
        }

        public void WriteTo(Stream stream, bool binary)
        {
            if (!binary)
            {
                var sb = new StringBuilder();
                foreach (var p in _pairs)
                {
                    sb.Append(p.Key.ToString(CultureInfo.InvariantCulture).PadLeft(3)).Append("\r\n");
                    sb.Append(Format(p.Value)).Append("\r\n");
                }
                var bytes = Encoding.GetEncoding(1252).GetBytes(sb.ToString());
                stream.Write(bytes, 0, bytes.Length);
                return;
            }

            // Binary DXF (R13 and later): sentinel, then each group code as a 16-bit integer and
            // its value typed by the code's range.
            var bw = new BinaryWriter(stream, Encoding.GetEncoding(1252));
            bw.Write(Encoding.ASCII.GetBytes("AutoCAD Binary DXF\r\n\u001a\0"));
            foreach (var p in _pairs)
            {
                bw.Write((short)p.Key);
                switch (p.Value)
                {
                    case string s:
                        bw.Write(Encoding.GetEncoding(1252).GetBytes(s));
                        bw.Write((byte)0);
                        break;
                    case double d: bw.Write(d); break;
                    case short sh: bw.Write(sh); break;
                    case int i: bw.Write(i); break;
                    default: throw new NotSupportedException(p.Value?.GetType().Name);
                }
            }
            bw.Flush();
        }

        static string Format(object value)
        {
            switch (value)
            {
                case double d: return d.ToString("0.0###############", CultureInfo.InvariantCulture);
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return value?.ToString() ?? "";
            }
        }
    }
}
