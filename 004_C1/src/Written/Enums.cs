// Written for this build: the enums 004's code uses and no part holds. The record, token and
// reference values are the ones the file formats fix ([MS-XLS] record and Ptg ids, [MS-CFB]
// directory entry types, [MS-ODRAW] shape types and OBJ sub-records); the component's own public
// enums keep the members the code uses, in the order the code reads them.
using System;

/// <summary>BIFF8 record ids ([MS-XLS] 2.3). Several names stand for one id, as the code reads them.</summary>
internal enum BiffRecordType : ushort
{
    Formula = 0x0006, v = Formula,
    EOF = 0x000A, Eof = EOF,
    CalcMode = 0x000D,
    RefMode = 0x000F,
    Protect = 0x0012,
    Password = 0x0013,
    Header = 0x0014,
    Footer = 0x0015,
    ExternSheet = 0x0017, XTI_EXTERNAL = ExternSheet,
    Name = 0x0018,
    VerticalPageBreaks = 0x001A,
    HorizontalPageBreaks = 0x001B,
    Note = 0x001C,
    Selection = 0x001D,
    DateMode = 0x0022,
    ExternName = 0x0023, EXTERNNAME = ExternName,
    LeftMargin = 0x0026,
    RightMargin = 0x0027,
    TopMargin = 0x0028,
    BottomMargin = 0x0029,
    PrintHeaders = 0x002A,
    PrintGridlines = 0x002B,
    FilePass = 0x002F,
    Font2 = 0x0031,
    Continue = 0x003C,
    Window1 = 0x003D,
    Backup = 0x0040,
    Pane = 0x0041,
    DefColWidth = 0x0055,
    Xct = 0x0059, XCT = Xct,
    Crn = 0x005A, CRT = Crn,
    WriteAccess = 0x005C,
    Obj = 0x005D,
    ObjProtect = 0x0063,
    ColInfo = 0x007D, COLINFO = ColInfo,
    ImData = 0x007F,
    Guts = 0x0080,
    WsBool = 0x0081,
    HCenter = 0x0083,
    VCenter = 0x0084,
    BoundSheet = 0x0085,
    Palette = 0x0092,
    FilterMode = 0x009B,
    FunctionGroupCount = 0x009C,
    AutoFilterInfo = 0x009D,
    AutoFilter = 0x009E,
    Scl = 0x00A0,
    Setup = 0x00A1,
    MulRk = 0x00BD, t = MulRk,
    MulBlank = 0x00BE, u = MulBlank,
    Mms = 0x00C1,
    ParamQuery = 0x00DC,
    ScenProtect = 0x00DD,
    ExtendedFormat = 0x00E0, XF = ExtendedFormat,
    MergeCells = 0x00E5,
    Bitmap = 0x00E9,
    MsoDrawingGroup = 0x00EB, DrawingGroup = MsoDrawingGroup, ChartMsoDrawing = MsoDrawingGroup,
    MsoDrawing = 0x00EC, Drawing = MsoDrawing,
    MsoDrawingSelection = 0x00ED, DrawingSelection = MsoDrawingSelection,
    SharedStrings = 0x00FC, SST = SharedStrings,
    LabelSst = 0x00FD, q = LabelSst,
    Qsi = 0x01AD,
    SupBook = 0x01AE,
    CondFmt = 0x01B0, CONDFMT = CondFmt,
    Cf = 0x01B1, CF = Cf,
    DataValidations = 0x01B2,
    Txo = 0x01B6, TextObject = Txo,
    Hyperlink = 0x01B8, HLINK = Hyperlink, af = Hyperlink,
    CodeName = 0x01BA,
    DataValidation = 0x01BE,
    Dimensions = 0x0200,
    Blank = 0x0201, z = Blank,
    Number = 0x0203, r = Number,
    Label = 0x0204, ab = Label,
    BoolErr = 0x0205, aa = BoolErr,
    String = 0x0207, ad = String,
    Row = 0x0208, ROW = Row,
    Array = 0x0221, x = Array,
    DefaultRowHeight = 0x0225,
    Table = 0x0236, y = Table,
    Window2 = 0x023E,
    Rk = 0x027E, s = Rk,
    Style = 0x0293, SheetFlags = Style,
    Format = 0x041E,
    SharedFormula = 0x04BC, w = SharedFormula,
    HyperlinkTooltip = 0x0800,
    QsiSxTag = 0x0802,
    DbQueryExt = 0x0803,
    ExtString = 0x0804,
    TxtQuery = 0x0805,
    Qsir = 0x0806,
    Qsif = 0x0807,
    BOF = 0x0809, Bof = BOF,
    OleDbConn = 0x080A,
    FrtInfo = 0x0850,
    SheetExt = 0x0862,
    BookExtension = 0x0863,
    HFPicture = 0x0866, HeaderFooterPicture = HFPicture,
    FeatureHeader11 = 0x0871,
    Feature11 = 0x0872,
    DropDownObjIds = 0x0874,
    ContinueFrt11 = 0x0875,
    List12 = 0x0877,
    Feature12 = 0x0878,
    NameComment = 0x0894,
    Theme = 0x0896,
    HeaderFooter = 0x089C,
    XmlSignature = 0x08C0,
    StandardWidth = 0x0099,
}

