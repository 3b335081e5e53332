/*
 * Reads fixed-width fields from the current line in the style of Fortran formatted records: each
 * call takes the next count characters, advances CurrentColumnFrom and CurrentColumnTo, and
 * converts the text. A conversion failure leaves 0 as the value and a zero return, with the
 * message in error; ReadI instead rethrows when throwException is set.
 */
using System;
using System.IO;
using System.Text;
using Evdania.IO.Properties;

namespace Evdania.IO
{
    public abstract class BaseFortranReader : BaseTextReader
    {
        protected bool throwException;

        public BaseFortranReader(string dateiname) : base(dateiname) { }

        public BaseFortranReader(System.IO.Stream stream) : base(stream) { }

        public BaseFortranReader(string dateiname, Encoding enc) : base(dateiname, enc) { }

        public BaseFortranReader(System.IO.Stream stream, Encoding enc) : base(stream, enc) { }

        /// <summary>
        /// Returns how many characters were actually taken, which is fewer than count near the line
        /// end. Columns are 1-based and clipped to the line length: on a 10-character line, three
        /// reads of 4 give 1 to 4, 5 to 8 and 9 to 10.
        /// </summary>
        protected int Read(out string wert, int count)
        {
            if (!eof)
            {
                char[] buffer = new char[count];

                int read = reader.Read(buffer, 0, count);
                wert = new string(buffer, 0, read);
                currentColumnFrom = currentColumnTo + 1;

                // Bei Fortran Files kann eine Zeile nicht durchgelesen werden. Es wird nur der linke
                // Teil verwendet (spaltenweise einlesen)
                currentColumnTo += count;
                if (currentColumnTo > maxColumn)
                {
                    currentColumnTo = maxColumn;
                }
                if (currentColumnFrom > maxColumn)
                {
                    currentColumnFrom = maxColumn;
                }
                return read;

            }
            else
            {
                wert = "";
                return 0;
            }
        }

        protected int FloatValue(out double wert, int count, int nenner)
        {
            string wertS;
            int numCharRead = Read(out wertS, count);

            try
            {
                // A blank field, or one past the line end, reads as 0.0 and reports at least 1
                // character, so a return of 0 marks only a parse failure.
                if (wertS.Trim().Length == 0)
                {
                    wert = 0.0;
                    if (numCharRead == 0)
                    {
                        numCharRead = 1;
                    }
                }
                else if (wertS.IndexOf('.') != -1)
                {
                    wert = Double.Parse(wertS, nf);
                }
                else
                {
                    // Without a '.', the last nenner digits are the fraction: "  12345" with
                    // nenner 2 becomes "00123.45", i.e. 123.45, and " -1234" is cut to start at
                    // the minus sign, giving -12.34. A nenner larger than the field length makes
                    // Insert throw and lands in the catch.
                    wertS = wertS.Insert(wertS.Length - nenner, ".");
                    if (wertS.IndexOf('-') > 0)
                    {
                        wertS = wertS.Substring(wertS.IndexOf('-'));
                    }
                    wertS = wertS.Replace(' ', '0');
                    wert = Double.Parse(wertS, nf);
                }
            }
            catch (Exception e)
            {
                this.error = e.Message;
                wert = 0.0;
                numCharRead = 0;
            }

            return numCharRead;
        }

        protected int ReadI<T>(out T wert, int count)
        {
            string wertS;
            int numCharRead = Read(out wertS, count);

            // Trailing blanks count as zeros: "12  " with count 4 becomes "1200", and a blank
            // field becomes "0000", parsed as 0.
            wertS = wertS.TrimEnd();
            wertS = wertS.PadRight(count, '0');

            try
            {
                if (wertS.Trim().Length == 0)
                {
                    wert = (T)Convert.ChangeType(0, typeof(T));
                    if (numCharRead == 0)
                    {
                        numCharRead = 1;
                    }
                }
                else
                {
                    wert = (T)Convert.ChangeType(wertS, typeof(T)); ;
                }
            }
            catch (Exception e)
            {
                if (this.throwException)
                {
                    throw e;
                }
                else
                {
                    this.error = e.Message;
                    wert = (T)Convert.ChangeType(0, typeof(T));
                    numCharRead = 0;
                }
            }

            return numCharRead;
        }
    }
}
