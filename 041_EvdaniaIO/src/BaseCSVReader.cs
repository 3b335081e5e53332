/*
 * Base for the CSV readers: Read takes the next field from the current line, which BaseTextReader
 * holds in a StringReader, and subclasses convert that text. The separator defaults to comma; each
 * enum value is the separator's character code.
 */
using System.IO;
using System.Text;

namespace Evdania.IO
{
    public abstract class BaseCSVReader : BaseTextReader
    {
        public enum SeparatorType
        {
            Comma = ',',
            Semicolon = ';',
            Tab = '\x009',
        }

        protected int separator;

        public BaseCSVReader(string dateiname)
            : base(dateiname)
        {
            Init();
        }

        public BaseCSVReader(Stream stream)
            : base(stream)
        {
            Init();
        }

        public BaseCSVReader(string dateiname, Encoding enc)
            : base(dateiname, enc)
        {
            Init();
        }

        public BaseCSVReader(Stream stream, Encoding enc)
            : base(stream, enc)
        {
            Init();
        }

        protected void Init()
        {
            separator = (int)SeparatorType.Comma;
        }
        public SeparatorType Separator
        {
            get { return (SeparatorType)separator; }
            set { separator = (int)value; }

        }

        /// <summary>
        /// Stops at the separator, a line break or the end of the line. A '"' toggles quoted mode,
        /// in which separators are kept, and the quote characters stay in the result. For the line
        /// "a,b",3 the first call returns "a,b" with its quotes and the second returns 3.
        /// </summary>
        protected string Read()
        {
            int c;
            bool istInsideString = false;
            StringBuilder wert = new StringBuilder(2048);
            while (currentColumn++ <= maxColumn)
            {
                c = reader.Read();
                if (c == '"')
                {
                    istInsideString = !istInsideString;
                }

                if (!istInsideString)
                {
                    if ((c == separator) || (c == -1) || (c == 0x000A))
                    {
                        break;
                    }
                    else if (c == 0x000D)
                    {
                        break;
                    }
                }
                else if (c == -1 || c == 0x000A || c == 0x000D)
                {
                    break;
                }

                wert.Append((char)c);
            }
            return wert.ToString();
        }

    }
}
