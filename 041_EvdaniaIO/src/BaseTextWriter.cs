/*
 * StreamWriter that collects the fields of one row in m_sb: derived writers append fields and
 * clear m_bFirstElement. NextLine writes the row as one line, empties the buffer, resets the
 * column fields and counts the row. Close and Dispose write an unfinished row first, so the last
 * row needs no NextLine call.
 */
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    public abstract class BaseTextWriter : StreamWriter
    {
        protected StringBuilder m_sb;
        protected string m_fileName;
        protected string m_error;

        protected long m_currentColumnFrom;
        protected long m_currentColumnTo;

        protected long m_currentRow;

        protected NumberFormatInfo m_nf;
        protected bool m_bFirstElement;

        public BaseTextWriter(string dateiname)
            : base(dateiname)
        {
            Init();
            m_fileName = dateiname;
        }

        public BaseTextWriter(Stream stream)
            : base(stream)
        {
            Init();
        }

        public BaseTextWriter(string dateiname, Encoding enc)
            : base(dateiname, false, enc)
        {
            Init();
            m_fileName = dateiname;
        }

        public BaseTextWriter(Stream stream, Encoding enc)
            : base(stream, enc)
        {
            Init();
        }

        public BaseTextWriter(string dateiname, bool bAppend, Encoding enc)
            : base(dateiname, bAppend, enc)
        {
            Init();
            m_fileName = dateiname;
        }

        public BaseTextWriter(string dateiname, bool bAppend)
            : base(dateiname, bAppend)
        {
            Init();
            m_fileName = dateiname;
        }

        private void Init()
        {
            m_nf = new NumberFormatInfo();
            m_nf.NumberDecimalSeparator = ".";
            // m_currentRow is the number of the next line to be written, starting at 1.
            m_currentRow = 1;

            m_currentColumnFrom = 0;
            m_currentColumnTo = 0;

            m_sb = new StringBuilder();

            m_error = "";
        }
        public string Error
        {
            get { return m_error; }
        }

        public long CurrentRow
        {
            get { return m_currentRow; }
        }

        public long CurrentColumnFrom
        {
            get { return m_currentColumnFrom; }
        }
        public long CurrentColumnTo
        {
            get { return m_currentColumnTo; }
        }

        /// <summary>
        /// NextLine empties m_sb, so the Dispose(true) that base Close runs finds nothing left and
        /// the row is written only once.
        /// </summary>
        public override void Close()
        {
            if (m_sb.Length > 0)
            {
                this.NextLine(); // ggbs noch neue Zeile anstossen
            }
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // An unfinished row is also flushed when the writer is disposed without Close.
            if (disposing && m_sb.Length > 0)
            {
                this.NextLine();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A call with nothing buffered still writes an empty line and counts a row.
        /// </summary>
        public void NextLine()
        {
            WriteLine(m_sb.ToString());
            m_sb = new StringBuilder();

            m_currentColumnFrom = 0;
            m_currentColumnTo = 0;
            m_bFirstElement = true;
        }

        /// <summary>
        /// This hides TextWriter.WriteLine(string) rather than overriding it, so only calls made
        /// through this type or its subclasses raise the row count.
        /// </summary>
        public void WriteLine(string value)
        {
            base.WriteLine(value);
            m_currentRow++;
        }
    }
}