/// <summary>BOF substream types ([MS-XLS] 2.4.21 dt).</summary>
internal enum BofType : ushort
{
    WorkbookGlobals = 0x0005,
    Worksheet = 0x0010,
    Chart = 0x0020,
}

/// <summary>Compound file directory entry types ([MS-CFB] 2.6.1).</summary>
internal enum ObjectType : byte
{
    Stream = 2,
    Root = 5,
}

/// <summary>OBJ sub-record ids ([MS-XLS] 2.5.* ft).</summary>
internal enum ShapeProperty : short
{
    End = 0x00,
    Macro = 0x04,
    Button = 0x05,
    Gmo = 0x06,
    Cbls = 0x0A,
    Rbo = 0x0B,
    Sbs = 0x0C,
    Nts = 0x0D,
    SbsFmla = 0x0E,
    GboData = 0x0F,
    EdoData = 0x10,
    RboData = 0x11,
    CblsData = 0x12,
    LbsData = 0x13,
    CblsFmla = 0x14,
    Cmo = 0x15,
}

/// <summary>FtCmo option flags ([MS-XLS] 2.5.11).</summary>
[Flags]
internal enum ShapeFlags : short
{
    Locked = 0x0001,
    Print = 0x0010,
    AutoFill = 0x2000,
    AutoLine = 0x4000,
}

/// <summary>Row and column option bits (ROW/COLINFO).</summary>
[Flags]
internal enum RowColumnFlags : ushort
{
    Hidden = 0x0001,
    CustomSize = 0x0002,
    SizeSet = 0x0004,
    Collapsed = 0x0010,
    PageBreak = 0x0100,
}

/// <summary>XF "used attribute" bits ([MS-XLS] 2.4.353 fAtr*), plus the style's own enabled bit.</summary>
[Flags]
internal enum StyleAttribute : byte
{
    Number = 0x01,
    Font = 0x02,
    Alignment = 0x04,
    Border = 0x08,
    Fill = 0x10,
    Protection = 0x20,
    Enabled = 0x80,
}

/// <summary>FONT record grbit bits ([MS-XLS] 2.4.122).</summary>
[Flags]
internal enum FontFlagsValue : byte
{
    Italic = 0x02,
    Strikeout = 0x08,
}

internal enum FontKindValue : byte
{
    Default = 0,
}

/// <summary>Style bits of an XLFont.</summary>
[Flags]
internal enum FontStyleFlags : byte
{
    Bold = 0x01,
    Italic = 0x02,
    Strike = 0x04,
    RightToLeft = 0x08,
}

/// <summary>PtgAttr bits ([MS-XLS] 2.5.198.*): Goto is tAttrIf, Assign tAttrSkip.</summary>
[Flags]
internal enum AttrType : byte
{
    Semi = 0x01,
    Goto = 0x02,
    Choose = 0x04,
    Assign = 0x08,
    Sum = 0x10,
    Baxcel = 0x20,
    Space = 0x40,
}

