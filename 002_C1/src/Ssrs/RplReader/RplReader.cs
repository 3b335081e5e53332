/*
 * Reads an RPL report stream. Init checks the "RPLIF" prefix, reads the version record and then
 * the report-level properties, and after that ReadPage returns one page per call until the
 * page-end marker. Records parse themselves through ReadRec and call back into this reader for
 * primitive reads, length checks and shared data. Shared element properties and images are cached
 * by absolute stream offset. A lookup that misses the cache seeks to that offset, parses the
 * record there and seeks back. After each page, ReadPage scans the ReportItems collection to flag
 * toggle targets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using C1.Ssrs.RplReader.Recs;

namespace C1.Ssrs.RplReader
{
    public class RplReader : ReaderBase
    {
    #region Declarations
   
        /// <summary>
        /// Expected text of the first string in the stream; any other value makes Init throw.
        /// </summary>
        private const string StreamPrefix = "RPLIF";
        private const byte Page_Begin = 0x13;
        private const byte Page_End = 0x12;
        /// <summary>
        /// Marker bytes that must follow the version record, in this order, before the properties
        /// container is read.
        /// </summary>
        private const byte RplReport = 0x00;
        private const byte RplReportProperties = 0x02;

        /// <summary>
        /// ReadPage accepts only these exact versions. System.Version equality also compares the
        /// build, so a stream reporting 10.3 with build 1 is rejected as unsupported.
        /// </summary>
        private static readonly System.Version RPLVersion10_3 = new System.Version("10.3.0");
        private static readonly System.Version RPLVersion10_6 = new System.Version("10.6.0");
    #region Records Id
        /// <summary>
        /// Both caches are keyed by the absolute stream offset of the shared record.
        /// </summary>
        private Dictionary<long, ImageDataProperties> _sharedImages = new Dictionary<long, ImageDataProperties>();
        private Dictionary<long, ElementProperties> _sharedProperties = new Dictionary<long, ElementProperties>();
        /// <summary>
        /// SharedElement
        /// </summary>
        public Dictionary<long, ElementProperties> SharedProperties
        {
            get { return _sharedProperties; }
        }
        /// <summary>
        /// Images
        /// </summary>
        public Dictionary<long, ImageDataProperties> SharedImages
        {
            get { return _sharedImages; }
        }
    #endregion
    #endregion

        /// <summary>Создать ридер по потоку с указанием лога</summary>
        /// <param name="stream">RPL-поток</param>
        /// <param name="log">Лог ридера</param>
        public RplReader(Stream stream, IReaderLog log)
            : base(stream, log)
        {
        }

        #region Header Info

        // Version of RPL stream (stored in "RPLIF~" section)
        private System.Version _version;
        // Report info (stored in 0x00-0x01 section)
        private string _description;
        private string _location;
        private string _language;
        private DateTime _executionTime;
        private string _author;
        private int _autoRefresh;
        private string _reportName;
        private bool _consumeContainerWhitespace;

        #endregion

        /// <summary>
        /// Start offsets of the pages returned so far, one entry per successful ReadPage.
        /// </summary>
        private List<long> _offsets; // смещения страниц в потоке
        /// <summary>
        /// Set once the page-end marker has been read; after that, ReadPage returns null without
        /// touching the stream.
        /// </summary>
        private bool _eof;

        /// <summary>
        /// Инициализация ридера RPL-потока.
        /// </summary>
        protected override void Init()
        {
            _offsets = new List<long>();

            // Check stream version
            if (ReadString() != RplReader.StreamPrefix)
                throw new RplParsingException(Strings.RplReaderInvalidStreamPrefix, RplReader.StreamPrefix);

            {
                // The version must be read immediately after the prefix, because ReadPage depends
                // on _version to pick the page type.
                Recs.Version version = new Recs.Version();
                version.ReadRec(this);
                _version = version.ToVersion();
            }

            if (ReadByte() != RplReader.RplReport)
                throw new RplParsingException(Strings.RplReaderReportRecNotFound);

            if (ReadByte() != RplReader.RplReportProperties)
                throw new RplParsingException(Strings.RplReaderReportPropertiesRecNotFound);
            {
                ReportProperties properties = new ReportProperties();
                // Reads children until the 0xFF finish code. GetValue then falls back to the
                // ChildTable defaults for missing children, so the string fields can end up null.
                properties.ReadRec(this);
                _description = properties.GetValue<string>((byte)ReportProperties.c_Description);
                _location = properties.GetValue<string>((byte)ReportProperties.c_Location);
                _language = properties.GetValue<string>((byte)ReportProperties.c_Language);
                _executionTime = properties.GetValue<DateTime>((byte)ReportProperties.c_ExecutionTime);
                _author = properties.GetValue<string>((byte)ReportProperties.c_Author);
                _autoRefresh = properties.GetValue<int>((byte)ReportProperties.c_AutoRefresh);
                _reportName = properties.GetValue<string>((byte)ReportProperties.c_ReportName);
                // Any nonzero byte counts as true.
                _consumeContainerWhitespace = properties.GetValue<byte>((byte)ReportProperties.c_ConsumeContainerWhiteSpace) != 0;
            }
        }

        /// <summary>
        /// Lists the expected codes in hex; for example, expected 0x13 and 0x12 give "0x13, 0x12".
        /// At least one expected code is required, because expected[0] is read unconditionally.
        /// </summary>
        internal static RplParsingException CreateUnexpectedRecordException(byte recType, params byte[] expected)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(string.Format("0x{0:X2}",expected[0]));
            for (int i = 1; i < expected.Length; ++i)
            {
                builder.Append(", ");
                builder.Append(string.Format("0x{0:X2}", expected[i]));
            }
            return new RplParsingException(Strings.RplReaderUnexpectedRecord, recType, builder.ToString());
        }

        internal void AddSharedProperties(long offset, ElementProperties elementProps)
        {
            // The first registration for an offset wins; later ones for the same offset are
            // ignored.
            if (_sharedProperties.ContainsKey(offset))
                return;

            _sharedProperties.Add(offset, elementProps);
        }

        internal ElementProperties ReadSharedProperties(long key, ElementProperties elementProps)
        {
            ElementProperties epR;
            if (_sharedProperties.TryGetValue(key, out epR))
                return epR;

            // The position is saved so the caller's sequential read resumes where it was. The
            // finally block restores it even when the shared record fails to parse, in which case
            // nothing is cached.
            long pos = Stream.Position;
            try
            {
                // The instance passed in is the one filled and cached, so it is what every later
                // lookup with this key returns.
                Stream.Position = key;
                elementProps.ReadRec(this);
                _sharedProperties.Add(key, elementProps);

                return elementProps;
            }
            finally
            {
                Stream.Position = pos;
            }
        }

        internal ImageDataProperties ReadSharedImage(long key)
        {
            ImageDataProperties ie;
            if (_sharedImages.TryGetValue(key, out ie))
                return ie;

            // Follows the same seek, read and restore pattern as ReadSharedProperties, with a new
            // ImageDataProperties built from the record at the offset.
            long pos = Stream.Position;
            try
            {
                Stream.Position = key;
                ie = new ImageDataProperties();
                ie.ReadRec(this);
                _sharedImages.Add(key, ie);
                return ie;
            }
            finally
            {
                Stream.Position = pos;
            }
        }

        internal void EnsureAvailable(int size)
        {
            // Compares against the bytes remaining after the current position, which requires a
            // stream that supports Length and Position.
            if (Stream.Length - Stream.Position < size)
                throw new RplParsingException();
        }

        /// <summary>
        /// Hides the base float ReadSingle for callers typed as RplReader and reads an Int64 tick
        /// count. For example, 0 gives DateTime.MinValue, and a count above DateTime.MaxValue.Ticks
        /// makes the DateTime constructor throw.
        /// </summary>
        internal new DateTime ReadSingle()
        {
            long ticks = Reader.ReadInt64();
            if (ticks <= 0L)
                return DateTime.MinValue;
            return new DateTime(ticks);
        }


        private ReportItemCollection _globalItems =new ReportItemCollection();
        public ReportItemCollection ReportItems{get{return _globalItems;}}

        /// <summary>
        /// Чтение страницы отчета из потока
        /// </summary>
        /// <returns>Страница или <c>null</c> если достигнут конец отчета</returns>
        /// <exception cref="InvalidOperationException"/>
        public PageContentBase ReadPage()
        {
            if (_eof)
                return null;

            // Ожидаем начало следующей страницы
            byte pos = ReadByte();
            if (pos == Page_Begin)
            {
                // Offset taken after the begin marker byte has been consumed. It is added to
                // _offsets only once the page has parsed without error.
                var offset = Offset;
                PageContentBase page;
                // The page class depends on the stream version; any other version throws before
                // page data is read.
                if (_version == RPLVersion10_3)
                {
                    page = new PageContent_10_3();
                }
                else if(_version == RPLVersion10_6)
                {
                    page = new PageContent_10_6();
                }
                else
                {
                    throw new RplParsingException(Strings.RplReaderUnsupportedRPLVersion, _version);
                }
                page.ReadRec(this);
                _offsets.Add(offset);

                //После парсинга всей страницы у нас должен пройти рефреш ссылок на TextBox'ы
                //(IsToggle). После этого их можно отдавать кешаваться в рендере.
                foreach (var item in _globalItems)
                {
                    ReportItem toggleItem;
                    // An item whose ToggleItem names another item in the collection marks that
                    // target as a toggle, but only when the target is a RichTextBox. Other targets
                    // and unknown names are ignored, and the whole collection is rescanned after
                    // every page.
                    if (item.Properties != null && !string.IsNullOrEmpty(item.Properties.ToggleItem)
                        && _globalItems.TryGetValue(item.Properties.ToggleItem, out toggleItem))
                    {
                        var textbox = toggleItem as RichTextBox;
                        if (textbox != null)
                            textbox.IsToggle = true;
                    }
                }

                return page;
            }
            else if(pos == Page_End)
            {
                _eof = true;
                return null;
            }
            else
                throw CreateUnexpectedRecordException(pos, Page_Begin, Page_End);
        }
    }
}
