using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;

using C1.FenleVel;
using C1.FenleVel.Serialization;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.DataBinding;
using C1.FenleVel.Scripting;

#if WPF
using Colors = System.Windows.Media.Colors;
using System.Windows.Media;
using System.Windows;
#else
using System.Drawing;
using System.Windows.Forms;
using Colors = System.Drawing.Color;
#endif

namespace C1.FenleVel
{
    /// <summary>
    /// A base class for columns and rows.
    /// </summary>
    [C1ClassSerialization(true)]
    abstract public class TableVector : IComparable, IStyleOwner, IDocumentLocation, IC1NativeSerializable, IScriptContext
    {
        #region private constants

        internal const int FlagSplit = 1;
        internal const int FlagHidden = 2;
        internal const int FlagFour = 4;

        internal const PageBreakBehaviorEnum DefaultPageBreakBehavior = PageBreakBehaviorEnum.Default;
        internal const TableSizingModeEnum DefaultSizingMode = TableSizingModeEnum.Default;
        internal const SplitBehaviorEnum DefaultSplitBehavior = SplitBehaviorEnum.Never;

        internal const int NoFlags = 0;

        #endregion

        #region private fields

        [C1ParentReference]
        private TableVectorCollection _collection;
        [XmlAttribute("Number")]
        private int _ordinal;
        [XmlAttribute("Size")]
        private Unit _size = Unit.Auto;
        private int _flags;
        [C1ReferenceDest]
        [XmlElement("Style")]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
        private Style _style;
        [C1ReferenceDest]
        [XmlElement("CellStyle")]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
        private Style _cellStyle;
        [XmlAttribute("PageBreakBehavior")]
        [DefaultValue(PageBreakBehaviorEnum.Default)]
        private PageBreakBehaviorEnum _pageBreakBehavior;
        [XmlAttribute("SizingMode")]
        [DefaultValue(TableSizingModeEnum.Default)]
        private TableSizingModeEnum _sizingMode;
        [XmlAttribute("SplitBehavior")]
        [DefaultValue(SplitBehaviorEnum.Never)]
        private SplitBehaviorEnum _splitBehavior;

        #endregion

        #region serialization fields

        private const int sflCanSplit = 1;

        // Native serialization codes.
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int LegacyOrdinalTag = 1;
        private const int nsNumber = 1;
        private const int nsInternalFlags = 2;
        private const int nsSize = 3;
        private const int nsStyle = 4;
        private const int nsCellStyle = 5;
        private const int nsPageBreakBehavior = 6;
        private const int nsSizingMode = 7;
        private const int nsSplitBehavior = 8;

        #endregion

        #region internal

        /// <summary>
        /// Constructs a new instance of the <see cref="TableVector"/> class.
        /// </summary>
        internal TableVector()
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="TableVector"/> class.
        /// </summary>
        /// <param name="collection">The <b>TableVectorCollection</b> containing this vector.</param>
        /// <param name="ordinal">The ordinal number of the vector.</param>
        internal TableVector(TableVectorCollection collection, int ordinal)
        {
            _collection = collection;
            _ordinal = ordinal;
        }

        internal virtual void NS_Serialize(NativeWriter writer)
        {
            writer.WriteIntPropertyIfChanged(nsNumber, _ordinal, 0);
            writer.WriteIntPropertyIfChanged(nsInternalFlags, _flags, 0);
            writer.WriteSerializablePropertyIfChanged(nsSize, _size, Unit.Auto);
            writer.WriteStyleProperty(nsStyle, _style);
            writer.WriteStyleProperty(nsCellStyle, _cellStyle);
            writer.WriteLongPropertyIfChanged(nsPageBreakBehavior, (int)_pageBreakBehavior, 0L);
            writer.WriteLongPropertyIfChanged(nsSizingMode, (int)_sizingMode, 0L);
            writer.WriteLongPropertyIfChanged(nsSplitBehavior, (int)_splitBehavior, 0L);
        }

        internal virtual void NS_Deserialize(NativeReader reader)
        {
            _collection = (TableVectorCollection)reader._state._owner;

            while (reader.ReadBool())
                NS_DeserializeProp(reader);
        }

        internal virtual void NS_DeserializeProp(NativeReader reader)
        {
            switch (reader.Position)
            {
                case nsNumber:
                    _ordinal = reader.ReadInt();
                    break;
                case nsInternalFlags:
                    _flags = reader.ReadInt();
                    break;
                case nsSize:
                    reader.ReadSerializable(ref _size);
                    break;
                case nsStyle:
                    _style = reader.ReadStyle(_style);
                    break;
                case nsCellStyle:
                    _cellStyle = reader.ReadStyle(_cellStyle);
                    break;
                case nsPageBreakBehavior:
                    _pageBreakBehavior = (PageBreakBehaviorEnum)reader.ReadLong();
                    break;
                case nsSizingMode:
                    _sizingMode = (TableSizingModeEnum)reader.ReadLong();
                    break;
                case nsSplitBehavior:
                    _splitBehavior = (SplitBehaviorEnum)reader.ReadLong();
                    break;
            }
        }

