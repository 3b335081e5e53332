/*
 * Holds the caption, direction, checksum and supplement settings for a barcode, plus one nested
 * options object for sizing and for each of several symbologies, and relays changes upward to a
 * single listener. The constructor creates every nested object and registers this instance as its
 * notify target, so a change inside a nested object comes back through INotify.ChangeValue and
 * then goes out through NotifyValueChanged to whatever is stored in Notify. ShouldSerialize, Reset
 * and AssignFrom walk the same set of scalar fields and nested objects. Persistence runs through a
 * shared static props table that writes each scalar by name and each nested object through a small
 * wrapper class with its own props table.
 */
#nullable disable
using System;
using System.ComponentModel;
using System.Drawing;
using GrapeCity.Documents.Barcode;
using GrapeCity.Documents.Text;
using Size = System.Drawing.Size;

namespace C1.Document
{
    /// <summary>
    /// Represents the barcode options.
    /// </summary>
    public class BarcodeOptions : ICloneable, GrapeCity.Documents.Barcode.INotify, C1.Document.Serialization.IC1Serializable
    {
        #region ** fields
        private const double D15 = 15;

        /// <summary>
        /// These constants feed both the DefaultValue attributes below and the _textAlign
        /// initializer, so a designer treats a property as unchanged when it matches them.
        /// </summary>
        private const TextAlignment TextAlignDef = TextAlignment.Center;
        private const BarCodeDirection BarCodeDirectionDef = BarCodeDirection.Normal;
        private const BarCodeCaptionPosition CaptionPositionDef = BarCodeCaptionPosition.BelowBarcode;

        /// <summary>
        /// No initializer here, so these two fields start at their enum's zero value until a
        /// setter, Reset or AssignFrom assigns them.
        /// </summary>
        private BarCodeDirection _barCodeDirection;
        private BarCodeCaptionPosition _captionPosition;
        /// <summary>
        /// Each nested options object is created in the constructor and replaced only through its
        /// property setter, which rejects null; the rest of the class therefore dereferences these
        /// fields without null checks.
        /// </summary>
        private BarcodeSizeOptions _sizeOptions;
        private QRCodeOptions _qrCode;
        private Code49Options _code49;
        private PDF417Options _pdfCode417;
        private MicroPDF417Options _microPdf417;
        private GS1CompositeOptions _gs1Composite;
        private RssExpandedStackedOptions _rssExpandedStacked;
        private DataMatrixOptions _dataMatrix;
        /// <summary>
        /// The single outward listener for change notifications; it is null until Notify is set,
        /// and NotifyValueChanged then does nothing.
        /// </summary>
        private INotify _onModifiedValue;
        /// <summary>
        /// Starts true to match the DefaultValue(true) on CaptionGrouping and the value Reset
        /// restores.
        /// </summary>
        private bool _captionGrouping = true;
        private TextAlignment _textAlign = TextAlignDef;
        /// <summary>
        /// Starts empty rather than null; ShouldSerializeSupplementNumber treats null and empty
        /// alike, so either counts as the default.
        /// </summary>
        private string _supplementNumber = string.Empty;
        #endregion

        /// <summary>
        /// Create <see cref="BarcodeOptions"/>
        /// </summary>
        public BarcodeOptions()
        {
            // Each nested object is given this instance through SetNotify right after creation, so
            // edits made later inside it are forwarded through INotify.ChangeValue to this
            // object's own listener.
            _sizeOptions = new BarcodeSizeOptions();
            _sizeOptions.SetNotify(this);
            _qrCode = new QRCodeOptions();
            _qrCode.SetNotify(this);
            _code49 = new Code49Options();
            _code49.SetNotify(this);
            _pdfCode417 = new PDF417Options();
            _pdfCode417.SetNotify(this);
            _microPdf417 = new MicroPDF417Options();
            _microPdf417.SetNotify(this);
            _gs1Composite = new GS1CompositeOptions();
            _gs1Composite.SetNotify(this);
            _rssExpandedStacked = new RssExpandedStackedOptions();
            _rssExpandedStacked.SetNotify(this);
            _dataMatrix = new DataMatrixOptions();
            _dataMatrix.SetNotify(this);
        }

        /// <summary>
        /// Virtual so a derived type can hand Serialize and Deserialize a different table; here it
        /// returns the shared static table built once for all instances.
        /// </summary>
        internal virtual C1.Document.Serialization.IC1PropsTable GetPropsTable()
        {
            return PropsTable;
        }

        /// <summary>
        /// Delegates to the props table, which runs the writer lambda of every registered property
        /// against this instance.
        /// </summary>
        void C1.Document.Serialization.IC1Serializable.Serialize(C1.Document.Serialization.C1WriterBase w)
        {
            this.GetPropsTable().Serialize(w, this);
        }

        /// <summary>
        /// Delegates to the props table, whose reader lambdas assign through the public setters, so
        /// each value that differs from the current one also raises a change notification.
        /// </summary>
        void C1.Document.Serialization.IC1Serializable.Deserialize(C1.Document.Serialization.C1ReaderBase r)
        {
            this.GetPropsTable().Deserialize(r, this);
        }

        void C1.Document.Serialization.IC1Serializable.ReadProp(C1.Document.Serialization.C1ReaderBase r)
        { }

        #region ShouldSerializeSth and ResetSth
        /// <summary>
        /// Declared beside its property rather than in the fields region; it starts true, matching
        /// DefaultValue(true) and the value Reset restores.
        /// </summary>
        private bool _checkSumEnabled = true;

        /// <summary>
        /// Gets or sets a value indicating whether check sum is enabled.
        /// </summary>
        [DefaultValue(true)]
        [C1Description("BarcodeOptions.CheckSumEnabled", "Specifies whether a checksum of the barcode will be computed and included in the barcode when applicable.")]
        [C1Category("Behavior")]
        public bool CheckSumEnabled
        {
            get => _checkSumEnabled;
            set
            {
                // Returning early on an unchanged value keeps NotifyValueChanged from firing when
                // nothing changed; the other scalar setters follow the same pattern.
                if (_checkSumEnabled == value)
                {
                    return;
                }
                _checkSumEnabled = value;
                NotifyValueChanged();
            }
        }

