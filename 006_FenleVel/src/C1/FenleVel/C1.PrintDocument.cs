/*
 * Declares the shared enumerations and interfaces that other code uses: measurement units, user
 * actions, visibility, word wrap, barcode kinds, data binding options, export page settings and
 * Win helper constants. The interfaces have no bodies here. They define contracts for native and
 * general serialization, for script context access, and for data handlers. IDataHandler pairs
 * Begin and End calls around First and MoveNext cursor methods, at both record and group level.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace C1.FenleVel
{
    /// <summary>
    /// Each value is given explicitly, so the integers stay fixed if members are reordered. An enum
    /// field that is never assigned holds 0, which is Default.
    /// </summary>
    public enum UnitTypeEnum
    {
        Default = 0,
        Document = 1,
        Inch = 2,
        Mm = 3,
        Pica = 4,
        Pixel = 5,
        Point = 6,
        Twip = 7,
        InHs = 8,
        Display = 9,
        Cm = 10,
        Em = 11,
        Ex = 12,
        LineSpacing = 13
    }
    /// <summary>
    /// Click is 0, so an unassigned UserActionEnum field reads as Click.
    /// </summary>
    public enum UserActionEnum
    {
        Click = 0,
        MouseUp = 1,
        MouseDown = 2,
        MouseEnter = 3,
        MouseLeave = 4,
        Enter = 5,
        Leave = 6,
    }
    /// <summary>
    /// These are exclusive states, not bit flags. Hidden | Collapse gives 3, which matches no
    /// member.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "this enum is correct without the FlagsAttribute.")]
    public enum VisibilityEnum
    {
        Visible = 0,
        Hidden = 1,
        Collapse = 2,
    }
    /// <summary>
    /// Normal is implicitly 0 and BreakWord is 1.
    /// </summary>
    public enum WordWrapMode
    {
        Normal,
        BreakWord
    }
}
namespace C1.FenleVel.BarCode
{
    /// <summary>
    /// Values are numbered implicitly from None = 0. An obsolete alias takes the value of the
    /// member it names, and the member after it continues from that value plus one. For example,
    /// Code_128auto is 10, Code128 is also 10, and Code_2_of_5 is 11. The aliases therefore never
    /// shift later values.
    /// </summary>
    public enum BarCodeEnum
    {
        None,
        Ansi39,   
        Ansi39x,
        Code39,
        Code39x,
        Code93,
        Code93x,
        Code_128_A,
        Code_128_B,       
        Code_128_C,
        Code_128auto,
        /// <summary>
        /// Obsolete raises a compile warning wherever the old name is used, and Browsable(false)
        /// hides the name from property grids. Enum.Parse("Code128") still yields 10, the same
        /// value as Code_128auto.
        /// </summary>
        [System.Obsolete, System.ComponentModel.Browsable(false)]
        Code128 = Code_128auto,
        Code_2_of_5,
        Code25intlv,
        [System.Obsolete, System.ComponentModel.Browsable(false)]
        CodeI2of5 = Code25intlv,
        Codabar,
        Matrix_2_of_5,
        MSI,
        PostNet,
        EAN_13,
        [System.Obsolete, System.ComponentModel.Browsable(false)]
        Ean13 = EAN_13,
        EAN_8,
        [System.Obsolete, System.ComponentModel.Browsable(false)]
        Ean8 = EAN_8,
        UPC_A,
        [System.Obsolete, System.ComponentModel.Browsable(false)]
        UpcA = UPC_A,
        UPC_E0,        
        [System.Obsolete, System.ComponentModel.Browsable(false)]
        UpcE = UPC_E0,
        UPC_E1,
        RM4SCC,
        UCCEAN128,
        QRCode,
        Code49,
        JapanesePostal,
        Pdf417,
        EAN128FNC1,
        [System.Obsolete, System.ComponentModel.Browsable(false)]
        Ean128 = EAN128FNC1,
        RSS14,
        RSS14Truncated,
        RSS14Stacked,
        RSS14StackedOmnidirectional,
        RSSExpanded,
        RSSExpandedStacked,
        RSSLimited,
        DataMatrix,
        MicroPDF417,
        IntelligentMail,
    }  
}
namespace C1.FenleVel.DataBinding
{
    /// <summary>
    /// Sum is 0, so Sum is the default for an unassigned field.
    /// </summary>
    public enum AggregateFuncEnum
    {
        Sum,
        Average,
        Count,
        Min,
        Max,
        CountDistinct,
        First,
        Last,
        Var,
        VarP,
        StDev,
        StDevP
    };
    /// <summary>
    /// Simple is 0 and Recursive is 1.
    /// </summary>
    public enum AggregateCalculateModeEnum
    {
        Simple,
        Recursive,
    }
    /// <summary>
    /// The explicit values 0 to 2 keep each command kind at a fixed integer.
    /// </summary>
    public enum CommandTypeEnum
    {
        /// <summary>
        ///  An SQL command. 
        /// </summary>
        Text = 0,
        /// <summary>
        /// An SQL stored procedure. 
        /// </summary>
        StoredProcedure = 1,
        /// <summary>
        /// The name of a table. 
        /// </summary>
        TableDirect = 2
    }
    public enum RunningEnum
    {
        Document,
        Group
    }
    public enum SortDirectionEnum
    {
        Ascending,
        Descending,
    }
    /// <summary>
    /// Providers are numbered explicitly. SQL is 0, so an unassigned field selects SQL.
    /// </summary>
    public enum DataProviderEnum
    {
        SQL = 0,
        OLEDB = 1,
        ODBC = 2,
        Oracle = 3,
        XmlFile = 4,
        SqlServerCe3_5 = 5,
        SqlServerCe4_0 = 6
    }

}
namespace C1.FenleVel.Scripting
{
    public enum ScriptLanguageEnum
    {
        /// <summary>
        /// Visual Basic 
        /// </summary>
        VB,
        /// <summary>
        /// C#
        /// </summary>
        CSharp,
    }

}
namespace C1.FenleVel.Serialization
{
    /// <summary>
    /// EditorBrowsable Never hides the type and each of its members from IntelliSense, but they
    /// stay public and usable.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public enum C1TypeSerializationEnum
    {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        None,
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        Default,
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        Content
    }
}
namespace C1.FenleVel.Export
{
    /// <summary>
    /// ViewerDefault is 0 and is the value of an unassigned field.
    /// </summary>
    public enum PageLayoutEnum
    {
        ViewerDefault,
        SinglePage,
        OneColumn,
        TwoColumnLeft,
        TwoColumnRight,
    }
    public enum PageModeEnum
    {
        Automatic,
        UseNone,
        UseOutlines,
        UseThumbs,
        FullScreen,
    }
}
namespace C1.FenleVel.Export.Xls
{
    /// <summary>
    /// Contains values of C1XLBook content behavior. 
    /// </summary>
    public enum XlsBookContentEnum
    {
        /// <summary>
        /// Auto is 0 and Text is 1. Table follows as 2.
        /// </summary>
        Auto,        
        Text,        
        /// <summary>
        /// Specifies that the content should include all table cells.
        /// </summary>
        Table,
    }    
} 

namespace C1.FenleVel.NativeSerialization
{
    /// <summary>
    /// The interface has no access modifier, so it is internal to the assembly. An implementer
    /// writes itself through NativeWriter and reads itself back through NativeReader.
    /// </summary>
    interface IC1NativeSerializable
    {
        void Serialize(NativeWriter writer);

        void Deserialize(NativeReader reader);
    }
}
namespace C1.FenleVel.Scripting
{
    /// <summary>
    /// Exposes the current document, page, hyperlink and link target to scripts. The active data
    /// binding comes from a method rather than a property.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IScriptContext
    {
        C1PrintDocument Document { get; }

        C1Page Page { get; }

        C1.FenleVel.DataBinding.C1DataBinding GetActiveDataBinding();

        C1Hyperlink Hyperlink { get; }

        C1LinkTarget LinkTarget { get; }
    }
}
namespace C1.FenleVel.Serialization
{
    /// <summary>
    /// SetParent takes a plain object, so the parent's type is not checked at compile time.
    /// AfterDeserialization receives the SerializerBase that performed the read.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IC1SerializableObject
    {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void SetParent(object parent);
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void AfterDeserialization(SerializerBase serializer);
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        string Text { get; set; }
    }
    /// <summary>
    /// Adds access to a Serializer on top of the standard type descriptor context and service
    /// provider members.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]

    public interface IC1SerializeContext : System.ComponentModel.ITypeDescriptorContext, System.IServiceProvider
    {
        Serializer Serializer { get; }
    }

}

namespace C1.FenleVel.DataBinding
{
    /// <summary>
    /// Every data handler is also a script context and must be disposed. This means it carries the
    /// Document, Page and hyperlink members as well as the record cursor.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IDataHandler : C1.FenleVel.Scripting.IScriptContext, IDisposable
    {
        /// <summary>
        /// These four members work on records. MoveNext returns a bool telling whether another
        /// record was reached.
        /// </summary>
        void BeginDataEnumeration();
        void EndDataEnumeration();
        void First();
        bool MoveNext();

        /// <summary>
        /// These mirror the record members but step through groups. GroupMoveNext also returns a
        /// bool.
        /// </summary>
        void BeginGroupEnumeration();
        void EndGroupEnumeration();
        void GroupFirst();
        bool GroupMoveNext();

        object GetValue(string fieldName);

        /// <summary>
        /// Returns a new IDataHandler tied to the given owner binding.
        /// </summary>
        IDataHandler CreateGroupDataHandler(C1.FenleVel.DataBinding.C1DataBinding owner);

        /// <summary>
        /// Fills the FieldCollection passed in instead of returning a new one.
        /// </summary>
        void GetFields(C1.FenleVel.DataBinding.FieldCollection fields);

        /// <summary>
        /// GetPosition returns a DataHandlerPosition, and SetPosition accepts one.
        /// </summary>
        C1.FenleVel.DataBinding.DataHandlerPosition GetPosition();
        void SetPosition(C1.FenleVel.DataBinding.DataHandlerPosition position);

        C1.FenleVel.DataBinding.C1DataBinding Owner { get; }

        bool DataEnumerationStarted { get; }
        bool IsOnLastRecord();

        int RowNumber { get; }
    }
    /// <summary>
    /// Adds a DataSet and a second lookup by field name, GetFieldValue, alongside GetValue.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IDBDataHandler : IDataHandler
    {
        DataSet DataSet { get; }

        object GetFieldValue(string fieldName);
    }
    /// <summary>
    /// Looks up a value by Field object rather than by name.
    /// </summary>
    public interface IFieldCollectionOwner : ICollectionOwner
    {
        object GetFieldValue(Field field);
    }

}
namespace C1.Util.Win
{
    /// <summary>
    /// Internal to the assembly, with numbering starting at 1, so 0 matches no member.
    /// </summary>
    internal enum CLASSES
    {
        BUTTON = 1,
        CLOCK,
        COMBOBOX,
        EDIT,
        EXPLORERBAR,
        GLOBALS,
        HEADER,
        LISTVIEW,
        MENU,
        MENUBAND,
        PAGE,
        PROGRESS,
        REBAR,
        SCROLLBAR,
        SPIN,
        STARTPANEL,
        STATUS,
        TAB,
        TASKBAND,
        TASKBAR,
        TOOLBAR,
        TOOLTIP,
        TRACKBAR,
        TRAYNOTIFY,
        TREEVIEW,
        WINDOW
    }
    /// <summary>
    /// Numbering starts at 1, from TS_NORMAL up to TS_HOTCHECKED at 6. The enum is public but
    /// hidden from IntelliSense.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public enum TOOLBAR
    {
        TS_NORMAL = 1,
        TS_HOT,
        TS_PRESSED,
        TS_DISABLED,
        TS_CHECKED,
        TS_HOTCHECKED
    }
}
