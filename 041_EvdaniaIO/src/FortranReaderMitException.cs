using System;
using System.IO;
using System.Text;
using Evdania.IO.Properties;

namespace Evdania.IO
{
    /// <summary>
    /// Reads fixed-column (Fortran format) files field by field from the left of the current line:
    /// A(n) text, I(n) integer, F(n, d) number with d implied decimals, X(n) skips. Unlike the
    /// base reader, a value that cannot be converted throws EvdaniaIoException with row and column.
    /// </summary>
    public class FortranReaderMitException : BaseFortranReader
    {
        public FortranReaderMitException(string dateiname) : base(dateiname) { throwException = true; }

        public FortranReaderMitException(Stream stream) : base(stream) { throwException = true; }

        public FortranReaderMitException(string dateiname, Encoding enc) : base(dateiname, enc) { throwException = true; }

        public FortranReaderMitException(Stream stream, Encoding enc) : base(stream, enc) { throwException = true; }

        public string A(int count)
        {
            string wert;
            Read(out wert, count);
            return wert;
        }

        public string X(int count)
        {
            string wert;
            Read(out wert, count);
            return wert;
        }

        public int I(int count)
        {
            int wert;
            try
            {
                ReadI(out wert, count);
            }
            catch (Exception)
            {
                throw new EvdaniaIoException(String.Format(Resources.KonvertError, Feld()), currentRow, currentColumnFrom);
            }
            return wert;
        }

        public double F(int count, int nenner)
        {
            double wert;
            ClearError();
            FloatValue(out wert, count, nenner);
            if (!String.IsNullOrEmpty(error))
            {
                throw new EvdaniaIoException(String.Format(Resources.KonvertError, Feld()), currentRow, currentColumnFrom);
            }
            return wert;
        }

        /// <summary>
        /// The text of the field just read.
        /// </summary>
        private string Feld()
        {
            if (line == null || currentColumnFrom < 1 || currentColumnFrom > line.Length)
            {
                return String.Empty;
            }
            return line.Substring((int)currentColumnFrom - 1, (int)(currentColumnTo - currentColumnFrom + 1));
        }
    }
}
