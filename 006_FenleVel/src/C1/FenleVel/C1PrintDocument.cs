/*
 * Defines the core state of a printable document and moves it to and from a binary property
 * stream. The static constructor fills a type-to-id table for the serializer, sets process-wide
 * defaults and fixes the format version, and throws if the recorded assembly version disagrees.
 * The instance constructor decides isLegacyFormat from a license check before calling
 * InitDocument. NS_Serialize writes each field under a numbered Prop id, often only when it
 * differs from a default. NS_Deserialize reads properties back one at a time through
 * NS_DeserializeProp, then runs the post-load fixups. The creation graphics are built lazily, so
 * every path that reads the creation DPI or device calls EnsureCreationGraphics first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Xml.Serialization;

using C1.FenleVel.DataBinding;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Scripting;
using C1.FenleVel.Serialization;
using C1.FenleVel.Localization;

namespace C1.FenleVel
{
  /// <summary>
  ///Represents a document that can be previewed, printed or exported to an external format.
  /// </summary>
  [C1OpenXmlSerialization("/document/document.xml")]
  [C1Description("C1PrintDocument", "VelteNor Document. Represents a document that can be previewed, printed or exported to an external format.")]
  [System.Drawing.ToolboxBitmap(typeof(C1.FenleVel.C1PrintDocument), "C1PrintDocument.png")]
  [System.ComponentModel.Designer("C1.Win.Design.C1ComponentDesigner")]
  [LicenseProviderAttribute(typeof(LicenseHelper))]
  public partial class C1PrintDocument
    : Component,
    IStyleOwner,
    ICollectionOwner,
    IDocumentLocation,
    IC1FormatVersionProvider,
    IC1NativeSerializable,
    IC1SerializableObject,
    IScriptContext,
    IC1Document,
    ISupportInitialize

  {
    internal const string PlaceholderVersion = "???";
    /// <summary>
    /// The static constructor builds currentVersion as new Version(2, 7) and passes the literal
    /// "2.7" to the format version instead of using this constant, so a version change must touch
    /// all three places.
    /// </summary>
    internal const string VersionString = "2.7";

    /// <summary>
    /// Filled in the static constructor from the executing assembly's version string and then
    /// compared with AssemblyVersion; if they differ, the type initializer throws and the class
    /// cannot be used at all. Because the field is public, static and not readonly, any code can
    /// overwrite it after initialization.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public static string c_AssemblyVersion;

    /// <summary>
    /// Built last in the static constructor, from the fixed format string and c_AssemblyVersion, so
    /// it only exists once the version check has passed.
    /// </summary>
    private static C1FormatVersion formatVersion;

    /// <summary>
    /// Each flag is a distinct power of two, so several can share one integer through GetFlag and
    /// SetFlag; for example Locked plus Dirty is 1 + 4 = 5, and SerializeReflowable tests and sets
    /// bit 256.
    /// </summary>
    internal const int FlagLocked = 1;
    internal const int FlagHidden = 2;
    internal const int FlagDirty = 4;
    internal const int FlagPrintable = 16;
    internal const int FlagEmbedded = 32;
    internal const int FlagPreviewed = 64;
    internal const int FlagSecured = 128;
    internal const int FlagReflowable = 256;
    internal const int FlagAutoSized = 512;
    internal const bool DefaultCompatibility = false;
    internal const DocumentOriginEnum DefaultOrigin = DocumentOriginEnum.C1PrintDocument;
    /// <summary>
    /// ShouldSerializeTagOpenParen, ShouldSerializeTagCloseParen and ShouldSerializeTagEscapeString
    /// compare against these same literals written inline, so a document using the defaults writes
    /// none of the three tag strings.
    /// </summary>
    internal const string DefaultTagOpen = "[";
    internal const string DefaultTagClose = "]";
    internal const string DefaultTagEscape = "\\";
    /// <summary>
    /// EmfPlusOnly has the numeric value 4 in System.Drawing.Imaging, which is the default
    /// NS_Serialize passes when it decides whether to write emfType.
    /// </summary>
    internal const EmfType DefaultEmfType = EmfType.EmfPlusOnly;
    internal const StackingRulesEnum DefaultStackingRules = StackingRulesEnum.BlockTopToBottom;
    /// <summary>
    /// NS_Serialize compares defaultUnit with the raw number 1 and documentUnit with the raw number
    /// 2 rather than with these constants, so the enum values and those numbers have to stay in
    /// step.
    /// </summary>
    internal const UnitTypeEnum DefaultUnit = UnitTypeEnum.Inch;
    internal const UnitTypeEnum DefaultDocumentUnit = UnitTypeEnum.Document;
    /// <summary>
    /// indexOption starts at -1, and NS_Serialize writes it only when it differs from -1.
    /// </summary>
    internal const int UnsetValue = -1;
    internal const FormsKeyActionEnterEnum DefaultEnterAction = FormsKeyActionEnterEnum.None;
    internal const FormsKeyActionTabEnum DefaultTabAction = FormsKeyActionTabEnum.MoveAccrossDocOut;
    internal const FormsStyleEnum DefaultFormsStyle = FormsStyleEnum.Acrobat;
    internal const double GridSnapTolerance = 0.009;

    private static Type[] knownTypes;
    /// <summary>
    /// Each entry pairs a type with a short stream name and a numeric id. The ids in this table are
    /// unique but neither contiguous nor ascending: 99 to 102 and 141 to 143 are absent, and 124 to
    /// 126 are listed before 107. Any new entry therefore needs an id not already taken.
    /// </summary>
    internal static SerializerBase.SerializerEntry[] SerializerEntries;

    /// <summary>
    /// NS_Serialize writes this only when its integer value is not 0.
    /// </summary>
    [XmlAttribute("Origin")]
    [DefaultValue(DocumentOriginEnum.C1PrintDocument)]
    private DocumentOriginEnum _origin;
    /// <summary>
    /// Written to the native stream only when set. On load it is replaced by the object the reader
    /// returns.
    /// </summary>
    [XmlAttribute("PageNumberingChange")]
    private PageNumberingChange _pageNumberingChange;

    /// <summary>
    /// These statics are shared by every document in the process. The static constructor sets the
    /// measurement device to Printer, enables the defaults and leaves them unlocked.
    /// </summary>
    private static string defaultPrinterName;
    private static MeasurementDeviceEnum defaultMeasurementDevice;
    private static GraphicsHolder defaultGraphics;
    private static bool defaultsEnabled;
    private static bool defaultsLocked;

    /// <summary>
    /// creationDpi is filled from the XML setter or the native stream, but saving writes
    /// creationGraphics.DpiX instead. A value loaded here therefore does not round-trip unless the
    /// graphics report the same DPI.
    /// </summary>
    private float creationDpi;
    private MeasurementDeviceEnum creationDevice;
    private string creationPrinterName;
    /// <summary>
    /// This flag alone decides whether both the creation device and the creation printer name are
    /// serialized. ResetCreationDevice clears it.
    /// </summary>
    private bool creationDeviceSet;
    /// <summary>
    /// Created lazily by EnsureCreationGraphics and disposed by ResetCreationDevice. Code must call
    /// EnsureCreationGraphics before dereferencing it.
    /// </summary>
    private GraphicsHolder creationGraphics;
    private MeasurementDeviceEnum measurementDevice;
    private string measurementPrinterName;

    /// <summary>
    /// On save this field is ignored and a freshly initialized SystemInfo is written. On load the
    /// stored object is read back into this field.
    /// </summary>
    [C1TypeSerialization(C1TypeSerializationEnum.None)]
    [XmlElement("SystemInfo")]
    private SystemInfo _systemInfo;

    private DocumentBody body;
    private OutlineNodeCollection outlines;
    private UnitTypeEnum defaultUnit;
    private Dictionary dictionary;
    private DocumentInfo documentInfo;
    private DocumentPageLayouts pageLayouts;
    private StackingRulesEnum stacking;
    private UnitTypeEnum documentUnit;
    private TagCollection tags;
    private Style style;
    private string tagOpenParen;
    private string tagCloseParen;
    private string tagEscapeString;
    private EmfType emfType;
    /// <summary>
    /// Unlike most options, this is written unconditionally on every save.
    /// </summary>
    private int intOption;
    private BusyStateEnum busyState;
    private FormsKeyActionTabEnum formsKeyActionTab;
    private FormsKeyActionEnterEnum formsKeyActionEnter;
    private FormsStyleEnum formsStyle;
    /// <summary>
    /// Written as a type only when it is non-null.
    /// </summary>
    private Type tagsInputDialogClass;

    /// <summary>
    /// Always written to the native stream as its integer value, whatever that value is.
    /// </summary>
    [XmlAttribute("CreationMode")]
    [DefaultValue(DocumentCreationMode.Unknown)]
    private DocumentCreationMode _creationMode;

    private C1.Win.LongOperationEventHandler longOperationHandler;
    private EventHandler startingHandler;
    private EventHandler endedHandler;
    private EventHandler changedHandler;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal const int BaseSerializationVersion = 1;

    /// <summary>
    /// These ids tag each property in the native stream, and NS_DeserializeProp switches on them.
    /// Renumbering one would send existing streams into the wrong field. PropFontHandling (16) is
    /// read but not written by NS_Serialize; it loads straight into
    /// fontProcessingOptions.FontHandling.
    /// </summary>
    private const int PropSystemInfo = 1;
    private const int PropCreationDpi = 2;
    private const int PropDocumentFonts = 3;
    private const int PropEmbeddedFonts = 4;
    private const int PropOrigin = 5;
    private const int PropPageNumberingChange = 6;
    private const int PropBody = 7;
    private const int PropOutlines = 8;
    private const int PropDictionary = 9;
    private const int PropDocumentInfo = 10;
    private const int PropPageLayouts = 11;
    private const int PropStackingRules = 12;
    private const int PropDocumentUnit = 13;
    private const int PropDefaultUnit = 14;
    private const int PropTags = 15;
    private const int PropFontHandling = 16;
    private const int PropStyle = 17;
    private const int PropTagOpenParen = 18;
    private const int PropTagCloseParen = 19;
    private const int PropTagEscapeString = 20;
    private const int PropEmfType = 21;
    private const int PropIntOption = 22;
    private const int PropIndexOption = 23;
    private const int PropTagsInputDialogClass = 24;
    private const int PropCreationMode = 25;
    private const int PropAdditionalObjects = 26;
    private const int PropUsageInfo = 27;
    private const int PropExtraString1 = 28;
    private const int PropExtraString2 = 29;
    private const int PropExtraString3 = 30;
    private const int PropExtraString4 = 31;
    private const int PropUserData = 32;
    private const int PropPages = 33;
    private const int PropDataSchema = 34;
    private const int PropScriptingOptions = 35;
    private const int PropCompatibilityOptions = 36;
    private const int PropFormsKeyActionTab = 37;
    private const int PropFormsKeyActionEnter = 38;
    private const int PropFormsStyle = 39;
    private const int PropDocumentSerializer = 40;
    private const int PropFontProcessingOptions = 41;
    private const int PropCreationDevice = 42;
    private const int PropCreationPrinterName = 43;

    internal const double SpacingRatioLarge = 0.7;
    internal const double SpacingRatioSmall = 0.3;
    internal const string DisableNoPrintersWarningKey = "Software\\VelteNor\\C1PrintDocument\\DisableNoPrintersWarning";
    internal const string DisableDuplicateFontWarningKey = "Software\\VelteNor\\C1PrintDocument\\DisableDuplicateFontWarning";
    internal const double ScaleTolerance = 0.1;
    internal const int DefaultResolution = 100;

    /// <summary>
    /// Set once to 2.7 in the static constructor.
    /// </summary>
    private static readonly Version currentVersion;
    /// <summary>
    /// Captured once at type initialization from Environment.UserInteractive, so a later change to
    /// the environment is not seen.
    /// </summary>
    private static bool userInteractive;
    /// <summary>
    /// Because the field is ThreadStatic and has no initializer, each thread sees its own list, and
    /// that list is null until assigned on that thread.
    /// </summary>
    [ThreadStatic]
    private static List<FontFamily> fontFamilies;
    /// <summary>
    /// Fourteen font family names in a fixed order, set in the static constructor.
    /// </summary>
    private static string[] fallbackFontNames;

    private UsageInfo usageInfo;
    private Utils.FontCache fontCache;
    private PageRenderer pageRenderer;
    private LayoutState layoutState;
    private CacheState cacheState;
    private RenderState2 renderState;
    private bool isSuspended;
    private bool isModified;

    /// <summary>
    /// Written only when set. It is read with no target instance and no type hint, so the object
    /// comes back as whatever type the stream recorded.
    /// </summary>
    [XmlElement("UserData")]
    [C1TypeSerialization(C1TypeSerializationEnum.Default)]
    [C1CheckSerializable]
    [C1IgnoreDeserializeError]
    private object _userData;

    private PageLayout pageLayout;
    private PageLayout mergedPageLayout;
    private PageLayout resolvedPageLayout;
    private PageLayout tempPageLayout;
    private Hashtable lookupTable;
    private bool lookupValid;
    private C1Page currentPage;
    private ArrayList additionalObjects;
    private C1PageCollection pages;
    private WarningCollection warnings;
    private SystemTagCollection systemTags;
    private EmbeddedFontCollection embeddedFonts;
    private DocumentFontCollection documentFonts;
    private int firstPageIndex;
    private int lastPageIndex;
    /// <summary>
    /// Together with firstPageIndex and lastPageIndex, these fields record a page span of the
    /// document.
    /// </summary>
    private C1Page lastPage;
    private PageTracker pageTracker;
    /// <summary>
    /// reflowStart and reflowEnd hold the bounds of a reflow range.
    /// </summary>
    private int reflowStart;
    private int reflowEnd;
    private GenerationState generationState;
    private double scaleFactor;
    private ScriptingOptions scriptingOptions;
    private CompatibilityOptions compatibilityOptions;
    private FontProcessingOptions fontProcessingOptions;
    private C1DataSchema dataSchema;
    private double offsetX;
    private double offsetY;
    private TagParserBase tagParser;
    private EventHandler documentStartingHandler;
    private EventHandler documentEndedHandler;
    private PageConfigureEventHandler pageConfigureHandler;
    private PageEventHandler pageAddedHandler;
    private PageEventHandler pageChangedHandler;
    private PageEventHandler pageUpdatedHandler;
    private PageEventHandler pageRemovedHandler;
    private EventHandler pagesChangedHandler;
    private EventHandler generationStartedHandler;
    private EventHandler generationEndedHandler;
    private InputValueChangedEventHandler inputValueChangedHandler;
    private EventHandler busyStateChangedHandler;
    private string extraString1;
    private string extraString2;
    private string extraString3;
    private string extraString4;
    /// <summary>
    /// Flag for the ISupportInitialize begin and end pair this class implements.
    /// </summary>
    private bool initializing;
    /// <summary>
    /// Set in the constructor from the license check and left internal so other parts of the class
    /// can read it.
    /// </summary>
    internal bool isLegacyFormat;
    internal bool AdditionalObjectSerializer;
    internal bool isPrinting;
    private DocumentBase documentBase;
    private RenderEngine renderEngine;

    /// <summary>
    /// The order of steps matters here. c_AssemblyVersion must be set first because both the
    /// version check and formatVersion use it, and the check runs just before formatVersion is
    /// built. An exception anywhere in this constructor surfaces as a TypeInitializationException
    /// on every later use of the type.
    /// </summary>
    static C1PrintDocument()
    {
      c_AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
      // Fills knownTypes with three types: RenderObject, RenderFragment and C1Page.
      knownTypes = new Type[] { typeof(RenderObject), typeof(RenderFragment), typeof(C1Page) };
      // The serializer uses this table to name and number types. Each type appears once, and the
      // list order is not the id order.
      SerializerEntries = new SerializerBase.SerializerEntry[]
      {
        new SerializerBase.SerializerEntry(typeof(C1PrintDocument), "C1PrintDocument", 1),
        new SerializerBase.SerializerEntry(typeof(LineDef), "LD", 2),
        new SerializerBase.SerializerEntry(typeof(Style.BoolPropSerializer), "BoolPropSerializer", 3),
        new SerializerBase.SerializerEntry(typeof(Style.IntPropSerializer), "IntPropSerializer", 4),
        new SerializerBase.SerializerEntry(typeof(Style.FloatPropSerializer), "FloatPropSerializer", 5),
        new SerializerBase.SerializerEntry(typeof(Style.LengthBasePropSerializer), "LengthBasePropSerializer", 6),
        new SerializerBase.SerializerEntry(typeof(Style.LineDefPropSerializer), "LineDefPropSerializer", 7),
        new SerializerBase.SerializerEntry(typeof(Style.ImageAlignHorzEnumPropSerializer), "ImageAlignHorzEnumPropSerializer", 8),
        new SerializerBase.SerializerEntry(typeof(Style.ImageAlignVertEnumPropSerializer), "ImageAlignVertEnumPropSerializer", 9),
        new SerializerBase.SerializerEntry(typeof(Style.StringPropSerializer), "StringPropSerializer", 10),
        new SerializerBase.SerializerEntry(typeof(Style.DictionaryImageLinkPropSerializer), "DictionaryImageLinkPropSerializer", 11),
        new SerializerBase.SerializerEntry(typeof(Style.FontPropSerializer), "FontPropSerializer", 12),
        new SerializerBase.SerializerEntry(typeof(Style.AlignHorzEnumPropSerializer), "AlignHorzEnumPropSerializer", 13),
        new SerializerBase.SerializerEntry(typeof(Style.AlignVertEnumPropSerializer), "AlignVertEnumPropSerializer", 14),
        new SerializerBase.SerializerEntry(typeof(Style.TextPositionEnumPropSerializer), "TextPositionEnumPropSerializer", 15),
        new SerializerBase.SerializerEntry(typeof(Style.C1HyperlinkTextAttrsPropSerializer), "C1HyperlinkTextAttrsPropSerializer", 16),
        new SerializerBase.SerializerEntry(typeof(Style.FlowAlignEnumPropSerializer), "FlowAlignEnumPropSerializer", 17),
        new SerializerBase.SerializerEntry(typeof(Style.WordWrapModePropSerializer), "WordWrapModePropSerializer", 18),
        new SerializerBase.SerializerEntry(typeof(Style.BrushPropSerializer), "BrushPropSerializer", 19),
        new SerializerBase.SerializerEntry(typeof(Style.ColorPropSerializer), "ColorPropSerializer", 20),
        new SerializerBase.SerializerEntry(typeof(SystemInfo), "SystemInfo", 21),
        new SerializerBase.SerializerEntry(typeof(StringDictionary), "StringDictionarySerilizer", 22),
        new SerializerBase.SerializerEntry(typeof(StringDictionaryItem), "StringDictionarySerilizerItem", 23),
        new SerializerBase.SerializerEntry(typeof(PageLayout), "PageLayout", 24),
        new SerializerBase.SerializerEntry(typeof(C1PageSettings), "PageSettings", 25),
        new SerializerBase.SerializerEntry(typeof(PageColumnDef), "ColDef", 26),
        new SerializerBase.SerializerEntry(typeof(Style), "Style", 27),
        new SerializerBase.SerializerEntry(typeof(Tag), "Tag", 28),
        new SerializerBase.SerializerEntry(typeof(UnitPoint), "UnitPoint", 29),
        new SerializerBase.SerializerEntry(typeof(TabPosition), "TabPosition", 30),
        new SerializerBase.SerializerEntry(typeof(RenderEmpty), "RenderEmpty", 31),
        new SerializerBase.SerializerEntry(typeof(RenderImage), "RenderImage", 32),
        new SerializerBase.SerializerEntry(typeof(RenderArea), "RenderArea", 33),
        new SerializerBase.SerializerEntry(typeof(RenderText), "RenderText", 34),
        new SerializerBase.SerializerEntry(typeof(RenderParagraph), "RenderParagraph", 35),
        new SerializerBase.SerializerEntry(typeof(RenderTable), "RenderTable", 36),
        new SerializerBase.SerializerEntry(typeof(RenderRichText), "RenderRichText", 37),
        new SerializerBase.SerializerEntry(typeof(RenderLine), "RenderLine", 38),
        new SerializerBase.SerializerEntry(typeof(RenderPolygon), "RenderPolygon", 39),
        new SerializerBase.SerializerEntry(typeof(RenderRectangle), "RenderRectangle", 40),
        new SerializerBase.SerializerEntry(typeof(RenderEllipse), "RenderEllipse", 41),
        new SerializerBase.SerializerEntry(typeof(RenderArc), "RenderArc", 42),
        new SerializerBase.SerializerEntry(typeof(RenderPie), "RenderPie", 43),
        new SerializerBase.SerializerEntry(typeof(RenderRoundRectangle), "RenderRoundRectangle", 44),
        new SerializerBase.SerializerEntry(typeof(RenderGraphics), "RenderGraphics", 45),
        new SerializerBase.SerializerEntry(typeof(RenderToc), "RenderToc", 46),
        new SerializerBase.SerializerEntry(typeof(RenderTocItem), "RenderTocItem", 47),
        new SerializerBase.SerializerEntry(typeof(ParagraphText), "ParagraphText", 48),
        new SerializerBase.SerializerEntry(typeof(ParagraphImage), "ParagraphImage", 49),
        new SerializerBase.SerializerEntry(typeof(RenderInputButton), "RenderInputButton", 50),
        new SerializerBase.SerializerEntry(typeof(RenderInputCheckBox), "RenderInputCheckBox", 51),
        new SerializerBase.SerializerEntry(typeof(RenderInputRadioButton), "RenderInputRadioButton", 52),
        new SerializerBase.SerializerEntry(typeof(RenderInputText), "RenderInputText", 53),
        new SerializerBase.SerializerEntry(typeof(RenderInputComboBox), "RenderInputComboBox", 54),
        new SerializerBase.SerializerEntry(typeof(RenderInputFragment), "RenderInputFragment", 55),
        new SerializerBase.SerializerEntry(typeof(ActionHandlerLink), "ActionHandlerLink", 56),
        new SerializerBase.SerializerEntry(typeof(ActionHandlerFileOpen), "ActionHandlerFileOpen", 57),
        new SerializerBase.SerializerEntry(typeof(ActionHandlerFileSave), "ActionHandlerFileSave", 58),
        new SerializerBase.SerializerEntry(typeof(ActionHandlerHistoryNext), "ActionHandlerHistoryNext", 59),
        new SerializerBase.SerializerEntry(typeof(ActionHandlerHistoryPrev), "ActionHandlerHistoryPrev", 60),
        new SerializerBase.SerializerEntry(typeof(ActionHandlerPageSetup), "ActionHandlerPageSetup", 61),
        new SerializerBase.SerializerEntry(typeof(ActionHandlerPageView), "ActionHandlerPageView", 62),
        new SerializerBase.SerializerEntry(typeof(ActionHandlerPrint), "ActionHandlerPrint", 63),
        new SerializerBase.SerializerEntry(typeof(ActionHandlerReflow), "ActionHandlerReflow", 64),
        new SerializerBase.SerializerEntry(typeof(InputAction), "InputAction", 65),
        new SerializerBase.SerializerEntry(typeof(RenderInputComboBoxItem), "RenderInputComboBoxItem", 66),
        new SerializerBase.SerializerEntry(typeof(TableCol), "TableCol", 67),
        new SerializerBase.SerializerEntry(typeof(TableRow), "TableRow", 68),
        new SerializerBase.SerializerEntry(typeof(TableVectorGroup), "TableVectorGroup", 69),
        new SerializerBase.SerializerEntry(typeof(TableCell), "TableCell", 70),
        new SerializerBase.SerializerEntry(typeof(UserCellGroup), "UserCellGroup", 71),
        new SerializerBase.SerializerEntry(typeof(UsageInfo), "UsageInfo", 72),
        new SerializerBase.SerializerEntry(typeof(PageColumn), "Col", 73),
        new SerializerBase.SerializerEntry(typeof(C1Page), "Page", 74),
        new SerializerBase.SerializerEntry(typeof(PointD), "PointD", 75),
        new SerializerBase.SerializerEntry(typeof(RenderImageFragment), "RenderImageFragment", 76),
        new SerializerBase.SerializerEntry(typeof(RenderAreaFragment), "RenderAreaFragment", 77),
        new SerializerBase.SerializerEntry(typeof(RenderTextFragment), "RenderTextFragment", 78),
        new SerializerBase.SerializerEntry(typeof(RenderParagraphFragment), "RenderParagraphFragment", 79),
        new SerializerBase.SerializerEntry(typeof(RenderTableFragment), "RenderTableFragment", 80),
        new SerializerBase.SerializerEntry(typeof(RenderRichTextFragment), "RenderRichTextFragment", 81),
        new SerializerBase.SerializerEntry(typeof(RenderGraphicsFragment), "RenderGraphicsFragment", 82),
        new SerializerBase.SerializerEntry(typeof(RenderLineFragment), "RenderLineFragment", 83),
        new SerializerBase.SerializerEntry(typeof(RenderRectangleFragment), "RenderRectangleFragment", 84),
        new SerializerBase.SerializerEntry(typeof(RenderRoundRectangleFragment), "RenderRoundRectangleFragment", 85),
        new SerializerBase.SerializerEntry(typeof(RenderC1Printable), "RenderC1Printable", 86),
        new SerializerBase.SerializerEntry(typeof(RenderC1PrintableFragment), "RenderC1PrintableFragment", 87),
        new SerializerBase.SerializerEntry(typeof(RenderEmptyFragment), "RenderEmptyFragment", 88),
        new SerializerBase.SerializerEntry(typeof(RenderObject.CalculatedAnchor), "CalculatedAnchor", 89),
        new SerializerBase.SerializerEntry(typeof(RenderTocItemFragment), "RenderTocItemFragment", 90),
        new SerializerBase.SerializerEntry(typeof(C1.FenleVel.DataBinding.DataSource), "DataSource", 91),
        new SerializerBase.SerializerEntry(typeof(C1.FenleVel.DataBinding.DataSet), "DataSet", 92),
        new SerializerBase.SerializerEntry(typeof(C1.FenleVel.DataBinding.Expression), "Expression", 93),
        new SerializerBase.SerializerEntry(typeof(C1.FenleVel.DataBinding.SortExpression), "SortExpression", 94),
        new SerializerBase.SerializerEntry(typeof(C1.FenleVel.DataBinding.Field), "Field", 95),
        new SerializerBase.SerializerEntry(typeof(C1.FenleVel.DataBinding.QueryParameter), "QueryParameter", 96),
        new SerializerBase.SerializerEntry(typeof(C1.FenleVel.DataBinding.DataSetField), "DataSetField", 97),
        new SerializerBase.SerializerEntry(typeof(C1.FenleVel.DataBinding.Aggregate), "Aggregate", 98),
        new SerializerBase.SerializerEntry(typeof(RenderBarCode), "RenderBarCode", 103),
        new SerializerBase.SerializerEntry(typeof(RenderBarCodeFragment), "RenderBarCodeFragment", 104),
        new SerializerBase.SerializerEntry(typeof(DocumentFont), "DocumentFont", 105),
        new SerializerBase.SerializerEntry(typeof(DocumentFontCollection), "DocumentFontCollection", 106),
        new SerializerBase.SerializerEntry(typeof(EmbeddedFont), "EmbeddedFont", 124),
        new SerializerBase.SerializerEntry(typeof(EmbeddedFontCollection), "EmbeddedFontCollection", 125),
        new SerializerBase.SerializerEntry(typeof(C1.Util.CodeRange), "Range", 126),
        new SerializerBase.SerializerEntry(typeof(LayoutChangeNewPage), "LayoutChangeNewPage", 107),
        new SerializerBase.SerializerEntry(typeof(LayoutChangeNewColumn), "LayoutChangeNewColumn", 108),
        new SerializerBase.SerializerEntry(typeof(LayoutChangeNewLine), "LayoutChangeNewLine", 109),
        new SerializerBase.SerializerEntry(typeof(LayoutChangeNoBreak), "LayoutChangeNoBreak", 110),
        new SerializerBase.SerializerEntry(typeof(OutlineNode), "OutlineNode", 111),
        new SerializerBase.SerializerEntry(typeof(DictionaryIcon), "DictionaryIcon", 112),
        new SerializerBase.SerializerEntry(typeof(DictionaryImage), "DictionaryImage", 113),
        new SerializerBase.SerializerEntry(typeof(C1Anchor), "C1Anchor", 114),
        new SerializerBase.SerializerEntry(typeof(C1AnchorText), "C1AnchorText", 115),
        new SerializerBase.SerializerEntry(typeof(C1Hyperlink), "C1Hyperlink", 116),
        new SerializerBase.SerializerEntry(typeof(C1HyperlinkTextAttrs), "C1HyperlinkTextAttrs", 117),
        new SerializerBase.SerializerEntry(typeof(C1LinkTargetUser), "C1LinkTargetUser", 118),
        new SerializerBase.SerializerEntry(typeof(C1LinkTargetAnchor), "C1LinkTargetAnchor", 119),
        new SerializerBase.SerializerEntry(typeof(C1LinkTargetExternalAnchor), "C1LinkTargetExternalAnchor", 120),
        new SerializerBase.SerializerEntry(typeof(C1LinkTargetFile), "C1LinkTargetFile", 121),
        new SerializerBase.SerializerEntry(typeof(C1LinkTargetPage), "C1LinkTargetPage", 122),
        new SerializerBase.SerializerEntry(typeof(C1LinkTargetDocumentLocation), "C1LinkTargetDocumentLocation", 123),
        new SerializerBase.SerializerEntry(typeof(TagListInputParams), "TagListInputParams", 127),
        new SerializerBase.SerializerEntry(typeof(TagBoolInputParams), "TagBoolInputParams", 128),
        new SerializerBase.SerializerEntry(typeof(TagDateTimeInputParams), "TagDateTimeInputParams", 129),
        new SerializerBase.SerializerEntry(typeof(TagNumericInputParams), "TagNumericInputParams", 130),
        new SerializerBase.SerializerEntry(typeof(TagStringInputParams), "TagStringInputParams", 131),
        new SerializerBase.SerializerEntry(typeof(TagListInputParamsItem), "TagListInputParamsItem", 132),
        new SerializerBase.SerializerEntry(typeof(RenderIndex), "RenderIndex", 133),
        new SerializerBase.SerializerEntry(typeof(IndexEntry), "IndexEntry", 134),
        new SerializerBase.SerializerEntry(typeof(IndexEntryOccurrence), "IndexEntryOccurrence", 135),
        new SerializerBase.SerializerEntry(typeof(IndexEntryCollection), "IndexEntryCollection", 136),
        new SerializerBase.SerializerEntry(typeof(RenderVerticalText), "RenderVerticalText", 137),
        new SerializerBase.SerializerEntry(typeof(RenderVerticalParagraph), "RenderVerticalParagraph", 138),
        new SerializerBase.SerializerEntry(typeof(RenderVerticalTextFragment), "RenderVerticalTextFragment", 139),
        new SerializerBase.SerializerEntry(typeof(RenderVerticalParagraphFragment), "RenderVerticalParagraphFragment", 140),
        new SerializerBase.SerializerEntry(typeof(C1AnchorInfo), "C1AnchorInfo", 144),
        new SerializerBase.SerializerEntry(typeof(C1AnchorInfoCollection), "C1AnchorInfoCollection", 145),
        new SerializerBase.SerializerEntry(typeof(DocumentLocation), "DocumentLocation", 146),
        new SerializerBase.SerializerEntry(typeof(DocumentInfo), "DocumentInfo", 147),
        new SerializerBase.SerializerEntry(typeof(DictionaryImageLink), "DictionaryImageLink", 148),
        new SerializerBase.SerializerEntry(typeof(DictionaryIconLink), "DictionaryIconLink", 149)
      };
      // The process-wide defaults start as printer measurement, enabled and unlocked.
      defaultMeasurementDevice = MeasurementDeviceEnum.Printer;
      defaultsEnabled = true;
      defaultsLocked = false;
      currentVersion = new Version(2, 7);
      // Read once here, so every document in the process shares the value captured at type
      // initialization.
      userInteractive = Environment.UserInteractive;
      fallbackFontNames = new string[]
      {
        "MS UI Gothic", "MS Mincho", "Arial Unicode MS", "Batang", "Gulim", "Microsoft YaHei", "Microsoft JhengHei",
        "MingLiU", "SimHei", "SimSun", "Times New Roman", "Microsoft Sans Serif", "Tahoma", "Verdana"
      };
      // Compares the string read from the executing assembly with AssemblyVersion. When they
      // differ, the exception aborts type initialization, and every later attempt to use the class
      // fails.
      if (c_AssemblyVersion != AssemblyVersion.ToString())
        throw new Exception("Client AssemblyVersion does not equal real assembly version, please set C1PrintDocument.c_AssemblyVersion constant as AssemblyVersion of C1.FenleVel.2.dll");
      // Built only after the check passes, so a mismatch leaves formatVersion unset and the type
      // unusable.
      formatVersion = new C1FormatVersion("2.7", c_AssemblyVersion);
    }

    /// <summary>
    /// -1 marks the index option as unset; NS_Serialize omits the value while it stays -1.
    /// </summary>
    private int indexOption = -1;

    /// <summary>
    /// Decides isLegacyFormat before any document state exists, then hands all field setup to
    /// InitDocument.
    /// </summary>
    public C1PrintDocument()
    {
      DocumentReference reference = null;
      // TryValidate returns success and may also hand back a reference. With no reference, the
      // result alone decides: a failed check gives isLegacyFormat = true.
      bool licensed = LicenseHelper.TryValidate(typeof(C1PrintDocument), out reference);
      this.isLegacyFormat = !licensed;
      // When a reference is returned, it overrides the boolean result. For example, a successful
      // check whose reference is marked evaluation still gives isLegacyFormat = true; only a
      // reference that is not evaluation, Restricted or Expired gives false.
      if (reference != null)
        this.isLegacyFormat = reference.IsEvaluation || reference.Mode == LayoutModeEnum.Restricted || reference.Mode == LayoutModeEnum.Expired;
      // Runs after the format decision, so initialization can take isLegacyFormat into account.
      InitDocument();
    }

    /// <summary>
    /// Writes every property as an id and value pair. The IfChanged, IfSet and IfNotEmpty variants
    /// skip a property that is at its default, null or empty. Reading dispatches on the id, so a
    /// skipped property simply keeps whatever value the document had before loading. The final
    /// entry nests the document itself under PrintDocumentSerializer.
    /// </summary>
    internal virtual void NS_Serialize(NativeWriter writer)
    {
      // The saved system information describes the machine doing the save, not the _systemInfo
      // loaded earlier.
      SystemInfo systemInfo = new SystemInfo();
      systemInfo.Initialize();
      writer.WriteSerializableItemProperty(PropSystemInfo, systemInfo, false, false);
      // The creation graphics may not exist yet, so EnsureCreationGraphics must run before DpiX is
      // read. The DPI written is the device's current DPI, not the creationDpi field.
      EnsureCreationGraphics();
      writer.WriteFloatProperty(PropCreationDpi, this.creationGraphics.DpiX);
      // Device and printer name are always written here, even when ShouldSerializeCreationDevice
      // would report false for the XML path.
      writer.WriteLongProperty(PropCreationDevice, (int)this.creationDevice);
      writer.WriteStringProperty(PropCreationPrinterName, this.creationPrinterName);
      // Document fonts and embedded fonts go through different collection serializers: owned
      // objects for the first, plain objects for the second.
      writer.WriteListProperty(PropDocumentFonts, this.documentFonts, OwnedObjectCollectionSerializer.Instance, false);
      writer.WriteListProperty(PropEmbeddedFonts, this.embeddedFonts, ObjectCollectionSerializer.Instance, false);
      writer.WriteStyleProperty(PropStyle, this.style);
      writer.WriteListProperty(PropDictionary, this.dictionary, OwnedObjectCollectionSerializer.Instance, false);
      // The default passed for origin is 0, so the enum value whose integer is 0 is never written.
      writer.WriteLongPropertyIfChanged(PropOrigin, (int)_origin, 0L);
      writer.WriteSerializableItemPropertyIfSet(PropPageNumberingChange, _pageNumberingChange, false, false);
      writer.WriteSerializableItemPropertyIfSet(PropBody, this.body, false, false);
      writer.WriteListProperty(PropOutlines, this.outlines, OwnedCollectionSerializer.Instance, false);
      writer.WriteSerializableItemPropertyIfSet(PropDocumentInfo, this.documentInfo, false, false);
      writer.WriteSerializableItemPropertyIfSet(PropPageLayouts, this.pageLayouts, false, false);
      writer.WriteLongPropertyIfChanged(PropStackingRules, (int)this.stacking, 0L);
      // The documentUnit default is 2 and the defaultUnit default is 1. A document whose units
      // hold those integer values writes neither property.
      writer.WriteLongPropertyIfChanged(PropDocumentUnit, (int)this.documentUnit, 2L);
      writer.WriteLongPropertyIfChanged(PropDefaultUnit, (int)this.defaultUnit, 1L);
      writer.WriteListProperty(PropTags, this.tags, OwnedObjectCollectionSerializer.Instance, false);
      // Each tag string is written only when it differs from its default. For example, an open
      // paren of "{" is written, while "[" is omitted and stays at whatever InitDocument sets on
      // reload.
      if (ShouldSerializeTagOpenParen())
        writer.WriteStringProperty(PropTagOpenParen, this.tagOpenParen);
      if (ShouldSerializeTagCloseParen())
        writer.WriteStringProperty(PropTagCloseParen, this.tagCloseParen);
      if (ShouldSerializeTagEscapeString())
        writer.WriteStringProperty(PropTagEscapeString, this.tagEscapeString);
      // Omitted when emfType is EmfPlusOnly, whose value is 4.
      writer.WriteLongPropertyIfChanged(PropEmfType, (int)this.emfType, 4L);
      writer.WriteIntProperty(PropIntOption, this.intOption);
      writer.WriteLongPropertyIfChanged(PropFormsKeyActionTab, (int)this.formsKeyActionTab, 5L);
      // Tab action is compared with 5 and the enter action and forms style with 0, as raw
      // integers.
      writer.WriteLongPropertyIfChanged(PropFormsKeyActionEnter, (int)this.formsKeyActionEnter, 0L);
      writer.WriteLongPropertyIfChanged(PropFormsStyle, (int)this.formsStyle, 0L);
      writer.WriteIntPropertyIfChanged(PropIndexOption, this.indexOption, -1);
      if (ShouldSerializeTagsInputDialogClassName())
        writer.WriteTypeProperty(PropTagsInputDialogClass, this.tagsInputDialogClass);
      writer.WriteLongProperty(PropCreationMode, (int)_creationMode);
      // additionalObjects is written through the plain collection serializer, and only when
      // ShouldSerializeAdditionalObjects allows it.
      if (ShouldSerializeAdditionalObjects())
        writer.WriteListProperty(PropAdditionalObjects, this.additionalObjects, CollectionSerializer.Instance, false);
      writer.WriteSerializableItemPropertyIfSet(PropUsageInfo, this.usageInfo, false, false);
      // Each extra string is written only when it is neither null nor empty, so a null and an
      // empty string both reload as whatever the field held before.
      writer.WriteStringPropertyIfNotEmpty(PropExtraString1, this.extraString1);
      writer.WriteStringPropertyIfNotEmpty(PropExtraString2, this.extraString2);
      writer.WriteStringPropertyIfNotEmpty(PropExtraString3, this.extraString3);
      writer.WriteStringPropertyIfNotEmpty(PropExtraString4, this.extraString4);
      writer.WriteObjectPropertyIfSet(PropUserData, _userData, false, false);
      // Pages are written with FastListSerializer, and NS_DeserializeProp reads them into the
      // existing pages collection with the same serializer.
      writer.WriteListProperty(PropPages, this.pages, FastListSerializer.Instance, false);
      writer.WriteSerializableItemPropertyIfSet(PropDataSchema, this.dataSchema, false, false);
      // scriptingOptions, compatibilityOptions and fontProcessingOptions are dereferenced without
      // a null check, so they must already exist when saving. Compatibility and font options pass
      // two tests: HasChanges first, then the IfSet check inside the writer.
      if (this.scriptingOptions.ShouldSerialize())
        writer.WriteSerializableItemProperty(PropScriptingOptions, this.scriptingOptions, false, false);
      if (this.compatibilityOptions.HasChanges())
        writer.WriteSerializableItemPropertyIfSet(PropCompatibilityOptions, this.compatibilityOptions, false, false);
      if (this.fontProcessingOptions.HasChanges())
        writer.WriteSerializableItemPropertyIfSet(PropFontProcessingOptions, this.fontProcessingOptions, false, false);
      // Writes the document itself again as a nested object through PrintDocumentSerializer, so
      // that serializer can add its own data under id 40.
      writer.WriteSerializedObjectProperty(PropDocumentSerializer, this, PrintDocumentSerializer.Instance, false, false, false);
    }

    /// <summary>
    /// Each ReadBool that returns true announces one more property, and false ends the list.
    /// OnDeserialized, FixupAfterLoad and UpgradeFromVersion then run in that order, so any upgrade
    /// step sees state that has already been fixed up. The version passed is the one recorded in
    /// the stream.
    /// </summary>
    internal virtual void NS_Deserialize(NativeReader reader)
    {
      while (reader.ReadBool())
        NS_DeserializeProp(reader);
      OnDeserialized();
      FixupAfterLoad();
      UpgradeFromVersion(reader.Serializer.FormatVersion);
    }

    /// <summary>
    /// reader.Position holds the id of the property just announced. Most cases read into an
    /// instance that already exists and discard the return value, so those fields must be allocated
    /// before loading starts. Ids that match no case reach default and change nothing here.
    /// </summary>
    internal virtual void NS_DeserializeProp(NativeReader reader)
    {
      switch (reader.Position)
      {
        case PropSystemInfo:
          // The type hint tells the reader which type to build when _systemInfo is null, and the
          // result replaces the field.
          _systemInfo = (SystemInfo)reader.ReadObject(_systemInfo, null, typeof(SystemInfo));
          return;
        case PropCreationDpi:
          // The value loaded here is the one SerializeCreationDpi's setter would store, while
          // saving always writes the live graphics DPI.
          this.creationDpi = reader.ReadFloat();
          return;
        case PropCreationDevice:
          this.creationDevice = (MeasurementDeviceEnum)(int)reader.ReadLong();
          return;
        case PropCreationPrinterName:
          this.creationPrinterName = reader.ReadString();
          return;
        case PropFontHandling:
          // Sets one option on the existing fontProcessingOptions, so that object must exist
          // before this id arrives.
          this.fontProcessingOptions.FontHandling = (FontHandling)(int)reader.ReadLong();
          return;
        case PropEmbeddedFonts:
          // Embedded fonts use ObjectCollectionSerializer and document fonts use
          // OwnedObjectCollectionSerializer, matching how NS_Serialize wrote them.
          reader.ReadObject(this.embeddedFonts, ObjectCollectionSerializer.Instance, null);
          return;
        case PropDocumentFonts:
          reader.ReadObject(this.documentFonts, OwnedObjectCollectionSerializer.Instance, null);
          return;
        case PropOrigin:
          _origin = (DocumentOriginEnum)(int)reader.ReadLong();
          return;
        case PropPageNumberingChange:
          _pageNumberingChange = (PageNumberingChange)reader.ReadObject(_pageNumberingChange, null, typeof(PageNumberingChange));
          return;
        case PropBody:
          // Reads into the existing body. The return value is ignored, so the body object keeps
          // its identity.
          reader.ReadObject(this.body, null, null);
          return;
        case PropOutlines:
          reader.ReadObject(this.outlines, OwnedCollectionSerializer.Instance, null);
          return;
        case PropDictionary:
          reader.ReadObject(this.dictionary, OwnedObjectCollectionSerializer.Instance, null);
          return;
        case PropDocumentInfo:
          reader.ReadObject(this.documentInfo, null, null);
          return;
        case PropPageLayouts:
          reader.ReadObject(this.pageLayouts, null, null);
          return;
        case PropStackingRules:
          this.stacking = (StackingRulesEnum)(int)reader.ReadLong();
          return;
        case PropDocumentUnit:
          this.documentUnit = (UnitTypeEnum)(int)reader.ReadLong();
          return;
        case PropDefaultUnit:
          this.defaultUnit = (UnitTypeEnum)(int)reader.ReadLong();
          return;
        case PropTags:
          reader.ReadObject(this.tags, OwnedObjectCollectionSerializer.Instance, null);
          return;
        case PropStyle:
          // The style is filled in place rather than replaced, so outside references to this.style
          // still point at the loaded style.
          reader.ReadStyle(this.style);
          return;
        case PropTagOpenParen:
          this.tagOpenParen = reader.ReadString();
          return;
        case PropTagCloseParen:
          this.tagCloseParen = reader.ReadString();
          return;
        case PropTagEscapeString:
          this.tagEscapeString = reader.ReadString();
          return;
        case PropEmfType:
          this.emfType = (EmfType)(int)reader.ReadLong();
          return;
        case PropIntOption:
          this.intOption = reader.ReadInt();
          return;
        case PropFormsKeyActionTab:
          this.formsKeyActionTab = (FormsKeyActionTabEnum)(int)reader.ReadLong();
          return;
        case PropFormsKeyActionEnter:
          this.formsKeyActionEnter = (FormsKeyActionEnterEnum)(int)reader.ReadLong();
          return;
        case PropFormsStyle:
          this.formsStyle = (FormsStyleEnum)(int)reader.ReadLong();
          return;
        case PropIndexOption:
          this.indexOption = reader.ReadInt();
          return;
        case PropTagsInputDialogClass:
          this.tagsInputDialogClass = reader.ReadType();
          return;
        case PropCreationMode:
          _creationMode = (DocumentCreationMode)(int)reader.ReadLong();
          return;
        case PropAdditionalObjects:
          // Unlike most collections, additionalObjects is replaced by the returned ArrayList. The
          // cast throws if the reader returns some other type.
          this.additionalObjects = (ArrayList)reader.ReadObject(this.additionalObjects, CollectionSerializer.Instance, typeof(ArrayList));
          return;
        case PropUsageInfo:
          reader.ReadObject(this.usageInfo, null, null);
          return;
        case PropExtraString1:
          this.extraString1 = reader.ReadString();
          return;
        case PropExtraString2:
          this.extraString2 = reader.ReadString();
          return;
        case PropExtraString3:
          this.extraString3 = reader.ReadString();
          return;
        case PropExtraString4:
          this.extraString4 = reader.ReadString();
          return;
        case PropUserData:
          // A null target and no type hint make the reader create a new object of the recorded
          // type.
          _userData = reader.ReadObject(null, null, null);
          return;
        case PropPages:
          reader.ReadObject(this.pages, FastListSerializer.Instance, null);
          return;
        case PropDataSchema:
          reader.ReadObject(this.dataSchema, null, null);
          return;
        case PropScriptingOptions:
          reader.ReadObject(this.scriptingOptions, null, null);
          return;
        case PropCompatibilityOptions:
          reader.ReadObject(this.compatibilityOptions, null, null);
          return;
        case PropFontProcessingOptions:
          reader.ReadObject(this.fontProcessingOptions, null, null);
          return;
        case PropDocumentSerializer:
          // Mirrors the last write in NS_Serialize: the document is read into itself through
          // PrintDocumentSerializer.
          reader.ReadObject(this, PrintDocumentSerializer.Instance, null);
          return;
        default:
          return;
      }
    }

    /// <summary>
    /// Bridges the FlagReflowable bit (256) to an XML attribute. The getter and setter only test
    /// and set that bit, leaving the other flags alone.
    /// </summary>
    [XmlAttribute("Reflowable")]
    [DefaultValue(true)]
    private bool SerializeReflowable
    {
      get { return GetFlag(FlagReflowable); }
      set { SetFlag(FlagReflowable, value); }
    }

    /// <summary>
    /// Returning false means any serializer that honours the ShouldSerialize pattern always omits
    /// AutoEmbedFonts.
    /// </summary>
    protected bool ShouldSerializeAutoEmbedFonts()
    {
      return false;
    }

    /// <summary>
    /// False for a null style, so a missing style is not serialized and the style's own check is
    /// never called.
    /// </summary>
    protected bool ShouldSerializeStyle()
    {
      return this.style != null && this.style.ShouldSerialize();
    }

    /// <summary>
    /// Compares with the literal default; for example "[" gives false and the property is left out.
    /// </summary>
    protected bool ShouldSerializeTagOpenParen()
    {
      return this.tagOpenParen != "[";
    }

    protected bool ShouldSerializeTagCloseParen()
    {
      return this.tagCloseParen != "]";
    }

    protected bool ShouldSerializeTagEscapeString()
    {
      return this.tagEscapeString != "\\";
    }

    /// <summary>
    /// True only when a dialog type has been assigned. A null type is left out, matching
    /// NS_Serialize.
    /// </summary>
    protected bool ShouldSerializeTagsInputDialogClassName()
    {
      return this.tagsInputDialogClass != null;
    }

    /// <summary>
    /// The getter reports the DPI of the creation graphics, creating them if needed, while the
    /// setter stores into creationDpi. Setting 150 and then reading back therefore returns the
    /// device's DPI, not 150.
    /// </summary>
    [XmlAttribute("CreationDpi")]
    private float SerializeCreationDpi
    {
      get
      {
        EnsureCreationGraphics();
        return this.creationGraphics.DpiX;
      }
      set { this.creationDpi = value; }
    }

    /// <summary>
    /// Like the DPI property, the getter first makes sure the creation graphics exist and then
    /// returns the stored device.
    /// </summary>
    [XmlAttribute("C1dCreationDevice")]
    private MeasurementDeviceEnum SerializeCreationDevice
    {
      get
      {
        EnsureCreationGraphics();
        return this.creationDevice;
      }
      set { this.creationDevice = value; }
    }

    /// <summary>
    /// Same pattern as the device property: ensure the graphics, then return the stored printer
    /// name.
    /// </summary>
    [XmlAttribute("C1dCreationPrinterName")]
    private string SerializeCreationPrinterName
    {
      get
      {
        EnsureCreationGraphics();
        return this.creationPrinterName;
      }
      set { this.creationPrinterName = value; }
    }

    /// <summary>
    /// Device and printer name share creationDeviceSet, so they are serialized or omitted together.
    /// </summary>
    internal bool ShouldSerializeCreationDevice()
    {
      return this.creationDeviceSet;
    }

    /// <summary>
    /// Clears the set flag, disposes any existing creation graphics and then rebuilds them. The
    /// null check skips disposal when nothing has been created yet, and the final call means
    /// creationGraphics is usable again on return.
    /// </summary>
    internal void ResetCreationDevice()
    {
      this.creationDeviceSet = false;
      if (this.creationGraphics != null)
      {
        this.creationGraphics.Dispose();
        this.creationGraphics = null;
      }
      EnsureCreationGraphics();
    }

    internal bool ShouldSerializeCreationPrinterName()
    {
      return this.creationDeviceSet;
    }

    /// <summary>
    /// Resetting the printer name is the same as resetting the device, because both depend on the
    /// same flag and the same graphics.
    /// </summary>
    internal void ResetCreationPrinterName()
    {
      ResetCreationDevice();
    }

    /// <summary>
    /// Throws with the localized creation-property message when BusyState is anything other than
    /// None. Calling it before a change leaves the document untouched when it throws.
    /// </summary>
    private void CheckNotBusy()
    {
      if (BusyState != BusyStateEnum.None)
        throw new Exception(C1.FenleVel.Localization.Strings.C1PrintDocument.Errors.CreationPropertyCanNotBeChanged);
    }
  }
}
