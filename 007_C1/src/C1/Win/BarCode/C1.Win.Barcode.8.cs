/*
 * Holds the WinForms barcode's error event data, localized design strings and attributes, its
 * design-time verb and smart tag, and a set of internal barcode wrappers over symbol renderers.
 * Each BarcodeBase subclass owns an options object, given this instance through SetNotify, and
 * builds a BarCodeControlBase subclass in CreateSymbol. Setting changes only raise a dirty flag;
 * Text, HasChecksum, Draw and ComputeSize then call EnsureSymbol, which rebuilds the symbol,
 * copies the settings and text into it and validates it. In the symbol, the Text setter turns text
 * into bytes, ComputeSize sets the module size and measures, and Render draws through the subclass
 * at an origin that every shape is shifted by.
 */
using System;
using System.Drawing;

using C1.BarCode;

namespace C1.Win.BarCode
{
    using System;

    public class EncodingErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Backing field for ThrowException; it only turns true through the checked setter below.
        /// </summary>
        private bool throwException;

        /// <summary>
        /// Copies the message into the editable Text and keeps the exception and its code. A null
        /// argument fails at the Message access, so Exception is never null after this constructor.
        /// </summary>
        public EncodingErrorEventArgs(C1.BarCode.BarCodeException exception)
        {
            this.Text = exception.Message;
            this.Exception = exception;
            this.ErrorCode = exception.ErrorCode;
        }

        public System.Exception Exception { get; private set; }

        /// <summary>
        /// Handlers can replace this text without touching Exception.Message.
        /// </summary>
        public string Text { get; set; }

        public C1.BarCode.BarCodeException.EnumErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// Turning this on needs a non-null Exception; turning it off is always allowed.
        /// </summary>
        public bool ThrowException
        {
            get => this.throwException;
            set
            {
                if (value && this.Exception == null)
                {
                    throw new ArgumentException("Cannot Throw Null Exception");
                }

                this.throwException = value;
            }
        }
    }
}

namespace C1.Win.BarCode.Localization
{
    using System.ComponentModel;

