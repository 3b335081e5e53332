/*
 * Holds the caption, checksum, direction and size settings of a barcode, plus eight option objects
 * for specific barcode types, and reports changes to an outer owner. The constructor creates every
 * child option object and calls SetNotify(this) on it. A child can then report through
 * INotify.ChangeValue here, which forwards through raisePropertyChanged to whatever is stored in
 * _owner. Serialization runs through a static props table that pairs each property name with a
 * writer lambda and a reader lambda. Child objects are wrapped in private serializer adapters,
 * each with its own table. ShouldSerialize, Reset and AssignFrom walk the same fields and
 * children, so a new field belongs in all of them.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Barcode;
using C1.Document.Serialization;
using C1.PropertyGridItems;
using GrapeCity.Documents.Text;

namespace C1.Document
{
    /// <summary>
    /// Defines options affecting barcode.
    /// </summary>
    public class BarcodeOptions : ICloneable, GrapeCity.Documents.Barcode.INotify, IC1Serializable
    {
        private const double _DefaultCodabarWideBarWidthFactor = 15d;
        /// <summary>
        /// The enum defaults below match the field initializers and the values Reset restores. The
        /// props table passes them to WriteEnum as the default for TextAlign, BarCodeDirection and
        /// CaptionPosition.
        /// </summary>
        private const TextAlignment _DefaultTextAlign = TextAlignment.Center;
        private const BarCodeDirection _DefaultBarCodeDirection = BarCodeDirection.LeftToRight;
        private const BarCodeCaptionPosition _DefaultCaptionPosition = BarCodeCaptionPosition.BelowBarCode;
        private const bool _DefaultCheckSumEnabled = true;
        private const bool _DefaultCaptionGrouping = true;
        /// <summary>
        /// One table instance is shared by every BarcodeOptions. GetPropsTable returns it unless a
        /// derived class overrides that method.
        /// </summary>
        private static readonly IC1PropsTable _Table = new BarcodeOptionsPropsTable();

        /// <summary>
        /// Simple settings start at the same values Reset restores and ShouldSerialize treats as
        /// default. _supplementNumber starts empty, which ShouldSerializeSupplementNumber reads as
        /// unset.
        /// </summary>
        private bool _checkSumEnabled = true;
        private bool _captionGrouping = true;
        private string _supplementNumber = string.Empty;
        private TextAlignment _textAlign = TextAlignment.Center;
        private BarCodeDirection _barCodeDirection = BarCodeDirection.LeftToRight;
        private BarCodeCaptionPosition _captionPosition = BarCodeCaptionPosition.BelowBarCode;
        /// <summary>
        /// Child option objects. The constructor creates each one, and the property setters reject
        /// null, so the members below dereference these fields without null checks.
        /// </summary>
        private BarcodeSizeOptions _sizeOptions;
        private QRCodeOptions _qrCode;
        private Code49Options _code49;
        private PDF417Options _pdf417;
        private MicroPDF417Options _microPDF417;
        private GS1CompositeOptions _gs1Composite;
        private RssExpandedStackedOptions _rssExpandedStacked;
        private DataMatrixOptions _dataMatrix;
        /// <summary>
        /// Receiver of change reports, assigned through Notify. While it is null,
        /// raisePropertyChanged does nothing.
        /// </summary>
        private INotify _owner;
        /// <summary>
        /// True only for the two vertical directions, BottomToTop and TopToBottom; LeftToRight and
        /// every other value give false.
        /// </summary>
        internal bool IsVertical => (BarCodeDirection is BarCodeDirection.BottomToTop or BarCodeDirection.TopToBottom);

        /// <summary>
        /// Virtual, so a derived class can supply a table with more properties. Both Serialize and
        /// Deserialize go through this one call, so writing and reading always use the same table.
        /// </summary>
        internal virtual IC1PropsTable GetPropsTable()
        {
            return _Table;
        }
        void IC1Serializable.Serialize(C1WriterBase w)
        {
            // The table iterates its registered writers against this instance; nothing is written
            // here directly.
            GetPropsTable().Serialize(w, this);
        }
        void IC1Serializable.Deserialize(C1ReaderBase r)
        {
            // Each registered reader assigns through a public setter, so values read into an
            // object that has an owner raise change reports.
            GetPropsTable().Deserialize(r, this);
        }
        void IC1Serializable.ReadProp(C1ReaderBase r) { }

        /// <summary>
        /// Maps each serialized property name to a writer lambda (w, o) and a reader lambda (r, o)
        /// that act on a BarcodeOptions.
        /// </summary>
        internal class BarcodeOptionsPropsTable : C1PropsTable<BarcodeOptions>
        {
            /// <summary>
            /// The keys come from nameof, so renaming one of these properties also renames its
            /// serialized key and breaks reading data written under the old name.
            /// </summary>
            private const string strCheckSumEnabled = nameof(CheckSumEnabled);
            private const string strCaptionGrouping = nameof(CaptionGrouping);
            private const string strTextAlign = nameof(TextAlign);
            private const string strSupplementNumber = nameof(SupplementNumber);
            private const string strBarCodeDirection = nameof(BarCodeDirection);
            private const string strCaptionPosition = nameof(CaptionPosition);
            private const string strSizeOptions = nameof(SizeOptions);
            private const string str49Options = nameof(Code49);
            private const string strPDF417Options = nameof(PDF417);
            private const string strQRCodeOptions = nameof(QRCode);
            private const string strRssExpandedStackedOptions = nameof(RssExpandedStacked);
            private const string strDataMatrixOptions = nameof(DataMatrix);
            private const string strMicroPDF417Options = nameof(MicroPDF417);
            private const string strGS1CompositeOptions = nameof(GS1Composite);


            /// <summary>
            /// Construct Table
            /// </summary>
            public BarcodeOptionsPropsTable()
            {
                // The third argument to WriteBool and WriteEnum is the default handed to the
                // writer, and it matches the field initializer. Readers assign through the public
                // setters, so a value read that differs from the current one raises a change
                // report.
                this.RegisterProp(strCheckSumEnabled,    (w, o) => { w.WriteBool(strCheckSumEnabled, o.CheckSumEnabled, true); }, (r, o) => { o.CheckSumEnabled = r.ReadBool(); });
                this.RegisterProp(strCaptionGrouping,    (w, o) => { w.WriteBool(strCaptionGrouping, o.CaptionGrouping, true); }, (r, o) => { o.CaptionGrouping = r.ReadBool(); });
                this.RegisterProp(strTextAlign,          (w, o) => { w.WriteEnum(strTextAlign, o.TextAlign, _DefaultTextAlign); }, (r, o) => { o.TextAlign = r.ReadEnum<TextAlignment>(); });
                this.RegisterProp(strSupplementNumber,   (w, o) =>
                {

                    // Written only when non-empty, mirroring ShouldSerializeSupplementNumber, so
                    // an empty or null supplement leaves no entry.
                    w.WriteIfNotNullOrEmpty(strSupplementNumber, o.SupplementNumber);
                }, (r, o) => { o.SupplementNumber = r.ReadString(); });
                this.RegisterProp(strBarCodeDirection,   (w, o) => { w.WriteEnum(strBarCodeDirection, o.BarCodeDirection, _DefaultBarCodeDirection); }, (r, o) => { o.BarCodeDirection = r.ReadEnum<BarCodeDirection>(); });
                this.RegisterProp(strCaptionPosition,    (w, o) => { w.WriteEnum(strCaptionPosition, o.CaptionPosition, _DefaultCaptionPosition); }, (r, o) => { o.CaptionPosition = r.ReadEnum<BarCodeCaptionPosition>(); });
                // Each child object is written only when its own ShouldSerialize reports a
                // non-default state. On reading, the adapter wraps the existing child instance
                // rather than a new one, so values go into that child and its notify link to this
                // object stays in place.
                this.RegisterProp(strSizeOptions,        (w, o) => { if (o.SizeOptions.ShouldSerialize()) { w.WriteObject(strSizeOptions, new SizeOptionsSerializer(o.SizeOptions)); } }, (r, o) => { r.ReadObject(new SizeOptionsSerializer(o.SizeOptions)); });
                this.RegisterProp(str49Options,          (w, o) => { if (o.Code49.ShouldSerialize()) { w.WriteObject(str49Options, new Code49Serializer(o.Code49)); } }, (r, o) => { r.ReadObject(new Code49Serializer(o.Code49)); });
                this.RegisterProp(strPDF417Options,      (w, o) => { if (o.PDF417.ShouldSerialize()) { w.WriteObject(strPDF417Options, new Pdf417Serializer(o.PDF417)); } }, (r, o) => { r.ReadObject(new Pdf417Serializer(o.PDF417)); });
                this.RegisterProp(strQRCodeOptions,      (w, o) => { if (o.QRCode.ShouldSerialize()) { w.WriteObject(strQRCodeOptions, new QrCodeSerializer(o.QRCode)); } }, (r, o) => { r.ReadObject(new QrCodeSerializer(o.QRCode)); });
                this.RegisterProp(strRssExpandedStackedOptions, (w, o) => { if (o.RssExpandedStacked.ShouldSerialize()) { w.WriteObject(strRssExpandedStackedOptions, new RssExpandedStackedSerializer(o.RssExpandedStacked)); } }, (r, o) => { r.ReadObject(new RssExpandedStackedSerializer(o.RssExpandedStacked)); });
                this.RegisterProp(strDataMatrixOptions,  (w, o) => { if (o.DataMatrix.ShouldSerialize()) { w.WriteObject(strDataMatrixOptions, new DataMatrixSerializer(o.DataMatrix)); } }, (r, o) => { r.ReadObject(new DataMatrixSerializer(o.DataMatrix)); });
                this.RegisterProp(strMicroPDF417Options, (w, o) => { if (o.MicroPDF417.ShouldSerialize()) { w.WriteObject(strMicroPDF417Options, new MicroPdf417Serializer(o.MicroPDF417)); } }, (r, o) => { r.ReadObject(new MicroPdf417Serializer(o.MicroPDF417)); });
                this.RegisterProp(strGS1CompositeOptions, (w, o) => { if (o.GS1Composite.ShouldSerialize()) { w.WriteObject(strGS1CompositeOptions, new Gs1CompositeSerializer(o.GS1Composite)); } }, (r, o) => { r.ReadObject(new Gs1CompositeSerializer(o.GS1Composite)); });
            }
        }

        /// <summary>
        /// Adapter base for the child serializers. It keeps the child as the library base type
        /// BarCodeOptionsBase and dispatches Serialize and Deserialize to the table chosen by
        /// GetPropsTable.
        /// </summary>
        private class SerializableOptionsBase : IC1Serializable
        {
            /// <summary>
            /// Registers nothing itself. Each subclass overrides GetPropsTable with a table that
            /// lists its child's properties.
            /// </summary>
            private static readonly TypedPropsTable<SerializableOptionsBase> _Table = new TypedPropsTable<SerializableOptionsBase>();
            /// <summary>
            /// Set by the constructor that takes a child. It stays null when the parameterless
            /// constructor is used.
            /// </summary>
            public BarCodeOptionsBase Options;
            public SerializableOptionsBase(BarCodeOptionsBase barOptions)
            {
                Options = barOptions;
            }
            /// <summary>
            /// Leaves Options null. The typed getters in the subclasses then create a default child
            /// on first access.
            /// </summary>
            public SerializableOptionsBase()
            { }
            /// <summary>
            /// Overridden by every subclass here. The base table is empty, so this base alone would
            /// write and read nothing.
            /// </summary>
            internal virtual IC1PropsTable GetPropsTable() => _Table;
            void IC1Serializable.Serialize(C1WriterBase w)
            {
                GetPropsTable().Serialize(w, this);
            }
            void IC1Serializable.Deserialize(C1ReaderBase r)
            {
                GetPropsTable().Deserialize(r, this);
            }
            void IC1Serializable.ReadProp(C1ReaderBase r) { }

            internal class TypedPropsTable<T> : C1PropsTable<T> where T : SerializableOptionsBase
            {
                public TypedPropsTable()
                {
                }
            }
        }
        private class SizeOptionsSerializer : SerializableOptionsBase
        {

            /// <summary>
            /// Cache for the typed view of Options, filled on the first access to SizeOptions2.
            /// </summary>
            private BarcodeSizeOptions _barcodeSizeOptions;
            public SizeOptionsSerializer(BarcodeSizeOptions obj) : base(obj) { }
            public SizeOptionsSerializer() { }
            internal override IC1PropsTable GetPropsTable() => _sizeOptionstable;
            /// <summary>
            /// Casts Options to BarcodeSizeOptions once and caches the result. If Options is null,
            /// as after the parameterless constructor, a fresh default BarcodeSizeOptions is
            /// created and cached, so later reads and writes in the table go to that same object.
            /// </summary>
            public BarcodeSizeOptions SizeOptions2
            {
                get
                {
                    if (this._barcodeSizeOptions != null)
                        return this._barcodeSizeOptions;
                    // With the constructor that takes a child, this cast yields the very child
                    // held by BarcodeOptions, so readers below change it in place.
                    _barcodeSizeOptions = (BarcodeSizeOptions)this.Options;
                    if (_barcodeSizeOptions == null)
                        _barcodeSizeOptions = new BarcodeSizeOptions();
                    return _barcodeSizeOptions;
                }
            }
            /// <summary>
            /// Static, so one table serves every SizeOptionsSerializer, and it is built once when
            /// the class is first used.
            /// </summary>
            private static readonly SizeOptionsPropsTable _sizeOptionstable = new SizeOptionsPropsTable();
            private class SizeOptionsPropsTable : C1PropsTable<SizeOptionsSerializer>
            {
                /// <summary>
                /// These keys are literal strings rather than nameof, so renaming a
                /// BarcodeSizeOptions property does not change its stored name.
                /// </summary>
                private const string strModuleSize = "ModuleSize";
                private const string strNarrowWideRatio = "NarrowWideRatio";
                private const string strSizeMode = "SizeMode";
                private const string strBarHeight = "BarHeight";
                private const string strSupplementSpacing = "SupplementSpacing";

                public SizeOptionsPropsTable()
                {


                    // Defaults handed to the writers are ModuleSize 0, NarrowWideRatio 2, SizeMode
                    // Normal, BarHeight 720 and SupplementSpacing 150. Readers assign straight to
                    // the wrapped child's properties.
                    this.RegisterProp(strModuleSize, (w, o) => { w.WriteDouble(strModuleSize, o.SizeOptions2.ModuleSize, 0); }, (r, o) => { o.SizeOptions2.ModuleSize = r.ReadDouble(); });
                    this.RegisterProp(strNarrowWideRatio, (w, o) => { w.WriteDouble(strNarrowWideRatio, o.SizeOptions2.NarrowWideRatio, 2); }, (r, o) => { o.SizeOptions2.NarrowWideRatio = r.ReadDouble(); });
                    this.RegisterProp(strSizeMode, (w, o) => { w.WriteEnum<BarcodeSizeMode>(strSizeMode, o.SizeOptions2.SizeMode, BarcodeSizeMode.Normal); }, (r, o) => { o.SizeOptions2.SizeMode = r.ReadEnum<BarcodeSizeMode>(); });
                    this.RegisterProp(strBarHeight, (w, o) => { w.WriteDouble(strBarHeight, o.SizeOptions2.BarHeight, 720); }, (r, o) => { o.SizeOptions2.BarHeight = r.ReadDouble(); });
                    this.RegisterProp(strSupplementSpacing, (w, o) => { w.WriteDouble(strSupplementSpacing, o.SizeOptions2.SupplementSpacing, 150); }, (r, o) => { o.SizeOptions2.SupplementSpacing = r.ReadDouble(); });
                }
            }
        }

        private class Code49Serializer : SerializableOptionsBase
        {
            private Code49Options _options;

            public Code49Serializer(Code49Options o) : base(o)
            {

            }
            public Code49Serializer() { }
            /// <summary>
            /// Same lazy cast-and-cache pattern as SizeOptions2. It yields the child passed to the
            /// constructor, or a new default Code49Options when Options is null.
            /// </summary>
            public Code49Options Code492
            {
                get
                {
                    if (this._options != null)
                        return this._options;
                    _options = (Code49Options)this.Options;
                    if (_options == null)
                        _options = new Code49Options();
                    return _options;
                }
            }
            internal override IC1PropsTable GetPropsTable() => _table;
            private static readonly Code49PropsTable _table = new Code49PropsTable();

            private class Code49PropsTable : C1PropsTable<Code49Serializer>
            {
                private const string strGrouping = "Grouping";
                private const string strGroup = "Group";
                private const string strSizeMode = "SizeMode";
                private const string strBarHeight = "BarHeight";
                private const string strSupplementSpacing = "SupplementSpacing";

                public Code49PropsTable()
                {

                    // Grouping and Group are the only Code49 values registered. They are written
                    // through the two-argument overloads, with no default passed.
                    this.RegisterProp(strGrouping, (w, o) => { w.WriteBool(strGrouping, o.Code492.Grouping); }, (r, o) => { o.Code492.Grouping = r.ReadBool(); });

                    this.RegisterProp(strGroup, (w, o) => { w.WriteInt(strGroup, o.Code492.Group); }, (r, o) => { o.Code492.Group = r.ReadInt(); });
                }
            }

        }

        private class Pdf417Serializer : SerializableOptionsBase
        {
            private PDF417Options _options;
            public Pdf417Serializer(PDF417Options o) : base(o) { }
            public Pdf417Serializer() { }
            /// <summary>
            /// Returns the wrapped PDF417Options, or a new default one cached on first access when
            /// Options is null.
            /// </summary>
            public PDF417Options Pdf417
            {
                get
                {
                    if (this._options != null)
                        return this._options;
                    _options = (PDF417Options)this.Options;
                    if (_options == null)
                        _options = new PDF417Options();
                    return _options;
                }
            }
            internal override IC1PropsTable GetPropsTable() => _table;
            private static readonly Pdf417PropsTable _table = new Pdf417PropsTable();
            private class Pdf417PropsTable : C1PropsTable<Pdf417Serializer>
            {
                private const string strColumn = "Column";
                private const string strRow = "Row";
                private const string strErrorLevel = "ErrorLevel";
                private const string strType = "Type";
                public Pdf417PropsTable()
                {
                    // Column, Row, ErrorLevel and Type are written through overloads without a
                    // default argument, unlike the size options above.
                    this.RegisterProp(strColumn, (w, o) => { w.WriteInt(strColumn, o.Pdf417.Column); }, (r, o) => { o.Pdf417.Column = r.ReadInt(); });

                    this.RegisterProp(strRow, (w, o) => { w.WriteInt(strRow, o.Pdf417.Row); }, (r, o) => { o.Pdf417.Row = r.ReadInt(); });

                    this.RegisterProp(strErrorLevel, (w, o) => { w.WriteInt(strErrorLevel, o.Pdf417.ErrorLevel); }, (r, o) => { o.Pdf417.ErrorLevel = r.ReadInt(); });

                    this.RegisterProp(strType, (w, o) => { w.WriteEnum<PDF417Type>(strType, o.Pdf417.Type); }, (r, o) => { o.Pdf417.Type = r.ReadEnum<PDF417Type>(); });
                }
            }

        }

        private class QrCodeSerializer : SerializableOptionsBase
        {
            private QRCodeOptions _options;

            public QrCodeSerializer(QRCodeOptions o) : base(o)
            {

            }
            public QrCodeSerializer() { }
            /// <summary>
            /// Returns the wrapped QRCodeOptions, or a new default one cached on first access when
            /// Options is null.
            /// </summary>
            public QRCodeOptions QrCode
            {
                get
                {
                    if (this._options != null)
                        return this._options;
                    _options = (QRCodeOptions)this.Options;
                    if (_options == null)
                        _options = new QRCodeOptions();
                    return _options;
                }
            }
            internal override IC1PropsTable GetPropsTable() => _table;
            private static readonly QrCodePropsTable _table = new QrCodePropsTable();
            private class QrCodePropsTable : C1PropsTable<QrCodeSerializer>
            {
                private const string strModel = "Model";
                private const string strErrorLevel = "ErrorLevel";
                private const string strVersion = "Version";
                private const string strMask = "Mask";
                private const string strConnection = "Connection";
                private const string strConnectionNumber = "ConnectionNumber";
                private const string strEncoding = "Encoding";

                public QrCodePropsTable()
                {
                    // Model, ErrorLevel and Mask go through the enum writer, Version and
                    // ConnectionNumber are written as integers, and Connection as a boolean.
                    this.RegisterProp(strModel, (w, o) => { w.WriteEnum<QRCodeModel>(strModel, o.QrCode.Model); }, (r, o) => { o.QrCode.Model = r.ReadEnum<QRCodeModel>(); });

                    this.RegisterProp(strErrorLevel, (w, o) => { w.WriteEnum<QRCodeErrorLevel>(strErrorLevel, o.QrCode.ErrorLevel); }, (r, o) => { o.QrCode.ErrorLevel = r.ReadEnum<QRCodeErrorLevel>(); });

                    this.RegisterProp(strVersion, (w, o) => { w.WriteInt(strVersion, o.QrCode.Version); }, (r, o) => { o.QrCode.Version = r.ReadInt(); });

                    this.RegisterProp(strMask, (w, o) => { w.WriteEnum<QRCodeMask>(strMask, o.QrCode.Mask); }, (r, o) => { o.QrCode.Mask = r.ReadEnum<QRCodeMask>(); });

                    this.RegisterProp(strConnection, (w, o) => { w.WriteBool(strConnection, o.QrCode.Connection); }, (r, o) => { o.QrCode.Connection = r.ReadBool(); });

                    this.RegisterProp(strConnectionNumber, (w, o) => { w.WriteInt(strConnectionNumber, o.QrCode.ConnectionNumber); }, (r, o) => { o.QrCode.ConnectionNumber = r.ReadInt(); });

                    // The System.Text.Encoding value has its own writer and reader pair,
                    // WriteEncoding and ReadEncoding, because it is an object rather than a simple
                    // value.
                    this.RegisterProp(strEncoding, (w, o) => { w.WriteEncoding(strEncoding, o.QrCode.Encoding); }, (r, o) => { o.QrCode.Encoding = r.ReadEncoding(); });


                }
            }

        }

        private class RssExpandedStackedSerializer : SerializableOptionsBase
        {

            private RssExpandedStackedOptions _options;
            public RssExpandedStackedSerializer(RssExpandedStackedOptions o) : base(o) { }
            public RssExpandedStackedSerializer() { }
            /// <summary>
            /// Returns the wrapped RssExpandedStackedOptions, or a new default one cached on first
            /// access when Options is null.
            /// </summary>
            public RssExpandedStackedOptions RssExpandedStacked2
            {
                get
                {
                    if (this._options != null)
                        return this._options;
                    _options = (RssExpandedStackedOptions)this.Options;
                    if (_options == null)
                        _options = new RssExpandedStackedOptions();
                    return _options;
                }
            }
            internal override IC1PropsTable GetPropsTable() => _table;
            private static readonly RssExpandedStackedPropsTable _table = new RssExpandedStackedPropsTable();
            private class RssExpandedStackedPropsTable : C1PropsTable<RssExpandedStackedSerializer>
            {
                private const string strRowCount = "RowCount";

                public RssExpandedStackedPropsTable()
                {
                    // RowCount is the single value stored for this child.
                    this.RegisterProp(strRowCount, (w, o) => { w.WriteInt(strRowCount, o.RssExpandedStacked2.RowCount); }, (r, o) => { o.RssExpandedStacked2.RowCount = r.ReadInt(); });
                }
            }

        }

        private class DataMatrixSerializer : SerializableOptionsBase
        {
            private DataMatrixOptions _options;
            public DataMatrixSerializer(DataMatrixOptions o) : base(o)
            {

            }
            public DataMatrixSerializer() { }
            /// <summary>
            /// Returns the wrapped DataMatrixOptions, or a new default one cached on first access
            /// when Options is null.
            /// </summary>
            public DataMatrixOptions DataMatrix2
            {
                get
                {
                    if (this._options != null)
                        return this._options;
                    _options = (DataMatrixOptions)this.Options;
                    if (_options == null)
                        _options = new DataMatrixOptions();
                    return _options;
                }
            }
            internal override IC1PropsTable GetPropsTable() => _table;
            private static readonly DataMatrixPropsTable _table = new DataMatrixPropsTable();
            private class DataMatrixPropsTable : C1PropsTable<DataMatrixSerializer>
            {
                private const string strEccMode = "EccMode";
                private const string strEcc200SymbolSize = "Ecc200SymbolSize";
                private const string strEcc200EncodingMode = "Ecc200EncodingMode";
                private const string strEcc000_140SymbolSize = "Ecc000_140SymbolSize";
                private const string strStructuredAppend = "StructuredAppend";
                private const string strStructureNumber = "StructureNumber";
                private const string strFileIdentifier = "FileIdentifier";

                public DataMatrixPropsTable()
                {
                    // Both the Ecc200 and the Ecc000_140 settings are written whatever EccMode
                    // holds, so each set of values is stored and restored.
                    this.RegisterProp(strEccMode, (w, o) => { w.WriteEnum<DataMatrixEccMode>(strEccMode, o.DataMatrix2.EccMode); }, (r, o) => { o.DataMatrix2.EccMode = r.ReadEnum<DataMatrixEccMode>(); });

                    this.RegisterProp(strEcc200SymbolSize, (w, o) => { w.WriteEnum<DataMatrixEcc200SymbolSize>(strEcc200SymbolSize, o.DataMatrix2.Ecc200SymbolSize); }, (r, o) => { o.DataMatrix2.Ecc200SymbolSize = r.ReadEnum<DataMatrixEcc200SymbolSize>(); });

                    this.RegisterProp(strEcc200EncodingMode, (w, o) => { w.WriteEnum<DataMatrixEcc200EncodingMode>(strEcc200EncodingMode, o.DataMatrix2.Ecc200EncodingMode); }, (r, o) => { o.DataMatrix2.Ecc200EncodingMode = r.ReadEnum<DataMatrixEcc200EncodingMode>(); });

                    this.RegisterProp(strEcc000_140SymbolSize, (w, o) => { w.WriteEnum<DataMatrixEcc000_140SymbolSize>(strEcc000_140SymbolSize, o.DataMatrix2.Ecc000_140SymbolSize); }, (r, o) => { o.DataMatrix2.Ecc000_140SymbolSize = r.ReadEnum<DataMatrixEcc000_140SymbolSize>(); });

                    this.RegisterProp(strStructuredAppend, (w, o) => { w.WriteBool(strStructuredAppend, o.DataMatrix2.StructuredAppend); }, (r, o) => { o.DataMatrix2.StructuredAppend = r.ReadBool(); });

                    this.RegisterProp(strStructureNumber, (w, o) => { w.WriteInt(strStructureNumber, o.DataMatrix2.StructureNumber); }, (r, o) => { o.DataMatrix2.StructureNumber = r.ReadInt(); });

                    // FileIdentifier is a byte and uses the byte writer and reader.
                    this.RegisterProp(strFileIdentifier, (w, o) => { w.WriteByte(strFileIdentifier, o.DataMatrix2.FileIdentifier); }, (r, o) => { o.DataMatrix2.FileIdentifier = r.ReadByte(); });
                }
            }

        }

        private class MicroPdf417Serializer : SerializableOptionsBase
        {
            private MicroPDF417Options _options;

            public MicroPdf417Serializer(MicroPDF417Options o) : base(o)
            {

            }
            public MicroPdf417Serializer() { }
            /// <summary>
            /// Returns the wrapped MicroPDF417Options, or a new default one cached on first access
            /// when Options is null.
            /// </summary>
            public MicroPDF417Options MicroPdf417
            {
                get
                {
                    if (this._options != null)
                        return this._options;
                    _options = (MicroPDF417Options)this.Options;
                    if (_options == null)
                        _options = new MicroPDF417Options();
                    return _options;
                }
            }
            internal override IC1PropsTable GetPropsTable() => _table;
            private static readonly MicroPdf417PropsTable _table = new MicroPdf417PropsTable();
            private class MicroPdf417PropsTable : C1PropsTable<MicroPdf417Serializer>
            {
                private const string strCompactionMode = "CompactionMode";
                private const string strFileID = "FileID";

                private const string strSegmentCount = "SegmentCount";

                private const string strSegmentIndex = "SegmentIndex";

                private const string strVersion = "Version";

                public MicroPdf417PropsTable()
                {
                    // CompactionMode and Version are enums; FileID, SegmentCount and SegmentIndex
                    // are integers. Each is written without a condition.
                    this.RegisterProp(strCompactionMode, (w, o) => { w.WriteEnum<MicroPDF417SymbolCompactionMode>(strCompactionMode, o.MicroPdf417.CompactionMode); }, (r, o) => { o.MicroPdf417.CompactionMode = r.ReadEnum<MicroPDF417SymbolCompactionMode>(); });
                    this.RegisterProp(strFileID, (w, o) => { w.WriteInt(strFileID, o.MicroPdf417.FileID); }, (r, o) => { o.MicroPdf417.FileID = r.ReadInt(); });

                    this.RegisterProp(strSegmentCount, (w, o) => { w.WriteInt(strSegmentCount, o.MicroPdf417.SegmentCount); }, (r, o) => { o.MicroPdf417.SegmentCount = r.ReadInt(); });

                    this.RegisterProp(strSegmentIndex, (w, o) => { w.WriteInt(strSegmentIndex, o.MicroPdf417.SegmentIndex); }, (r, o) => { o.MicroPdf417.SegmentIndex = r.ReadInt(); });

                    this.RegisterProp(strVersion, (w, o) => { w.WriteEnum<MicroPDF417SymbolVersion>(strVersion, o.MicroPdf417.Version); }, (r, o) => { o.MicroPdf417.Version = r.ReadEnum<MicroPDF417SymbolVersion>(); });
                }
            }

        }

        private class Gs1CompositeSerializer : SerializableOptionsBase
        {
            private GS1CompositeOptions _options;

            public Gs1CompositeSerializer(GS1CompositeOptions o) : base(o)
            {

            }
            public Gs1CompositeSerializer() { }
            /// <summary>
            /// Returns the wrapped GS1CompositeOptions, or a new default one cached on first access
            /// when Options is null.
            /// </summary>
            public GS1CompositeOptions Gs1Composite
            {
                get
                {
                    if (this._options != null)
                        return this._options;
                    _options = (GS1CompositeOptions)this.Options;
                    if (_options == null)
                        _options = new GS1CompositeOptions();
                    return _options;
                }
            }
            internal override IC1PropsTable GetPropsTable() => _table;
            private static readonly Gs1CompositePropsTable _table = new Gs1CompositePropsTable();
            private class Gs1CompositePropsTable : C1PropsTable<Gs1CompositeSerializer>
            {
                private const string strType = "Type";
                private const string strValue = "Value";

                public Gs1CompositePropsTable()
                {
                    this.RegisterProp(strType, (w, o) => { w.WriteEnum<GS1CompositeType>(strType, o.Gs1Composite.Type); }, (r, o) => { o.Gs1Composite.Type = r.ReadEnum<GS1CompositeType>(); });
                    // Value is written with plain WriteString, unlike SupplementNumber above,
                    // which uses WriteIfNotNullOrEmpty.
                    this.RegisterProp(strValue, (w, o) => { w.WriteString(strValue, o.Gs1Composite.Value); }, (r, o) => { o.Gs1Composite.Value = r.ReadString(); });
                }
            }

        }

        /// <summary>
        /// The private ShouldSerializeX and ResetX pairs follow the naming pattern that
        /// System.ComponentModel finds by reflection for property X. A null or empty supplement
        /// counts as default.
        /// </summary>
        private bool ShouldSerializeSupplementNumber()
        {
            return !string.IsNullOrEmpty(_supplementNumber);
        }
        /// <summary>
        /// Writes the field directly, so no change report is raised.
        /// </summary>
        private void ResetSupplementNumber()
        {
            _supplementNumber = string.Empty;
        }

        /// <summary>
        /// Each child pair delegates to the child's own ShouldSerialize or Reset, so the child
        /// decides what counts as its default.
        /// </summary>
        private bool ShouldSerializeSizeOptions()
        {
            return this._sizeOptions.ShouldSerialize();
        }
        private void ResetSizeOptions()
        {
            this._sizeOptions.Reset();
        }

        private bool ShouldSerializeCode49()
        {
            return this._code49.ShouldSerialize();
        }
        private void ResetCode49()
        {
            this._code49.Reset();
        }

        private bool ShouldSerializeQRCode()
        {
            return this._qrCode.ShouldSerialize();
        }
        private void ResetQRCode()
        {
            this._qrCode.Reset();
        }

        private bool ShouldSerializePDF417()
        {
            return this._pdf417.ShouldSerialize();
        }
        private void ResetPDF417()
        {
            this._pdf417.Reset();
        }

        private bool ShouldSerializeMicroPDF417()
        {
            return this._microPDF417.ShouldSerialize();
        }
        private void ResetMicroPDF417()
        {
            this._microPDF417.Reset();
        }

        private bool ShouldSerializeGS1Composite()
        {
            return this._gs1Composite.ShouldSerialize();
        }
        private void ResetGS1Composite()
        {
            this._gs1Composite.Reset();
        }

        private bool ShouldSerializeRssExpandedStacked()
        {
            return this._rssExpandedStacked.ShouldSerialize();
        }
        private void ResetRssExpandedStacked()
        {
            this._rssExpandedStacked.Reset();
        }

        private bool ShouldSerializeDataMatrix()
        {
            return this._dataMatrix.ShouldSerialize();
        }
        private void ResetDataMatrix()
        {
            this._dataMatrix.Reset();
        }
        /// <summary>
        /// Passes this object, not the child that changed, to the owner's ChangeValue. With no
        /// owner set, nothing happens.
        /// </summary>
        private void raisePropertyChanged()
        {
            if (_owner != null)
            {
                _owner.ChangeValue(this);
            }
        }

        /// <summary>
        /// Query whether should serialize.
        /// </summary>
        /// <returns>returned query flag.</returns>
        public bool ShouldSerialize()
        {
            // The negated conjunction becomes true as soon as any one value differs from its
            // default. For example, with only TextAlign set to Left, the inner expression is false
            // and the method returns true. With every field at its default and every child
            // reporting false, it returns false.
            return !(_checkSumEnabled && _captionGrouping && _textAlign == TextAlignment.Center &&
                !ShouldSerializeSupplementNumber() && _barCodeDirection == BarCodeDirection.LeftToRight && _captionPosition == BarCodeCaptionPosition.BelowBarCode &&
                !this._sizeOptions.ShouldSerialize() &&
                !this._qrCode.ShouldSerialize() &&
                !this._code49.ShouldSerialize() &&
                !this._pdf417.ShouldSerialize() && 
                !this._microPDF417.ShouldSerialize() && 
                !this._gs1Composite.ShouldSerialize() && !this._rssExpandedStacked.ShouldSerialize() && !this._dataMatrix.ShouldSerialize());

        }
        /// <summary>
        /// Reset to default
        /// </summary>
        public void Reset()
        {
            // Fields are written directly rather than through the setters, so resetting the simple
            // values raises no change report from this object. The children are reset in place and
            // keep their notify link.
            _checkSumEnabled = true;
            _captionGrouping = true;
            _textAlign = TextAlignment.Center;
            ResetSupplementNumber();
            _barCodeDirection = BarCodeDirection.LeftToRight;
            _captionPosition = BarCodeCaptionPosition.BelowBarCode;
            this._sizeOptions.Reset();
            this._qrCode.Reset();
            this._code49.Reset();
            this._pdf417.Reset();
            this._microPDF417.Reset();
            this._gs1Composite.Reset();
            this._rssExpandedStacked.Reset();
            this._dataMatrix.Reset();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>returned string.</returns>
        public override string ToString()
        {
            // Uses the runtime type, so a BarcodeOptions gives "(BarcodeOptions)" and a derived
            // class its own name in parentheses. No setting values appear.
            return string.Format("({0})", this.GetType().Name);
        }
        /// <summary>
        /// Copy all and only the properties that have been changed in the <paramref name="source"/> to current object
        /// </summary>
        /// <param name="source">source object</param>
        public void AssignFrom(BarcodeOptions source)
        {
            // Copies every simple field without a condition and without going through the setters,
            // so these lines raise no change report. A null source throws NullReferenceException
            // here, before anything is changed.
            _checkSumEnabled = source._checkSumEnabled;
            _captionGrouping = source._captionGrouping;
            _textAlign = source._textAlign;
            _supplementNumber = source._supplementNumber;
            _barCodeDirection = source._barCodeDirection;
            _captionPosition = source._captionPosition;
            // Children are not replaced. Each existing child copies from its counterpart, so this
            // object keeps its own child instances and their notify links.
            this._sizeOptions.AssignFrom(source._sizeOptions);
            this._qrCode.AssignFrom(source._qrCode);
            this._code49.AssignFrom(source._code49);
            this._pdf417.AssignFrom(source._pdf417);
            this._microPDF417.AssignFrom(source._microPDF417);
            this._gs1Composite.AssignFrom(source._gs1Composite);
            this._rssExpandedStacked.AssignFrom(source._rssExpandedStacked);
            this._dataMatrix.AssignFrom(source._dataMatrix);
        }
        /// <summary>
        /// Hidden from property grids and editors. Assigning it makes this object report changes to
        /// the given receiver, and assigning null stops the reports. Clone does not copy it.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [CLSCompliant(false)]
        public GrapeCity.Documents.Barcode.INotify Notify
        {
            get
            {
                return this._owner;
            }
            set
            {
                this._owner = value;
            }
        }
        /// <summary>
        /// Gets or sets options affecting the size of the barcode.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("BarcodeOptions.SizeOptions","Specifies options affecting the size of the barcode.")]
        [CLSCompliant(false)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public BarcodeSizeOptions SizeOptions
        {
            get { return this._sizeOptions; }
            // Null throws ArgumentNullException, and assigning the same instance returns without a
            // report. Otherwise the old child is detached with SetNotify(null) before the new one
            // is attached, so the replaced object no longer reports into this one.
            set
            {
                if(value == null)
                    throw new ArgumentNullException();
                if (this._sizeOptions == value)
                    return;
                this._sizeOptions.SetNotify(null);
                this._sizeOptions = value;
                this._sizeOptions.SetNotify(this);
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Specifies whether to split the caption text into groups for describing the barcode data.
        /// </summary>
        [C1Category("Appearance")]
        [DefaultValue(true)]
        [C1Description("BarcodeOptions.CaptionGrouping","Indicates whether to split the caption text into groups for barcode types that support it.")]
        public bool CaptionGrouping
        {
            // Like the other simple setters, an equal value returns early, so a report is raised
            // only on an actual change.
            get { return this._captionGrouping; }
            set
            {
                if (value == this._captionGrouping)
                    return;
                this._captionGrouping = value;
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the caption's vertical location relative to the barcode.
        /// </summary>
        [C1Category("Appearance")]
        [DefaultValue(BarCodeCaptionPosition.BelowBarCode)]
        [C1Description("BarcodeOptions.CaptionPosition","Specifies the vertical position of caption relative to barcode.")]
        [CLSCompliant(false)]
        public BarCodeCaptionPosition CaptionPosition
        {
            get { return this._captionPosition; }
            set
            {
                // Early return on an equal value; a new position is stored and then reported to
                // the owner.
                if (this._captionPosition == value)
                    return;
                this._captionPosition = value;
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets a value specifying whether a checksum of the data represented in the barcode should be computed and included in the barcode output, if supported by the barcode type.
        /// </summary>
        [C1Category("Behavior")]
        [DefaultValue(true)]
        [C1Description("BarcodeOptions.CheckSumEnabled","Specifies whether a checksum of the barcode will be computed and included in the barcode when applicable.")]
        public bool CheckSumEnabled
        {
            get { return this._checkSumEnabled; }
            set
            {
                // A report is raised only when the flag actually flips.
                if (this._checkSumEnabled == value)
                    return;
                this._checkSumEnabled = value;
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the supplement attached to the barcode data. Only supports setting to 2/5 digit numeric for EAN/UPC symbologies.
        /// </summary>
        [C1Description("BarcodeOptions.SupplementNumber","Specifies the supplement for the barcode data, supplement is 2/5 digit for EAN/UPC symbologies.")]
        public string SupplementNumber
        {
            get { return this._supplementNumber; }
            set
            {
                // Uses string equality, so assigning equal text does nothing. Null is stored as
                // given, and ShouldSerializeSupplementNumber treats it like empty.
                if (this._supplementNumber == value)
                    return;
                this._supplementNumber = value;
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the text alignment of the caption.
        /// </summary>
        [C1Category("Appearance")]
        [DefaultValue(TextAlignment.Center)]
        [C1Description("BarcodeOptions.TextAlign","Specifies the caption text alignment.")]
        [CLSCompliant(false)]
        public TextAlignment TextAlign
        {
            get { return this._textAlign; }
            set
            {
                // Early return on an equal value; any other alignment is stored and reported.
                if (this._textAlign == value)
                    return;
                this._textAlign = value;
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the direction of the barcode.
        /// </summary>
        [C1Category("Appearance")]
        [DefaultValue(BarCodeDirection.LeftToRight)]
        [C1Description("BarcodeOptions.BarCodeDirection","Specifies the direction of the barcode.")]
        [CLSCompliant(false)]
        public BarCodeDirection BarCodeDirection
        {
            get { return this._barCodeDirection; }
            set
            {
                // A new direction also changes IsVertical, since that property reads this value on
                // every call.
                if (this._barCodeDirection == value)
                    return;
                this._barCodeDirection = value;
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets options affecting the Code49 barcode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(true)]
        [C1Description("BarcodeOptions.Code49", "Additional options for Code49 barcodes.")]
        [CLSCompliant(false)]
        public Code49Options Code49
        {
            get { return this._code49; }
            set
            {
                // Same order as SizeOptions: reject null, skip the same instance, detach the old
                // child, attach the new one, then report.
                if(value == null)
                    throw new ArgumentNullException("value");
                if (this._code49 == value)
                    return;
                this._code49.SetNotify(null);
                this._code49 = value;
                this._code49.SetNotify(this);
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets options affecting the QRCode barcodes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(true)]
        [C1Description("BarcodeOptions.QRCode", "Additional options for QR barcodes.")]
        [CLSCompliant(false)]
        public QRCodeOptions QRCode
        {
            get { return this._qrCode; }
            set
            {
                // Same detach, swap, attach and report order as the other child setters.
                if (value == null)
                    throw new ArgumentNullException("value");
                if(this._qrCode == value)
                    return;
                this._qrCode.SetNotify(null);
                this._qrCode = value;
                this._qrCode.SetNotify(this);
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets options affecting the PDF417 barcodes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(true)]
        [C1Description("BarcodeOptions.PDF417", "Additional options for PDF417 barcodes.")]
        [CLSCompliant(false)]
        public PDF417Options PDF417
        {
            get { return this._pdf417; }
            set
            {
                // Same detach, swap, attach and report order as the other child setters.
                if (value == null)
                    throw new ArgumentNullException("value");
                if (this._pdf417 == value)
                    return;
                this._pdf417.SetNotify(null);
                this._pdf417 = value;
                this._pdf417.SetNotify(this);
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets options affecting the MicroPDF417 barcodes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(true)]
        [C1Description("BarcodeOptions.MicroPDF417", "Additional options for MicroPDF417 barcodes.")]
        [CLSCompliant(false)]
        public MicroPDF417Options MicroPDF417
        {
            get { return this._microPDF417; }
            set
            {
                // Same detach, swap, attach and report order as the other child setters.
                if (value == null)
                    throw new ArgumentNullException("value");
                if (this._microPDF417 == value)
                    return;
                this._microPDF417.SetNotify(null);
                this._microPDF417 = value;
                this._microPDF417.SetNotify(this);
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets options affecting the GS1Composite barcodes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(true)]
        [C1Description("BarcodeOptions.GS1Composite", "Additional options for composite barcodes.")]
        [CLSCompliant(false)]
        public GS1CompositeOptions GS1Composite
        {
            get { return this._gs1Composite; }
            set
            {
                // Same detach, swap, attach and report order as the other child setters.
                if (value == null)
                    throw new ArgumentNullException("value");
                if (this._gs1Composite == value)
                    return;
                this._gs1Composite.SetNotify(null);
                this._gs1Composite = value;
                this._gs1Composite.SetNotify(this);
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets options affecting the RssExpandedStacked barcode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(true)]
        [C1Description("BarcodeOptions.RssExpandedStacked", "Additional options for RSS expanded stacked barcodes.")]
        [CLSCompliant(false)]
        public RssExpandedStackedOptions RssExpandedStacked
        {
            get { return this._rssExpandedStacked; }
            set
            {
                // Same detach, swap, attach and report order as the other child setters.
                if (value == null)
                    throw new ArgumentNullException("value");
                if (this._rssExpandedStacked == value)
                    return;
                this._rssExpandedStacked.SetNotify(null);
                this._rssExpandedStacked = value;
                this._rssExpandedStacked.SetNotify(this);
                raisePropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets options affecting the DataMatrix barcodes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(true)]
        [C1Description("BarcodeOptions.DataMatrix", "Additional options for DataMatrix barcodes.")]
        [CLSCompliant(false)]
        public DataMatrixOptions DataMatrix
        {
            get { return this._dataMatrix; }
            set
            {
                // Same detach, swap, attach and report order as the other child setters.
                if (value == null)
                    throw new ArgumentNullException("value");
                if (this._dataMatrix == value)
                    return;
                this._dataMatrix.SetNotify(null);
                this._dataMatrix = value;
                this._dataMatrix.SetNotify(this);
                raisePropertyChanged();
            }
        }

        /// <summary>
        /// Clone a new object and copy properties from current object.
        /// </summary>
        /// <returns>returned new object.</returns>
        public object Clone()
        {
            // The new instance builds its own default children in its constructor, and AssignFrom
            // then copies values into them. The clone therefore holds separate child objects, and
            // its owner is left null.
            var opts = new BarcodeOptions();
            opts.AssignFrom(this);
            return opts;
        }

        /// <summary>
        /// Receives reports from attached children and forwards them to the owner, with this object
        /// as the sender.
        /// </summary>
        void INotify.ChangeValue(object sender)
        {
            this.raisePropertyChanged();
        }

        /// <summary>
        /// Initializes a new instance with default options.
        /// </summary>
        public BarcodeOptions()
        {
            // Every child must exist before any other member runs, because ShouldSerialize, Reset,
            // AssignFrom and the setters dereference them without null checks. SetNotify(this)
            // links each child back to this object.
            this._sizeOptions = new BarcodeSizeOptions();
            this._sizeOptions.SetNotify(this);
            this._qrCode = new QRCodeOptions();
            this._qrCode.SetNotify(this);
            this._code49 = new Code49Options();
            this._code49.SetNotify(this);
            this._pdf417 = new PDF417Options();
            this._pdf417.SetNotify(this);
            this._microPDF417 = new MicroPDF417Options();
            this._microPDF417.SetNotify(this);
            this._gs1Composite = new GS1CompositeOptions();
            this._gs1Composite.SetNotify(this);
            this._rssExpandedStacked = new RssExpandedStackedOptions();
            this._rssExpandedStacked.SetNotify(this);
            this._dataMatrix = new DataMatrixOptions();
            this._dataMatrix.SetNotify(this);
        }
    }
}
