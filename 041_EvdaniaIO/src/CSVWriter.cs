/*
 * Builds CSV rows field by field in the row buffer of BaseTextWriter. Each Write method first
 * appends the separator unless it is the row's first field, then the formatted value, and NextLine
 * ends the row. Overloads of the inherited Write methods route into these field writers, so Write
 * adds a field instead of raw text. Text is always quoted with inner quotes doubled, zero is
 * written as 0.0, and booleans as True and False or, with Bool2Int, as 1 and 0.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    public class CSVWriter : BaseTextWriter
    {
        public enum SeparatorType
        {
            Comma = ',',
            Semicolon = ';',
            Tab = '\x009'
        }

        private char m_separator;

        private const char QUOTE = '"';
        private const string QUOTESTRING = "\"";
        private const string DOULEQUOTE = "\"\"";

        /// <summary>
        /// Used only for zero values: one decimal digit and no group separator make 0 come out as
        /// 0.0.
        /// </summary>
        private NumberFormatInfo m_nfInternNull;
        private bool m_bool2int = false; // gibt 1 oder 0 statt True oder false aus

        public CSVWriter(string dateiname)
            : base(dateiname)
        {
            Init();
            m_fileName = dateiname;
        }

        public CSVWriter(Stream stream)
            : base(stream)
        {
            Init();
        }

        public CSVWriter(string dateiname, Encoding enc)
            : base(dateiname, false, enc)
        {
            Init();
            m_fileName = dateiname;
        }

        public CSVWriter(Stream stream, Encoding enc)
            : base(stream, enc)
        {
            Init();
        }

        public CSVWriter(string dateiname, bool bAppend)
            : base(dateiname, bAppend)
        {
            Init();
        }

        public CSVWriter(string dateiname, bool bAppend, Encoding enc)
            : base(dateiname, bAppend, enc)
        {
            Init();
        }

        private void Init()
        {
            // Comma unless Separator is changed; the cast works because each enum value is its
            // character code.
            m_separator = (char)SeparatorType.Comma;

            m_nfInternNull = new NumberFormatInfo();
            m_nfInternNull.NumberDecimalSeparator = ".";
            m_nfInternNull.NumberGroupSeparator = "";
            m_nfInternNull.NumberDecimalDigits = 1;

            m_bFirstElement = true;
            m_currentRow = 1;
            m_error = "";
            m_sb = new StringBuilder();
        }

        public SeparatorType Separator
        {
            get { return (SeparatorType)m_separator; }
            set { m_separator = (char)value; }
        }

        public string NumberDecimalSeparator
        {
            get { return m_nf.NumberDecimalSeparator; }
            set { m_nf.NumberDecimalSeparator = value; }
        }

        public string NumberGroupSeparator
        {
            get { return m_nf.NumberGroupSeparator; }
            set { m_nf.NumberGroupSeparator = value; }
        }

        public int NumberDecimalDigits
        {
            get { return m_nf.NumberDecimalDigits; }
            set { m_nf.NumberDecimalDigits = value; }
        }

        public bool Bool2Int
        {
            get { return m_bool2int; }
            set { m_bool2int = value; }
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Always quoted, with inner quotes doubled: say "hi" becomes "say ""hi""", and null or
        /// empty text becomes "".
        /// </summary>
        public void WriteString(string wert)
        {
            if (!String.IsNullOrEmpty(wert) && wert.Contains(QUOTESTRING))
            {
                wert = wert.Replace(QUOTESTRING, DOULEQUOTE);
            }

            wert = QUOTESTRING + wert + QUOTESTRING;

            if (m_bFirstElement)
            {
                m_bFirstElement = false;
            }
            else
            {
                m_sb.Append(m_separator);
            }
            m_sb.Append(wert);
        }

        /// <summary>
        /// This hides TextWriter.Write(string) rather than overriding it, so only a call through
        /// this type takes the CSV path.
        /// </summary>
        public void Write(string value)
        {
            this.WriteString(value);
        }

        public void WriteSingle(float wert)
        {
            if (m_bFirstElement)
            {
                m_bFirstElement = false;
            }
            else
            {
                m_sb.Append(m_separator);
            }

            // Zero takes the fixed 0.0 form, as in WriteDouble.
            if (wert != 0.0f)
            {
                m_sb.Append(wert.ToString("G", m_nf));
            }
            else
            {
                m_sb.Append(wert.ToString("N", m_nfInternNull));
            }
        }

        public override void Write(float value)
        {
            this.WriteSingle(value);
        }

        public void WriteDouble(double wert)
        {
            if (m_bFirstElement)
            {
                m_bFirstElement = false;
            }
            else
            {
                m_sb.Append(m_separator);
            }

            // Nonzero values use the general format with the writer's number format, e.g. 2.5 as
            // 2.5 and 1e20 as 1E+20; zero takes the N format so it is written 0.0.
            if (wert != 0.0d)
            {
                m_sb.Append(wert.ToString("G", m_nf));
            }
            else
            {
                m_sb.Append(wert.ToString("N", m_nfInternNull));
            }
        }

        public override void Write(double value)
        {
            this.WriteDouble(value);
        }

        /// <summary>
        /// Signed integers widen to long and unsigned ones to ulong, so each is written by one of
        /// two methods.
        /// </summary>
        public void WriteSByte(sbyte wert)
        {
            this.WriteInt64(wert);
        }

        public void WriteInt16(Int16 wert)
        {
            this.WriteInt64(wert);
        }

        public void WriteInt32(int wert)
        {
            this.WriteInt64(wert);
        }

        public override void Write(int value)
        {
            this.WriteInt32(value);
        }

        public void WriteInt64(Int64 wert)
        {
            if (m_bFirstElement)
            {
                m_bFirstElement = false;
            }
            else
            {
                m_sb.Append(m_separator);
            }

            // Written with the current culture's default format; only WriteUInt64 uses the
            // writer's number format.
            m_sb.Append(wert.ToString());
        }

        public override void Write(long value)
        {
            this.WriteInt64(value);
        }

        public void WriteByte(byte wert)
        {
            this.WriteUInt64(wert);
        }

        public void WriteUInt16(UInt16 wert)
        {
            this.WriteUInt64(wert);
        }

        public void WriteUInt32(UInt32 wert)
        {
            this.WriteUInt64(wert);
        }

        public void WriteUInt64(UInt64 wert)
        {
            if (m_bFirstElement)
            {
                m_bFirstElement = false;
            }
            else
            {
                m_sb.Append(m_separator);
            }

            m_sb.Append(wert.ToString(this.m_nf));
        }

        public void WriteBoolean(bool wert)
        {
            if (m_bFirstElement)
            {
                m_bFirstElement = false;
            }
            else
            {
                m_sb.Append(m_separator);
            }

            // Without Bool2Int, bool.ToString writes True or False.
            if (m_bool2int)
            {
                m_sb.Append(wert ? "1" : "0");
            }
            else
            {
                m_sb.Append(wert.ToString());
            }
        }

        public override void Write(bool wert)
        {
            this.WriteBoolean(wert);
        }

        /// <summary>
        /// A missing value becomes an empty, unquoted field, which differs from an empty string
        /// that WriteString writes as "".
        /// </summary>
        public void Write(DateTime? wert)
        {
            if (!wert.HasValue)
            {
                this.WriteEmpty();
            }
            else
            {
                Write(wert.Value.ToString("dd.MM.yyyy HH:mm:ss"));
            }
        }

        /// <summary>
        /// Written as quoted text in dd.MM.yyyy HH:mm:ss, the form
        /// CSVReaderMitException.ReadDateTime parses.
        /// </summary>
        public void Write(DateTime wert)
        {
            Write(wert.ToString("dd.MM.yyyy HH:mm:ss"));
        }

        /// <summary>
        /// A value known only as object (a database field) goes to the writer of its type; any other type is written as
        /// quoted text, a null (or database null) value as an empty field.
        /// </summary>
        public override void Write(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _: this.WriteEmpty(); break;
                case string s: this.WriteString(s); break;
                case double d: this.WriteDouble(d); break;
                case float f: this.WriteSingle(f); break;
                // Decimal goes through double, so digits beyond double precision are rounded.
                // Types without a case, such as uint or char, reach the default branch and are
                // quoted like text.
                case decimal m: this.WriteDouble((double)m); break;
                case long l: this.WriteInt64(l); break;
                case int i: this.WriteInt32(i); break;
                case short h: this.WriteInt16(h); break;
                case byte y: this.WriteByte(y); break;
                case bool b: this.WriteBoolean(b); break;
                case DateTime t: this.Write(t); break;
                default: this.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture)); break;
            }
        }

        /// <summary>
        /// Adds only the separator, so writing 1, a null int? and 2 gives 1,,2.
        /// </summary>
        private void WriteEmpty()
        {
            if (m_bFirstElement)
            {
                m_bFirstElement = false;
            }
            else
            {
                m_sb.Append(m_separator);
            }
        }

        /// <summary>
        /// Null gives an empty field; otherwise the integer is written as by WriteInt32.
        /// </summary>
        public void Write(int? wert)
        {
            if (wert.HasValue)
            {
                WriteInt32(wert.Value);
            }
            else
            {
                this.WriteEmpty();
            }
        }

        public void Write(double? wert)
        {
            if (wert.HasValue)
            {
                WriteDouble(wert.Value);
            }
            else
            {
                this.WriteEmpty();
            }
        }
    }
}