    [AttributeUsage(AttributeTargets.All)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class C1DescriptionAttribute : C1.Win.Localization.C1DescriptionAttribute
    {
        /// <summary>
        /// Forwards the key and English description to the base attribute with DesignStrings as the
        /// type to look them up against.
        /// </summary>
        public C1DescriptionAttribute(string key, string description)
            : base(typeof(DesignStrings), key, description)
        {
        }
    }
} namespace C1.Win.BarCode.Localization
{
    using System.ComponentModel;

    [AttributeUsage(AttributeTargets.All)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class C1CategoryAttribute : C1.Win.Localization.C1CategoryAttribute
    {
        /// <summary>
        /// Passes only the category name, with DesignStrings as the lookup type.
        /// </summary>
        public C1CategoryAttribute(string categoryName)
            : base(typeof(DesignStrings), categoryName)
        {
        }

        public C1CategoryAttribute(string key, string categoryName)
            : base(typeof(DesignStrings), key, categoryName)
        {
        }
    }
} namespace C1.Win.BarCode.Localization
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class DesignStrings
    {
        /// <summary>
        /// Backing field for ResourceManager; nothing in this class reads it.
        /// </summary>
        private static ResourceManager resourceManager;

        private static CultureInfo uiCulture = null;

        public static ResourceManager ResourceManager { get => resourceManager; set => resourceManager = value; }

        /// <summary>
        /// Read from CurrentUICulture on first use and cached, so later culture changes are not
        /// seen here, unlike Strings.UICulture, which reads it on every call.
        /// </summary>
        public static CultureInfo UICulture
        {
            get
            {
                if (uiCulture == null)
                {
                    uiCulture = CultureInfo.CurrentUICulture;
                }

                return uiCulture;
            }
        }

        /// <summary>
        /// Each property passes its own getter, found through MethodBase.GetCurrentMethod, and the
        /// English string to StringsManager. Renaming a property therefore changes what is passed
        /// for the lookup.
        /// </summary>
        public static string CodeType => C1.Win.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Code Type");

        public static string CodeTypeDescription => C1.Win.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "The type of encoding to use when generating the barcode image.");

        public static string Text => C1.Win.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Text");

        public static string TextDescription => C1.Win.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value that is encoded as a barcode image.");

        public static string AboutBarCode => C1.Win.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "About C1BarCode");
    }
} namespace C1.Win.BarCode.Localization
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Strings
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager { get => resourceManager; set => resourceManager = value; }

        /// <summary>
        /// Not cached: every read returns the thread's current UI culture.
        /// </summary>
        public static CultureInfo UICulture => CultureInfo.CurrentUICulture;

        public static class Errors
        {
            public static string BarCheckSumEnabledMustBeTrue => C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Checksum for this barcode is mandatory.");

            public static string BarNarrowMustBePositive => C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "BarNarrow must be > 0.");

            public static string BarWideMustBePositive => C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "BarWide must be > 0.");

            public static string BarHeightMustBePositive => C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "BarHeight must be > 0.");

            public static string InvalidSymbolSize => C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Invalid symbol size (should be between 2 and 10).");

            /// <summary>
            /// Builds the key by prefixing "Errors.", so code "X" is looked up as "Errors.X"
            /// against Strings, with defaultValue passed along.
            /// </summary>
            public static string GetError(string code, string defaultValue)
            {
                return C1.Win.Localization.StringsManager.GetCustomString(typeof(Strings), "Errors." + code, defaultValue);
            }
        }
    }
} namespace C1.Win.BarCode.Design
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms.Design;

    using C1.BarCode;
    using C1.Win.BarCode.Localization;

    /// <summary>
    /// Adds an about verb on Initialize and exposes one smart-tag action list, created on first
    /// request.
    /// </summary>
    public class Designer : ControlDesigner
    {
        private DesignerActionListCollection actionLists;

        public Designer()
        {
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // The verb text is read once, when the designer is initialized.
            this.Verbs.Add(new DesignerVerb(DesignStrings.AboutBarCode, this.OnAbout));
        }

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built on first access; later calls return the same collection and list.
                if (this.actionLists == null)
                {
                    this.actionLists = new DesignerActionListCollection();
                    this.actionLists.Add(new C1BarCodeActionList(this));
                }

                return this.actionLists;
            }
        }

        private void OnAbout(object sender, EventArgs e)
        {
            // A component that is not a C1BarCode leaves the verb with no effect.
            if (this.Component is C1BarCode barcode)
            {
                barcode.ShowAboutBox();
            }
        }

        internal static string GetAboutText() => DesignStrings.AboutBarCode;
    }
} namespace C1.Win.BarCode.Design
{
    using System;
    using System.ComponentModel.Design;
    using System.Drawing.Design;

    using C1.Win.BarCode.Localization;

    /// <summary>
    /// Smart-tag list whose properties read and write straight through to the designed barcode.
    /// _barcode comes from an "as" cast, so it is null for any other component type.
    /// </summary>
    internal class C1BarCodeActionList : DesignerActionList
    {
        private Designer _designer;

        private C1BarCode _barcode;

        private DesignerActionItemCollection _actions;

        public C1BarCodeActionList(Designer designer)
            : base(designer.Component)
        {
            this._designer = designer;
            this._barcode = designer.Component as C1BarCode;
        }

        public C1.BarCode.CodeType CodeType
        {
            get => this._barcode.CodeType;
            set => this._barcode.CodeType = value;
        }

        public string Text
        {
            get => this._barcode.Text;
            set => this._barcode.Text = value;
        }

        /// <summary>
        /// Items are created once and reused. DesignerActionPropertyItem and
        /// DesignerActionMethodItem bind to members of this class by name, so "CodeType", "Text"
        /// and "ShowAboutBox" must match the property and method names here, including the private
        /// ShowAboutBox.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            if (this._actions == null)
            {
                this._actions = new DesignerActionItemCollection();
                this._actions.Add(
                    new DesignerActionPropertyItem("CodeType", DesignStrings.CodeType, "Behavior", DesignStrings.CodeTypeDescription));
                this._actions.Add(
                    new DesignerActionPropertyItem("Text", DesignStrings.Text, "Text", DesignStrings.TextDescription));
                this._actions.Add(new DesignerActionMethodItem(this, "ShowAboutBox", Designer.GetAboutText()));
            }

            return this._actions;
        }

        private void ShowAboutBox()
        {
            this._barcode.ShowAboutBox();
        }
    }
}

/// <summary>
/// Caches one symbol renderer and rebuilds it lazily. Every setter that changes a value, SetData
/// and INotify.ChangeValue only set isDirty; EnsureSymbol turns the stored state into a fresh
/// symbol the next time one is needed.
/// </summary>
internal abstract class BarcodeBase : BarcodeObject, INotify
{
    /// <summary>
    /// Set by any change and cleared only when EnsureSymbol starts a rebuild.
    /// </summary>
    private bool isDirty;

    /// <summary>
    /// Starts empty; the base ValidateData rejects empty encoded bytes, so using the symbol before
    /// SetData gives it text raises NotHaveValue unless the symbol type overrides validation.
    /// </summary>
    private string text = string.Empty;

