using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// XML writer of the ISYBAU result exports (hydraulic results and assessment): each value is
    /// written as an element of its own, numbers with a point and the given number of decimals,
    /// dates as yyyy-MM-dd, a missing value as an empty element. A number field has at most stellen digits, nachkomma of them after the
    /// point; with begrenzen a value beyond that (or beyond the limit given) is written as the limit.
    /// </summary>
    public class Isy06XmlWriter : XmlTextWriter
    {
        public Isy06XmlWriter(string dateiname, Encoding encoding)
            : base(dateiname, encoding)
        {
        }

        public void WriteValueWithTag(string tag, string wert)
        {
            WriteElementString(tag, wert ?? string.Empty);
        }

        /// <summary>Text field of at most stellen characters (the master data export, 054).</summary>
        public void WriteValueWithTag(string tag, string wert, int stellen)
        {
            wert = wert ?? string.Empty;
            WriteElementString(tag, wert.Length > stellen ? wert.Substring(0, stellen) : wert);
        }

        /// <summary>Yes/no field as XML boolean (the master data export, 054).</summary>
        public void WriteValueWithTag(string tag, bool wert)
        {
            WriteElementString(tag, XmlConvert.ToString(wert));
        }

        public void WriteValueWithTag(string tag, int wert)
        {
            WriteElementString(tag, wert.ToString(CultureInfo.InvariantCulture));
        }

        public void WriteValueWithTag(string tag, int? wert, int stellen)
        {
            WriteElementString(tag, wert.HasValue ? wert.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);
        }

        public void WriteValueWithTag(string tag, DateTime wert)
        {
            WriteElementString(tag, wert.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        public void WriteValueWithTag(string tag, double? wert)
        {
            WriteElementString(tag, wert.HasValue ? wert.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);
        }

        public void WriteValueWithTag(string tag, double? wert, int stellen, int nachkomma, bool begrenzen = true)
        {
            double grenze = Math.Pow(10, stellen - nachkomma) - Math.Pow(10, -nachkomma);
            WriteValueWithTag(tag, wert, stellen, nachkomma, grenze, begrenzen);
        }

        public void WriteValueWithTag(string tag, double? wert, int stellen, int nachkomma, double grenzwert, bool begrenzen)
        {
            if (!wert.HasValue)
            {
                WriteElementString(tag, string.Empty);
                return;
            }
            double w = Math.Round(wert.Value, nachkomma, MidpointRounding.AwayFromZero);
            if (begrenzen)
            {
                w = Math.Max(-grenzwert, Math.Min(grenzwert, w));
            }
            WriteElementString(tag, w.ToString("F" + nachkomma, CultureInfo.InvariantCulture));
        }
    }
}
