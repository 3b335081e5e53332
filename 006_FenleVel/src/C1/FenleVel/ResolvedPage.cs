/*
 * Works out a page's layout: the page size from the printer or the page settings, the margins,
 * header and footer heights measured from their fragment providers, a body between them, and body
 * columns split from the column definitions. ResolveLayout drives this. It calls ResolveColumns
 * for column widths and spacings, then MeasureFragment for the header and then the footer, and
 * finally sets bounds on the page, its three child areas and a new set of PageColumn objects. The
 * native serialization methods write and read these bounds, child areas and the full size under
 * tags starting at 1001.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using C1.FenleVel.Localization;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Serialization;

namespace C1.FenleVel
{
    /// <summary>
    /// The resolved layout of a page: header, footer, body and the full page size.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ResolvedPage : PageArea
    {
        #region fields
        /// <summary>
        /// NS_Serialize does not write this; when reading, it is taken from the reader context
        /// instead.
        /// </summary>
        [C1ParentReference]
        private C1Page _page;

        /// <summary>
        /// The header, footer and body are created by the public constructor with this page as
        /// parent, and ResolveLayout gives them their bounds.
        /// </summary>
        [C1ReferenceDest]
        [XmlElement("Header")]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
        private ChildPageArea _header;

        [C1ReferenceDest]
        [XmlElement("Footer")]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
        private ChildPageArea _footer;

        [C1ReferenceDest]
        [XmlElement("Body")]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
        private PageAreaBody _body;

        /// <summary>
        /// The full page size is set by ResolveLayout before the margins are subtracted.
        /// </summary>
        [XmlAttribute("FullWidth")]
        private double _fullWidth;

        [XmlAttribute("FullHeight")]
        private double _fullHeight;
        #endregion

        #region NativeSerialization
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int FirstTag = 1001;

        /// <summary>
        /// Tags 1001 to 1005 stay clear of the base Bounds tag 1 and of PageAreaBody's column tag
        /// 2001, so each reader position matches one handler along the override chain.
        /// </summary>
        private const int Idx_Header = 1001;
        private const int Idx_Footer = 1002;
        private const int Idx_Body = 1003;
        private const int Idx_FullWidth = 1004;
        private const int Idx_FullHeight = 1005;

        /// <summary>
        /// The base bounds are written first. Child areas are written only when set, and both full
        /// sizes are always written.
        /// </summary>
        internal override void NS_Serialize(NativeWriter serializer)
        {
            base.NS_Serialize(serializer);
            serializer.WriteSerializableItemPropertyIfSet(Idx_Header, _header, true, false);
            serializer.WriteSerializableItemPropertyIfSet(Idx_Footer, _footer, true, false);
            serializer.WriteSerializableItemPropertyIfSet(Idx_Body, _body, true, false);
            serializer.WriteDoubleProperty(Idx_FullWidth, _fullWidth);
            serializer.WriteDoubleProperty(Idx_FullHeight, _fullHeight);
        }
        internal override void NS_Deserialize(NativeReader deserializer)
        {
            // The page reference is not in the stream, so it is taken from the reader context
            // before the property loop runs. This puts _page in place while the child areas are
            // read.
            _page = (C1Page)deserializer.Context.CurrentParent;
            base.NS_Deserialize(deserializer);
        }
        internal override void NS_DeserializeProp(NativeReader deserializer)
        {
            switch (deserializer.Position)
            {
                case Idx_Header:
                    _header = (ChildPageArea)deserializer.ReadObject(_header, null, typeof(ChildPageArea));
                    break;
                case Idx_Footer:
                    _footer = (ChildPageArea)deserializer.ReadObject(_footer, null, typeof(ChildPageArea));
                    break;
                case Idx_Body:
                    _body = (PageAreaBody)deserializer.ReadObject(_body, null, typeof(PageAreaBody));
                    break;
                case Idx_FullWidth:
                    _fullWidth = deserializer.ReadDouble();
                    break;
                case Idx_FullHeight:
                    _fullHeight = deserializer.ReadDouble();
                    break;
                // Any other tag goes to the base, which reads Bounds and skips everything else.
                default:
                    base.NS_DeserializeProp(deserializer);
                    break;
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// The page and the child areas stay null here. InternalClearTemporaryInfo and
        /// ResolveLayout dereference them, so they must be filled in first.
        /// </summary>
        internal ResolvedPage() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResolvedPage"/> class.
        /// </summary>
        /// <param name="page">The page this layout belongs to.</param>
        public ResolvedPage(C1Page page)
        {
            _page = page;
            _header = new ChildPageArea(this);
            _footer = new ChildPageArea(this);
            _body = new PageAreaBody(this);
        }
        #endregion

        #region methods
        /// <summary>
        /// Adds one ColumnExtent to columns for each column that survives, and returns the span
        /// from the first column's left edge to the last column's right edge; the last column's
        /// spacing is not counted. Example: width 100 with definitions fixed 30 spacing 10, auto
        /// spacing 10 and auto spacing 10 gives fixedWidth 30+10+10 = 50. The two auto columns get
        /// (100-50)/2 = 25 each, and the result is 25 + (30+10) + (25+10) = 100.
        /// </summary>
        private double ResolveColumns(double width, PageColumnDefCollection columnDefs, List<ColumnExtent> columns)
        {
            double result;
            // With no definitions, the whole width becomes one column with no spacing.
            if (columnDefs == null || columnDefs.Count == 0)
            {
                columns.Add(new ColumnExtent(width, 0d));
            }
            else
            {
                double fixedWidth = 0d;
                int autoCount = 0;
                for (int i = 0; i < columnDefs.Count; i++)
                {
                    PageColumnDef columnDef = columnDefs[i];
                    ColumnExtent column = new ColumnExtent();
                    columns.Add(column);

                    // A spacing that is not an absolute length is replaced by the default spacing
                    // and a generate error is logged. Layout then continues.
                    LengthAbs spacing = columnDef.Spacing.AsUnit as LengthAbs;
                    if (spacing == null)
                    {
                        spacing = PageColumnDef.c_DefSpacing;
                        Document.AddGenerateError(GenerateErrorEnum.ResolvingDimension, null,
                            string.Format(Strings.PageArea.Errors.ColumnSpacingNotAbs, columnDef.Spacing, PageColumnDef.c_DefSpacing));
                    }
                    column.Spacing = Document.GetLengthAbsValue(spacing, Document.Style, Page);
                    // The spacing after the last column is left out of fixedWidth because no
                    // column follows it.
                    if (i < columnDefs.Count - 1)
                        fixedWidth += column.Spacing;

                    LengthBase columnWidth = columnDef.Width.AsUnit;
                    if (columnWidth.IsAbs)
                    {
                        column.Width = Document.GetLengthAbsValue((LengthAbs)columnWidth, Document.Style, Page);
                        fixedWidth += column.Width;
                    }
                    else
                    {
                        // A width that is neither absolute nor auto is logged as an error and then
                        // treated as auto.
                        if (!columnWidth.IsAuto)
                            Document.AddGenerateError(GenerateErrorEnum.ResolvingDimension, null,
                                string.Format(Strings.PageArea.Errors.ColumnWidth, columnWidth));
                        // double.MaxValue marks an auto column until the loop below assigns its
                        // share.
                        column.Width = double.MaxValue;
                        autoCount++;
                    }
                }

                // Each pass splits whatever fixedWidth leaves of width evenly over the auto
                // columns still pending. When the G check of fixedWidth against width holds, the
                // share is zero.
                while (autoCount > 0)
                {
                    double autoWidth;
                    if (Document.FontCacheValue.G(fixedWidth, width))
                        autoWidth = 0d;
                    else
                        autoWidth = (width - fixedWidth) / autoCount;

                    for (int i = 0; i < columns.Count; i++)
                    {
                        bool isAuto = Document.FontCacheValue.EQ(columns[i].Width, double.MaxValue);
                        // A column with zero width, or an auto column while the share is zero, is
                        // dropped. Its spacing is taken out of fixedWidth and the pass restarts,
                        // so the freed room is shared again among the auto columns that remain.
                        if (Document.FontCacheValue.EQ(columns[i].Width, 0d) || isAuto && Document.FontCacheValue.EQ(autoWidth, 0d))
                        {
                            fixedWidth -= columns[i].Spacing;
                            if (isAuto)
                                autoCount--;
                            columns.RemoveAt(i);
                            break;
                        }
                        if (isAuto)
                        {
                            // The width is set in place; ColumnExtent is a class, so this changes
                            // the entry inside the list.
                            columns[i].Width = autoWidth;
                            autoCount--;
                        }
                    }
                }

                // If every column was dropped, the layout falls back to one full-width column.
                if (columns.Count <= 0)
                    columns.Add(new ColumnExtent(width, 0d));
            }

            // The result starts with the last column's width and then adds the width plus spacing
            // of each earlier column.
            result = columns[columns.Count - 1].Width;
            for (int i = 0; i < columns.Count - 1; i++)
                result += columns[i].Width + columns[i].Spacing;
            return result;
        }

        /// <summary>
        /// Returns the height the provider's fragment takes at the given width, and hands the
        /// fragment back through the out parameter.
        /// </summary>
        private double MeasureFragment(double width, FragmentProvider provider, out RenderFragment fragment)
        {
            fragment = provider.CreateFragment();
            // A provider that creates no fragment yields a null fragment and a height of zero.
            if (fragment == null)
                return 0d;
            // The provider is pointed at this page before the fragment resolves.
            provider.ResolvedPage = this;
            FragmentResolvedInfo info = fragment.RenderObject.FragmentInfo;
            info.SetDim(RefDim.Width, width);
            fragment.Resolve();
            return info.GetDim(RefDim.Height);
        }

        /// <summary>
        /// Clears the header, footer and body, all of which must already exist.
        /// </summary>
        internal override void InternalClearTemporaryInfo()
        {
            _header.ClearTemporaryInfo();
            _footer.ClearTemporaryInfo();
            _body.ClearTemporaryInfo();
        }

        /// <summary>
        /// The steps run in this order: page size, margins, columns, header and footer heights, and
        /// then final bounds for the page, its areas and its columns. The header and footer
        /// fragments created while measuring are returned to the caller.
        /// </summary>
        internal void ResolveLayout(out RenderFragment headerFragment, out RenderFragment footerFragment)
        {
            // When the printer paper size is used, width and height are swapped if Landscape is
            // set.
            if (PageSettings.UsePrinterPaperSize)
            {
                _fullWidth = Document.PrinterPageWidth;
                _fullHeight = Document.PrinterPageHeight;
                if (PageSettings.Landscape)
                    Utils.Swap(ref _fullWidth, ref _fullHeight);
            }
            else
            {
                _fullWidth = Document.GetLengthAbsValue((LengthAbs)PageSettings.Width.AsUnit, Document.Style, Page);
                _fullHeight = Document.GetLengthAbsValue((LengthAbs)PageSettings.Height.AsUnit, Document.Style, Page);
            }

            double left = Document.GetLengthAbsValue((LengthAbs)PageSettings.LeftMargin.AsUnit, Document.Style, Page);
            double top = Document.GetLengthAbsValue((LengthAbs)PageSettings.TopMargin.AsUnit, Document.Style, Page);
            double right = Document.GetLengthAbsValue((LengthAbs)PageSettings.RightMargin.AsUnit, Document.Style, Page);
            double bottom = Document.GetLengthAbsValue((LengthAbs)PageSettings.BottomMargin.AsUnit, Document.Style, Page);

            // This is the content width between the left and right margins, and every column and
            // area width derives from it.
            double width = _fullWidth - left - right;
            List<ColumnExtent> columns = new List<ColumnExtent>();
            double totalColumnsWidth = ResolveColumns(width, Page.Document.CurrentPageLayout.Columns, columns);
            // With this compatibility option, the header, footer and body take the total column
            // width instead of the margin-to-margin width.
            if (Document.CompatibilityOptions.HeaderFooterWidthAsTotalColumnWidth)
                width = totalColumnsWidth;

            // Provisional bounds with zero heights are set before measuring, so the areas already
            // have their left edge and width while the fragments resolve.
            SetBounds(left, top, width, _fullHeight - top - bottom);
            _header.SetBounds(left, top, width, 0d);
            _footer.SetBounds(left, 0d, width, 0d);
            _body.SetBounds(left, 0d, width, 0d);

            double headerHeight = MeasureFragment(width, Document.PageHeaderProvider, out headerFragment);
            double footerHeight = MeasureFragment(width, Document.PageFooterProvider, out footerFragment);

            // In the final bounds the header sits on the top margin, the footer ends on the bottom
            // margin and the body fills the gap. Example: full height 1100, margins 50 and 50,
            // header 40 and footer 30 give a footer top of 1020, a body top of 90 and a body
            // height of 930.
            SetBounds(left, top, width, _fullHeight - top - bottom);
            _header.SetBounds(left, top, width, headerHeight);
            _footer.SetBounds(left, _fullHeight - bottom - footerHeight, width, footerHeight);
            _body.SetBounds(left, top + headerHeight, width, _fullHeight - top - bottom - headerHeight - footerHeight);

            // Columns are placed left to right starting at the left margin, and each spans the
            // body's full height. x advances by each column's width plus its spacing.
            double x = left;
            PageColumn[] pageColumns = new PageColumn[columns.Count];
            for (int i = 0; i < pageColumns.Length; i++)
            {
                pageColumns[i] = new PageColumn(_body);
                pageColumns[i].SetBounds(x, _body.Bounds.Top, columns[i].Width, _body.Bounds.Height);
                x += columns[i].Width + columns[i].Spacing;
            }
            // Each layout pass replaces the body's columns with a new array.
            _body.SetColumns(pageColumns);
        }
        #endregion

        #region ** object model
        /// <summary>
        /// Gets the page this layout belongs to.
        /// </summary>
        public override C1Page Page
        {
            get { return _page; }
        }

        /// <summary>
        /// Gets the page settings of the page.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public C1PageSettings PageSettings
        {
            // The settings are read from the owning page on every call.
            get { return Page.PageSettings; }
        }

        /// <summary>
        /// Gets the page header area.
        /// </summary>
        public ChildPageArea Header
        {
            get { return _header; }
        }

        /// <summary>
        /// Gets the page footer area.
        /// </summary>
        public ChildPageArea Footer
        {
            get { return _footer; }
        }

        /// <summary>
        /// Gets the page body area.
        /// </summary>
        public PageAreaBody Body
        {
            get { return _body; }
        }

        /// <summary>
        /// Gets the full width of the page.
        /// </summary>
        public double FullWidth
        {
            get { return _fullWidth; }
        }

        /// <summary>
        /// Gets the full height of the page.
        /// </summary>
        public double FullHeight
        {
            get { return _fullHeight; }
        }
        #endregion

        /// <summary>
        /// Holds the width of one body column during ResolveColumns, plus the spacing that follows
        /// it.
        /// </summary>
        private class ColumnExtent
        {
            public double Width;
            public double Spacing;

            public ColumnExtent()
            {
            }

            public ColumnExtent(double width, double spacing)
            {
                Width = width;
                Spacing = spacing;
            }
        }
    }
}
