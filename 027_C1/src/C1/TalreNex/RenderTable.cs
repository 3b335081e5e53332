/*
 * Holds a table as rows, columns, cells, row and column groups and user cell groups, plus settings
 * for stretching, sizing and page splitting, and it is itself a render object. The collections are
 * created in InitRenderObject and kept for the object's life: deserialization reads into those
 * same instances, and AssignFrom copies into them. Native serialization writes each setting under
 * its own property id, and NS_DeserializeProp switches on those ids. NS_Deserialize then rebuilds
 * caches that the stream does not carry. For a child render object placed in a cell, style lookup
 * goes from the cell to its user groups, column, column groups, row, row groups and finally the
 * parent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace C1.TalreNex
{
    using C1.TalreNex.Serialization;
    /// <summary>
    /// Representing tabular data.
    /// </summary>
    internal class RenderTable : RenderObject
    {
        /// <summary>
        /// Bits in the render object's flag word, read and written through GetFlag and SetFlag. The
        /// four header and footer bits are stored inverted: a set bit means "do not draw", so a
        /// clear bit reads as true.
        /// </summary>
        internal const int c_flgVertPageHeaderOnFirstPage = 0x0010;
        internal const int c_flgHorzPageHeaderOnFirstPage = 0x0020;
        internal const int c_flgVertPageFooterOnLastPage = 0x0040;
        internal const int c_flgHorzPageFooterOnLastPage = 0x0080;
        internal const int c_flgRepeatGridLinesVert = 0x0100;
        internal const int c_flgRepeatGridLinesHorz = 0x0200;
        /// <summary>
        /// The two CanSplit bits are not read by any property getter here; SetSerializeFlags turns
        /// them into the RowsSplitBehavior and ColsSplitBehavior fields.
        /// </summary>
        internal const int c_flgRowsCanSplit = 0x0400;
        internal const int c_flgColsCanSplit = 0x0800;
        internal const int c_flgMaxRenderTable = 0x1000;

        /// <summary>
        /// These defaults match the DefaultValue attributes on the fields below; InitRenderObject
        /// assigns the stretch and split ones explicitly.
        /// </summary>
        internal const StretchTableEnum c_DefStretchColumns = StretchTableEnum.None;
        internal const StretchTableEnum c_DefStretchRows = StretchTableEnum.None;
        internal const TableSizingModeEnum c_DefRowSizingMode = TableSizingModeEnum.Default;
        internal const TableSizingModeEnum c_DefColumnSizingMode = TableSizingModeEnum.Default;
        internal const SplitBehaviorEnum c_DefRowsSplitBehavior = SplitBehaviorEnum.Never;
        internal const SplitBehaviorEnum c_DefColsSplitBehavior = SplitBehaviorEnum.Never;

        /// <summary>
        /// Table-level cell style, or null until the CellStyle getter creates it on first read; it
        /// is only written when ShouldSerializeCellStyle reports content.
        /// </summary>
        [StyleSerialization]
        [SerializationMode(C1TypeSerializationEnum.None), XmlElement("CellStyle")]
        private Style _cellStyle;

        /// <summary>
        /// Created in InitRenderObject; NS_DeserializeProp reads into this existing instance
        /// instead of replacing it, so it must exist before deserialization starts.
        /// </summary>
        [SerializationMode(C1TypeSerializationEnum.Content), XmlElement("Rows"), SerializationFlags(false, true)]
        private TableRowCollection _rows;

        [SerializationMode(C1TypeSerializationEnum.Content), XmlElement("Cols"), SerializationFlags(false, true)]
        private TableColCollection _cols;

        [SerializationMode(C1TypeSerializationEnum.Content), XmlElement("Cells"), SerializationFlags(false, true)]
        private TableCellCollection _cells;

        /// <summary>
        /// Built over the row collection, which is why InitRenderObject must create _rows first;
        /// its cache is rebuilt after deserialization.
        /// </summary>
        [SerializationMode(C1TypeSerializationEnum.Content), XmlElement("RowGroups"), SerializationFlags(false, true)]
        private TableVectorGroupCollection _rowGroups;

        [SerializationMode(C1TypeSerializationEnum.Content), XmlElement("ColGroups"), SerializationFlags(false, true)]
        private TableVectorGroupCollection _colGroups;

        /// <summary>
        /// Groups of cells described by rectangular ranges; in style lookups they take priority
        /// over columns and rows.
        /// </summary>
        [SerializationMode(C1TypeSerializationEnum.Content), XmlElement("UserGroups"), SerializationFlags(false, true)]
        private UserCellGroupCollection _userCellGroups;

        /// <summary>
        /// Serialized under the attribute name "Stretch", the same name as the obsolete Stretch
        /// property, which reads and writes this same field.
        /// </summary>
        [XmlAttribute("Stretch")]
        [DefaultValue(StretchTableEnum.None)]
        private StretchTableEnum _stretchColumns;

        [XmlAttribute("StretchRows")]
        [DefaultValue(StretchTableEnum.None)]
        private StretchTableEnum _stretchRows;

        [XmlAttribute("RowSizingMode")]
        [DefaultValue(TableSizingModeEnum.Default)]
        private TableSizingModeEnum _rowSizingMode;

        [XmlAttribute("ColumnSizingMode")]
        [DefaultValue(TableSizingModeEnum.Default)]
        private TableSizingModeEnum _columnSizingMode;

        [XmlAttribute("SuppressReresolvingHorz")]
        [DefaultValue(false)]
        private bool _suppressReresolvingHorz;

        [XmlAttribute("RowsSplitBehavior")]
        [DefaultValue(SplitBehaviorEnum.Never)]
        private SplitBehaviorEnum _rowsSplitBehavior;

        [XmlAttribute("ColsSplitBehavior")]
        [DefaultValue(SplitBehaviorEnum.Never)]
        private SplitBehaviorEnum _colsSplitBehavior;

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int c_pidFirst = 0x3E9;

        /// <summary>
        /// Ids that tag each table property in the native stream, running consecutively from
        /// c_pidFirst. NS_Serialize writes them and NS_DeserializeProp matches them. Changing a
        /// value means a stream written with the old value is read into a different field or handed
        /// to the base class.
        /// </summary>
        private const int c_pidCellStyle = 0x3E9;
        private const int c_pidRows = 0x3EA;
        private const int c_pidCols = 0x3EB;
        private const int c_pidCells = 0x3EC;
        private const int c_pidRowGroups = 0x3ED;
        private const int c_pidColGroups = 0x3EE;
        private const int c_pidUserCellGroups = 0x3EF;
        private const int c_pidStretchColumns = 0x3F0;
        private const int c_pidStretchRows = 0x3F1;
        private const int c_pidRowSizingMode = 0x3F2;
        private const int c_pidColumnSizingMode = 0x3F3;
        private const int c_pidSuppressReresolvingHorz = 0x3F4;
        private const int c_pidRowsSplitBehavior = 0x3F5;
        private const int c_pidColsSplitBehavior = 0x3F6;

        #region ================ public interface

        /// <summary>
        /// Initializes a new instance of the <see cref="C1.TalreNex.RenderTable"/> class.
        /// </summary>
        public RenderTable()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1.TalreNex.RenderTable"/> 
        /// class specifying the number of rows and columns in the RenderTable.
        /// </summary>
        /// <param name="rowCount">The number of rows in the RenderTable.</param>
        /// <param name="colCount">The number of columns in the RenderTable.</param>
        public RenderTable(int rowCount, int colCount)
            : this(null, rowCount, colCount)
        {
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenderTable(C1PrintDocument document)
            : base(document)
        {
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenderTable(C1PrintDocument document, int rowCount, int colCount)
            : this(document)
        {
            // Relies on _rows and _cols already existing, which is true only once InitRenderObject
            // has run during construction.
            this.Rows.Count = rowCount;
            this.Cols.Count = colCount;
        }
        #endregion // public interface


        #region ================ object model
        //------------------------------------------------
        // object Model
        //------------------------------------------------

        /// <exclude/>
        internal override void NS_Serialize(NativeWriter stream)
        {
            // Base properties are written first; reading does not depend on this order because
            // NS_DeserializeProp dispatches on each property's id.
            base.NS_Serialize(stream);
            stream.WriteStyle(c_pidCellStyle, _cellStyle);

            // The collection arguments are the instances created in InitRenderObject, so for a
            // normally built table they are never null.
            stream.WriteObject(
                c_pidCells,
                _cells,
                RenderSerializer.Instance,
                false);
            stream.WriteObject(
                c_pidRows,
                _rows,
                RenderSerializer.Instance,
                false);
            stream.WriteObject(
                c_pidCols,
                _cols,
                RenderSerializer.Instance,
                false);
            stream.WriteObject(
                c_pidRowGroups,
                _rowGroups,
                RenderSerializer.Instance,
                false);
            stream.WriteObject(
                c_pidColGroups,
                _colGroups,
                RenderSerializer.Instance,
                false);
            stream.WriteObject(
                c_pidUserCellGroups,
                _userCellGroups,
                RenderSerializer.Instance,
                false);

            // Enums are written as int and read back with ReadUInt32 and a cast, so each of these
            // must keep a matching case in NS_DeserializeProp.
            stream.WriteEnum(c_pidStretchColumns, (int)_stretchColumns, 0L);
            stream.WriteEnum(c_pidStretchRows, (int)_stretchRows, 0L);
            stream.WriteEnum(c_pidRowSizingMode, (int)_rowSizingMode, 0L);
            stream.WriteEnum(c_pidColumnSizingMode, (int)_columnSizingMode, 0L);
            stream.WriteBool(c_pidSuppressReresolvingHorz, _suppressReresolvingHorz, false);
            stream.WriteEnum(c_pidRowsSplitBehavior, (int)_rowsSplitBehavior, 0L);
            stream.WriteEnum(c_pidColsSplitBehavior, (int)_colsSplitBehavior, 0L);
        }

        /// <exclude/>
        internal override void NS_Deserialize(NativeReader reader)
        {
            // After the base pass has filled the collections, the group caches and the cell
            // extents are recomputed, because that derived state is not stored in the stream.
            base.NS_Deserialize(reader);
            // The group collections are null-checked here, but _cells is used without a check, so
            // it must have been created by InitRenderObject.
            if (_rowGroups != null)
                _rowGroups.BuildCache();
            if (_colGroups != null)
                _colGroups.BuildCache();

            // Calculate the maximum rows and columns used
            _cells.RecalcMaxColRow();
        }

        /// <exclude/>
        internal override void NS_DeserializeProp(NativeReader reader)
        {
            // Ids not listed below fall through to the base class, so these ids must not overlap
            // the ones the base class handles.
            switch (reader.PropId)
            {
                case c_pidCellStyle:
                    // The current style is passed in, and the returned reference is stored, so the
                    // reader may either update it or return a different instance.
                    _cellStyle = reader.C1ReadStyle(_cellStyle);
                    break;
                case c_pidRows:
                    // The result is not assigned back: the reader fills the existing collection,
                    // which keeps the owner links set up in InitRenderObject.
                    reader.C1ReadObject(_rows, RenderSerializer.Instance, typeof(TableRowCollection));
                    break;

                case c_pidCols:
                    reader.C1ReadObject(_cols, RenderSerializer.Instance, typeof(TableColCollection));
                    break;

                case c_pidCells:
                    reader.C1ReadObject(_cells, RenderSerializer.Instance, typeof(TableCellCollection));
                    break;

                case c_pidRowGroups:
                    reader.C1ReadObject(_rowGroups, RenderSerializer.Instance, typeof(TableVectorGroupCollection));
                    break;

                case c_pidColGroups:
                    reader.C1ReadObject(_colGroups, RenderSerializer.Instance, typeof(TableVectorGroupCollection));
                    break;

                case c_pidUserCellGroups:
                    reader.C1ReadObject(_userCellGroups, RenderSerializer.Instance, typeof(UserCellGroupCollection));
                    break;

                case c_pidStretchColumns:
                    // The value comes back as uint and is cast directly, with no range check, so
                    // an unknown number becomes an undefined enum value.
                    _stretchColumns = (StretchTableEnum)reader.ReadUInt32();
                    break;

                case c_pidStretchRows:
                    _stretchRows = (StretchTableEnum)reader.ReadUInt32();
                    break;

                case c_pidRowSizingMode:
                    _rowSizingMode = (TableSizingModeEnum)reader.ReadUInt32();
                    break;

                case c_pidColumnSizingMode:
                    _columnSizingMode = (TableSizingModeEnum)reader.ReadUInt32();
                    break;

                case c_pidSuppressReresolvingHorz:
                    _suppressReresolvingHorz = reader.ReadBool();
                    break;

                case c_pidRowsSplitBehavior:
                    _rowsSplitBehavior = (SplitBehaviorEnum)reader.ReadUInt32();
                    break;

                case c_pidColsSplitBehavior:
                    _colsSplitBehavior = (SplitBehaviorEnum)reader.ReadUInt32();
                    break;

                // Any id not owned by the table is delegated, which lets base render object
                // properties appear in the same stream.
                default:
                    base.NS_DeserializeProp(reader);
                    break;
            }
        }

        /// <exclude/>
        internal override void SetSerializeFlags(int value)
        {
            // The base applies the flag word first; the split bits then get extra handling because
            // each maps to a behavior field rather than just a flag.
            base.SetSerializeFlags(value);

            // ColsCanSplit/RowsCanSplit are handled specially: they can't be serialized
            // directly because they affect more than one real property.
            int defaultValue = GetDefaultFlags();
            // A split field is only changed when its bit differs from the default flags. For
            // example, if the default has 0x0400 clear and the value has it set, rows become
            // SplitIfNeeded. If both match, _rowsSplitBehavior is left as it was.
            if ((value & c_flgRowsCanSplit) != (defaultValue & c_flgRowsCanSplit))
            {
                // A cleared bit maps to Never and a set bit to SplitIfNeeded; the other split
                // behaviors cannot be expressed through the flag.
                if ((value & c_flgRowsCanSplit) == 0x0000)
                    _rowsSplitBehavior = SplitBehaviorEnum.Never;
                else
                    _rowsSplitBehavior = SplitBehaviorEnum.SplitIfNeeded;
            }
            // Same translation for columns, using bit 0x0800 and _colsSplitBehavior.
            if ((value & c_flgColsCanSplit) != (defaultValue & c_flgColsCanSplit))
            {
                if ((value & c_flgColsCanSplit) == 0x0000)
                    _colsSplitBehavior = SplitBehaviorEnum.Never;
                else
                    _colsSplitBehavior = SplitBehaviorEnum.SplitIfNeeded;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeCellStyle()
        {
            // False when the style was never created, so reading CellStyle elsewhere (which
            // creates it) can turn this true only if the new style itself reports content.
            return _cellStyle != null && _cellStyle.ShouldSerialize();
        }
        #endregion // object model


        #region ================ serialization
        /// <summary>
        /// Column count as exposed to XML through CountInt, with -1 as its declared default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("ColCount")]
        [DefaultValue(-1)]
        protected int SerializeColCount
        {
            get { return _cols.CountInt; }
            set { _cols.CountInt = value; }
        }

        /// <summary>
        /// Row counterpart of SerializeColCount, backed by the row collection's CountInt.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("RowCount")]
        [DefaultValue(-1)]
        protected int SerializeRowCount
        {
            get { return _rows.CountInt; }
            set { _rows.CountInt = value; }
        }
        #endregion // serialization


        #region ================ Render implementation
        //------------------------------------------------
        // RenderObject.Render implementation
        //------------------------------------------------

        /// <exclude/>
        protected override RenderObject CreateSame()
        {
            // Returns an empty table in the same document; its collections come from
            // InitRenderObject and nothing is copied here.
            return new RenderTable(Document);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override void OnChildRemove(RenderObject child)
        {
            // Clears the cell's back-reference when its render object leaves the table, so the
            // cell no longer points at a detached child.
            base.OnChildRemove(child);
            if (child.TableCell != null)
                child.TableCell.RenderObject = null;
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InitRenderObject()
        {
            // The base part is initialized first. Row and column sizing modes are not assigned
            // here and keep the enum's zero value.
            base.InitRenderObject();
            _rowsSplitBehavior = SplitBehaviorEnum.Never;
            _colsSplitBehavior = SplitBehaviorEnum.Never;
            _stretchColumns = StretchTableEnum.None;
            _stretchRows = StretchTableEnum.None;
            // Rows and columns must be created before the two group collections, which are
            // constructed over them.
            _rows = new TableRowCollection(this);
            _cols = new TableColCollection(this);
            _cells = new TableCellCollection(this);
            _rowGroups = new TableVectorGroupCollection((TableVectorCollection)_rows);
            _colGroups = new TableVectorGroupCollection((TableVectorCollection)_cols);
            _userCellGroups = new UserCellGroupCollection(this);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Unit GetDefaultWidth()
        {
            // average table width (and hence the default page width) should practically be
            // equal to the parent's content width
            return new Unit(LengthRef.Predefined.ParentWidth);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override int GetDefaultFlags()
        {
            // The low bit 0x1 is added to the base defaults; SetSerializeFlags compares incoming
            // flags against this combined value.
            int flags = base.GetDefaultFlags() | 1;
            return flags;
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override SplitBehaviorEnum GetDefaultSplitVertBehavior()
        {
            // Unlike the fields set in InitRenderObject, vertical splitting of the table as a
            // whole defaults to splitting when needed.
            return SplitBehaviorEnum.SplitIfNeeded;
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object GetAmbientPropValueForChild(RenderObject roChild, int propKey, PropertyContext context)
        {
            // Children that are not in a cell use the ordinary parent lookup.
            TableCell tableCell = roChild.TableCell;
            if (tableCell == null)
                return base.GetAmbientPropValueForChild(roChild, propKey, context);

            // Local style of the table cell is the highest priority
            object res;
            // Sources are tried in priority order and the first non-null value wins. For example,
            // if the cell's own style lacks the property but column 2 sets it, a cell in column 2
            // takes the column value even when its row also sets it.
            if (tableCell.HasStyle && (res = tableCell.Style.GetPropValueNoDefTable(propKey, context)) != null)
                return res;
            // Groups are scanned in collection order, and the first group with a style that holds
            // the property supplies the value.
            if ((res = _userCellGroups.GetPropValueNoDefTable(tableCell.Row, tableCell.Col, propKey, context)) != null)
                return res;

            // Then the column (the table row properties) follow (column overrides row styling)
            TableCol col = _cols.FindCol(tableCell.Col);
            if (col != null && col.HasStyle && (res = col.Style.GetPropValueNoDefTable(propKey, context)) != null)
                return res;
            // Column groups are consulted after the column itself but before any row source.
            if ((res = _colGroups.GetPropValueNoDefTable(tableCell.Col, propKey, context)) != null)
                return res;

            // Then the row has its voice (some cell styling may exist)
            TableRow row = _rows.FindRow(tableCell.Row);
            if (row != null && row.HasStyle && (res = row.Style.GetPropValueNoDefTable(propKey, context)) != null)
                return res;
            // Row groups are the last table-level source before falling back to the parent.
            if ((res = _rowGroups.GetPropValueNoDefTable(tableCell.Row, propKey, context)) != null)
                return res;

            // Then the parent
            return base.GetAmbientPropValueForChild(roChild, propKey, context);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object GetNonAmbientPropValueForChild(RenderObject roChild, int propKey, PropertyContext context)
        {
            // Non-ambient properties follow the same order as the ambient lookup, but read each
            // level's CellStyle instead of Style.
            TableCell tableCell = roChild.TableCell;
            if (tableCell == null)
                return base.GetNonAmbientPropValueForChild(roChild, propKey, context);

            // Local style of the table cell is the highest priority
            object res = tableCell.CellStyle.GetPropValueNoDefTable(propKey, context);
            // The cell's CellStyle is used without a presence check, unlike the HasStyle test in
            // the ambient lookup.
            if (res != null)
                return res;
            // For user groups, only groups reporting HasCellStyle are consulted, and the first
            // group with a value wins.
            if ((res = _userCellGroups.GetPropValueNoDefTableFromCellStyle(tableCell.Row, tableCell.Col, propKey, context)) != null)
                return res;

            // Then the column (the table row properties) follow (column overrides row styling)
            TableCol col = _cols.FindCol(tableCell.Col);
            if (col != null && (res = col.CellStyle.GetPropValueNoDefTable(propKey, context)) != null)
                return res;
            if ((res = _colGroups.GetPropValueNoDefTableFromCellStyle(tableCell.Col, propKey, context)) != null)
                return res;

            // Then the row has his voice (some cell styling may exist)
            TableRow row = _rows.FindRow(tableCell.Row);
            // The row's cell style is read only when the row object exists; a row index with no
            // TableRow skips to the row groups.
            if (row != null && (res = row.CellStyle.GetPropValueNoDefTable(propKey, context)) != null)
                return res;
            if ((res = _rowGroups.GetPropValueNoDefTableFromCellStyle(tableCell.Row, propKey, context)) != null)
                return res;

            // Then the parent
            if ((res = this.CellStyle.GetPropValueNoDefTable(propKey, context)) != null)
                return res;
            // Reaching the table's CellStyle above creates _cellStyle if it was null, so this
            // fallback always leaves the table with a cell style object.
            return base.GetNonAmbientPropValueForChild(roChild, propKey, context);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool GetAssignChildren()
        {
            return false;
        }

        /// <exclude/>
        internal RenderObject GetCellRenderObject(int row, int col)
        {
            // Returns null both when no cell exists at the position and when the cell has no
            // render object.
            TableCell cell = this.Cells.FindCell(row, col);
            return cell == null ? null : cell.RenderObject;
        }

        /// <exclude/>
        internal Style GetCellStyle(int row, int col)
        {
            // Returns the style object of the most specific existing owner, even if that style
            // sets nothing. The order is cell, first user group, column, first column group, row,
            // first row group, then the table's own Style. For example, a position with no cell
            // but inside two user groups gets the first group's Style.
            TableCell cell = _cells.FindCell(row, col);
            if (cell != null)
                return cell.Style;

            // FindGroupsAtPos returns null rather than an empty list when nothing matches, so a
            // non-null list always has an element at index 0.
            ArrayList groupList = _userCellGroups.FindGroupsAtPos(row, col);
            if (groupList != null)
                return ((UserCellGroup)groupList[0]).Style;

            TableCol tableCol = _cols.FindCol(col);
            if (tableCol != null)
                return tableCol.Style;

            groupList = _colGroups.FindGroupsAtPos(col);
            if (groupList != null)
                return ((TableVectorGroup)groupList[0]).Style;

            TableRow tableRow = _rows.FindRow(row);
            if (tableRow != null)
                return tableRow.Style;

            groupList = _rowGroups.FindGroupsAtPos(row);
            if (groupList != null)
                return ((TableVectorGroup)groupList[0]).Style;

            // The fallback is the table's own Style, not its CellStyle.
            return base.Style;
        }

        /// <exclude/>
        internal override void GetFonts(C1PrintDocument.FontCollector fonts)
        {
            // Fonts come from the table's own style, then from every table part that can carry
            // styles, so fonts used only by a column or group are still collected.
            base.GetFonts(fonts);
            // The null test avoids going through CellStyle, which would create an inline style
            // just to gather fonts.
            if (_cellStyle != null)
                fonts.AddStyleFonts(_cellStyle);

            foreach (object cell in (IEnumerable)this._cells)
                ((TableCell)cell).GetFonts(fonts);
            foreach (object row in (IEnumerable)this._rows)
                ((TableVector)row).GetFonts(fonts);
            foreach (object col in (IEnumerable)this._cols)
                ((TableVector)col).GetFonts(fonts);
            foreach (object rowGroup in (IEnumerable)this._rowGroups)
                ((TableVectorGroup)rowGroup).GetFonts(fonts);
            foreach (object colGroup in (IEnumerable)this._colGroups)
                ((TableVectorGroup)colGroup).GetFonts(fonts);
            foreach (object userCellGroup in this._userCellGroups)
                ((UserCellGroup)userCellGroup).GetFonts(fonts);
        }

        /// <exclude/>
        public virtual void AssignFrom(
            RenderObject source,
            bool assignDataBinding,
            bool assignChildren,
            bool assignAnchors,
            bool assignHyperlink,
            bool assignElements,
            bool assignName,
            bool assignStyle)
        {
            // The base copy does not receive assignElements; only this class decides whether rows,
            // columns, cells and groups are copied.
            base.AssignFrom(source, assignDataBinding, assignChildren, assignAnchors, assignHyperlink, assignName, assignStyle);
            RenderTable table = source as RenderTable;
            // A source that is not a RenderTable only contributes base properties.
            if (table != null)
            {
                _stretchColumns = table._stretchColumns;
                _stretchRows = table._stretchRows;
                _rowSizingMode = table._rowSizingMode;
                _columnSizingMode = table._columnSizingMode;
                _rowsSplitBehavior = table._rowsSplitBehavior;
                _colsSplitBehavior = table._colsSplitBehavior;

                // A null source cell style clears ours. Otherwise its non-inherited values are
                // copied into our CellStyle, which is created if needed.
                if (table._cellStyle != null)
                    this.CellStyle.AssignNonInheritedFrom(table.CellStyle);
                else
                    _cellStyle = null;

                // Copy order puts rows and columns before cells and groups, so cells and groups
                // land in a table whose dimensions are already set.
                if (assignElements)
                {
                    this.Rows.AssignFrom(table.Rows);
                    this.Cols.AssignFrom(table.Cols);
                    // Only the cell copy receives the data binding, children, anchor and hyperlink
                    // options.
                    this.Cells.AssignFrom(table.Cells, assignDataBinding, assignChildren, assignAnchors, assignHyperlink);
                    this.RowGroups.AssignFrom(table.RowGroups);
                    this.ColGroups.AssignFrom(table.ColGroups);
                    this.UserCellGroups.AssignFrom(table.UserCellGroups);
                }
            }
        }

        /// <exclude/>
        public override void AssignFrom(
            RenderObject source,
            bool assignDataBinding,
            bool assignChildren,
            bool assignAnchors,
            bool assignHyperlink,
            bool assignName,
            bool assignStyle)
        {
            // The base-signature overload always copies table elements.
            AssignFrom(source, assignDataBinding, assignChildren, assignAnchors, assignHyperlink, true, assignName, assignStyle);
        }

        #endregion // Render implementation

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SuppressReresolvingHorz
        {
            // Stored and serialized as a plain boolean; nothing in this class reads it.
            get { return _suppressReresolvingHorz; }
            set { _suppressReresolvingHorz = value; }
        }

        /// <summary>
        /// Specifies how static row height is interpreted in the table layout.
        /// </summary>
        public TableSizingModeEnum RowSizingMode
        {
            // Stored as is and serialized as the RowSizingMode attribute; no default is assigned
            // in InitRenderObject.
            set { _rowSizingMode = value; }
            get { return _rowSizingMode; }
        }

        /// <summary>
        /// Specifies how static column width is interpreted in the table layout.
        /// </summary>
        public TableSizingModeEnum ColumnSizingMode
        {
            set { _columnSizingMode = value; }
            get { return _columnSizingMode; }
        }

        /// <summary>
        /// Represents the collection of rows in the table.
        /// </summary>
        public TableRowCollection Rows
        {
            // Never null after construction, because InitRenderObject creates the collection and
            // deserialization reuses it.
            get { return _rows; }
        }

        /// <summary>
        /// Represents the collection of columns in the table
        /// </summary>
        public TableColCollection Cols
        {
            get { return _cols; }
        }

        /// <summary>
        /// Represents the collection of groups of rows in the table.
        /// </summary>
        public TableVectorGroupCollection RowGroups
        {
            get { return _rowGroups; }
        }

        /// <summary>
        /// Represents the collection of groups of columns in the table.
        /// </summary>
        public TableVectorGroupCollection ColGroups
        {
            get { return _colGroups; }
        }

        /// <summary>
        /// Represents the collection of cells in the table.
        /// </summary>
        public TableCellCollection Cells
        {
            get { return _cells; }
        }

        /// <summary>
        /// Represents the collection of user groups of cells in the table.
        /// </summary>
        public UserCellGroupCollection UserCellGroups
        {
            get { return _userCellGroups; }
        }

        /// <summary>
        /// Specifies whether or how to stretch the columns in the table to span the full width of the destination.
        /// </summary>
        [Obsolete("Use StretchColumns instead.")]
        public StretchTableEnum Stretch
        {
            // Shares the _stretchColumns field with StretchColumns, so both properties always read
            // the same value.
            set { _stretchColumns = value; }
            get { return _stretchColumns; }
        }

        /// <summary>
        /// Specifies whether or how to stretch the columns in the table to span the full width of the destination.
        /// </summary>
        public StretchTableEnum StretchColumns
        {
            set { _stretchColumns = value; }
            get { return _stretchColumns; }
        }

        /// <summary>
        /// Specifies whether or how to stretch the rows in the table to span the full height of the destination.
        /// </summary>
        public StretchTableEnum StretchRows
        {
            set { _stretchRows = value; }
            get { return _stretchRows; }
        }

        /// <summary>
        /// Specifies the default style that controls the styles of cells in the table.
        /// </summary>
        public Style CellStyle
        {
            get
            {
                // Created on first read, so reading this property has the side effect that
                // _cellStyle is non-null from then on.
                if (_cellStyle == null)
                    _cellStyle = Style.CreateInlineStyle(this);
                return _cellStyle;
            }
        }

        /// <summary>
        /// Controls drawing of the vertical page header/footer on the first page.
        /// If set to false, page header/footer for this table is not drawn 
        /// on the first page.
        /// </summary>
        public bool VertPageHeaderOnFirstPage
        {
            // Inverted storage: a clear bit 0x0010 reads true, and setting false sets the bit.
            get { return !GetFlag(c_flgVertPageHeaderOnFirstPage); }
            set { SetFlag(c_flgVertPageHeaderOnFirstPage, !value); }
        }

        /// <summary>
        /// Controls drawing of the horizontal page header/footer on the first page.
        /// If set to false, page header/footer for this table is not drawn 
        /// on the first page.
        /// </summary>
        public bool HorzPageHeaderOnFirstPage
        {
            get { return !GetFlag(c_flgHorzPageHeaderOnFirstPage); }
            set { SetFlag(c_flgHorzPageHeaderOnFirstPage, !value); }
        }

        /// <summary>
        /// Controls drawing of the page header/footer on the last page.
        /// If set to false, page header/footer for this table is not drawn 
        /// on the last page.
        /// </summary>
        public bool VertPageFooterOnLastPage
        {
            get { return !GetFlag(c_flgVertPageFooterOnLastPage); }
            set { SetFlag(c_flgVertPageFooterOnLastPage, !value); }
        }

        /// <summary>
        /// Controls drawing of the page header/footer on the last page.
        /// If set to false, page header/footer for this table is not drawn 
        /// on the last page.
        /// </summary>
        public bool HorzPageFooterOnLastPage
        {
            get { return !GetFlag(c_flgHorzPageFooterOnLastPage); }
            set { SetFlag(c_flgHorzPageFooterOnLastPage, !value); }
        }

        /// <summary>
        /// Controls drawing of vertical grid lines on consecutive pages.
        /// </summary>
        public bool RepeatGridLinesVert
        {
            // Stored directly, so true sets bit 0x0100, unlike the inverted header and footer
            // flags.
            get { return GetFlag(c_flgRepeatGridLinesVert); }
            set { SetFlag(c_flgRepeatGridLinesVert, value); }
        }

        /// <summary>
        /// Controls drawing of horizontal grid lines on consecutive pages.
        /// </summary>
        public bool RepeatGridLinesHorz
        {
            get { return GetFlag(c_flgRepeatGridLinesHorz); }
            set { SetFlag(c_flgRepeatGridLinesHorz, value); }
        }

        /// <summary>
        /// Controls whether the table supports splitting along rows.
        /// </summary>
        public SplitBehaviorEnum RowsSplitBehavior
        {
            get { return _rowsSplitBehavior; }
            set { _rowsSplitBehavior = value; }
        }

        /// <summary>
        /// Controls whether the table supports splitting along rows.
        /// </summary>
        [Obsolete("Use RowsSplitBehavior instead.")]
        public bool RowsCanSplit
        {
            get
            {
                // True for any of the three splitting behaviors, so SplitIfLarge, SplitIfNeeded
                // and SplitNewPage all read as true.
                return
                    _rowsSplitBehavior == SplitBehaviorEnum.SplitIfLarge ||
                    _rowsSplitBehavior == SplitBehaviorEnum.SplitIfNeeded ||
                    _rowsSplitBehavior == SplitBehaviorEnum.SplitNewPage;
            }
            // Writing true always stores SplitIfNeeded, so a table set to SplitIfLarge becomes
            // SplitIfNeeded if true is written back through this property.
            set { _rowsSplitBehavior = value ? SplitBehaviorEnum.SplitIfNeeded : SplitBehaviorEnum.Never; }
        }

        /// <summary>
        /// Controls whether the table supports splitting along columns.
        /// </summary>
        public SplitBehaviorEnum ColsSplitBehavior
        {
            get { return _colsSplitBehavior; }
            set { _colsSplitBehavior = value; }
        }

        /// <summary>
        /// Controls whether the table supports splitting along columns.
        /// </summary>
        [Obsolete("Use ColsSplitBehavior instead.")]
        public bool ColsCanSplit
        {
            get
            {
                // Same mapping as RowsCanSplit, applied to the column split behavior.
                return
                    _colsSplitBehavior == SplitBehaviorEnum.SplitIfLarge ||
                    _colsSplitBehavior == SplitBehaviorEnum.SplitIfNeeded ||
                    _colsSplitBehavior == SplitBehaviorEnum.SplitNewPage;
            }
            // Writing false stores Never, and writing true stores SplitIfNeeded whatever the
            // previous column behavior was.
            set { _colsSplitBehavior = value ? SplitBehaviorEnum.SplitIfNeeded : SplitBehaviorEnum.Never; }
        }
    }
}