    private bool showLabel = true;

    private BarCodeControlBase symbol;

    private bool autoModuleSize = true;

    protected BarCodeOptionsBase options;

    private GS1CompositeType gs1Type;

    private double moduleSize;

    /// <summary>
    /// Null until the first rebuild. Each rebuild makes a new symbol with a new QuietZone, so
    /// settings made on the object returned earlier do not carry over.
    /// </summary>
    public QuietZone QuietZone => this.symbol?.QuietZone;

    /// <summary>
    /// Returns the symbol's DisplayText, which subclasses may override, so it can differ from the
    /// text passed to SetData.
    /// </summary>
    public string Text
    {
        get
        {
            this.EnsureSymbol();
            return this.symbol.DisplayText;
        }
    }

    public bool HasChecksum
    {
        get
        {
            this.EnsureSymbol();
            return this.symbol.HasChecksum;
        }
    }

    public BarCodeOptionsBase Options => this.options;

    public GS1CompositeType GS1Type
    {
        get => this.gs1Type;
        set
        {
            if (this.gs1Type != value)
            {
                this.gs1Type = value;
                this.MarkDirty(this);
            }
        }
    }

    public bool AutoModuleSize
    {
        get => this.autoModuleSize;
        set
        {
            if (this.autoModuleSize != value)
            {
                this.autoModuleSize = value;
                this.MarkDirty(this);
            }
        }
    }

    public double ModuleSize
    {
        get => this.moduleSize;
        set
        {
            // Only a change larger than double.Epsilon counts, so assigning the same value does
            // not force a rebuild.
            if (!(Math.Abs(this.moduleSize - value) < double.Epsilon))
            {
                this.moduleSize = value;
                this.MarkDirty(this);
            }
        }
    }

    /// <summary>
    /// Marks dirty only when the text (ordinal comparison) or the label flag actually differs.
    /// </summary>
    public void SetData(string text, bool showLabel)
    {
        if (this.text != text || this.showLabel != showLabel)
        {
            this.text = text;
            this.showLabel = showLabel;
            this.MarkDirty(this);
        }
    }

    /// <summary>
    /// drawSize in Render is copied from baseSize, which only the symbol's ComputeSize sets. After
    /// a rebuild, ComputeSize must run before Draw for the drawn size to be current.
    /// </summary>
    public void Draw(IDrawingDevice device, Color color, C1.Win.Interop.Point location)
    {
        this.EnsureSymbol();
        this.symbol.Render(device, color, new C1.Win.Interop.Point(location.X, location.Y));
    }

    /// <summary>
    /// An empty request is passed on as 0x0. A measured width of 0 takes the requested width. The
    /// measured size is returned when nothing was requested or either side differs by more than
    /// 0.005; otherwise the request itself is returned. Example: request 100x50, measured
    /// 100.003x50, gives back 100x50; measured 120x50 gives 120x50.
    /// </summary>
    public C1.Win.Interop.Size ComputeSize(C1.Win.Interop.Size size)
    {
        this.EnsureSymbol();
        this.symbol.requestedSize = size.IsEmpty ? new C1.Win.Interop.Size(0.0, 0.0) : size;
        C1.Win.Interop.Size result = this.symbol.ComputeSize();
        if (result.Width == 0.0)
        {
            result.Width = size.Width;
        }

        if (size.IsEmpty || (Math.Abs(size.Width - result.Width) > 0.005) || (Math.Abs(size.Height - result.Height) > 0.005))
        {
            return result;
        }

        return size;
    }

    /// <summary>
    /// Any notification marks dirty; the value itself is ignored.
    /// </summary>
    void INotify.ChangeValue(object value)
    {
        this.MarkDirty(this);
    }

    private void MarkDirty(object sender)
    {
        this.isDirty = true;
    }

    /// <summary>
    /// Rebuilds instead of updating in place. Text is assigned after CreateSymbol, because the Text
    /// setter encodes right away with the Encoding that CreateSymbol has already set. If
    /// EnsureEncoded throws, the new symbol stays with isDirty cleared; its encoded flag stays
    /// false, so later ComputeSize or Render calls validate again and raise the same error.
    /// </summary>
    private void EnsureSymbol()
    {
        if ((this.symbol != null) && !this.isDirty)
        {
            return;
        }

        this.isDirty = false;
        this.symbol = this.CreateSymbol();
        this.symbol.AutoModuleSize = this.AutoModuleSize;
        this.symbol.ModuleSize = this.ModuleSize;
        this.symbol.Text = this.text;
        this.symbol.showLabel = this.showLabel;
        this.symbol.EnsureEncoded();
    }

