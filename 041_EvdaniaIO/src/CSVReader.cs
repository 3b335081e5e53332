/*
 * Lenient CSV reader: each Read method takes the next field of the current line through Read and
 * converts it. A field that fails to convert gives 0 or false and leaves the exception message in
 * Error instead of throwing, so a caller checks Error and resets it with ClearError.
 * Floating-point values use the reader's number format and integers the current culture; the next
 * row needs NextLine.
 */
using System;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    public class CSVReader : BaseCSVReader
    {
        private const char QUOTE = '"';
        private const string QUOTESTRING = "\"";
        private const string DOULEQUOTE = "\"\"";

        public CSVReader(string dateiname) : base(dateiname) { }

        public CSVReader(Stream stream) : base(stream) { }

        public CSVReader(string dateiname, Encoding enc) : base(dateiname, enc) { }

        public CSVReader(Stream stream, Encoding enc) : base(stream, enc) { }

        /// <summary>
        /// Leading and trailing quotes are trimmed, and doubled quotes are unescaped only when the
        /// field was quoted at both ends: "a ""b"" c" becomes a "b" c, while an unquoted field
        /// keeps any "" as it is.
        /// </summary>
        public string ReadString()
        {
            string wert = Read();
            // A field that is a single '"' also counts as quoted, since its first and last
            // characters are the same one.
            bool hasQuote = wert.Length > 0 && wert[0] == QUOTE && wert[wert.Length-1] == QUOTE;

            //Trims
            wert = wert.TrimStart(QUOTE);
            wert = wert.TrimEnd(QUOTE);

            if (hasQuote)
            {
                wert = wert.Replace(DOULEQUOTE, QUOTESTRING);
            }

            return wert;
        }

        /// <summary>
        /// An empty field makes Parse throw, so it returns 0 with Error set; the same holds for
        /// ReadDouble.
        /// </summary>
        public float ReadSingle()
        {
            float wert = 0;
            try
            {
                wert = Single.Parse(Read(), nf);
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0.0f;
            }
            return wert;
        }

        public double ReadDouble()
        {
            double wert = 0;
            try
            {
                wert = Double.Parse(Read(), nf);
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0.0;
            }
            return wert;
        }

        /// <summary>
        /// The integer readers parse with the current culture and no number format. A value out of
        /// range, such as 300 for ReadByte, throws an overflow error that ends as 0 with Error set.
        /// </summary>
        public sbyte ReadSByte()
        {
            sbyte wert = 0;
            try
            {
                wert = SByte.Parse(Read());
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0;
            }
            return wert;
        }

        public byte ReadByte()
        {
            byte wert = 0;
            try
            {
                wert = Byte.Parse(Read());
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0;
            }
            return wert;
        }

        public UInt16 ReadUInt16()
        {
            UInt16 wert = 0;
            try
            {
                wert = UInt16.Parse(Read());
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0;
            }
            return wert;
        }

        public UInt32 ReadUInt32()
        {
            UInt32 wert = 0;
            try
            {
                wert = UInt32.Parse(Read());
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0;
            }
            return wert;
        }

        public UInt64 ReadUInt64()
        {
            UInt64 wert = 0;
            try
            {
                wert = UInt64.Parse(Read());
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0;
            }
            return wert;
        }

        public Int16 ReadInt16()
        {
            Int16 wert = 0;
            try
            {
                wert = Int16.Parse(Read());
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0;
            }
            return wert;
        }

        public int ReadInt32()
        {
            int wert = 0;
            try
            {
                wert = int.Parse(Read());
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0;
            }
            return wert;
        }

        public Int64 ReadInt64()
        {
            Int64 wert = 0;
            try
            {
                wert = Int64.Parse(Read());
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0;
            }
            return wert;
        }

        /// <summary>
        /// "0" and "1" are checked first; anything else goes to Boolean.Parse, which takes True or
        /// False in any case, and an unparsable value returns false with Error set.
        /// </summary>
        public bool ReadBoolean()
        {
            bool wert = false;
            string strWert = Read();
            if (strWert == "0")
            {
                wert = false;
            }
            else if (strWert == "1")
            {
                wert = true;
            }
            else
            {
                // Versuch es, als Bool zu lesen
                try
                {
                    wert = Boolean.Parse(strWert);
                }
                catch (Exception e)
                {
                    this.error = e.Message;
                    wert = false;
                }
            }

            return wert;
        }

    }
}