/// <summary>PtgAttrSpace types ([MS-XLS] 2.5.198.38).</summary>
internal enum SpaceType : byte
{
    Space = 0,
    CarriageReturn = 1,
    SpaceBeforeOpen = 2,
    CarriageReturnBeforeOpen = 3,
    SpaceBeforeClose = 4,
    CarriageReturnBeforeClose = 5,
    SpaceBeforeExpression = 6,
}

/// <summary>Function ids: the two that the code names (tab -1 for an unknown one, 1 the IF/SPECIAL slot).</summary>
internal enum FuncItemType : short
{
    UNKNOWN = -1,
    SPECIAL = 1,
}

/// <summary>Token value class ([MS-XLS] 2.5.198.* the type bits of a Ptg id).</summary>
internal enum ReferenceClass : byte
{
    Reference = 1,
    Value = 2,
    Array = 3,
}

namespace C1.Excel.Tokens
{
    /// <summary>Ptg ids ([MS-XLS] 2.5.198), the class variants folded onto the 0x20..0x3F ids.</summary>
    internal enum TokenType : byte
    {
        No = 0x00,
        Exp = 0x01,
        Tbl = 0x02,
        Add = 0x03,
        Sub = 0x04,
        Mul = 0x05,
        Div = 0x06,
        Power = 0x07,
        Concat = 0x08,
        LT = 0x09,
        LE = 0x0A,
        EQ = 0x0B,
        GE = 0x0C,
        GT = 0x0D,
        NE = 0x0E,
        Isect = 0x0F,
        Union = 0x10,
        Range = 0x11,
        Uplus = 0x12,
        Uminus = 0x13,
        Percent = 0x14,
        Paren = 0x15,
        MissArg = 0x16,
        Str = 0x17,
        NatFmla = 0x18,
        Attr = 0x19,
        Sheet = 0x1A,
        EndSheet = 0x1B,
        Err = 0x1C,
        Bool = 0x1D,
        Int = 0x1E,
        Num = 0x1F,
        Array = 0x20,
        Func = 0x21,
        FuncVar = 0x22,
        Name = 0x23,
        Ref = 0x24,
        Area = 0x25,
        MemArea = 0x26,
        MemErr = 0x27,
        MemFunc = 0x29,
        RefErr = 0x2A,
        AreaErr = 0x2B,
        RefN = 0x2C,
        AreaN = 0x2D,
        MemAreaN = 0x2E,
        NameX = 0x39,
        Ref3d = 0x3A,
        Area3d = 0x3B,
        RefErr3d = 0x3C,
        AreaErr3d = 0x3D,
    }
}

namespace C1.Excel
{
    /// <summary>Whether a row or column of a reference is relative or absolute (the bits of a Ptg reference).</summary>
    public enum XLReferenceType : byte
    {
        Absolute = 0,
        Relative = 1,
    }

    /// <summary>How references are written in formulas.</summary>
    public enum XLReferenceMode
    {
        A1 = 0,
        R1C1 = 1,
    }

    /// <summary>Cell border line styles (the XF border codes, [MS-XLS] 2.5.11 dgLeft).</summary>
    public enum XLLineStyle : byte
    {
        None = 0,
        Thin = 1,
        Medium = 2,
        Dashed = 3,
        Dotted = 4,
        Thick = 5,
        Double = 6,
        Hair = 7,
        MediumDashed = 8,
        ThinDashDotted = 9,
        MediumDashDotted = 10,
        ThinDashDotDotted = 11,
        MediumDashDotDotted = 12,
        SlantedMediumDashDotted = 13,
    }