    protected abstract BarCodeControlBase CreateSymbol();
}

/// <summary>
/// Builds its symbol from Code49Options, mapping Grouping to AllowOverflow and Group to
/// SegmentIndex. As in the other option-backed wrappers, the cast in CreateSymbol relies on the
/// options type the constructor created.
/// </summary>
internal class Code49Barcode : BarcodeBase
{
    public Code49Barcode()
    {
        var options = new Code49Options();
        options.SetNotify(this);
        this.options = options;
    }

    protected override BarCodeControlBase CreateSymbol()
    {
        var code49 = new Pdf417Barcode();
        var options = (Code49Options)(this.Options);
        code49.AllowOverflow = options.Grouping;
        code49.SegmentIndex = options.Group;
        code49.Encoding = System.Text.Encoding.ASCII;
        return code49;
    }
}

/// <summary>
/// No options object is created, so Options stays null for this wrapper.
/// </summary>
internal class PlainBarcode : BarcodeBase
{
    protected override BarCodeControlBase CreateSymbol()
    {
        return new PlainBarCodeControl { Encoding = System.Text.Encoding.ASCII };
    }
}

internal class PDF417Barcode : BarcodeBase
{
    public PDF417Barcode()
    {
        var options = new PDF417Options();
        options.SetNotify(this);
        this.options = options;
    }

    protected override BarCodeControlBase CreateSymbol()
    {
        var pdf = new PDF417Control();
        var options = (PDF417Options)(this.Options);
        pdf.ErrorLevel = options.ErrorLevel;
        pdf.Columns = options.Column;
        pdf.Rows = options.Row;
        pdf.SymbolType = options.Type;
        pdf.Encoding = options.TextEncoding;
        return pdf;
    }
}

internal class QRCodeBarcode : BarcodeBase
{
    public QRCodeBarcode()
    {
        var options = new QRCodeOptions();
        options.SetNotify(this);
        this.options = options;
    }

    protected override BarCodeControlBase CreateSymbol()
    {
        var options = (QRCodeOptions)(this.Options);

        QRCodeControl qrcode;
        // Model1 selects the Model 1 control; any other model value gets Model 2.
        if (options.Model == QRCodeModel.Model1)
        {
            qrcode = new QRCodeModel1Control();
        }
        else
        {
            qrcode = new QRCodeModel2Control();
        }

        qrcode.ErrorLevel = options.ErrorLevel;
        qrcode.Version = options.Version;
        qrcode.Mask = options.Mask;
        qrcode.Connection = options.Connection;
        qrcode.ConnectionNumber = options.ConnectionNumber;
        qrcode.Encoding = options.Encoding;
        return qrcode;
    }
}

internal class MicroQRCodeBarcode : BarcodeBase
{
    public MicroQRCodeBarcode()
    {
        var options = new MicroQRCodeOptions();
        options.SetNotify(this);
        this.options = options;
    }

    protected override BarCodeControlBase CreateSymbol()
    {
        var options = (MicroQRCodeOptions)(this.Options);
        var qrcode = new MicroQRCodeControl();
        qrcode.ErrorLevel = options.ErrorLevel;
        qrcode.Version = options.Version;
        qrcode.Mask = options.Mask;
        qrcode.CodePage = options.EncodingCodePage;
        return qrcode;
    }
}

internal class MaxiCodeBarcode : BarcodeBase
{
    public MaxiCodeBarcode()
    {
        var options = new MaxiCodeOptions();
        options.SetNotify(this);
        this.options = options;
    }

    protected override BarCodeControlBase CreateSymbol()
    {
        var options = (MaxiCodeOptions)(this.Options);
        return new MaxiCodeControl { Mode = options.Mode };
    }
}

internal class Ean128Fnc1Barcode : BarcodeBase
{
    public Ean128Fnc1Barcode()
    {
        var options = new Ean128Fnc1Options();
        options.SetNotify(this);
        this.options = options;
    }

    protected override BarCodeControlBase CreateSymbol()
    {
        var options = (Ean128Fnc1Options)(this.Options);
        var ean128 = new Ean128Fnc1Control();
        // The options' resolution, module size and bar adjustment are used only when both Dpi and
        // ModuleSize are non-zero; otherwise 96 dpi, module size -1 and no adjustment are used.
        // BarCodeControlBase.ComputeSize later overwrites moduleSize with the wrapper's ModuleSize
        // whenever AutoModuleSize is off.
        if (options.Dpi != 0 && options.ModuleSize != 0)
        {
            ean128.horizontalResolution = ean128.verticalResolution = options.Dpi;
            ean128.moduleSize = options.ModuleSize;
            ean128.widthAdjustment = options.BarAdjust;
        }
        else
        {
            ean128.horizontalResolution = ean128.verticalResolution = 96;
            ean128.moduleSize = -1;
            ean128.widthAdjustment = 0;
        }

        // -1 is the same value the base class starts with for rowHeight.
        ean128.rowHeight = -1;
        ean128.Encoding = System.Text.Encoding.ASCII;
        return ean128;
    }
}

