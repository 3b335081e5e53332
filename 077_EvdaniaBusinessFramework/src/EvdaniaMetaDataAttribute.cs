using System;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Beschreibt eine Eigenschaft eines Geschäftsobjekts für Oberfläche und Modellvergleich: Ressourcenname,
    /// Nachkommastellen, Bearbeitbarkeit, Sichtbarkeit, Länge und Mehrfachzuweisung.
    /// Die Datenobjekte setzen dieselben Angaben auch in kürzerer Form, unter anderen Parameternamen oder als
    /// benannte Eigenschaften; gleichbedeutende Namen lesen und schreiben denselben Wert.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class EvdaniaMetaDataAttribute : Attribute
    {
        /// <remarks>The data objects set the third value true on the properties that take no value (nullable numbers,
        /// texts such as Kommentar); it does not make them read-only. The forms below that name a read-only flag set it.</remarks>
        public EvdaniaMetaDataAttribute(string ressourceName = "", int fractionalDigits = -1, bool nullable = false,
            bool visible = true, bool calculated = false, bool hasReference = false, bool optional = false,
            int maxLength = -1, bool multipleAssign = true)
        {
            RessourceName = ressourceName;
            FractionalDigits = fractionalDigits;
            Visible = visible;
            Calculated = calculated;
            HasReference = hasReference;
            Optional = optional;
            MaxLength = maxLength;
            MultipleAssign = multipleAssign;
        }

        /// <summary>Nur die Nachkommastellen.</summary>
        public EvdaniaMetaDataAttribute(int fractionalDigits) : this("", fractionalDigits)
        {
        }

        /// <summary>Ohne Nachkommastellen.</summary>
        public EvdaniaMetaDataAttribute(string ressourceName, bool readOnlyEditor, bool visible, bool calculated,
            bool hasReference, bool optional, int maxLength = -1, bool multipleAssign = true)
            : this(ressourceName, -1, readOnlyEditor, visible, calculated, hasReference, optional, maxLength, multipleAssign)
        {
            ReadOnlyEditor = readOnlyEditor;
        }

        /// <summary>Mit Datentyp statt Nachkommastellen.</summary>
        public EvdaniaMetaDataAttribute(string ressourceName, EvdaniaDataType2 dataType, bool readOnlyEditor, bool visible,
            bool calculated, bool hasReference, bool optional)
            : this(ressourceName, -1, readOnlyEditor, visible, calculated, hasReference, optional)
        {
            ReadOnlyEditor = readOnlyEditor;
        }

        /// <summary>Mit automatischer Beschriftung.</summary>
        public EvdaniaMetaDataAttribute(string ressourceName, int fractionalDigits, bool readOnlyEditor, bool visible,
            bool calculated, bool hasReference, bool optional, bool AutoLabel)
            : this(ressourceName, fractionalDigits, readOnlyEditor, visible, calculated, hasReference, optional)
        {
            this.AutoLabel = AutoLabel;
        }

        /// <summary>Spaltenangaben einer Ergebnistabelle.</summary>
        public EvdaniaMetaDataAttribute(string ressourceName, bool cDisplay, int cLength = -1, bool cAllowNull = true,
            bool cIsCategory = false)
            : this(ressourceName, -1, false, cDisplay, false, false, cAllowNull, cLength)
        {
            IsCategory = cIsCategory;
        }

        /// <summary>Ausgabe in Ergebnis- und Referenzdaten und Modellgenerierung.</summary>
        public EvdaniaMetaDataAttribute(string ressourceName, bool resultOutput, bool modelGeneration,
            bool referenceStammOutput = false)
            : this(ressourceName)
        {
            ResultOutput = resultOutput;
            ModelGeneration = modelGeneration;
            ReferenceStammOutput = referenceStammOutput;
        }

        /// <summary>Globalisierbarkeit und Schlüsselanteil.</summary>
        public EvdaniaMetaDataAttribute(string ressourceName, bool globalizable, bool isEditable, bool isPartOfGenericKey,
            bool multipleAssign = true)
            : this(ressourceName, -1, !isEditable, multipleAssign: multipleAssign)
        {
            ReadOnlyEditor = !isEditable;
            Globalizable = globalizable;
            IsPartOfGenericKey = isPartOfGenericKey;
        }

        /// <summary>Modell-, Ergebnis- oder berechnete Eigenschaft.</summary>
        public EvdaniaMetaDataAttribute(string ressourceName, long fractionalDigits, bool isModel, bool isResult,
            bool isCalculated = false)
            : this(ressourceName, (int)fractionalDigits, false, true, isCalculated)
        {
            IsModel = isModel;
            IsResult = isResult;
        }

        /// <summary>Länge und Schlüsseleigenschaft.</summary>
        public EvdaniaMetaDataAttribute(string ressourceName, long length, bool key = false)
            : this(ressourceName, -1, false, true, false, false, false, (int)length)
        {
            Key = key;
        }

        /// <summary>Anzeige in der übersetzten Oberfläche.</summary>
        public EvdaniaMetaDataAttribute(bool showInLocalizedUi) : this(null)
        {
            ShowInLocalizedUi = showInLocalizedUi;
        }

        /// <summary>Dieselben Angaben unter Schlüssel-, Breiten- und Pflichtnamen.</summary>
        public EvdaniaMetaDataAttribute(string key, int importance, bool visible, bool editable, bool calculated,
            bool mandatory, bool convertNullString, int width, bool useDefaultIfNull, bool multipleAssign = true)
            : this(key, importance, !editable, visible, calculated, false, !mandatory, width, multipleAssign)
        {
            ReadOnlyEditor = !editable;
            ConvertNullString = convertNullString;
            UseDefaultIfNull = useDefaultIfNull;
        }

        /// <summary>Dieselben Angaben unter Datentyp- und Eingabenamen.</summary>
        public EvdaniaMetaDataAttribute(string ressourceName, long dataType, bool isMaximized, bool isBrowsable,
            bool isReadOnly, bool isPassword, bool isRequired, int maxLength, bool recursionTest)
            : this(ressourceName, -1, isReadOnly, isBrowsable, false, false, !isRequired, maxLength)
        {
            ReadOnlyEditor = isReadOnly;
            IsMaximized = isMaximized;
            IsPassword = isPassword;
            RecursionTest = recursionTest;
        }

        public string RessourceName { get; set; }
        public int FractionalDigits { get; set; }
        public bool ReadOnlyEditor { get; set; }
        public bool Visible { get; set; }
        public bool Calculated { get; }
        public bool HasReference { get; }
        public bool Optional { get; set; }
        public int MaxLength { get; set; }
        public bool MultipleAssign { get; set; }

        public bool AutoLabel { get; }
        public bool IsCategory { get; }
        public bool ResultOutput { get; }
        public bool ModelGeneration { get; }
        public bool ReferenceStammOutput { get; }
        public bool Globalizable { get; }
        public bool IsPartOfGenericKey { get; }
        public bool IsModel { get; }
        public bool IsResult { get; }
        public bool Key { get; }
        public bool ShowInLocalizedUi { get; } = true;
        public bool ConvertNullString { get; }
        public bool UseDefaultIfNull { get; }
        public bool IsMaximized { get; }
        public bool IsPassword { get; }
        public bool RecursionTest { get; }

        // Gleichbedeutende Namen der Grundangaben
        public string ResourceName { get => RessourceName; set => RessourceName = value; }
        public string PropertyId { get => RessourceName; set => RessourceName = value; }
        public string PropertyName { get => RessourceName; set => RessourceName = value; }
        public string categoryID { get => RessourceName; set => RessourceName = value; }
        public bool ReadOnly { get => ReadOnlyEditor; set => ReadOnlyEditor = value; }
        public bool IsEditableProperty { get => !ReadOnlyEditor; set => ReadOnlyEditor = !value; }
        public int Length { get => MaxLength; set => MaxLength = value; }
        public int DbColumnLength { get => MaxLength; set => MaxLength = value; }
        public int columnLength { get => MaxLength; set => MaxLength = value; }
        public int controlLength { get => MaxLength; set => MaxLength = value; }
        public bool NotMandatory { get => Optional; set => Optional = value; }
        public bool Nullable { get => Optional; set => Optional = value; }
        public bool nullable { get => Optional; set => Optional = value; }
        public bool IsMandatory { get => !Optional; set => Optional = !value; }
        public bool required { get => !Optional; set => Optional = !value; }

        // Weitere benannte Angaben
        public int Index { get; set; } = -1;
        public int SortIndex { get; set; } = -1;
        public int sortId { get => SortIndex; set => SortIndex = value; }
        public bool NoFromClone { get; set; }
        public bool LazyLoad { get; set; }
        public bool Expandable { get; set; }
        public bool Versionable { get; set; }
        public bool IsSearchable { get; set; }
        public bool ForDbQueryOnly { get; set; }
        public bool HasStandardView { get; set; } = true;
        public bool HasEditView { get; set; } = true;
        public bool HasXMLInput { get; set; } = true;
        public bool columnDefault { get; set; }
        public bool columnNullable { get; set; }
        public bool isutility { get; set; }
        public int AccessLevel { get; set; } = -1;
        public bool Tracked { get; set; }
        public bool Validate { get; set; }
        public bool NotifyActive { get; set; }
        public bool ModelOutput { get; set; }
        public bool IsTransient { get; set; }
        public bool ViewOnly { get; set; }
        public bool NoColumn { get; set; }
        public bool No { get; set; }
        public bool ReportVisible { get; set; }
        public bool ReportAndExportVisible { get; set; }
        public bool TrimEnd { get; set; }
        public bool isScalable { get; set; }
        public bool isSelectable { get; set; }
        public string GuiLabel { get; set; }
        public string Format { get; set; }
        public PropertyDataType DataType { get; set; }
        public WriteMode SaveModus { get; set; }
        public FileType FileDialogType { get; set; }
        public Type classType { get; set; }
        public Type referenceTable { get; set; }
    }

    /// <summary>Datentyp einer Eigenschaft in der Oberfläche.</summary>
    public enum PropertyDataType
    {
        String,
        Boolean,
        Float,
        Double,
        Geometry
    }

    /// <summary>Wann eine Eigenschaft gespeichert wird.</summary>
    public enum WriteMode
    {
        Null,
        MandatoryAlways,
        SaveIfDefaultValue
    }

    /// <summary>Dateiart des Auswahldialogs einer Dateieigenschaft.</summary>
    public enum FileType
    {
        Idbr,
        Csv
    }

    /// <summary>Datentyp einer Eigenschaft, wenn er aus dem Eigenschaftstyp folgt.</summary>
    public enum EvdaniaDataType2
    {
        Default
    }
}
