/*
 * Strict CSV reader: each Read method takes the next field of the current line through Read. It
 * either returns the converted value or throws EvdaniaIoException carrying a resource message with
 * the field text, the current row and the column. The Null variants return null for an empty or
 * blank field instead. Doubles fall back to German number formatting, and dates must use the
 * dd.MM.yyyy forms that CSVWriter also writes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Permissions;
using System.Text;
using Evdania.IO.Properties;

namespace Evdania.IO
{
    /// <summary>
    /// Unlike CSVReader, these readers throw EvdaniaIoException with row and column on bad input
    /// instead of returning a default value.
    /// </summary>
    public class CSVReaderMitException : BaseCSVReader
    {
        public CSVReaderMitException(string dateiname) : base(dateiname) { }

        public CSVReaderMitException(Stream stream) : base(stream) { }

        public CSVReaderMitException(string dateiname, Encoding enc) : base(dateiname, enc) { }

        public CSVReaderMitException(Stream stream, Encoding enc) : base(stream, enc) { }

        /// <summary>
        /// Quotes at both ends are trimmed, but doubled quotes inside stay doubled.
        /// </summary>
        public string ReadString()
        {
            string wert = Read();

            //Trims
            wert = wert.TrimStart('"');
            wert = wert.TrimEnd('"');

            return wert;
        }

        /// <summary>
        /// A value the reader's number format rejects is tried again with German culture, where '.'
        /// groups digits and ',' is the decimal mark, so 1.234,5 reads as 1234.5. The column
        /// reported on failure is where reading stopped, after the field.
        /// </summary>
        public double ReadDouble()
        {
            double wert;
            string strWert = Read();

            try
            {
                wert = Double.Parse(strWert, nf);
            }
            catch (Exception)
            {
                try
                {
                    wert = Double.Parse(strWert, CultureInfo.CreateSpecificCulture("DE-de"));
                }
                catch (Exception)
                {
                    throw new EvdaniaIoException(String.Format(Resources.KonvertError, strWert), this.currentRow, CurrentColumn);
                }
            }

            return wert;
        }

        /// <summary>
        /// A blank field, such as an empty one between two separators, returns null before any
        /// parsing.
        /// </summary>
        public double? ReadDoubleNull()
        {
            double wert;
            string strWert = Read();

            if (string.IsNullOrEmpty(strWert.Trim()))
            {
                return null;
            }

            try
            {
                wert = Double.Parse(strWert, nf);
            }
            catch (Exception)
            {
                try
                {
                    wert = Double.Parse(strWert, CultureInfo.CreateSpecificCulture("DE-de"));
                }
                catch (Exception)
                {
                    throw new EvdaniaIoException(String.Format(Resources.KonvertError, strWert), this.currentRow, CurrentColumn);
                }
            }

            return wert;
        }

        /// <summary>
        /// Accepts the time with or without seconds. ReadString trims the quotes first, matching
        /// the quoted text CSVWriter writes for a DateTime.
        /// </summary>
        public DateTime ReadDateTime()
        {
            DateTime wert;
            string strWert = ReadString();
            if (!DateTime.TryParseExact(strWert, "dd.MM.yyyy HH:mm:ss", null, DateTimeStyles.AssumeLocal, out wert))
                if (!DateTime.TryParseExact(strWert, "dd.MM.yyyy HH:mm", null, DateTimeStyles.AssumeLocal, out wert))
                    throw new EvdaniaIoException(String.Format(Resources.KonvertErrorDateTime, strWert), this.currentRow, CurrentColumn);
            return wert;
        }

        public DateTime? ReadDateTimeNull()
        {
            DateTime wert;
            string strWert = ReadString();

            if (string.IsNullOrEmpty(strWert.Trim()))
            {
                return null;
            }

            if (!DateTime.TryParseExact(strWert, "dd.MM.yyyy HH:mm:ss", null, DateTimeStyles.AssumeLocal, out wert))
                if (!DateTime.TryParseExact(strWert, "dd.MM.yyyy HH:mm", null, DateTimeStyles.AssumeLocal, out wert))
                    throw new EvdaniaIoException(String.Format(Resources.KonvertErrorDateTime, strWert), this.currentRow, CurrentColumn);
            return wert;
        }

        /// <summary>
        /// The trimmed field is cut to its first 10 characters, so a date followed by a time still
        /// parses as the date alone, at midnight.
        /// </summary>
        public DateTime ReadDate()
        {
            DateTime wert;
            string strWert = ReadString();
            strWert = strWert.Trim();
            if (strWert.Length > 10)
            {
                strWert = strWert.Substring(0, 10);
            }
            if (!DateTime.TryParseExact(strWert, "dd.MM.yyyy", null, DateTimeStyles.AssumeLocal, out wert))
                throw new EvdaniaIoException(String.Format(Resources.KonvertErrorDate, strWert), this.currentRow, CurrentColumn);
            return wert;
        }

        /// <summary>
        /// Parses with the current culture; an empty field or a value outside the long range throws
        /// like any other bad text.
        /// </summary>
        public long ReadLong()
        {
            long wert;
            string strWert = Read();
            if (!Int64.TryParse(strWert, out wert))
                throw new EvdaniaIoException(String.Format(Resources.KonvertError, strWert), this.currentRow, CurrentColumn);
            return wert;
        }

        public int ReadInt()
        {
            int wert;
            string strWert = Read();
            if (!int.TryParse(strWert, out wert))
                throw new EvdaniaIoException(String.Format(Resources.KonvertError, strWert), this.currentRow, CurrentColumn);
            return wert;
        }

        public int? ReadIntNull()
        {
            int wert;
            string strWert = Read();

            if (String.IsNullOrEmpty(strWert.Trim()))
            {
                return null;
            }

            if (!int.TryParse(strWert, out wert))
                throw new EvdaniaIoException(String.Format(Resources.KonvertError, strWert), this.currentRow, CurrentColumn);
            return wert;
        }

        /// <summary>
        /// Accepts "0", "1" or True/False in any case; anything else throws.
        /// </summary>
        public bool ReadBoolean()
        {
            bool wert;
            string strWert = Read();
            if (strWert == "0")
                wert = false;
            else if (strWert == "1")
                wert = true;
            else if (!Boolean.TryParse(strWert, out wert))
                throw new EvdaniaIoException(String.Format(Resources.KonvertError, strWert), this.currentRow, CurrentColumn);
            return wert;
        }
    }
}