internal class Code39Barcode : BarcodeBase
{
    protected override BarCodeControlBase CreateSymbol()
    {
        return new Code39Control
        {
            compositeType = this.GS1Type,
            Encoding = System.Text.Encoding.ASCII
        };
    }
}

internal class Code93Barcode : BarcodeBase
{
    protected override BarCodeControlBase CreateSymbol()
    {
        return new Code93Control
        {
            compositeType = this.GS1Type,
            Encoding = System.Text.Encoding.ASCII
        };
    }
}

internal class Code11Barcode : BarcodeBase
{
    protected override BarCodeControlBase CreateSymbol()
    {
        return new Code11Control
        {
            compositeType = this.GS1Type,
            Encoding = System.Text.Encoding.ASCII
        };
    }
}

internal class RssBarcode : BarcodeBase
{
    protected override BarCodeControlBase CreateSymbol()
    {
        return new RssControl
        {
            compositeType = this.GS1Type,
            Encoding = System.Text.Encoding.ASCII
        };
    }

    internal class Rss14Barcode : BarcodeBase
    {
        protected override BarCodeControlBase CreateSymbol()
        {
            return new BarCodeBase
            {
                compositeType = this.GS1Type,
                Encoding = System.Text.Encoding.ASCII
            };
        }
    }

    /// <summary>
    /// Uses a row height of 1 and takes the row count from the options on each rebuild.
    /// </summary>
    internal class RssExpandedStackedBarcode : BarcodeBase
    {
        public RssExpandedStackedBarcode()
        {
            var options = new RssExpandedStackedOptions();
            options.SetNotify(this);
            this.options = options;
        }

        protected override BarCodeControlBase CreateSymbol()
        {
            var options = (RssExpandedStackedOptions)(this.Options);
            return new StackedBarCode
            {
                compositeType = this.GS1Type,
                rowHeight = 1,
                Encoding = System.Text.Encoding.ASCII,
                RowCount = options.RowCount
            };
        }
    }

    internal class RssLimitedBarcode : BarcodeBase
    {
        protected override BarCodeControlBase CreateSymbol()
        {
            return new RssLimitedControl
            {
                compositeType = this.GS1Type,
                Encoding = System.Text.Encoding.ASCII
            };
        }
    }

    internal class DataMatrixBarcode : BarcodeBase
    {
        public DataMatrixBarcode()
        {
            var options = new DataMatrixOptions();
            options.SetNotify(this);
            this.options = options;
        }

        protected override BarCodeControlBase CreateSymbol()
        {
            var options = (DataMatrixOptions)(this.Options);

            DataMatrixControl datamatrix;
            // Any ECC mode other than ECC200 builds the ECC 000 control; both controls get all
            // option values.
            if (options.EccMode != DataMatrixEccMode.ECC200)
            {
                datamatrix = new DataMatrixEcc000Control();
            }
            else
            {
                datamatrix = new DataMatrixEcc200Control();
            }

            datamatrix.Ecc200SymbolSize = options.Ecc200SymbolSize;
            datamatrix.Ecc000_140SymbolSize = options.Ecc000_140SymbolSize;
            datamatrix.Ecc200EncodingMode = options.Ecc200EncodingMode;
            datamatrix.EccMode = options.EccMode;
            datamatrix.FileIdentifier = options.FileIdentifier;
            datamatrix.StructuredAppend = options.StructuredAppend;
            datamatrix.StructureNumber = options.StructureNumber;
            datamatrix.Encoding = options.TextEncoding;
            return datamatrix;
        }
    }

    internal class MicroPdf417Barcode : BarcodeBase
    {
        public MicroPdf417Barcode()
        {
            var options = new MicroPDF417Options();
            options.SetNotify(this);
            this.options = options;
        }

        protected override BarCodeControlBase CreateSymbol()
        {
            var pdf = new MicroPDF417Control();
            var options = (MicroPDF417Options)(this.Options);
            pdf.CompactionMode = options.CompactionMode;
            pdf.FileId = options.FileID;
            pdf.SegmentCount = options.SegmentCount;
            pdf.SegmentIndex = options.SegmentIndex;
            pdf.Version = options.Version;
            pdf.Encoding = options.TextEncoding;
            return pdf;
        }
    }