        #region private serialization routines

        /// <summary>
        /// Determines whether the <see cref="Size"/> property should be streamed on serialization.
        /// </summary>
        /// <returns>A value which determines whether the <see cref="Size"/> property should be streamed on serialization.</returns>
        /// <seealso cref="ShouldSerializeStyle"/>, <see cref="ShouldSerializeCellStyle"/>
        protected bool ShouldSerializeSize()
        {
            return !_size.IsAuto;
        }

        /// <summary>
        /// Determines whether the <see cref="Style"/> property should be streamed on serialization.
        /// </summary>
        /// <returns>A value which determines whether the <see cref="Style"/> property should be streamed on serialization.</returns>
        /// <seealso cref="ShouldSerializeSize"/>
        protected bool ShouldSerializeStyle()
        {
            return _style != null && _style.ShouldSerialize();
        }

        /// <summary>
        /// Determines whether the <see cref="CellStyle"/> property should be streamed on serialization.
        /// </summary>
        /// <returns>A value which determines whether the <see cref="CellStyle"/> property should be streamed on serialization.</returns>
        /// <seealso cref="ShouldSerializeSize"/>
        protected bool ShouldSerializeCellStyle()
        {
            return _cellStyle != null && _cellStyle.ShouldSerialize();
        }

        [XmlAttribute("Flags")]
        [DefaultValue(0)]
        private int SerializeFlags
        {
            get
            {
                return _flags;
            }
            set
            {
                int flags = 0;
                if ((value & sflCanSplit) != (flags & sflCanSplit))
                {
                    if ((value & sflCanSplit) == 0)
                        _splitBehavior = SplitBehaviorEnum.Never;
                    else
                        _splitBehavior = SplitBehaviorEnum.SplitIfNeeded;
                }
                _flags = value | NoFlags;
            }
        }

        #endregion

        internal bool GetFlag(int mask)
        {
            return Utils.EnumHasFlag(_flags, mask);
        }

        internal void SetFlag(int mask, bool value)
        {
            Utils.EnumSetFlag(ref _flags, mask, value);
        }

        internal void CollectStyles(C1PrintDocument.FontCache cache)
        {
            if (_style != null)
                cache.AddInfo(_style);

            if (_cellStyle != null)
                cache.AddInfo(_cellStyle);
        }

        internal TableVectorCollection Collection
        {
            get
            {
                return _collection;
            }
            set
            {
                _collection = value;
            }
        }

        internal int Index
        {
            get
            {
                return _ordinal;
            }
            set
            {
                _ordinal = value;
            }
        }

        internal bool HasStyleSet
        {
            get
            {
                return _style != null;
            }
        }

        internal bool HasCellStyleSet
        {
            get
            {
                return _cellStyle != null;
            }
        }

        #endregion

        #region public

        /// <summary>
        /// Copies all properties of the source object into this instance.
        /// </summary>
        /// <param name="source">The <b>TableVector</b> object to copy properties from.</param>
        /// <remarks>
        /// Use this operation for manipulating with inheritance between <b>TableVector</b> objects.
        /// When you need to explicitly inherit a particular group from another group,
        /// call the AssignFrom method for the target <b>TableVector</b> object passing as parameter the <b>TableVector</b> object to copy properties from.
        /// </remarks>
        public virtual void AssignFrom(TableVector source)
        {
            _flags = source._flags;
            _pageBreakBehavior = source._pageBreakBehavior;
            _size = source._size;
            _sizingMode = source._sizingMode;
            _splitBehavior = source._splitBehavior;
            if (source._style != null)
                Style.AssignNonInheritedFrom(source.Style);
            else
                _style = null;
            if (source._cellStyle != null)
                CellStyle.AssignNonInheritedFrom(source.CellStyle);
            else
                _cellStyle = null;
        }
        /// <summary>
        /// Gets a <see cref="TableVectorCollection"/> containing the <b>TableVector</b>.
        /// </summary>
        /// <example>
        /// The following sample changes the <see cref="Scripting.IScriptContext.LinkTarget"/> of <b>TableVector</b> objects' owner.
        /// Table.Layout.Rows[0].Owner.LinkTarget = "_parent";
        /// </example>
        public TableVectorCollection Owner
        {
            get
            {
                return _collection;
            }
        }
        /// <summary>
        /// Gets a <see cref="RenderTable"/> containing the <b>TableVector</b>.
        /// </summary>
        /// <example>
        /// The following sample checks whether the <b>TableVector</b>'s owner has 10 or less rows.
        /// return Table.Layout.Columns[0].Table.Rows.Count <= 10;
        /// </example>
        public RenderTable Table
        {
            get
            {
                return _collection.Owner;
            }
        }