    /// <summary>Cell fill patterns (the XF fls codes, [MS-XLS] 2.5.12).</summary>
    public enum XLPattern : short
    {
        None = 0,
        Solid = 1,
        Gray50 = 2,
        Gray75 = 3,
        Gray25 = 4,
        HorizontalStripe = 5,
        VerticalStripe = 6,
        ReverseDiagonalStripe = 7,
        DiagonalStripe = 8,
        DiagonalCrosshatch = 9,
        ThickDiagonalCrosshatch = 10,
        ThinHorizontalStripe = 11,
        ThinVerticalStripe = 12,
        ThinReverseDiagonalStripe = 13,
        ThinDiagonalStripe = 14,
        ThinHorizontalCrosshatch = 15,
        ThinDiagonalCrosshatch = 16,
        Gray12 = 17,
        Gray06 = 18,
    }

    /// <summary>Horizontal cell alignment (XF alc, [MS-XLS] 2.5.* HorizAlign).</summary>
    public enum XLAlignHorz : byte
    {
        General = 0,
        Left = 1,
        Center = 2,
        Right = 3,
        Fill = 4,
        Justify = 5,
        Selection = 6,
        Distributed = 7,
        Undefined = 0xFF,
    }

    /// <summary>Vertical cell alignment (XF alcV).</summary>
    public enum XLAlignVert : byte
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
        Justify = 3,
        Undefined = 0xFF,
    }

    /// <summary>Diagonal border lines (XF grbitDiag).</summary>
    [Flags]
    public enum XLDiagonalFlags : byte
    {
        None = 0,
        Forward = 1,
        Backward = 2,
    }

    /// <summary>Reading order of a cell (XF iReadOrder).</summary>
    public enum XLReadingDirection : byte
    {
        Context = 0,
        LeftToRight = 1,
        RightToLeft = 2,
    }

    /// <summary>Font underline styles.</summary>
    public enum XLUnderlineStyle : byte
    {
        None = 0,
        Single = 1,
        Double = 2,
        SingleAccounting = 3,
        DoubleAccounting = 4,
    }

    /// <summary>Font script position (FONT sss).</summary>
    public enum XLFontScript : byte
    {
        None = 0,
        Superscript = 1,
        Subscript = 2,
    }

    /// <summary>The file formats a workbook is read from and saved to.</summary>
    [Flags]
    public enum FileFormat
    {
        Biff8 = 1,
        OpenXml = 2,
        Csv = 4,
        OpaqueBiff8 = 8,
        OpenXmlMacro = 0x10 | OpenXml,
        OpenXmlTemplate = 0x20 | OpenXml,
    }

    /// <summary>The sheet size limits a workbook keeps to.</summary>
    public enum CompatibilityMode
    {
        Excel2003 = 0,
        Excel2007 = 1,
        NoLimits = 2,
        Compatible = 3,
    }

    /// <summary>Calculation mode (CALCMODE, [MS-XLS] 2.4.34).</summary>
    public enum CalculationMode : short
    {
        AutoNoTable = -1,
        Manual = 0,
        Auto = 1,
    }

    /// <summary>Picture formats ([MS-ODRAW] blip types as the picture code sorts them).</summary>
    public enum ImageFormat
    {
        Unknown = 0,
        Bmp,
        Gif,
        Jpeg,
        Png,
        Tiff,
        Icon,
    }

    /// <summary>How a picture fills its cell.</summary>
    public enum ImageScaling
    {
        Clip = 0,
        Stretch = 1,
        Scale = 2,
    }

    /// <summary>Colour mode of a picture.</summary>
    public enum XLPictureViewType
    {
        Auto = 0,
        GrayScale = 1,
        BlackAndWhite = 2,
    }

    /// <summary>The view a sheet opens in.</summary>
    public enum ViewLayout
    {
        Normal = 0,
        PageBreakPreview = 1,
        PageLayout = 2,
    }

    /// <summary>Drawing shape types ([MS-ODRAW] MSOSPT).</summary>
    public enum ShapeType
    {
        None = 0,
        Rectangle = 1,
        RoundRectangle = 2,
        PictureFrame = 75,
        HostControl = 201,
        TextBox = 202,
    }

    /// <summary>What a drawing anchor belongs to.</summary>
    public enum AnchorType
    {
        Default = 0,
        Picture = 1,
        Comment = 2,
    }

    /// <summary>Outline line styles of a shape ([MS-ODRAW] lineStyle).</summary>
    public enum XLShapeLineStyle
    {
        Simple = 0,
        Double = 1,
        ThickThin = 2,
        ThinThick = 3,
        Triple = 4,
    }

    /// <summary>Dash styles of a shape outline ([MS-ODRAW] lineDashing).</summary>
    public enum XLShapeDashedLineStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        SquareDot = 5,
        ShortDash = 6,
        ShortDashDot = 7,
        LongDash = 8,
        LongDashDot = 9,
        LongDashDotDot = 10,
        ShortDashDotDot = 11,
    }

    /// <summary>Horizontal alignment of the text of a text box (TXO hAlignment).</summary>
    public enum XLHorizTextAlign
    {
        Left = 1,
        Centered = 2,
        Right = 3,
        Justified = 4,
        Distributed = 7,
    }

    /// <summary>Vertical alignment of the text of a text box (TXO vAlignment).</summary>
    public enum XLVertTextAlign
    {
        Top = 1,
        Center = 2,
        Bottom = 3,
        Justify = 4,
        Distributed = 7,
    }

    /// <summary>Text orientation of a text box (TXO rot).</summary>
    public enum XLTextOrientation : short
    {
        Horizontal = 0,
        Stacked = 1,
        Rotated90Left = 2,
        Rotated90Right = 3,
    }

    /// <summary>Types of a conditional format; the names are the Open XML ST_CfType names.</summary>
    public enum XLConditionalFormattingType
    {
        Unknown = 0,
        CellIs = 1,
        Expression = 2,
        Top10 = 3,
        Bottom10 = 4,
        Top10Percent = 5,
        Bottom10Percent = 6,
        AboveAverage = 7,
        BelowAverage = 8,
        ContainsText = 9,
        TimePeriod = 10,
    }

    /// <summary>Operators of a conditional format (CF cp, [MS-XLS] 2.4.42).</summary>
    public enum XLConditionalFormattingOperator
    {
        NoComparison = 0,
        Between = 1,
        NotBetween = 2,
        Equal = 3,
        NotEqual = 4,
        GreaterThan = 5,
        LessThan = 6,
        GreaterThanOrEqual = 7,
        LessThanOrEqual = 8,
    }

    /// <summary>Data validation types (DV valType, [MS-XLS] 2.4.116); names parse from Open XML.</summary>
    public enum XLValidationType
    {
        None = 0,
        Whole = 1,
        Decimal = 2,
        List = 3,
        Date = 4,
        Time = 5,
        TextLength = 6,
        Custom = 7,
    }

    /// <summary>
    /// Data validation operators (DV typOperator); names parse from Open XML. A validation without
    /// an operator compares as Between, as both file formats take it (the Open XML writer leaves the
    /// operator out for it).
    /// </summary>
    public enum XLComparisonOperator
    {
        NoComparision = 0,
        Between = 0,
        NotBetween = 1,
        Equal = 2,
        NotEqual = 3,
        GreaterThan = 4,
        LessThan = 5,
        GreaterThanOrEqual = 6,
        LessThanOrEqual = 7,
    }

    /// <summary>Data validation error styles (DV errStyle); names parse from Open XML.</summary>
    public enum XLErrorStyle
    {
        Stop = 0,
        Warning = 1,
        Information = 2,
    }

    /// <summary>IME modes of a data validation (DV mdImeMode); names parse from Open XML.</summary>
    public enum IMEModeType
    {
        NoControl = 0,
        On = 1,
        Off = 2,
        Disabled = 3,
        Hiragana = 4,
        FullKatakana = 5,
        HalfKatakana = 6,
        FullAlpha = 7,
        HalfAlpha = 8,
        FullHangul = 9,
        HalfHangul = 10,
    }

    /// <summary>How a range is addressed by a formula that returns it.</summary>
    public enum XLRangeType
    {
        Direct = 0,
        Indirect = 1,
        Offset = 2,
    }
}