        /// <summary>
		/// Gets or sets a value indicating whether to draw a caption in group with space.
		/// </summary>
		[DefaultValue(true)]
        [C1Description("BarcodeOptions.CaptionGrouping", "Indicates whether to split the caption text into groups for barcode types that support it.")]
        [C1Category("Appearance")]
        public bool CaptionGrouping
        {
            get => _captionGrouping;
            set
            {
                if (value == _captionGrouping)
                {
                    return;
                }
                _captionGrouping = value;
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Gets or sets string alignment of a caption.
        /// </summary>
        [DefaultValue(TextAlignDef)]
        [C1Description("BarcodeOptions.TextAlign", "Specifies the caption text alignment.")]
        [C1Category("Appearance")]
        public TextAlignment TextAlign
        {
            get => _textAlign;
            set
            {
                if (_textAlign == value)
                {
                    return;
                }
                _textAlign = value;
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Gets or sets the supplement number string of the barcode.
        /// </summary>
        [C1Description("BarcodeOptions.SupplementNumber", "Specifies the supplement for the barcode data, supplement is 2/5 digit for EAN/UPC symbologies.")]
        public string SupplementNumber
        {
            get => _supplementNumber;
            set
            {
                // A plain string comparison, so assigning null when the field holds an empty
                // string counts as a change: null is stored and a notification is raised.
                if (_supplementNumber == value)
                {
                    return;
                }
                _supplementNumber = value;
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Found by name through the component model for the SupplementNumber property, so the
        /// method name must stay in step with the property name.
        /// </summary>
        private bool ShouldSerializeSupplementNumber()
        {
            return !string.IsNullOrEmpty(_supplementNumber);
        }

        /// <summary>
        /// Restores the empty string, not null, and does not raise a change notification.
        /// </summary>
        private void ResetSupplementNumber()
        {
            _supplementNumber = string.Empty;
        }

        /// <summary>
        /// Gets or sets the direction of barcode.
        /// </summary>
        [DefaultValue(BarCodeDirectionDef)]
        [C1Description("BarcodeOptions.BarCodeDirection", "Specifies the direction of the barcode.")]
        [C1Category("Appearance")]
        public BarCodeDirection BarCodeDirection
        {
            get => _barCodeDirection;
            set
            {
                if (_barCodeDirection == value)
                {
                    return;
                }
                _barCodeDirection = value;
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Gets or sets the barcode caption position.
        /// </summary>
        [DefaultValue(CaptionPositionDef)]
        [C1Description("BarcodeOptions.CaptionPosition", "Specifies the vertical position of caption relative to barcode.")]
        [C1Category("Appearance")]
        public BarCodeCaptionPosition CaptionPosition
        {
            get => _captionPosition;
            set
            {
                if (_captionPosition == value)
                {
                    return;
                }
                _captionPosition = value;
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// The ShouldSerialize and Reset pairs from here down defer to the nested object's own
        /// ShouldSerialize and Reset. Each is matched to its property by name, so
        /// ShouldSerializePDF417 belongs to the PDF417 property even though the field is named
        /// _pdfCode417.
        /// </summary>
        private bool ShouldSerializeSizeOptions()
        {
            return _sizeOptions.ShouldSerialize();
        }

        private void ResetSizeOptions()
        {
            _sizeOptions.Reset();
        }

        /// <summary>
        /// Renaming the Code49 property without renaming this pair would stop designers from
        /// finding them.
        /// </summary>
        private bool ShouldSerializeCode49()
        {
            return _code49.ShouldSerialize();
        }

        private void ResetCode49()
        {
            _code49.Reset();
        }

        private bool ShouldSerializeQRCode()
        {
            return _qrCode.ShouldSerialize();
        }

        private void ResetQRCode()
        {
            _qrCode.Reset();
        }

        private bool ShouldSerializePDF417()
        {
            return _pdfCode417.ShouldSerialize();
        }

        private void ResetPDF417()
        {
            _pdfCode417.Reset();
        }

        private bool ShouldSerializeMicroPDF417()
        {
            return _microPdf417.ShouldSerialize();
        }

        private void ResetMicroPDF417()
        {
            _microPdf417.Reset();
        }

        private bool ShouldSerializeGS1Composite()
        {
            return _gs1Composite.ShouldSerialize();
        }

        private void ResetGS1Composite()
        {
            _gs1Composite.Reset();
        }

        private bool ShouldSerializeRssExpandedStacked()
        {
            return _rssExpandedStacked.ShouldSerialize();
        }

        private void ResetRssExpandedStacked()
        {
            _rssExpandedStacked.Reset();
        }

        private bool ShouldSerializeDataMatrix()
        {
            return _dataMatrix.ShouldSerialize();
        }

        private void ResetDataMatrix()
        {
            _dataMatrix.Reset();
        }
        #endregion ShouldSerializeSth and ResetSth

        /// <summary>
        /// Sends this object, not the nested sender, to the listener, so the listener only ever
        /// sees the owning BarcodeOptions.
        /// </summary>
        private void NotifyValueChanged()
        {
            _onModifiedValue?.ChangeValue(this);
        }

        /// <summary>
        /// 指示条码的条方向是否是旋转了的;true表示旋转了的.
        /// </summary>
        internal bool IsVertical
        {
            get
            {
                // For example, RotateRight gives true, while Normal gives false.
                return BarCodeDirection == BarCodeDirection.RotateLeft || BarCodeDirection == BarCodeDirection.RotateRight;
            }
        }

        /// <summary>
        /// Returns whether this object should be serialized.
        /// </summary>
        /// <returns>True if the object should be serialized.</returns>
        public bool ShouldSerialize()
        {
            // True as soon as one scalar differs from its default or any nested object reports
            // that it should be serialized. For example, with TextAlign set to a value other than
            // Center the rest of the chain is skipped and the result is true; a freshly
            // constructed instance gives false only if every nested object also reports false.
            if (!_checkSumEnabled || !_captionGrouping || _textAlign != TextAlignment.Center || ShouldSerializeSupplementNumber()
                || _barCodeDirection != BarCodeDirection.Normal || _captionPosition != BarCodeCaptionPosition.BelowBarcode || _sizeOptions.ShouldSerialize()
                || _qrCode.ShouldSerialize() || _code49.ShouldSerialize() || _pdfCode417.ShouldSerialize() || _microPdf417.ShouldSerialize()
                || _gs1Composite.ShouldSerialize() || _rssExpandedStacked.ShouldSerialize() || _dataMatrix.ShouldSerialize())
                return true;
            return false;
        }

        /// <summary>
        /// Resets this object to its default values.
        /// </summary>
        public void Reset()
        {
            // Fields are written directly rather than through the setters, so no change
            // notification is raised. The nested objects are reset in place, which keeps their
            // notify links to this instance intact.
            _checkSumEnabled = true;
            _captionGrouping = true;
            _textAlign = TextAlignment.Center;
            ResetSupplementNumber();
            _barCodeDirection = BarCodeDirection.Normal;
            _captionPosition = BarCodeCaptionPosition.BelowBarcode;
            _sizeOptions.Reset();
            _qrCode.Reset();
            _code49.Reset();
            _pdfCode417.Reset();
            _microPdf417.Reset();
            _gs1Composite.Reset();
            _rssExpandedStacked.Reset();
            _dataMatrix.Reset();
        }

        /// <summary>
        /// See base class.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Uses the runtime type, so a BarcodeOptions instance gives "(BarcodeOptions)" and a
            // derived type shows its own name.
            return "(" + GetType().Name + ")";
        }

        /// <summary>
        /// Copy properties values.
        /// </summary>
        /// <param name="source"></param>
        public void AssignFrom(BarcodeOptions source)
        {
            // Accessing source's fields means a null source throws NullReferenceException before
            // anything is copied. Scalars are assigned directly, so no change notification is
            // raised.
            _checkSumEnabled = source._checkSumEnabled;
            _captionGrouping = source._captionGrouping;
            _textAlign = source._textAlign;
            _supplementNumber = source._supplementNumber;
            _barCodeDirection = source._barCodeDirection;
            _captionPosition = source._captionPosition;
            // Nested objects are filled in place with the source's values instead of being
            // replaced by the source's instances, so this object keeps its own nested objects and
            // their notify links, and no nested object ends up shared with the source.
            _sizeOptions.AssignFrom(source._sizeOptions);
            _qrCode.AssignFrom(source._qrCode);
            _code49.AssignFrom(source._code49);
            _pdfCode417.AssignFrom(source._pdfCode417);
            _microPdf417.AssignFrom(source._microPdf417);
            _gs1Composite.AssignFrom(source._gs1Composite);
            _rssExpandedStacked.AssignFrom(source._rssExpandedStacked);
            _dataMatrix.AssignFrom(source._dataMatrix);
        }

        /// <summary>
        /// Setting this replaces the one listener outright; the attributes hide it from property
        /// grids and code completion.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public INotify Notify { get => _onModifiedValue; set => _onModifiedValue = value; }

        /// <summary>
        /// Gets the options of one-dimensional barcode.
        /// </summary>
        [C1Description("BarcodeOptions.SizeOptions", "Specifies options affecting the size of the barcode.")]
        [C1Category("Appearance")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public BarcodeSizeOptions SizeOptions
        {
            get
            {
                return _sizeOptions;
            }
            set
            {
                // A null nested object is rejected because ShouldSerialize, Reset and AssignFrom
                // dereference every nested field unconditionally.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                if (_sizeOptions == value)
                {
                    return;
                }
                // The outgoing object is detached first, so any later change made to it through a
                // reference kept elsewhere no longer reaches this owner's listener.
                _sizeOptions.SetNotify(null);
                _sizeOptions = value;
                // The incoming object is attached before the notification, so later edits inside
                // it are forwarded through this instance.
                _sizeOptions.SetNotify(this);
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Gets the extra options of the QR code.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [C1Description("BarcodeOptions.QRCode", "Additional options for QR barcodes.")]
        public QRCodeOptions QRCode
        {
            get
            {
                return _qrCode;
            }
            set
            {
                if (value == null)
                {
                    // Same replace sequence as SizeOptions: reject null, skip the same reference,
                    // detach the old object, attach the new one, then notify.
                    throw new ArgumentNullException("value");
                }
                if (_qrCode == value)
                {
                    return;
                }
                _qrCode.SetNotify(null);
                _qrCode = value;
                _qrCode.SetNotify(this);
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Gets the extra options of the Code49.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [C1Description("BarcodeOptions.Code49", "Additional options for Code49 barcodes.")]
        public Code49Options Code49
        {
            get
            {
                return _code49;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (_code49 == value)
                {
                    return;
                }
                _code49.SetNotify(null);
                _code49 = value;
                _code49.SetNotify(this);
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Gets the extra options of the PDF417.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [C1Description("BarcodeOptions.PDF417", "Additional options for PDF417 barcodes.")]
        public PDF417Options PDF417
        {
            get { return _pdfCode417; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (_pdfCode417 == value)
                {
                    return;
                }
                _pdfCode417.SetNotify(null);
                _pdfCode417 = value;
                _pdfCode417.SetNotify(this);
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Gets the extra options of the MicroPDF417
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [C1Description("BarcodeOptions.MicroPDF417", "Additional options for MicroPDF417 barcodes.")]
        public MicroPDF417Options MicroPDF417
        {
            get
            {
                return _microPdf417;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (_microPdf417 == value)
                {
                    return;
                }
                _microPdf417.SetNotify(null);
                _microPdf417 = value;
                _microPdf417.SetNotify(this);
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Gets the extra options of the Composition.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [C1Description("BarcodeOptions.GS1Composite", "Additional options for composite barcodes.")]
        public GS1CompositeOptions GS1Composite
        {
            get
            {
                return _gs1Composite;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (_gs1Composite == value)
                {
                    return;
                }
                _gs1Composite.SetNotify(null);
                _gs1Composite = value;
                _gs1Composite.SetNotify(this);
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Gets the extra options of the RSSExpanded.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [C1Description("BarcodeOptions.RssExpandedStacked", "Additional options for RSS expanded stacked barcodes.")]
        public RssExpandedStackedOptions RssExpandedStacked
        {
            get
            {
                return _rssExpandedStacked;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (_rssExpandedStacked == value)
                {
                    return;
                }
                _rssExpandedStacked.SetNotify(null);
                _rssExpandedStacked = value;
                _rssExpandedStacked.SetNotify(this);
                NotifyValueChanged();
            }
        }

        /// <summary>
        /// Gets the extra options of the DataMatrix.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [C1Description("BarcodeOptions.DataMatrix", "Additional options for DataMatrix barcodes.")]
        public DataMatrixOptions DataMatrix
        {
            get
            {
                return _dataMatrix;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (_dataMatrix == value)
                {
                    return;
                }
                _dataMatrix.SetNotify(null);
                _dataMatrix = value;
                _dataMatrix.SetNotify(this);
                NotifyValueChanged();
            }
        }

        #region ICloneable Members
        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>Returns a copy of this object.</returns>
        public object Clone()
        {
            // A fresh instance gets its own nested objects wired to itself through the
            // constructor, then AssignFrom copies the values into them. The Notify listener is not
            // copied, so the clone starts with none.
            BarcodeOptions os = new BarcodeOptions();
            os.AssignFrom(this);
            return os;
        }
        #endregion

        #region INotify implement
        /// <summary>
        /// Forwards a change notification from a nested options object.
        /// </summary>
        void GrapeCity.Documents.Barcode.INotify.ChangeValue(object sender)
        {
            // Reached when a nested options object reports a change to the target registered
            // through SetNotify; the sender is dropped and the change is re-announced as this
            // object's own.
            NotifyValueChanged();
        }
        #endregion

        #region Serialization / PropsTable
        /// <summary>
        /// Static and read-only, so the registration in its constructor runs once and the table is
        /// shared by every BarcodeOptions instance.
        /// </summary>
        static readonly BarcodeOptionsPropsTable PropsTable = new BarcodeOptionsPropsTable();

        internal class BarcodeOptionsPropsTable : C1.Document.Serialization.C1PropsTable<BarcodeOptions>
        {
            /// <summary>
            /// Each constant is used both as the key passed to RegisterProp and as the name given
            /// to the writer, so the stored name and the lookup key always match; changing a value
            /// changes the name written to and expected from saved data.
            /// </summary>
            private const string P_CheckSumEnabled = "CheckSumEnabled";
            private const string P_CaptionGrouping = "CaptionGrouping";
            private const string P_TextAlign = "TextAlign";
            private const string P_SupplementNumber = "SupplementNumber";
            private const string P_BarCodeDirection = "BarCodeDirection";
            private const string P_CaptionPosition = "CaptionPosition";
            private const string P_SizeOptions = "SizeOptions";
            private const string P_Code49 = "Code49";
            private const string P_PDF417 = "PDF417";
            private const string P_QRCode = "QRCode";
            private const string P_RssExpandedStacked = "RssExpandedStacked";
            private const string P_DataMatrix = "DataMatrix";
            private const string P_MicroPDF417 = "MicroPDF417";
            private const string P_GS1Composite = "GS1Composite";

            public BarcodeOptionsPropsTable()
            {
                // Each registration pairs a writer lambda with a reader lambda. The third writer
                // argument here matches the property's DefaultValue and the value Reset restores;
                // readers assign through the public setters.
                RegisterProp(P_CheckSumEnabled,
                    (w, o) => { w.WriteBool(P_CheckSumEnabled, o.CheckSumEnabled, true); },
                    (r, o) => { o.CheckSumEnabled = r.ReadBool(); }
                    );
                RegisterProp(P_CaptionGrouping,
                    (w, o) => { w.WriteBool(P_CaptionGrouping, o.CaptionGrouping, true); },
                    (r, o) => { o.CaptionGrouping = r.ReadBool(); }
                    );
                RegisterProp(P_TextAlign,
                    (w, o) => { w.WriteEnum(P_TextAlign, o.TextAlign, TextAlignment.Center); },
                    (r, o) => { o.TextAlign = r.ReadEnum<TextAlignment>(); }
                    );
                // Writes the value only when it is neither null nor empty, which mirrors
                // ShouldSerializeSupplementNumber.
                RegisterProp(P_SupplementNumber,
                    (w, o) => { w.WriteIfNotNullOrEmpty(P_SupplementNumber, o.SupplementNumber); },
                    (r, o) => { o.SupplementNumber = r.ReadString(); }
                    );
                RegisterProp(P_BarCodeDirection,
                    (w, o) => { w.WriteEnum(P_BarCodeDirection, o.BarCodeDirection, BarCodeDirection.Normal); },
                    (r, o) => { o.BarCodeDirection = r.ReadEnum<BarCodeDirection>(); }
                    );
                RegisterProp(P_CaptionPosition,
                    (w, o) => { w.WriteEnum(P_CaptionPosition, o.CaptionPosition, CaptionPositionDef); },
                    (r, o) => { o.CaptionPosition = r.ReadEnum<BarCodeCaptionPosition>(); }
                    );
                // The nested block is written only when the nested object reports a non-default
                // state. It goes out inside a wrapper so the wrapper's own props table supplies
                // the nested property names.
                RegisterProp(P_SizeOptions,
                    (w, o) => { if (o.SizeOptions.ShouldSerialize()) w.WriteObject(P_SizeOptions, new SizeOptionsWrapper(o.SizeOptions)); },
                    (r, o) => { r.ReadObject(new SizeOptionsWrapper(o.SizeOptions)); }
                    );
                RegisterProp(P_Code49,
                    (w, o) => { if (o.Code49.ShouldSerialize()) w.WriteObject(P_Code49, new Code49Wrapper(o.Code49)); },
                    (r, o) => { r.ReadObject(new Code49Wrapper(o.Code49)); }
                    );
                RegisterProp(P_PDF417,
                    (w, o) => { if (o.PDF417.ShouldSerialize()) w.WriteObject(P_PDF417, new PDF417Wrapper(o.PDF417)); },
                    (r, o) => { r.ReadObject(new PDF417Wrapper(o.PDF417)); }
                    );
                RegisterProp(P_QRCode,
                    (w, o) => { if (o.QRCode.ShouldSerialize()) w.WriteObject(P_QRCode, new QRCodeWrapper(o.QRCode)); },
                    (r, o) => { r.ReadObject(new QRCodeWrapper(o.QRCode)); }
                    );
                RegisterProp(P_RssExpandedStacked,
                    (w, o) => { if (o.RssExpandedStacked.ShouldSerialize()) w.WriteObject(P_RssExpandedStacked, new RssExpandedStackedWrapper(o.RssExpandedStacked)); },
                    (r, o) => { r.ReadObject(new RssExpandedStackedWrapper(o.RssExpandedStacked)); }
                    );
                RegisterProp(P_DataMatrix,
                    (w, o) => { if (o.DataMatrix.ShouldSerialize()) w.WriteObject(P_DataMatrix, new DataMatrixWrapper(o.DataMatrix)); },
                    (r, o) => { r.ReadObject(new DataMatrixWrapper(o.DataMatrix)); }
                    );
                RegisterProp(P_MicroPDF417,
                    (w, o) => { if (o.MicroPDF417.ShouldSerialize()) w.WriteObject(P_MicroPDF417, new MicroPDF417Wrapper(o.MicroPDF417)); },
                    (r, o) => { r.ReadObject(new MicroPDF417Wrapper(o.MicroPDF417)); }
                    );
                RegisterProp(P_GS1Composite,
                    (w, o) => { if (o.GS1Composite.ShouldSerialize()) w.WriteObject(P_GS1Composite, new GS1CompositeWrapper(o.GS1Composite)); },
                    (r, o) => { r.ReadObject(new GS1CompositeWrapper(o.GS1Composite)); }
                    );
            }
        }

        /// <summary>
        /// Base for the per-symbology wrappers that let nested options objects be written and read
        /// through this serialization scheme. It holds the wrapped object as the shared base type
        /// and leaves typed access to each subclass.
        /// </summary>
        private class OptionsWrapper : C1.Document.Serialization.IC1Serializable
        {
            public BarCodeOptionsBase Options;
            public OptionsWrapper(BarCodeOptionsBase op)
            {
                this.Options = op;
            }

            /// <summary>
            /// Leaves Options null; each subclass's typed accessor then falls back to creating a
            /// fresh options object.
            /// </summary>
            public OptionsWrapper() { }

            /// <summary>
            /// Overridden by every subclass to return its own nested table, so Serialize and
            /// Deserialize below reach the right property list without being overridden.
            /// </summary>
            internal virtual C1.Document.Serialization.IC1PropsTable GetPropsTable()
            {
                return PropsTable;
            }

            void C1.Document.Serialization.IC1Serializable.Serialize(C1.Document.Serialization.C1WriterBase w)
            {
                // Passes this wrapper, not the wrapped options, so the table's lambdas reach the
                // options through the subclass's typed accessor.
                this.GetPropsTable().Serialize(w, this);
            }

            void C1.Document.Serialization.IC1Serializable.Deserialize(C1.Document.Serialization.C1ReaderBase r)
            {
                this.GetPropsTable().Deserialize(r, this);
            }

            void C1.Document.Serialization.IC1Serializable.ReadProp(C1.Document.Serialization.C1ReaderBase r) 
            {
            }

            /// <summary>
            /// A table with no registrations; a bare OptionsWrapper therefore serializes nothing.
            /// </summary>
            static readonly WrapperPropsTable<OptionsWrapper> PropsTable = new WrapperPropsTable<OptionsWrapper>();

            /// <summary>
            /// Constrained to OptionsWrapper and its subclasses; it adds nothing to C1PropsTable
            /// and exists to give the base wrapper a concrete table type.
            /// </summary>
            internal class WrapperPropsTable<T0> : C1.Document.Serialization.C1PropsTable<T0> where T0 : C1.Document.BarcodeOptions.OptionsWrapper
            {
            }
        }

        /// <summary>
        /// Wrapper for BarcodeSizeOptions; SizeOptionsPropsTable2 lists the size properties it
        /// writes and reads.
        /// </summary>
        private class SizeOptionsWrapper : OptionsWrapper 
        {
            BarcodeSizeOptions so;
            public SizeOptionsWrapper(BarcodeSizeOptions a) : base(a)
            {
            }

            public SizeOptionsWrapper() { }
            internal override C1.Document.Serialization.IC1PropsTable GetPropsTable()
            {
                return PropsTable;
            }

            /// <summary>
            /// Computed on first use and cached in so: it casts the wrapped object, or creates a
            /// new BarcodeSizeOptions when none was given. The cast throws InvalidCastException if
            /// Options holds a different options type.
            /// </summary>
            public BarcodeSizeOptions SizeOptions2 => so ?? (so = (BarcodeSizeOptions)this.Options ?? new BarcodeSizeOptions());

            static readonly SizeOptionsPropsTable2 PropsTable = new SizeOptionsPropsTable2();

            private class SizeOptionsPropsTable2 : C1.Document.Serialization.C1PropsTable<SizeOptionsWrapper>
            {
                private const string P_ModuleSize = "ModuleSize";
                private const string P_NarrowWideRatio = "NarrowWideRatio";
                private const string P_SizeMode = "SizeMode";
                private const string P_BarHeight = "BarHeight";
                private const string P_SupplementSpacing = "SupplementSpacing";

                public SizeOptionsPropsTable2()
                {
                    // Each writer passes a literal third argument, in the same position where the
                    // outer table passes a property's default; readers assign straight into the
                    // wrapped object's setters.
                    RegisterProp(P_ModuleSize,
                        (w, o) => { w.WriteDouble(P_ModuleSize, o.SizeOptions2.ModuleSize, 0); },
                        (r, o) => { o.SizeOptions2.ModuleSize = r.ReadDouble(); }
                        );
                    RegisterProp(P_NarrowWideRatio,
                        (w, o) => { w.WriteDouble(P_NarrowWideRatio, o.SizeOptions2.NarrowWideRatio, 2); },
                        (r, o) => { o.SizeOptions2.NarrowWideRatio = r.ReadDouble(); }
                        );
                    RegisterProp(P_SizeMode,
                        (w, o) => { w.WriteEnum(P_SizeMode, o.SizeOptions2.SizeMode, BarcodeSizeMode.Normal); },
                        (r, o) => { o.SizeOptions2.SizeMode = r.ReadEnum<BarcodeSizeMode>(); }
                        );
                    RegisterProp(P_BarHeight,
                        (w, o) => { w.WriteDouble(P_BarHeight, o.SizeOptions2.BarHeight, 720); },
                        (r, o) => { o.SizeOptions2.BarHeight = r.ReadDouble(); }
                        );
                    RegisterProp(P_SupplementSpacing,
                        (w, o) => { w.WriteDouble(P_SupplementSpacing, o.SizeOptions2.SupplementSpacing, 150); },
                        (r, o) => { o.SizeOptions2.SupplementSpacing = r.ReadDouble(); }
                        );
                }
            }
        }

        /// <summary>
        /// Wrapper for Code49Options; its table registers only Grouping and Group.
        /// </summary>
        private class Code49Wrapper : OptionsWrapper
        {
            Code49Options so;
            public Code49Wrapper(Code49Options a) : base(a)
            {
            }
            public Code49Wrapper() { }

            /// <summary>
            /// Same lazy cast-or-create pattern as SizeOptions2, cached in so after the first call.
            /// </summary>
            public Code49Options Code49Options => so ?? (so = (Code49Options)this.Options ?? new Code49Options());

            internal override C1.Document.Serialization.IC1PropsTable GetPropsTable()
            {
                return PropsTable;
            }

            static readonly Code49PropsTable2 PropsTable = new Code49PropsTable2();
            private class Code49PropsTable2 : C1.Document.Serialization.C1PropsTable<Code49Wrapper>
            {
                private const string P_Grouping = "Grouping";
                private const string P_Group = "Group";
                private const string P_SizeMode = "SizeMode";
                private const string P_BarHeight = "BarHeight";
                private const string P_SupplementSpacing = "SupplementSpacing";

                public Code49PropsTable2()
                {
                    // Unlike the outer table, these writers pass no third argument.
                    RegisterProp(P_Grouping,
                        (w, o) => { w.WriteBool(P_Grouping, o.Code49Options.Grouping); },
                        (r, o) => { o.Code49Options.Grouping = r.ReadBool(); }
                        );
                    RegisterProp(P_Group,
                        (w, o) => { w.WriteInt(P_Group, o.Code49Options.Group); },
                        (r, o) => { o.Code49Options.Group = r.ReadInt(); }
                        );
                }
            }
        }

        /// <summary>
        /// Wrapper for PDF417Options covering column, row, error level and type.
        /// </summary>
        private class PDF417Wrapper : OptionsWrapper
        {
            PDF417Options po;
            public PDF417Wrapper(PDF417Options a) : base(a)
            {
            }
            public PDF417Wrapper() { }

            /// <summary>
            /// Casts Options on first use, or creates a new PDF417Options if it is null, and caches
            /// the result in po.
            /// </summary>
            public PDF417Options PDF417Options => po ?? (po = (PDF417Options)this.Options ?? new PDF417Options());

            internal override C1.Document.Serialization.IC1PropsTable GetPropsTable()
            {
                return PropsTable;
            }

            static readonly PDF417PropsTable2 PropsTable = new PDF417PropsTable2();
            private class PDF417PropsTable2 : C1.Document.Serialization.C1PropsTable<PDF417Wrapper>
            {
                private const string P_Column = "Column";
                private const string P_Row = "Row";
                private const string P_ErrorLevel = "ErrorLevel";
                private const string P_Type = "Type";
                public PDF417PropsTable2()
                {
                    RegisterProp(P_Column,
                        (w, o) => { w.WriteInt(P_Column, o.PDF417Options.Column); },
                        (r, o) => { o.PDF417Options.Column = r.ReadInt(); }
                        );
                    RegisterProp(P_Row,
                        (w, o) => { w.WriteInt(P_Row, o.PDF417Options.Row); },
                        (r, o) => { o.PDF417Options.Row = r.ReadInt(); }
                        );
                    RegisterProp(P_ErrorLevel,
                        (w, o) => { w.WriteInt(P_ErrorLevel, o.PDF417Options.ErrorLevel); },
                        (r, o) => { o.PDF417Options.ErrorLevel = r.ReadInt(); }
                        );
                    // Written with WriteEnum and read back with ReadEnum of PDF417Type, so the
                    // enum type in the reader must match the property's type.
                    RegisterProp(P_Type,
                        (w, o) => { w.WriteEnum(P_Type, o.PDF417Options.Type); },
                        (r, o) => { o.PDF417Options.Type = r.ReadEnum<PDF417Type>(); }
                        );
                }
            }
        }

        /// <summary>
        /// Wrapper for QRCodeOptions covering model, error level, version, mask, connection
        /// settings and text encoding.
        /// </summary>
        private class QRCodeWrapper : OptionsWrapper
        {
            QRCodeOptions qo;
            public QRCodeWrapper(QRCodeOptions a) : base(a)
            {
            }
            public QRCodeWrapper() { }

            /// <summary>
            /// Casts Options on first use, or creates a new QRCodeOptions if it is null, and caches
            /// the result in qo.
            /// </summary>
            public QRCodeOptions QRCodeOptions => qo ?? (qo = (QRCodeOptions)this.Options ?? new QRCodeOptions());

            internal override C1.Document.Serialization.IC1PropsTable GetPropsTable()
            {
                return PropsTable;
            }

            static readonly QRCodePropsTable2 PropsTable = new QRCodePropsTable2();
            private class QRCodePropsTable2 : C1.Document.Serialization.C1PropsTable<QRCodeWrapper>
            {
                private const string P_Model = "Model";
                private const string P_ErrorLevel = "ErrorLevel";
                private const string P_Version = "Version";
                private const string P_Mask = "Mask";
                private const string P_Connection = "Connection";
                private const string P_ConnectionNumber = "ConnectionNumber";
                private const string P_Encoding = "Encoding";

                public QRCodePropsTable2()
                {
                    RegisterProp(P_Model,
                        (w, o) => { w.WriteEnum(P_Model, o.QRCodeOptions.Model); },
                        (r, o) => { o.QRCodeOptions.Model = r.ReadEnum<QRCodeModel>(); }
                        );
                    RegisterProp(P_ErrorLevel,
                        (w, o) => { w.WriteEnum(P_ErrorLevel, o.QRCodeOptions.ErrorLevel); },
                        (r, o) => { o.QRCodeOptions.ErrorLevel = r.ReadEnum<QRCodeErrorLevel>(); }
                        );
                    RegisterProp(P_Version,
                        (w, o) => { w.WriteInt(P_Version, o.QRCodeOptions.Version); },
                        (r, o) => { o.QRCodeOptions.Version = r.ReadInt(); }
                        );
                    RegisterProp(P_Mask,
                        (w, o) => { w.WriteEnum(P_Mask, o.QRCodeOptions.Mask); },
                        (r, o) => { o.QRCodeOptions.Mask = r.ReadEnum<QRCodeMask>(); }
                        );
                    RegisterProp(P_Connection,
                        (w, o) => { w.WriteBool(P_Connection, o.QRCodeOptions.Connection); },
                        (r, o) => { o.QRCodeOptions.Connection = r.ReadBool(); }
                        );
                    RegisterProp(P_ConnectionNumber,
                        (w, o) => { w.WriteInt(P_ConnectionNumber, o.QRCodeOptions.ConnectionNumber); },
                        (r, o) => { o.QRCodeOptions.ConnectionNumber = r.ReadInt(); }
                        );
                    // The encoding goes through the writer's and reader's dedicated encoding
                    // methods rather than the string or enum ones.
                    RegisterProp(P_Encoding,
                        (w, o) => { w.WriteEncoding(P_Encoding, o.QRCodeOptions.Encoding); },
                        (r, o) => { o.QRCodeOptions.Encoding = r.ReadEncoding(); }
                        );
                }
            }
        }

        /// <summary>
        /// Wrapper for RssExpandedStackedOptions; its only registered property is RowCount.
        /// </summary>
        private class RssExpandedStackedWrapper : OptionsWrapper
        {
            RssExpandedStackedOptions so;
            public RssExpandedStackedWrapper(RssExpandedStackedOptions a) : base(a)
            {
            }
            public RssExpandedStackedWrapper() { }

            /// <summary>
            /// Same lazy cast-or-create accessor, cached in so.
            /// </summary>
            public RssExpandedStackedOptions RssExpandedStackedOptions => so ?? (so = (RssExpandedStackedOptions)this.Options ?? new RssExpandedStackedOptions());

            internal override C1.Document.Serialization.IC1PropsTable GetPropsTable()
            {
                return PropsTable;
            }

            static readonly RssExpandedStackedPropsTable2 PropsTable = new RssExpandedStackedPropsTable2();
            private class RssExpandedStackedPropsTable2 : C1.Document.Serialization.C1PropsTable<RssExpandedStackedWrapper>
            {
                private const string P_RowCount = "RowCount";

                public RssExpandedStackedPropsTable2()
                {
                    RegisterProp(P_RowCount,
                        (w, o) => { w.WriteInt(P_RowCount, o.RssExpandedStackedOptions.RowCount); },
                        (r, o) => { o.RssExpandedStackedOptions.RowCount = r.ReadInt(); }
                        );
                }
            }
        }

        /// <summary>
        /// Wrapper for DataMatrixOptions covering ECC mode, symbol sizes, encoding mode, structured
        /// append fields and file identifier.
        /// </summary>
        private class DataMatrixWrapper : OptionsWrapper
        {
            DataMatrixOptions so;
            public DataMatrixWrapper(DataMatrixOptions a) : base(a)
            {
            }
            public DataMatrixWrapper() { }

            /// <summary>
            /// Casts Options on first use, or creates a new DataMatrixOptions if it is null, and
            /// caches the result in so.
            /// </summary>
            public DataMatrixOptions DataMatrixOptions => so ?? (so = (DataMatrixOptions)this.Options ?? new DataMatrixOptions());

            internal override C1.Document.Serialization.IC1PropsTable GetPropsTable()
            {
                return PropsTable;
            }

            static readonly DataMatrixPropsTable2 PropsTable = new DataMatrixPropsTable2();
            private class DataMatrixPropsTable2 : C1.Document.Serialization.C1PropsTable<DataMatrixWrapper>
            {
                private const string P_EccMode = "EccMode";
                private const string P_Ecc200SymbolSize = "Ecc200SymbolSize";
                private const string P_Ecc200EncodingMode = "Ecc200EncodingMode";
                private const string P_Ecc000_140SymbolSize = "Ecc000_140SymbolSize";
                private const string P_StructuredAppend = "StructuredAppend";
                private const string P_StructureNumber = "StructureNumber";
                private const string P_FileIdentifier = "FileIdentifier";

                public DataMatrixPropsTable2()
                {
                    RegisterProp(P_EccMode,
                        (w, o) => { w.WriteEnum(P_EccMode, o.DataMatrixOptions.EccMode); },
                        (r, o) => { o.DataMatrixOptions.EccMode = r.ReadEnum<DataMatrixEccMode>(); }
                        );
                    RegisterProp(P_Ecc200SymbolSize,
                        (w, o) => { w.WriteEnum(P_Ecc200SymbolSize, o.DataMatrixOptions.Ecc200SymbolSize); },
                        (r, o) => { o.DataMatrixOptions.Ecc200SymbolSize = r.ReadEnum<DataMatrixEcc200SymbolSize>(); }
                        );
                    RegisterProp(P_Ecc200EncodingMode,
                        (w, o) => { w.WriteEnum(P_Ecc200EncodingMode, o.DataMatrixOptions.Ecc200EncodingMode); },
                        (r, o) => { o.DataMatrixOptions.Ecc200EncodingMode = r.ReadEnum<DataMatrixEcc200EncodingMode>(); }
                        );
                    RegisterProp(P_Ecc000_140SymbolSize,
                        (w, o) => { w.WriteEnum(P_Ecc000_140SymbolSize, o.DataMatrixOptions.Ecc000_140SymbolSize); },
                        (r, o) => { o.DataMatrixOptions.Ecc000_140SymbolSize = r.ReadEnum<DataMatrixEcc000_140SymbolSize>(); }
                        );
                    RegisterProp(P_StructuredAppend,
                        (w, o) => { w.WriteBool(P_StructuredAppend, o.DataMatrixOptions.StructuredAppend); },
                        (r, o) => { o.DataMatrixOptions.StructuredAppend = r.ReadBool(); }
                        );
                    RegisterProp(P_StructureNumber,
                        (w, o) => { w.WriteInt(P_StructureNumber, o.DataMatrixOptions.StructureNumber); },
                        (r, o) => { o.DataMatrixOptions.StructureNumber = r.ReadInt(); }
                        );
                    // Stored as a single byte with WriteByte and read back with ReadByte, so the
                    // property's byte type is kept on both sides.
                    RegisterProp(P_FileIdentifier,
                        (w, o) => { w.WriteByte(P_FileIdentifier, o.DataMatrixOptions.FileIdentifier); },
                        (r, o) => { o.DataMatrixOptions.FileIdentifier = r.ReadByte(); }
                        );
                }
            }
        }

        /// <summary>
        /// Wrapper for MicroPDF417Options covering compaction mode, file ID, segment count and
        /// index, and symbol version.
        /// </summary>
        private class MicroPDF417Wrapper : OptionsWrapper
        {
            MicroPDF417Options so;
            public MicroPDF417Wrapper(MicroPDF417Options a) : base(a)
            {
            }
            public MicroPDF417Wrapper() { }
            /// <summary>
            /// Casts Options on first use, or creates a new MicroPDF417Options if it is null, and
            /// caches the result in so.
            /// </summary>
            public MicroPDF417Options MicroPDF417Options => so ?? (so = (MicroPDF417Options)this.Options ?? new MicroPDF417Options());

            internal override C1.Document.Serialization.IC1PropsTable GetPropsTable()
            {
                return PropsTable;
            }

            static readonly MicroPDF417PropsTable2 PropsTable = new MicroPDF417PropsTable2();
            private class MicroPDF417PropsTable2 : C1.Document.Serialization.C1PropsTable<MicroPDF417Wrapper>
            {
                private const string P_CompactionMode = "CompactionMode";
                private const string P_FileID = "FileID";
                private const string P_SegmentCount = "SegmentCount";
                private const string P_SegmentIndex = "SegmentIndex";
                private const string P_Version = "Version";
                public MicroPDF417PropsTable2()
                {
                    RegisterProp(P_CompactionMode,
                        (w, o) => { w.WriteEnum(P_CompactionMode, o.MicroPDF417Options.CompactionMode); },
                        (r, o) => { o.MicroPDF417Options.CompactionMode = r.ReadEnum<MicroPDF417SymbolCompactionMode>(); }
                        );
                    RegisterProp(P_FileID,
                        (w, o) => { w.WriteInt(P_FileID, o.MicroPDF417Options.FileID); },
                        (r, o) => { o.MicroPDF417Options.FileID = r.ReadInt(); }
                        );
                    RegisterProp(P_SegmentCount,
                        (w, o) => { w.WriteInt(P_SegmentCount, o.MicroPDF417Options.SegmentCount); },
                        (r, o) => { o.MicroPDF417Options.SegmentCount = r.ReadInt(); }
                        );
                    RegisterProp(P_SegmentIndex,
                        (w, o) => { w.WriteInt(P_SegmentIndex, o.MicroPDF417Options.SegmentIndex); },
                        (r, o) => { o.MicroPDF417Options.SegmentIndex = r.ReadInt(); }
                        );
                    RegisterProp(P_Version,
                        (w, o) => { w.WriteEnum(P_Version, o.MicroPDF417Options.Version); },
                        (r, o) => { o.MicroPDF417Options.Version = r.ReadEnum<MicroPDF417SymbolVersion>(); }
                        );
                }
            }
        }

        /// <summary>
        /// Wrapper for GS1CompositeOptions covering the composite type and its value string.
        /// </summary>
        private class GS1CompositeWrapper : OptionsWrapper
        {
            GS1CompositeOptions so;
            public GS1CompositeWrapper(GS1CompositeOptions a) : base(a)
            {
            }
            public GS1CompositeWrapper() { }
            /// <summary>
            /// Casts Options on first use, or creates a new GS1CompositeOptions if it is null, and
            /// caches the result in so.
            /// </summary>
            public GS1CompositeOptions GS1CompositeOptions => so ?? (so = (GS1CompositeOptions)this.Options ?? new GS1CompositeOptions());
            internal override C1.Document.Serialization.IC1PropsTable GetPropsTable()
            {
                return PropsTable;
            }

            static readonly GS1CompositePropsTable2 PropsTable = new GS1CompositePropsTable2();
            private class GS1CompositePropsTable2 : C1.Document.Serialization.C1PropsTable<GS1CompositeWrapper>
            {
                private const string P_Type = "Type";
                private const string P_Value = "Value";
                public GS1CompositePropsTable2()
                {
                    RegisterProp(P_Type,
                        (w, o) => { w.WriteEnum(P_Type, o.GS1CompositeOptions.Type); },
                        (r, o) => { o.GS1CompositeOptions.Type = r.ReadEnum<GS1CompositeType>(); }
                        );
                    // Written with WriteString rather than WriteIfNotNullOrEmpty, so this call is
                    // made whether or not the value is empty.
                    RegisterProp(P_Value,
                        (w, o) => { w.WriteString(P_Value, o.GS1CompositeOptions.Value); },
                        (r, o) => { o.GS1CompositeOptions.Value = r.ReadString(); }
                        );
                }
            }
        }
        #endregion
    }
}
