/*
 * StreamReader that keeps one line at a time: NextLine loads the next line into line and wraps it
 * in the StringReader reader. Derived readers consume that reader field by field and share the
 * row, column and eof fields. Construction already loads the first line, so the first field can be
 * read without calling NextLine. Numbers are parsed with '.' as decimal separator and no group
 * separator.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Evdania.IO.Properties;

namespace Evdania.IO
{
    public abstract class BaseTextReader : StreamReader
    {
        protected StringReader reader;
        protected string line;

        protected string fileName;
        protected string error;

        protected long currentColumnFrom;
        protected long currentColumnTo;
        protected long currentColumn;

        protected long currentRow;
        /// <summary>
        /// Stays -1 until MaxRow counts the file, so TotalRows returns -1 before that.
        /// </summary>
        protected long maxRow = -1;
        protected long maxColumn;

        protected NumberFormatInfo nf;
        protected bool eof;

        public long TotalRows
        {
            get { return maxRow; }
        }

        [Obsolete("CurrentRow benutzen.")]
        public long CurrRowNumber
        {
            get { return currentRow; }
        }

        public long CurrentColumn
        {
            get { return currentColumn; }
        }

        public BaseTextReader(string dateiname)
            : base(dateiname)
        {
            Init();
            fileName = dateiname;
        }

        public BaseTextReader(Stream stream)
            : base(stream)
        {
            Init();
        }

        public BaseTextReader(string dateiname, Encoding enc)
            : base(dateiname, enc)
        {
            Init();
            fileName = dateiname;
        }

        public BaseTextReader(Stream stream, Encoding enc)
            : base(stream, enc)
        {
            Init();
        }

        private void Init()
        {
            nf = new NumberFormatInfo();
            nf.NumberGroupSeparator = "";
            nf.NumberDecimalSeparator = ".";
            nf.NumberDecimalDigits = 3;

            currentColumn = 0;
            currentRow = 0;

            NextLine();
        }

        public NumberFormatInfo Numberformat
        {
            get { return nf; }
            set { nf = value; }
        }

        /// <summary>
        /// Opens the file a second time so counting lines does not move the current reading
        /// position; it needs fileName, which only the constructors taking a file name set.
        /// </summary>
        protected void GetMaxLine()
        {
            StreamReader streamReader = new StreamReader(fileName);

            maxRow = 0;
            while (streamReader.ReadLine() != null)
            {
                maxRow++;
            }
            streamReader.Close();
        }
        public string Error
        {
            get { return error; }
        }

        public bool EOF
        {
            get { return eof; }
        }

        public long CurrentRow
        {
            get { return currentRow; }
        }

        public long CurrentColumnFrom
        {
            get { return currentColumnFrom; }
        }
        public long CurrentColumnTo
        {
            get { return currentColumnTo; }
        }

        public long MaxRow
        {
            get
            {
                if (maxRow < 0)
                {
                    GetMaxLine();
                }

                return maxRow;
            }
        }
        /// <summary>
        /// The base stream must be seekable. DiscardBufferedData drops characters already buffered
        /// from the old position, and NextLine then reloads the first line as row 1.
        /// </summary>
        public void Reset()
        {
            BaseStream.Seek(0, SeekOrigin.Begin);

            this.currentColumn = 0;
            this.currentRow = 0;

            this.DiscardBufferedData();
            this.NextLine();
        }

        /// <summary>
        /// base.ReadLine is called explicitly because this class overrides ReadLine to call
        /// NextLine. currentRow counts lines read, so the first line is row 1. At the end, line
        /// becomes null and eof is set, while reader keeps the last line's StringReader.
        /// </summary>
        public bool NextLine()
        {
            line = base.ReadLine();
            if (line != null)
            {
                this.maxColumn = line.Length;
                currentColumnFrom = 0;
                currentColumnTo = 0;
                currentColumn = 0;
                this.currentRow++;
                this.maxColumn = line.Length;
                reader = new StringReader(line);
                this.eof = false;
            }
            else
            {
                this.eof = true;
            }
            return !eof;
        }

        /// <summary>
        /// Stops early at the end of the input and returns false once eof has been reached, even if
        /// that happened on the last requested step.
        /// </summary>
        public bool MoveLines(long count)
        {
            for (long i = 0; i < count; i++)
            {
                if (!NextLine())
                {
                    break;
                }
            }
            return !eof;
        }

        public void ClearError()
        {
            error = "";
        }

        /// <summary>
        /// This restarts parsing of the current line without advancing currentRow. currentColumn is
        /// reset too, so later CSV reads start again at the first field.
        /// </summary>
        public void ReReadLine()
        {
            if (!eof)
            {
                this.maxColumn = line.Length;
                currentColumnFrom = 0;
                currentColumnTo = 0;
                currentColumn = 0;
                reader = new StringReader(line);
            }
        }

        /// <summary>
        /// Advances first, so it returns the next line rather than the one being parsed, and null
        /// at the end.
        /// </summary>
        public override string ReadLine()
        {
            NextLine();
            return line;
        }

        public string CurrentLine
        {
            get { return line; }
        }
    }
}