        /// <summary>
        /// Gets the ordinal index of the <b>TableVector</b> within the <see cref="Owner"/> collection.
        /// </summary>
        public int Ordinal
        {
            get
            {
                return _ordinal;
            }
        }

        /// <summary>
        /// Gets the ordinal index of the <b>TableVector</b> within the <see cref="Owner"/> collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Ordinal instead.", false)]
        public int Number
        {
            get
            {
                return _ordinal;
            }
        }

        /// <summary>
        /// Gets or sets a specific width to apply to the <b>TableVector</b>.
        /// </summary>
        /// <value>
        /// The specific width to apply to the <b>TableVector</b>. The default value is <see cref="Unit.Auto"/>.
        /// </value>
        public Unit Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }

        /// <summary>
        /// Gets or sets the page break behavior for the <b>TableVector</b>.
        /// </summary>
        /// <value>
        /// Can be one of the <see cref="PageBreakBehaviorEnum"/> values.
        /// </value>
        /// <seealso cref="SplitBehavior"/>
        public PageBreakBehaviorEnum PageBreakBehavior
        {
            get
            {
                return _pageBreakBehavior;
            }
            set
            {
                _pageBreakBehavior = value;
            }
        }

        /// <summary>
        /// Gets or sets the grid split behavior across pages for the <b>TableVector</b>.
        /// </summary>
        /// <value>
        /// Can be one of the <see cref="SplitBehaviorEnum"/> values.
        /// </value>
        /// <seealso cref="PageBreakBehavior"/>
        public SplitBehaviorEnum SplitBehavior
        {
            get
            {
                return _splitBehavior;
            }
            set
            {
                _splitBehavior = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <b>TableVector</b> can be split across pages.
        /// </summary>
        /// <value>
        /// True if the vector can be split. The default value is true.
        /// </value>
        [Obsolete("Use SplitBehavior instead")]
        public bool CanSplit
        {
            get
            {
                return _splitBehavior == SplitBehaviorEnum.SplitIfLarge || _splitBehavior == SplitBehaviorEnum.SplitIfNeeded || _splitBehavior == SplitBehaviorEnum.SplitNewPage;
            }
            set
            {
                _splitBehavior = value ? SplitBehaviorEnum.SplitIfNeeded : SplitBehaviorEnum.Never;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <b>TableVector</b> is visible.
        /// </summary>
        /// <value>
        /// True if the vector is visible, otherwise, False. The default value is True.
        /// </value>
        public bool Visible
        {
            get
            {
                return !GetFlag(FlagHidden);
            }
            set
            {
                SetFlag(FlagHidden, !value);
            }
        }

        /// <summary>
        /// Gets or specifies a style for the <b>TableVector</b>.
        /// </summary>
        public Style Style
        {
            get
            {
                if (_style == null)
                    _style = Style.Create(this);
                return _style;
            }
        }

        /// <summary>
        /// Gets a style applied to table cells within the <b>TableVector</b>.
        /// </summary>
        /// <remarks>
        /// CellStyle is actually reflected in <see cref="TableRow.this">rows</see>
        /// and in <see cref="TableCol.this">columns</see> because only real cells can be styled.
        /// </remarks>
        public Style CellStyle
        {
            get
            {
                if (_cellStyle == null)
                    _cellStyle = Style.Create(this);
                return _cellStyle;
            }
        }

        /// <summary>
        /// Determines the resizing behavior of the <b>TableVector</b> when the table layout is computed.
        /// </summary>
        /// <value>
        /// True if the vector is allowed to be resized automatically, otherwise, False. The default value is False.
        /// </value>
        /// <remarks>
        /// Use of the SizingMode property results in increased layout processing time when you create a table dynamically (for example, by using <see cref="DataRenderParams.DataBinding"/>).
        /// So you should design a table so that it meets your layout requirements with a minimum of using of the property.
        /// </remarks>
        public TableSizingModeEnum SizingMode
        {
            get
            {
                return _sizingMode;
            }
            set
            {
                _sizingMode = value;
            }
        }

        #endregion

        #region private IComparable implementation

        int IComparable.CompareTo(object obj)
        {
            TableVector tv = obj as TableVector;
            if (tv != null)
                return _ordinal - tv._ordinal;
            return _ordinal - (int)obj;
        }

        #endregion

        #region private IStyleOwner implementation

        object IStyleOwner.GetProp(int id, IScriptContext context)
        {
            return null;
        }

        object IStyleOwner.GetAmbientPropValue(int id, IScriptContext context)
        {
            return _collection.Groups._GetProp(_ordinal, id, context);
        }

        object IStyleOwner.GetNonAmbientPropValue(int id, IScriptContext context)
        {
            return null;
        }

        bool IStyleOwner.HasStyle
        {
            get
            {
                return HasStyleSet;
            }
        }

        Style IStyleOwner.Style
        {
            get
            {
                return this.Style;
            }
        }

        IStyleOwner IStyleOwner.AmbientParent
        {
            get
            {
                return Table;
            }
        }

        Dictionary IStyleOwner.Dictionary
        {
            get
            {
                return ((IStyleOwner)Table).Dictionary;
            }
        }

        EmbeddedFontCollection IStyleOwner.EmbeddedFonts
        {
            get
            {
                return ((IStyleOwner)Table).EmbeddedFonts;
            }
        }
        #endregion

        #region IC1NativeSerializable Members

        void IC1NativeSerializable.Serialize(NativeWriter writer)
        {
            NS_Serialize(writer);
        }

        void IC1NativeSerializable.Deserialize(NativeReader reader)
        {
            NS_Deserialize(reader);
        }

        #endregion

        #region internal

        /// <summary>
        /// Gets an index of the page on which vector begins.
        /// </summary>
        /// <value>
        /// An index of the page on which the vector begins. If the vector is not on any page yet, -1 is returned.
        /// </value>
        /// <remarks>
        /// Index is 0-based.
        /// </remarks>
        int IDocumentLocation.PageIndex
        {
            get
            {
                RenderTableFragment rtf = null;
                RectangleD rd = RectangleD.Empty;
                if (!TryGetFragment(ref rtf, ref rd))
                    return -1;
                return rtf.Page.Index;
            }
        }

        /// <summary>
        /// Gets a number of the page on which vector begins.
        /// </summary>
        /// <value>
        /// A number of the page on which the vector begins. If the vector is not on any page yet, -1 is returned.
        /// </value>
        /// <remarks>
        /// Number is 1-based.
        /// </remarks>
        int IDocumentLocation.PageNo
        {
            get
            {
                RenderTableFragment rtf = null;
                RectangleD rd = RectangleD.Empty;
                if (!TryGetFragment(ref rtf, ref rd))
                    return -1;
                return rtf.Page.PageNo;
            }
        }

        /// <summary>
        /// Gets the location of the table vector.
        /// </summary>
        /// <value>
        /// The location of the table vector. If the vector is not on any page yet, <see cref="RectangleD.Empty"/> is returned.
        /// </value>
        RectangleD IDocumentLocation.Location
        {
            get
            {
                RenderTableFragment rtf = null;
                RectangleD rd = RectangleD.Empty;
                if (!TryGetFragment(ref rtf, ref rd))
                    return RectangleD.Empty;
                rd.Offset(rtf.IndentLeft, rtf.IndentTop);
                rd.Offset(rtf.BoundsOnPage.TopLeft);
                return rd;
            }
        }

        /// <summary>
        /// Gets the unit in which all coordinates on the document are expressed.
        /// </summary>
        /// <value>
        /// The unit type, one of the <see cref="UnitTypeEnum">UnitTypeEnum</see> values.
        /// </value>
        UnitTypeEnum IDocumentLocation.LocationUnit
        {
            get
            {
                return Table.Document.ResolvedUnit;
            }
        }

        /// <summary>
        /// Gets the DPI (dots per inch) value for the <b>Location</b> property.
        /// </summary>
        /// <value>
        /// The DPI (dots per inch) value for the <b>Location</b> property.
        /// </value>
        /// <remarks>
        /// The DPI value returned by the LocationDpi property matches the <see cref="C1PrintDocument.CreationDpi"/> property value.
        /// </remarks>
        float IDocumentLocation.LocationDpi
        {
            get
            {
                return Table.Document.CreationDpi;
            }
        }

        #endregion

        #region private IScriptContext Members

        C1PrintDocument IScriptContext.Document
        {
            get
            {
                return Table.Document;
            }
        }

        C1Page IScriptContext.Page
        {
            get
            {
                return null;
            }
        }

        C1DataBinding IScriptContext.GetActiveDataBinding()
        {
            return this.GetActiveDataBinding();
        }

        C1Hyperlink IScriptContext.Hyperlink
        {
            get
            {
                return null;
            }
        }

        C1LinkTarget IScriptContext.LinkTarget
        {
            get
            {
                return null;
            }
        }

        #endregion

        internal abstract TableCell GetCell(int ordinal);
        internal abstract C1DataBinding GetActiveDataBinding();
        internal abstract ChannelState GetStretch();
        internal abstract bool TryGetFragment(ref RenderTableFragment rtf, ref RectangleD bounds);
    }
}