    internal class GS1CompositeEanBarcode : BarcodeBase
    {
        private readonly int sequence;

        /// <summary>
        /// The sequence is fixed here and passed to every symbol this wrapper builds.
        /// </summary>
        public GS1CompositeEanBarcode(int sequence)
        {
            this.sequence = sequence;
            var options = new GS1CompositeOptions();
            options.SetNotify(this);
            this.options = options;
        }

        protected override BarCodeControlBase CreateSymbol()
        {
            return new GS1CompositeEanControl(this.sequence)
            {
                Encoding = System.Text.Encoding.ASCII
            };
        }
    }

    internal class GS1CompositeRssBarcode : BarcodeBase
    {
        private readonly int sequence;

        public GS1CompositeRssBarcode(int sequence)
        {
            this.sequence = sequence;
            var options = new GS1CompositeOptions();
            options.SetNotify(this);
            this.options = options;
        }

        protected override BarCodeControlBase CreateSymbol()
        {
            return new GS1CompositeRssControl(this.sequence)
            {
                Encoding = System.Text.Encoding.ASCII
            };
        }
    }
}

/// <summary>
/// Base for symbol renderers. Text is encoded to bytes when set, validated once per text by
/// EnsureEncoded, measured by ComputeSize and drawn by Render. Subclasses supply the module-size
/// choice, the measurement and the drawing, using the DrawBar and DrawBox helpers.
/// </summary>
internal abstract class BarCodeControlBase
{
    /// <summary>
    /// Characters from SpacerStart to SpacerEnd are not encoded as text; EncodeBytes turns each one
    /// into a single byte, its code minus Fnc1Offset. 0x2000 (8192) becomes 240 and 0x200F (8207)
    /// becomes 255.
    /// </summary>
    protected const char SpacerStart = '\u2000';

    protected const char SpacerEnd = '\u200F';

    protected const short Fnc1Offset = 7952;

    protected const float TwipsPerInch = 1440;

    private string text;

    public bool showLabel = true;

    /// <summary>
    /// Working module size used while drawing; -1 means unset, which ApplyResolution skips. The
    /// public ModuleSize property is the separate requestedModuleSize.
    /// </summary>
    public double moduleSize = -1;

    private double requestedModuleSize = -1;

    public double rowHeight = -1;

    public int horizontalResolution = 96;

    public int verticalResolution = 96;

    public int scalePercent = 100;

    /// <summary>
    /// baseSize and measuredSize are both set by ComputeSize; Render copies baseSize into drawSize.
    /// </summary>
    public C1.Win.Interop.Size baseSize;

    public C1.Win.Interop.Size drawSize;

    public C1.Win.Interop.Size measuredSize;

    /// <summary>
    /// Set by Render; FillRect, DrawPolygon and DrawCircle add it to every coordinate, so
    /// subclasses draw relative to the symbol's top-left corner.
    /// </summary>
    private C1.Win.Interop.Point origin;

    private bool encoded;

    private bool autoModuleSize = true;

    private bool hasComposite;

    protected bool textChanged;

    public QuietZone QuietZone { get; } = new QuietZone();

    /// <summary>
    /// Filled by BarcodeBase.ComputeSize before it measures; an empty request is stored as 0x0.
    /// </summary>
    public C1.Win.Interop.Size requestedSize = new C1.Win.Interop.Size(0, 0);

    public int rowLimit = -1;

    public GS1CompositeType compositeType;

    protected byte[] encodedBytes;

    protected byte[] rawBytes;

    protected double minBarWidth;

    protected double maxBarWidth;

    public int widthAdjustment;

    public int heightAdjustment;

    protected bool HasCompositePart
    {
        get => this.hasComposite;
        set => this.hasComposite = value;
    }

    public double ModuleSize
    {
        get => this.requestedModuleSize;
        set => this.requestedModuleSize = value;
    }

    public bool AutoModuleSize
    {
        get => this.autoModuleSize;
        set => this.autoModuleSize = value;
    }

    private static readonly System.Text.Encoding DefaultEncoding = BarCodeOptionsBase.DefaultEncoding;

    // Codepage to encode value of barcode.
    private System.Text.Encoding encoding = DefaultEncoding;

    /// <summary>
    /// Null is replaced by the default on both get and set. Bytes are produced in the Text setter,
    /// so changing Encoding later does not re-encode text that is already set.
    /// </summary>
    public virtual System.Text.Encoding Encoding
    {
        get
        {
            return this.encoding ?? DefaultEncoding;
        }
        set
        {
            this.encoding = value ?? DefaultEncoding;
        }
    }

