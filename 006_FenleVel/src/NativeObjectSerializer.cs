/*
 * Reads and writes object graphs in the C1db format by pairing a writer or reader with tables that
 * map types to custom serializers and to factories. A static constructor fills process-wide tables
 * with exact-type serializers for drawing and other special types, and with factory delegates
 * keyed by both type name and Type. Each instance then registers numeric aliases for serializer
 * types. During writing, repeated objects get ids from a shared-object table. During reading,
 * references may arrive before their targets, so callbacks and lists wait in reference entries
 * until a final resolve pass fills them in. Each read or write creates its own reader or writer,
 * clears its per-call state and disposes it in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using C1.FenleVel;

/// <summary>
/// Builds on SerializerBase, whose alias table (RegisterTypeAlias, GetType by id, GetTypeInfo) this
/// class mirrors with its own Registration lookups.
/// </summary>
class NativeObjectSerializer: SerializerBase
{
    public const int InitialCapacity = 1000;

    /// <summary>
    /// Serializers found by type name when a stream gives no numeric id. GetSerializer fills this
    /// lazily, it is shared by all instances, and access is guarded by locking the dictionary
    /// itself.
    /// </summary>
    static readonly Dictionary<string, CustomSerializer> _preRegisteredSerializersByName = new Dictionary<string, CustomSerializer>();
    /// <summary>
    /// The same lazy serializer cache, keyed by nonzero numeric type id instead of name.
    /// </summary>
    static readonly Dictionary<int, CustomSerializer> _preRegisteredSerializersByTypeId = new Dictionary<int, CustomSerializer>();
    /// <summary>
    /// Serializers from the static constructor, keyed by exact runtime type. FindSerializer looks
    /// up obj.GetType() only, so a subclass of a registered type does not match.
    /// </summary>
    static readonly Dictionary<Type, CustomSerializer> _preRegisteredSerializersByType = new Dictionary<Type, CustomSerializer>();
    /// <summary>
    /// Registrations keyed by the string _GetTypeName produces. CreateObject also adds entries here
    /// for types it builds through reflection, so later lookups skip that work.
    /// </summary>
    static readonly Dictionary<string, Registration> _codeTypeMap = new Dictionary<string, Registration>();
    /// <summary>
    /// The same factory registrations keyed by Type, used by CreateInstance. Only
    /// RegisterFactoryByName adds to it, so reflected types never appear here.
    /// </summary>
    static readonly Dictionary<Type, Registration> _typeInfoByType = new Dictionary<Type, Registration>();
    /// <summary>
    /// Cache of full type-name strings from SerializerBase.GetTypeName, keyed by Type and guarded
    /// by locking itself.
    /// </summary>
    static readonly Dictionary<Type, string> _namespaceByType = new Dictionary<Type, string>();

    /// <summary>
    /// Runs once before first use. Every table is static and Dictionary.Add throws
    /// ArgumentException on a duplicate key, so registering the same type again, here or through
    /// the public Register methods, fails.
    /// </summary>
    static NativeObjectSerializer()
    {
        RegisterSerializer(typeof(Version), VersionSerializer.Instance);
        RegisterSerializer(typeof(Font), FontSerializer.Instance);
        RegisterSerializer(typeof(SolidBrush), SolidBrushSerializer.Instance);
        RegisterSerializer(typeof(LinearGradientBrush), LinearGradientBrushSerializer.Instance);
        RegisterSerializer(typeof(HatchBrush), HatchBrushSerializer.Instance);
        RegisterSerializer(typeof(Blend), BlendSerializer.Instance);
        RegisterSerializer(typeof(ColorBlend), ColorBlendSerializer.Instance);
        RegisterSerializer(typeof(PathGradientBrush), PathGradientBrushSerializer.Instance);
        RegisterSerializer(typeof(TextureBrush), TextureBrushSerializer.Instance);
        // InternalList and CodeRange also get factories further down, so they sit in both the
        // serializer table and the factory tables.
        RegisterSerializer(typeof(RenderObject.InternalList), ObjectCollectionSerializer.Instance);
        RegisterSerializer(typeof(C1.Util.CodeRange), CodeRangeSerializer.Instance);
        RegisterFactory(typeof(DictionaryImageLink), delegate() { return new DictionaryImageLink(); });
        RegisterFactory(typeof(DictionaryIconLink), delegate() { return new DictionaryIconLink(); });
        RegisterFactory(typeof(OutlineNodeCollection), delegate() { return new OutlineNodeCollection(); });
        RegisterFactory(typeof(ArrayList), delegate() { return new ArrayList(); });
        RegisterFactory(typeof(IndexEntryStyles), delegate() { return new IndexEntryStyles(); });
        RegisterFactory(typeof(TabPositionCollection), delegate() { return new TabPositionCollection(); });
        RegisterFactory(typeof(C1AnchorCollection), delegate() { return new C1AnchorCollection(); });
        RegisterFactory(typeof(StyleCollection), delegate() { return new StyleCollection(); });
        RegisterFactory(typeof(ParagraphObjectCollection), delegate() { return new ParagraphObjectCollection(); });
        RegisterFactory(typeof(LineDef), delegate() { return new LineDef(); });
        RegisterFactory(typeof(PageColumnDefCollection), delegate() { return new PageColumnDefCollection(); });
        // C1PrintDocument gets both a plain factory and an argument factory. CreateInstance and
        // CreateObject use the argument factory only when GetTypeCreateParameters returns true for
        // the type. This delegate ignores the string it receives.
        RegisterFactoryByName(typeof(C1PrintDocument), delegate() { return new C1PrintDocument(); }, delegate(string magic) { return new C1PrintDocument(false, false); });
        RegisterFactory(typeof(DocumentInfo), delegate() { return new DocumentInfo(); });
        RegisterFactory(typeof(PageColumnDef), delegate() { return new PageColumnDef(); });
        RegisterFactory(typeof(C1Anchor), delegate() { return new C1Anchor(); });
        RegisterFactory(typeof(C1AnchorText), delegate() { return new C1AnchorText(); });
        RegisterFactory(typeof(C1LinkTargetUser), delegate() { return new C1LinkTargetUser(); });
        RegisterFactory(typeof(C1LinkTargetAnchor), delegate() { return new C1LinkTargetAnchor(); });
        RegisterFactory(typeof(C1LinkTargetExternalAnchor), delegate() { return new C1LinkTargetExternalAnchor(); });
        RegisterFactory(typeof(C1LinkTargetFile), delegate() { return new C1LinkTargetFile(); });
        RegisterFactory(typeof(C1LinkTargetDocumentLocation), delegate() { return new C1LinkTargetDocumentLocation(); });
        RegisterFactory(typeof(C1Hyperlink), delegate() { return new C1Hyperlink(); });
        RegisterFactory(typeof(RenderObjectCollection), delegate() { return new RenderObjectCollection(); });
        RegisterFactory(typeof(LayoutChangeNewPage), delegate() { return new LayoutChangeNewPage(); });
        RegisterFactory(typeof(LayoutChangeNewColumn), delegate() { return new LayoutChangeNewColumn(); });
        RegisterFactory(typeof(LayoutChangeNewLine), delegate() { return new LayoutChangeNewLine(); });
        RegisterFactory(typeof(LayoutChangeNoBreak), delegate() { return new LayoutChangeNoBreak(); });
        RegisterFactory(typeof(PageLayout), delegate() { return new PageLayout(); });
        RegisterFactory(typeof(Style), delegate() { return new Style(); });
        RegisterFactory(typeof(Tag), delegate() { return new Tag(); });
        RegisterFactory(typeof(TagStringInputParams), delegate() { return new TagStringInputParams(); });
        RegisterFactory(typeof(TagListInputParamsItem), delegate() { return new TagListInputParamsItem(); });
        RegisterFactory(typeof(TagListInputParamsItemCollection), delegate() { return new TagListInputParamsItemCollection(); });
        RegisterFactory(typeof(TagDateTimeInputParams), delegate() { return new TagDateTimeInputParams(); });
        RegisterFactory(typeof(TagNumericInputParams), delegate() { return new TagNumericInputParams(); });
        RegisterFactory(typeof(PageNumberingChange), delegate() { return new PageNumberingChange(); });
        // CodeRange is built with the (0, 0) constructor arguments instead of a parameterless
        // call.
        RegisterFactory(typeof(C1.Util.CodeRange), delegate() { return new C1.Util.CodeRange(0, 0); });
        RegisterFactory(typeof(C1.Util.CodeRanges), delegate() { return new C1.Util.CodeRanges(); });
        RegisterFactory(typeof(C1PageSettings), delegate() { return new C1PageSettings(); });
        RegisterFactory(typeof(C1FormatVersion), delegate() { return new C1FormatVersion(); });
        RegisterFactory(typeof(SystemInfo), delegate() { return new SystemInfo(); });
        RegisterFactory(typeof(RenderArea), delegate() { return new RenderArea(); });
        RegisterFactory(typeof(RenderEmpty), delegate() { return new RenderEmpty(); });
        RegisterFactory(typeof(RenderGraphics), delegate() { return new RenderGraphics(); });
        RegisterFactory(typeof(RenderImage), delegate() { return new RenderImage(); });
        RegisterFactory(typeof(ActionHandlerLink), delegate() { return new ActionHandlerLink(); });
        RegisterFactory(typeof(ActionHandlerFileOpen), delegate() { return new ActionHandlerFileOpen(); });
        RegisterFactory(typeof(ActionHandlerFileSave), delegate() { return new ActionHandlerFileSave(); });
        RegisterFactory(typeof(ActionHandlerPrint), delegate() { return new ActionHandlerPrint(); });
        RegisterFactory(typeof(ActionHandlerReflow), delegate() { return new ActionHandlerReflow(); });
        RegisterFactory(typeof(ActionHandlerPageView), delegate() { return new ActionHandlerPageView(); });
        RegisterFactory(typeof(ActionHandlerHistoryPrev), delegate() { return new ActionHandlerHistoryPrev(); });
        RegisterFactory(typeof(ActionHandlerHistoryNext), delegate() { return new ActionHandlerHistoryNext(); });
        RegisterFactory(typeof(ActionHandlerPageSetup), delegate() { return new ActionHandlerPageSetup(); });
        RegisterFactory(typeof(InputAction), delegate() { return new InputAction(); });
        RegisterFactory(typeof(RenderInputButton), delegate() { return new RenderInputButton(); });
        RegisterFactory(typeof(RenderInputCheckBox), delegate() { return new RenderInputCheckBox(); });
        RegisterFactory(typeof(RenderInputComboBoxItem), delegate() { return new RenderInputComboBoxItem(); });
        RegisterFactory(typeof(RenderInputComboBoxItemCollection), delegate() { return new RenderInputComboBoxItemCollection(); });
        RegisterFactory(typeof(RenderInputComboBox), delegate() { return new RenderInputComboBox(); });
        RegisterFactory(typeof(RenderInputText), delegate() { return new RenderInputText(); });
        RegisterFactory(typeof(RenderInputRadioButton), delegate() { return new RenderInputRadioButton(); });
        RegisterFactory(typeof(ParagraphText), delegate() { return new ParagraphText(); });
        RegisterFactory(typeof(ParagraphImage), delegate() { return new ParagraphImage(); });
        RegisterFactory(typeof(RenderParagraph), delegate() { return new RenderParagraph(); });
        RegisterFactory(typeof(RenderRichText), delegate() { return new RenderRichText(); });
        RegisterFactory(typeof(LineProps), delegate() { return new LineProps(); });
        RegisterFactory(typeof(RenderLine), delegate() { return new RenderLine(); });
        RegisterFactory(typeof(PolygonProps), delegate() { return new PolygonProps(); });
        RegisterFactory(typeof(RenderPolygon), delegate() { return new RenderPolygon(); });
        RegisterFactory(typeof(RectangleProps), delegate() { return new RectangleProps(); });
        RegisterFactory(typeof(RenderRectangle), delegate() { return new RenderRectangle(); });
        RegisterFactory(typeof(RenderEllipse), delegate() { return new RenderEllipse(); });
        RegisterFactory(typeof(EllipsePartProps), delegate() { return new EllipsePartProps(); });
        RegisterFactory(typeof(RenderPie), delegate() { return new RenderPie(); });
        RegisterFactory(typeof(ArcProps), delegate() { return new ArcProps(); });
        RegisterFactory(typeof(RenderArc), delegate() { return new RenderArc(); });
        RegisterFactory(typeof(RoundRectangleProps), delegate() { return new RoundRectangleProps(); });
        RegisterFactory(typeof(RenderRoundRectangle), delegate() { return new RenderRoundRectangle(); });
        RegisterFactory(typeof(TabPosition), delegate() { return new TabPosition(); });
        RegisterFactory(typeof(RenderText), delegate() { return new RenderText(); });
        RegisterFactory(typeof(RenderToc), delegate() { return new RenderToc(); });
        RegisterFactory(typeof(RenderTocItem), delegate() { return new RenderTocItem(); });
        RegisterFactory(typeof(TableRow), delegate() { return new TableRow(); });
        RegisterFactory(typeof(TableCol), delegate() { return new TableCol(); });
        RegisterFactory(typeof(TableRowCollection), delegate() { return new TableRowCollection(); });
        RegisterFactory(typeof(TableColCollection), delegate() { return new TableColCollection(); });
        RegisterFactory(typeof(TableCell), delegate() { return new TableCell(); });
        RegisterFactory(typeof(TableCellCollection), delegate() { return new TableCellCollection(); });
        RegisterFactory(typeof(TableVectorGroup), delegate() { return new TableVectorGroup(); });
        RegisterFactory(typeof(TableVectorGroupCollection), delegate() { return new TableVectorGroupCollection(); });
        RegisterFactory(typeof(UserCellGroup), delegate() { return new UserCellGroup(); });
        RegisterFactory(typeof(UserCellGroupCollection), delegate() { return new UserCellGroupCollection(); });
        RegisterFactory(typeof(RenderTable), delegate() { return new RenderTable(); });
        RegisterFactory(typeof(OutlineNode), delegate() { return new OutlineNode(); });
        RegisterFactory(typeof(DictionaryIcon), delegate() { return new DictionaryIcon(); });
        RegisterFactory(typeof(DictionaryImage), delegate() { return new DictionaryImage(); });
        RegisterFactory(typeof(C1HyperlinkTextAttrs), delegate() { return new C1HyperlinkTextAttrs(); });
        RegisterFactory(typeof(C1LinkTargetPage), delegate() { return new C1LinkTargetPage(); });
        RegisterFactory(typeof(TagListInputParams), delegate() { return new TagListInputParams(); });
        RegisterFactory(typeof(TagBoolInputParams), delegate() { return new TagBoolInputParams(); });
        RegisterFactory(typeof(InputActionCollection), delegate() { return new InputActionCollection(); });
        RegisterFactory(typeof(RenderVerticalText), delegate() { return new RenderVerticalText(); });
        RegisterFactory(typeof(RenderVerticalParagraph), delegate() { return new RenderVerticalParagraph(); });
        RegisterFactory(typeof(RenderC1Printable), delegate() { return new RenderC1Printable(); });
        RegisterFactory(typeof(IndexEntry), delegate() { return new IndexEntry(); });
        RegisterFactory(typeof(IndexEntryCollection), delegate() { return new IndexEntryCollection(); });
        RegisterFactory(typeof(DocumentLocation), delegate() { return new DocumentLocation(); });
        RegisterFactory(typeof(CalculatedValuesHashtable), delegate() { return new CalculatedValuesHashtable(); });
        RegisterFactory(typeof(RenderObject.CalculatedAnchor), delegate() { return new RenderObject.CalculatedAnchor(); });
        RegisterFactory(typeof(RenderObject.InternalList), delegate() { return new RenderObject.InternalList(); });
        RegisterFactory(typeof(DocumentFont), delegate() { return new DocumentFont(); });
        RegisterFactory(typeof(UsageInfo), delegate() { return new UsageInfo(); });
        RegisterFactory(typeof(C1Page), delegate() { return new C1Page(); });
        RegisterFactory(typeof(ResolvedPage), delegate() { return new ResolvedPage(); });
        RegisterFactory(typeof(ChildPageArea), delegate() { return new ChildPageArea(); });
        RegisterFactory(typeof(PageAreaBody), delegate() { return new PageAreaBody(); });
        RegisterFactory(typeof(PageColumn), delegate() { return new PageColumn(); });
        RegisterFactory(typeof(RenderObjectList), delegate() { return new RenderObjectList(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.C1DataBinding), delegate() { return new C1.FenleVel.DataBinding.C1DataBinding(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.Expression), delegate() { return new C1.FenleVel.DataBinding.Expression(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.Grouping), delegate() { return new C1.FenleVel.DataBinding.Grouping(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.Sorting), delegate() { return new C1.FenleVel.DataBinding.Sorting(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.SortExpression), delegate() { return new C1.FenleVel.DataBinding.SortExpression(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.C1DataSchema), delegate() { return new C1.FenleVel.DataBinding.C1DataSchema(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.DataSource), delegate() { return new C1.FenleVel.DataBinding.DataSource(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.DataSet), delegate() { return new C1.FenleVel.DataBinding.DataSet(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.DataSetField), delegate() { return new C1.FenleVel.DataBinding.DataSetField(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.Query), delegate() { return new C1.FenleVel.DataBinding.Query(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.QueryParameter), delegate() { return new C1.FenleVel.DataBinding.QueryParameter(); });
        RegisterFactory(typeof(IndexEntryOccurrence), delegate() { return new IndexEntryOccurrence(); });
        // Closed generic lists are keyed by their full generic name, so each element type needs
        // its own registration.
        RegisterFactory(typeof(List<IndexEntryOccurrence>), delegate() { return new List<IndexEntryOccurrence>(); });
        RegisterFactory(typeof(List<IndexEntry>), delegate() { return new List<IndexEntry>(); });
        RegisterFactory(typeof(RenderIndex), delegate() { return new RenderIndex(); });
        RegisterFactory(typeof(RenderBarCode), delegate() { return new RenderBarCode(); });
        RegisterFactory(typeof(RenderFragmentCollection), delegate() { return new RenderFragmentCollection(); });
        RegisterFactory(typeof(RenderAreaFragment), delegate() { return new RenderAreaFragment(); });
        RegisterFactory(typeof(RenderEmptyFragment), delegate() { return new RenderEmptyFragment(); });
        RegisterFactory(typeof(RenderGraphicsFragment), delegate() { return new RenderGraphicsFragment(); });
        RegisterFactory(typeof(RenderImageFragment), delegate() { return new RenderImageFragment(); });
        RegisterFactory(typeof(RenderParagraphFragment), delegate() { return new RenderParagraphFragment(); });
        RegisterFactory(typeof(RenderRichTextFragment), delegate() { return new RenderRichTextFragment(); });
        RegisterFactory(typeof(RenderTextFragment), delegate() { return new RenderTextFragment(); });
        RegisterFactory(typeof(RenderTocItemFragment), delegate() { return new RenderTocItemFragment(); });
        RegisterFactory(typeof(RenderInputFragment), delegate() { return new RenderInputFragment(); });
        RegisterFactory(typeof(RenderBarCodeFragment), delegate() { return new RenderBarCodeFragment(); });
        RegisterFactory(typeof(RenderLineFragment), delegate() { return new RenderLineFragment(); });
        RegisterFactory(typeof(RenderRectangleFragment), delegate() { return new RenderRectangleFragment(); });
        RegisterFactory(typeof(RenderRoundRectangleFragment), delegate() { return new RenderRoundRectangleFragment(); });
        RegisterFactory(typeof(RenderC1PrintableFragment), delegate() { return new RenderC1PrintableFragment(); });
        RegisterFactory(typeof(RenderVerticalTextFragment), delegate() { return new RenderVerticalTextFragment(); });
        RegisterFactory(typeof(RenderVerticalParagraphFragment), delegate() { return new RenderVerticalParagraphFragment(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.Field), delegate() { return new C1.FenleVel.DataBinding.Field(); });
        RegisterFactory(typeof(C1.FenleVel.DataBinding.Aggregate), delegate() { return new C1.FenleVel.DataBinding.Aggregate(); });
        RegisterFactory(typeof(RenderTableFragment), delegate() { return new RenderTableFragment(); });
        RegisterFactory(typeof(EmbeddedFont), delegate() { return new EmbeddedFont(); });
        RegisterFactory(typeof(EmbeddedFontCollection), delegate() { return new EmbeddedFontCollection(); });
    }

    /// <summary>
    /// Maps an alias name to a registration. RegisterTypeAlias fills it only when the aliased
    /// type's name is already in _codeTypeMap.
    /// </summary>
    Dictionary<string, Registration> _memberTypesInfo = new Dictionary<string, Registration>();
    /// <summary>
    /// Maps a nonzero numeric alias to a registration. CreateObject checks this table before any
    /// name lookup.
    /// </summary>
    Dictionary<int, Registration> _codePageTypesInfo = new Dictionary<int, Registration>();
    /// <summary>
    /// Reference entries for the current deserialization, keyed by the id read from the stream. The
    /// table is cleared at the start and end of each read.
    /// </summary>
    Dictionary<int, ReferenceEntry> _references = new Dictionary<int, ReferenceEntry>();
    /// <summary>
    /// Object-to-id map for the current serialization. Keys are compared with the objects' own
    /// Equals and GetHashCode.
    /// </summary>
    Dictionary<object, int> _sharedObjectIDs = new Dictionary<object, int>();
    /// <summary>
    /// Stack of objects currently being read or written, maintained by PushObject and PopObject.
    /// InternalDeserialize clears it at the start of each read.
    /// </summary>
    List<object> _objectPath = new List<object>();
    /// <summary>
    /// Last shared-object id handed out. It is reset to 1 per serialization, so the first shared
    /// object gets 2 and 0 stays free to mean no id.
    /// </summary>
    int _lastID;
    /// <summary>
    /// Set only while InternalSerialize runs; null at other times, which is what the Writer
    /// property then returns.
    /// </summary>
    NativeWriter _writer;
    /// <summary>
    /// Set only while InternalDeserialize runs; null at other times, which is what the Reader
    /// property then returns.
    /// </summary>
    NativeReader _reader;

    /// <summary>
    /// Describes how to build an instance: Factory for parameterless creation, ArgumentFactory for
    /// creation from a string parameter, or Constructor for reflected types without a factory.
    /// CreateObject tries them in that priority: ArgumentFactory, then Factory, then Constructor.
    /// </summary>
    class Registration
    {
        public System.Reflection.ConstructorInfo Constructor;
        public ValueProvider Factory;
        public KeyResolver ArgumentFactory;
    };

    /// <summary>
    /// A reference that may be pending or resolved. Target stays null until RegisterReference sets
    /// it. While it is null, Callbacks and Lists collect the consumers waiting for that object.
    /// </summary>
    class ReferenceEntry
    {
        public int Id;
        public object Target;
        public List<ValueHandler> Callbacks = new List<ValueHandler>();
        public List<IList> Lists = new List<IList>();
    };

    /// <summary>
    /// The alias names and ids 10001 to 10017 are what GetSerializer maps back to serializer types
    /// through base.GetType, so changing one changes how streams using it are resolved when read.
    /// </summary>
    public NativeObjectSerializer()
    {
        RegisterTypeAlias(typeof(StringCollectionSerializer), "StringCollectionSerializer", 10001);
        RegisterTypeAlias(typeof(VersionSerializer), "VersionSerializer", 10002);
        RegisterTypeAlias(typeof(FontSerializer), "FontSerializer", 10003);
        RegisterTypeAlias(typeof(SolidBrushSerializer), "SolidBrushSerializer", 10004);
        RegisterTypeAlias(typeof(HatchBrushSerializer), "HatchBrushSerializer", 10005);
        RegisterTypeAlias(typeof(BlendSerializer), "BlendSerializer", 10006);
        RegisterTypeAlias(typeof(ColorBlendSerializer), "ColorBlendSerializer", 10007);
        RegisterTypeAlias(typeof(LinearGradientBrushSerializer), "LinearGradientBrushSerializer", 10008);
        RegisterTypeAlias(typeof(PathGradientBrushSerializer), "PathGradientBrushSerializer", 10009);
        RegisterTypeAlias(typeof(TextureBrushSerializer), "TextureBrushSerializer", 10010);
        RegisterTypeAlias(typeof(CollectionSerializer), "ListSerializer", 10011);
        RegisterTypeAlias(typeof(ValueCollectionSerializer), "ListRefsSerializer", 10012);
        RegisterTypeAlias(typeof(ObjectCollectionSerializer), "ListItemsNoReferencedSerializer", 10013);
        RegisterTypeAlias(typeof(OwnedCollectionSerializer), "OwnedCollectionBaseSerializer", 10014);
        RegisterTypeAlias(typeof(OwnedValueCollectionSerializer), "OwnedCollectionBaseRefsSerializer", 10015);
        RegisterTypeAlias(typeof(OwnedObjectCollectionSerializer), "OwnedCollectionBaseItemsNoReferencedSerializer", 10016);
        RegisterTypeAlias(typeof(CodeRangeSerializer), "CodeRangeSerialier", 10017);
    }

    /// <summary>
    /// Runs after the whole graph has been read. Any entry still lacking a target means an id was
    /// referenced but never registered, and reading fails. RegisterReference only sets Target and
    /// never flushes waiters queued before it, so those callbacks and list additions run here, in
    /// the order they were queued.
    /// </summary>
    void _ResolveAll()
    {
        foreach (ReferenceEntry refInfo in _references.Values)
        {
            if (refInfo.Target == null)
                throw new Exception(C1.FenleVel.Localization.Strings.NativeSerializer.CannotResolveReference);
            for (int i = 0; i < refInfo.Callbacks.Count; i++)
                refInfo.Callbacks[i](refInfo.Target);
            for (int i = 0; i < refInfo.Lists.Count; i++)
            {
                // An OwnedCollectionBase receives items through AddItem rather than IList.Add.
                // AddReferenceList branches the same way.
                if (refInfo.Lists[i] is OwnedCollectionBase)
                    ((OwnedCollectionBase)refInfo.Lists[i]).AddItem(refInfo.Target);
                else
                    refInfo.Lists[i].Add(refInfo.Target);
            }
        }
    }

    /// <summary>
    /// Registers nothing itself; it returns the singleton held in the type's static Instance field,
    /// public or not, found by reflection. It throws the same error when the type is not a
    /// CustomSerializer, has no such field, or the field is null. GetSerializer caches the result.
    /// </summary>
    CustomSerializer _RegisterSerializer(Type type)
    {
        if (!typeof(CustomSerializer).IsAssignableFrom(type))
            throw new Exception(string.Format(C1.FenleVel.Localization.Strings.NativeSerializer.InvalidImplementationOfObjectSerializer, type.FullName));
        System.Reflection.FieldInfo fi = type.GetField("Instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
        if (fi == null)
            throw new Exception(string.Format(C1.FenleVel.Localization.Strings.NativeSerializer.InvalidImplementationOfObjectSerializer, type.FullName));
        CustomSerializer serializer = (CustomSerializer)fi.GetValue(null);
        if (serializer == null)
            throw new Exception(string.Format(C1.FenleVel.Localization.Strings.NativeSerializer.InvalidImplementationOfObjectSerializer, type.FullName));
        return serializer;
    }

    /// <summary>
    /// Builds the name with SerializerBase.GetTypeName, passing false for types in the assembly
    /// that holds C1PrintDocument and true for all others. Results are cached per Type under a
    /// lock, so concurrent callers compute each name only once.
    /// </summary>
    static string _GetTypeName(Type type)
    {
        lock (_namespaceByType)
        {
            string typeName;
            if (_namespaceByType.TryGetValue(type, out typeName))
                return typeName;
            if (type.Assembly == typeof(C1PrintDocument).Assembly)
                typeName = SerializerBase.GetTypeName(type, false);
            else
                typeName = SerializerBase.GetTypeName(type, true);
            _namespaceByType.Add(type, typeName);
            return typeName;
        }
    }

    /// <summary>
    /// Only the C1db format is accepted; any other format throws before anything is written. The
    /// format version goes out first, then the root object. InternalDeserialize reads in that same
    /// order, so the two must change together.
    /// </summary>
    protected override void InternalSerialize(System.IO.Stream outputStream, object obj)
    {
        if (Format == C1DocumentFormatEnum.C1db)
            _writer = new NativeSerializer(outputStream);
        else
            throw new Exception(string.Format(C1.FenleVel.Localization.Strings.SerializerBase.InvalidDocumentFormat, GetType(), Format));
        _writer.Serializer = this;
        try
        {
            // Shared-object ids restart for every call, so ids are only meaningful within one
            // stream.
            _lastID = 1;
            _sharedObjectIDs.Clear();
            var formatVersionProvider = obj as IC1FormatVersionProvider;
            // If the root does not provide a format version, a null version is written.
            FormatVersion = formatVersionProvider == null ? null : formatVersionProvider.GetFormatVersion();
            // The version is written with both flags false, unlike the root object on the next
            // line.
            _writer.WriteSerializedObject((C1.FenleVel.NativeSerialization.IC1NativeSerializable)FormatVersion, false, false);
            _writer.WriteSerializedObject(obj, true, true);
        }
        finally
        {
            // Clearing in finally keeps serialized objects from staying referenced after the call,
            // even when writing throws.
            _sharedObjectIDs.Clear();
            if (_writer != null)
            {
                _writer.Dispose();
                _writer = null;
            }
        }
    }

    /// <summary>
    /// obj may be an existing instance to fill and objType a type hint; both go straight to the
    /// reader. The format version is read first, mirroring InternalSerialize.
    /// </summary>
    protected override object InternalDeserialize(System.IO.Stream inputStream, object obj, Type objType)
    {
        if (Format == C1DocumentFormatEnum.C1db)
            _reader = new NativeDeserializer(inputStream);
        else
            throw new Exception(string.Format(C1.FenleVel.Localization.Strings.SerializerBase.InvalidDocumentFormat, GetType(), Format));
        _reader.Serializer = this;
        try
        {
            _references.Clear();
            _objectPath.Clear();
            FormatVersion = (C1FormatVersion)_reader.ReadObject(null, null, typeof(C1FormatVersion));
            object res = _reader.ReadObject(obj, null, objType);
            // Must run after the root is fully read and before returning. Otherwise forward
            // references queued during reading would stay unset.
            _ResolveAll();
            return res;
        }
        finally
        {
            _references.Clear();
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }
    }

    /// <summary>
    /// Returns 0 when the type has no alias information. Callers treat a zero id as "look up by
    /// name", as GetSerializer and CreateObject do.
    /// </summary>
    internal int GetTypeId(Type type)
    {
        var info = GetTypeInfo(type);
        if (info == null)
            return 0;
        return info.Id;
    }

    /// <summary>
    /// Creates the object only when the caller passes null, using objType when known and otherwise
    /// the name or id from the stream. valueType becomes true only for an existing boxed value-type
    /// object; newly created objects leave it false.
    /// </summary>
    internal void PrepareValue(string typeName, int typeId, Type objType, ref object obj, out bool valueType)
    {
        valueType = false;
        if (obj == null)
        {
            if (objType == null)
                obj = CreateObject(typeName, typeId);
            else
                obj = CreateInstance(objType);
        }
        else
        {
            var type = obj.GetType();
            valueType = type.IsValueType;
        }
    }

    /// <summary>
    /// Keyed by exact type and guarded by a lock. A second registration for the same type throws.
    /// </summary>
    static protected void RegisterSerializer(Type type, CustomSerializer serializer)
    {
        lock (_preRegisteredSerializersByType)
        {
            _preRegisteredSerializersByType.Add(type, serializer);
        }
    }

    /// <summary>
    /// Shorthand for registering a factory that has no argument-based variant.
    /// </summary>
    static public void RegisterFactory(Type type, ValueProvider createTypeDelegate)
    {
        RegisterFactoryByName(type, createTypeDelegate, null);
    }

    /// <summary>
    /// Adds the same registration under both the type name and the Type, each under its own lock.
    /// Both keys must be new or Add throws. recreateTypeDelegate may be null.
    /// </summary>
    static public void RegisterFactoryByName(Type type, ValueProvider createTypeDelegate, KeyResolver recreateTypeDelegate)
    {
        Registration typeInfo = new Registration();
        typeInfo.Factory = createTypeDelegate;
        typeInfo.ArgumentFactory = recreateTypeDelegate;
        lock (_codeTypeMap)
        {
            _codeTypeMap.Add(_GetTypeName(type), typeInfo);
        }
        lock (_typeInfoByType)
        {
            _typeInfoByType.Add(type, typeInfo);
        }
    }

    /// <summary>
    /// Color always uses a dedicated converter. Other types use TypeDescriptor, and the method
    /// returns null when SerializerBase reports the converter as disabled or when the lookup
    /// throws.
    /// </summary>
    static public TypeConverter GetTypeConverter(Type type)
    {
        if (type == typeof(Color))
            return C1.FenleVel.Serialization.Serializer._colorTypeConverter;
        else
        {
            TypeConverter tc;
            try
            {
                tc = TypeDescriptor.GetConverter(type);
                if (!SerializerBase.IsTypeConverterEnabled(tc))
                    tc = null;
            }
            catch
            {
                tc = null;
            }
            return tc;
        }
    }

    /// <summary>
    /// obj must be non-null, since GetType is called on it. Returns null for any type not
    /// registered in the static constructor or through RegisterSerializer.
    /// </summary>
    static public CustomSerializer FindSerializer(object obj)
    {
        CustomSerializer res;
        if (!_preRegisteredSerializersByType.TryGetValue(obj.GetType(), out res))
            return null;
        return res;
    }

    /// <summary>
    /// A zero typeId selects the name path; any other value selects the id path, and each has its
    /// own cache and lock. For example, id 10003 resolves through base.GetType to FontSerializer,
    /// whose Instance field is read and cached. An unknown name or id throws.
    /// </summary>
    public CustomSerializer GetSerializer(string typeName, int typeId)
    {
        if (typeId == 0)
        {
            lock (_preRegisteredSerializersByName)
            {
                CustomSerializer serializer;
                if (_preRegisteredSerializersByName.TryGetValue(typeName, out serializer))
                    return serializer;
                Type type = ResolveType(typeName);
                if (type == null)
                    throw new Exception(string.Format(C1.FenleVel.Localization.Strings.NativeSerializer.UnknownType, typeName));
                serializer = _RegisterSerializer(type);
                _preRegisteredSerializersByName.Add(typeName, serializer);
                return serializer;
            }
        }
        else
        {
            lock (_preRegisteredSerializersByTypeId)
            {
                CustomSerializer serializer;
                if (_preRegisteredSerializersByTypeId.TryGetValue(typeId, out serializer))
                    return serializer;
                Type type = base.GetType(typeId);
                if (type == null)
                    throw new Exception(string.Format(C1.FenleVel.Localization.Strings.NativeSerializer.UnknownType, typeId));
                serializer = _RegisterSerializer(type);
                _preRegisteredSerializersByTypeId.Add(typeId, serializer);
                return serializer;
            }
        }
    }

    /// <summary>
    /// The base registration happens first and throws on its own conflicts. The alias is linked to
    /// a factory only when one exists under the type's name. A zero typeId links only the alias
    /// name.
    /// </summary>
    public override void RegisterTypeAlias(Type type, string name, int typeId)
    {
        base.RegisterTypeAlias(type, name, typeId);
        string typeName = _GetTypeName(type);
        Registration info;
        if (_codeTypeMap.TryGetValue(typeName, out info))
        {
            _memberTypesInfo.Add(name, info);
            if (typeId != 0)
                _codePageTypesInfo.Add(typeId, info);
        }
    }

    /// <summary>
    /// Uses the alias name when the base has type info for the type, and otherwise the full name
    /// from _GetTypeName.
    /// </summary>
    public string GetAliasName(Type type)
    {
        var typeInfo = GetTypeInfo(type);
        return typeInfo == null ? _GetTypeName(type) : typeInfo.Name;
    }

    public string GetAliasNameOf(object obj)
    {
        return GetAliasName(obj.GetType());
    }

    /// <summary>
    /// Declared member types take precedence over the general lookup in Utils.FindType. The result
    /// is null when neither finds the name.
    /// </summary>
    public Type ResolveType(string typeName)
    {
        Type type = DeclaredMemberType(typeName);
        if (type == null)
            type = Utils.FindType(typeName);
        return type;
    }

    /// <summary>
    /// Works only for types with a registered factory. Any other type throws, even if it has a
    /// parameterless constructor, unlike CreateObject which falls back to reflection. When the
    /// argument factory exists but GetTypeCreateParameters returns false, the plain factory is
    /// used.
    /// </summary>
    public object CreateInstance(Type type)
    {
        Registration typeInfo;
        if (_typeInfoByType.TryGetValue(type, out typeInfo))
        {
            if (typeInfo.ArgumentFactory == null)
                return typeInfo.Factory();
            string param;
            if (GetTypeCreateParameters(type, out param))
                return typeInfo.ArgumentFactory(param);
            return typeInfo.Factory();
        }
        throw new Exception(string.Format(C1.FenleVel.Localization.Strings.NativeSerializer.NoParameterlessConstructor, type.Name));
    }

    /// <summary>
    /// Lookup order: numeric alias (when typeId is nonzero), then alias name, then _codeTypeMap by
    /// name, then reflection. A reflected type must be concrete, not an open generic, and either
    /// IC1NativeSerializable or IList, with a parameterless constructor of any visibility. The new
    /// registration is cached in _codeTypeMap.
    /// </summary>
    public object CreateObject(string typeName, int typeId)
    {
        Registration typeInfo;
        if (typeId == 0 || !_codePageTypesInfo.TryGetValue(typeId, out typeInfo))
        {
            if (!_memberTypesInfo.TryGetValue(typeName, out typeInfo))
            {
                lock (_codeTypeMap)
                {
                    if (!_codeTypeMap.TryGetValue(typeName, out typeInfo))
                    {
                        Type type = ResolveType(typeName);
                        if (type == null || !_IsDeserializableType(type))
                            throw new Exception(string.Format(C1.FenleVel.Localization.Strings.NativeSerializer.UnknownType, typeName));
                        typeInfo = new Registration();
                        typeInfo.Constructor = type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Utils._emptyTypes, null);
                        if (typeInfo.Constructor == null)
                            throw new Exception(string.Format(C1.FenleVel.Localization.Strings.NativeSerializer.NoParameterlessConstructor, typeName));
                        _codeTypeMap.Add(typeName, typeInfo);
                    }
                }
            }
        }
        // The Type is resolved again, by name when typeId is 0 and by id otherwise, to ask for
        // creation parameters. If there are none, creation falls through to the plain factory.
        if (typeInfo.ArgumentFactory != null)
        {
            Type type;
            if (typeId == 0)
                type = ResolveType(typeName);
            else
                type = base.GetType(typeId);
            string param;
            if (GetTypeCreateParameters(type, out param))
                return typeInfo.ArgumentFactory(param);
        }
        if (typeInfo.Factory != null)
            return typeInfo.Factory();
        // Only reflected registrations reach this line; they have no factory and a non-null
        // Constructor.
        return typeInfo.Constructor.Invoke(null);
    }

    /// <summary>
    /// Rejects types reflection cannot instantiate directly, and limits reflected creation to
    /// serializable objects and lists.
    /// </summary>
    static bool _IsDeserializableType(Type type)
    {
        if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters)
            return false;
        return typeof(C1.FenleVel.NativeSerialization.IC1NativeSerializable).IsAssignableFrom(type)
            || typeof(IList).IsAssignableFrom(type);
    }

    /// <summary>
    /// Every push must be matched by PopObject once the object is done, or CurrentObject and
    /// ParentObject report the wrong objects.
    /// </summary>
    public void PushObject(object obj)
    {
        _objectPath.Add(obj);
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException when the stack is empty.
    /// </summary>
    public void PopObject()
    {
        _objectPath.RemoveAt(_objectPath.Count - 1);
    }

    /// <summary>
    /// A Style whose ID is 0 gets id 0 and is not recorded, so it is never shared. Any other object
    /// gets a stable id: with _lastID at 1, the first new object gets 2, and meeting it again
    /// returns 2.
    /// </summary>
    public int GetObjectId(object obj)
    {
        Style st = obj as Style;
        if (st != null && st.ID == 0)
            return 0;
        int objID;
        if (_sharedObjectIDs.TryGetValue(obj, out objID))
            return objID;
        _lastID++;
        _sharedObjectIDs.Add(obj, _lastID);
        return _lastID;
    }

    /// <summary>
    /// Ignores id 0 and null objects. A new id creates a resolved entry. An existing placeholder
    /// only receives its target; its queued waiters run later in _ResolveAll. Registering an id
    /// that already has a target throws.
    /// </summary>
    public void RegisterReference(int refId, object obj)
    {
        if (refId == 0 || obj == null)
            return;
        ReferenceEntry refInfo;
        if (!_references.TryGetValue(refId, out refInfo))
        {
            refInfo = new ReferenceEntry();
            refInfo.Id = refId;
            refInfo.Target = obj;
            _references.Add(refId, refInfo);
            return;
        }
        if (refInfo.Target != null)
            throw new Exception(string.Format(C1.FenleVel.Localization.Strings.NativeSerializer.ReferenceAlreadyResolved, refInfo.Id));
        refInfo.Target = obj;
    }

    /// <summary>
    /// When the target is already known the callback runs at once. Otherwise it is queued, creating
    /// a placeholder entry if the id is new, and runs in _ResolveAll.
    /// </summary>
    public void AddReferenceCallback(int refId, ValueHandler func)
    {
        ReferenceEntry refInfo;
        if (!_references.TryGetValue(refId, out refInfo))
        {
            refInfo = new ReferenceEntry();
            refInfo.Id = refId;
            refInfo.Callbacks.Add(func);
            _references.Add(refId, refInfo);
            return;
        }
        if (refInfo.Target != null)
        {
            func(refInfo.Target);
            return;
        }
        refInfo.Callbacks.Add(func);
    }

    /// <summary>
    /// Same pattern as AddReferenceCallback, for lists: the item is added at once when the target
    /// is known, otherwise the list waits for _ResolveAll.
    /// </summary>
    public void AddReferenceList(int refId, IList list)
    {
        ReferenceEntry refInfo;
        if (!_references.TryGetValue(refId, out refInfo))
        {
            refInfo = new ReferenceEntry();
            refInfo.Id = refId;
            refInfo.Lists.Add(list);
            _references.Add(refId, refInfo);
            return;
        }
        if (refInfo.Target != null)
        {
            if (list is OwnedCollectionBase)
                ((OwnedCollectionBase)list).AddItem(refInfo.Target);
            else
                list.Add(refInfo.Target);
        }
        else
            refInfo.Lists.Add(list);
    }

    public NativeWriter Writer { get { return _writer; } }

    public NativeReader Reader { get { return _reader; } }

    /// <summary>
    /// Needs at least two objects on the stack; with fewer, the index is out of range and the
    /// property throws.
    /// </summary>
    public object ParentObject { get { return _objectPath[_objectPath.Count - 2]; } }

    /// <summary>
    /// The object most recently pushed; throws when the stack is empty.
    /// </summary>
    public object CurrentObject { get { return _objectPath[_objectPath.Count - 1]; } }

    /// <summary>
    /// Returns the live stack rather than a copy, so changes made through it affect CurrentObject
    /// and ParentObject.
    /// </summary>
    public List<object> ObjectStack { get { return _objectPath; } }
}