    /// <summary>
    /// Any assignment clears encoded so validation runs again. textChanged is reset before
    /// PreprocessText, so an override can set it. A null value leaves the previously encoded bytes
    /// in place.
    /// </summary>
    public string Text
    {
        get => this.text;
        set
        {
            this.text = value;
            this.encoded = false;
            if (this.text != null)
            {
                this.textChanged = false;
                string t = this.PreprocessText(this.text);
                this.encodedBytes = EncodeBytes(t, this.Encoding);
            }
        }
    }

    internal static byte[] EncodeBytes(string text, System.Text.Encoding encoding)
    {
        var temp = new byte[encoding.GetByteCount(text.ToCharArray())];
        int k, s = 0, d = 0;
        for (k = 0; k < text.Length; k++)
        {
            if (text[k] >= SpacerStart && text[k] <= SpacerEnd)
            {
                if (k != s)
                {
                    byte[] t = encoding.GetBytes(text.Substring(s, k - s));
                    Array.Copy(t, 0, temp, d, t.Length);
                    d += t.Length;
                }

                s = k + 1;
                temp[d++] = (byte)(text[k] - Fnc1Offset);
            }
        }

        if (k != s)
        {
            byte[] t = encoding.GetBytes(text.Substring(s, k - s));
            Array.Copy(t, 0, temp, d, t.Length);
            d += t.Length;
        }

        var result = new byte[d];
        Array.Copy(temp, 0, result, 0, d);
        return result;
    }

    /// <summary>
    /// Subclasses may override this to show something other than the raw text.
    /// </summary>
    public virtual string DisplayText => this.text;

    public virtual bool HasChecksum => false;

    /// <summary>
    /// encoded turns true only after ValidateData returns, so failing validation runs again on the
    /// next call.
    /// </summary>
    public void EnsureEncoded()
    {
        if (!this.encoded)
        {
            this.ValidateData();
            this.encoded = true;
        }
    }

    /// <summary>
    /// With AutoModuleSize on, the subclass picks the module size; otherwise the requested
    /// ModuleSize is copied into the working field. The measured size is stored in both
    /// measuredSize and baseSize.
    /// </summary>
    public C1.Win.Interop.Size ComputeSize()
    {
        this.EnsureEncoded();
        if (this.autoModuleSize)
        {
            this.ApplyAutoModuleSize();
        }
        else
        {
            this.moduleSize = this.ModuleSize;
        }

        this.measuredSize = this.baseSize = this.CalculateSymbolSize();
        return this.measuredSize;
    }

    /// <summary>
    /// The origin must be set before DrawSymbol, since every fill is shifted by it. drawSize is
    /// whatever the last ComputeSize measured.
    /// </summary>
    public void Render(IDrawingDevice device, Color color, C1.Win.Interop.Point location)
    {
        this.origin = location;
        this.drawSize = this.baseSize;
        this.EnsureEncoded();
        this.DrawSymbol(device, color);
    }

    protected virtual string PreprocessText(string text)
    {
        return text;
    }

    /// <summary>
    /// Null or empty bytes raise NotHaveValue. Any non-default compositeType turns HasCompositePart
    /// on; nothing here turns it off, but each rebuild starts from a new symbol.
    /// </summary>
    protected virtual void ValidateData()
    {
        if (this.encodedBytes == null || this.encodedBytes.Length == 0)
        {
            throw new BarCodeException(BarCodeException.EnumErrorCode.NotHaveValue);
        }

        if (this.compositeType != default(GS1CompositeType))
        {
            this.HasCompositePart = true;
        }
    }

    /// <summary>
    /// The product is computed in int before dividing. Example: 500 at 96 gives 48000 / 25400.0,
    /// about 1.89.
    /// </summary>
    protected double ConvertUnits(int value, int resolution)
    {
        return value * resolution / 25400.0;
    }

    /// <summary>
    /// Truncates the module size to int, converts it, and raises results below 1 to 1. Example: 200
    /// at 96 gives about 0.756, so 1 is used.
    /// </summary>
    protected virtual void ApplyResolution()
    {
        if (moduleSize != -1)
        {
            moduleSize = ConvertUnits((int)moduleSize, horizontalResolution);
            if (moduleSize < 1)
            {
                moduleSize = 1;
            }
        }
    }

    /// <summary>
    /// Zero maps to 1 instead of being scaled; otherwise the value is scaled by scalePercent, so 10
    /// at 150 percent gives 15.
    /// </summary>
    protected double ScaleValue(double x)
    {
        if (x == 0)
        {
            return 1;
        }

        return (x * scalePercent) / 100;
    }

    protected abstract void ApplyAutoModuleSize();

    protected abstract C1.Win.Interop.Size CalculateSymbolSize();

    /// <summary>
    /// Draws one bar spanning module indices start to start+length-1, clipped to the window
    /// ClipRange allows. A bar fully outside the window is not drawn. A partly clipped bar moves
    /// its left edge right and its right edge left by one module per clipped module. x, y, cx and
    /// cy are edge coordinates, not width and height.
    /// </summary>
    protected void DrawBar(IDrawingDevice device, Color color, double x, double y, double cx, double cy, int count, int start, int length, int lowerLimit, int upperMargin)
    {
        int cLeft, cRight;
        if (!ClipRange(count, start, length, lowerLimit, upperMargin, out cLeft, out cRight))
        {
            if (cLeft != 0)
            {
                x += moduleSize * cLeft;
            }

            if (cRight != 0)
            {
                cx -= moduleSize * cRight;
            }

            DrawBox(device, color, x, y, cx, cy);
        }
    }

    /// <summary>
    /// Takes two corners and swaps x with cx if they are reversed (y is not swapped), then turns
    /// them into width and height. Adjustments are added only when non-zero, with a minimum of 1.
    /// Example: x 10, cx 14, widthAdjustment -5 gives width -1, so 1 is used. Nothing is drawn when
    /// horizontalResolution is -1.
    /// </summary>
    protected void DrawBox(IDrawingDevice device, Color color, double x, double y, double cx, double cy)
    {
        if (cx < x)
        {
            double t = x;
            x = cx;
            cx = t;
        }

        cx -= x;
        cy -= y;

        if (this.horizontalResolution != -1)
        {
            if (this.widthAdjustment != 0)
            {
                cx += this.widthAdjustment;
                if (cx < 1)
                {
                    cx = 1;
                }
            }

            if (this.heightAdjustment != 0)
            {
                cy += this.heightAdjustment;
                if (cy < 1)
                {
                    cy = 1;
                }
            }

            this.FillRect(device, new C1.Win.Interop.Rect((float)x, (float)y, (float)cx, (float)cy), color);
            return;
        }
    }

    protected abstract void DrawSymbol(IDrawingDevice device, Color color);

    /// <summary>
    /// Shifts copies of the points by the origin, leaving the caller's array unchanged.
    /// </summary>
    protected void DrawPolygon(IDrawingDevice device, C1.Win.Interop.Point[] points)
    {
        var temp = new C1.Win.Interop.Point[points.Length];
        for (int i = 0; i < points.Length; i++)
        {
            C1.Win.Interop.Point t = points[i];
            temp[i] = new C1.Win.Interop.Point(t.X + this.origin.X, t.Y + this.origin.Y);
        }

        device.FillPolygon(temp);
    }

    /// <summary>
    /// Only the center is shifted by the origin; the other values go to the device unchanged.
    /// </summary>
    protected void DrawCircle(IDrawingDevice device, C1.Win.Interop.Point center, double x, double y, double cx)
    {
        device.DrawEllipse(new C1.Win.Interop.Point(center.X + this.origin.X, center.Y + this.origin.Y), x, y, cx);
    }

    /// <summary>
    /// The allowed window is lowerLimit to count-upperMargin-1. Returns true when the run misses it
    /// entirely; otherwise reports how many modules stick out on each side. Example: count 20,
    /// lowerLimit 2, upperMargin 3 gives window 2..16. Run 0..4 gives cLeft 2; run 15..18 gives
    /// cRight 2; run 17..19 returns true.
    /// </summary>
    protected static bool ClipRange(int count,
        int start,
        int length,
        int lowerLimit,
        int upperMargin,
        out int cLeft,
        out int cRight)
    {
        cLeft = cRight = 0;

        int p0 = lowerLimit;
        int p1 = count - upperMargin - 1;
        int p2 = start;
        int p3 = start + length - 1;

        if (p3 < p0 || p2 > p1)
        {
            return true;
        }

        if (p2 < p0 && p3 >= p0)
        {
            cLeft = p0 - p2;
        }

        if (p2 <= p1 && p3 > p1)
        {
            cRight = p3 - p1;
        }

        return false;
    }

    /// <summary>
    /// Adds the origin to the rectangle's position before filling it on the device.
    /// </summary>
    private void FillRect(IDrawingDevice device, C1.Win.Interop.Rect rect, Color color)
    {
        var temp = new C1.Win.Interop.Rect(rect.X + this.origin.X, rect.Y + this.origin.Y, rect.Width, rect.Height);
        device.FillRectangle(temp);
    }
}
