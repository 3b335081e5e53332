namespace C1.Win.FlexGrid
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// Provides control over printing of a <see cref="C1FlexGrid"/>.
    /// </summary>
    public class GridPrinter : System.IDisposable
    {
        private bool _disposed;         // object disposed
        private C1FlexGridBase _grid;    // the grid to print
        private PrintDocument _document;    // the PrintDocument object
        private PrintPreviewDialog _previewDlg; // print preview dialog
        private int _current;           // current page (from 0)
        private int _end;               // last page number (from 0)
        private PrintGridFlags _flags;  // print options
        private string _header;         // format string for the header
        private string _footer;         // format string for the footer
        private Font _fontHeader;       // Font used to print the header
        private Font _fontFooter;       // Font used to print the footer
        private const string sDefaultHeader = "";
        private const string sDefaultFooter = "\t\tPage {0} of {1}";
        private PrintDocumentGridRenderer _renderer;

        //-----------------------------------------------------------------------
        #region ** constructor/destructor

        internal GridPrinter(C1FlexGridBase flex)
        {
            _grid = flex;

            // create the print document
            _document = new PrintDocument();
            _document.BeginPrint += new PrintEventHandler(_document_BeginPrint);
            _document.EndPrint += new PrintEventHandler(_document_EndPrint);
            _document.PrintPage += new PrintPageEventHandler(_document_PrintPage);
            if (System.Environment.OSVersion.Platform < PlatformID.Win32NT)
            {
                // make sure to use the default print controller
                _document.PrintController = new StandardPrintController();
            }
            // ShowDialogsAndPrint replaces this name with the one passed to it.
            _document.DocumentName = _grid.Name;
            _fontHeader = _fontFooter = null;
            _header = sDefaultHeader;
            _footer = sDefaultFooter;
        }

        /// <summary>
        /// Releases internal resources.
        /// </summary>
        ~GridPrinter()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases all resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases internal resources and, optionally, external resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // check if already disposed
            if (_disposed)
                return;

            // The finalizer path skips these objects, since they may already be finalized.
            if (disposing)
            {
                // dispose of resources
                if (_document != null)
                {
                    _document.Dispose();
                }
                if (_previewDlg != null)
                {
                    _previewDlg.Dispose();
                }
            }

            // mark this instance as disposed
            _disposed = true;
        }

        #endregion

        //-----------------------------------------------------------------------
        #region ** object model

        /// <summary>
        /// Gets the <see cref="PrintDocument"/> that the grid uses to print the grid.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get { return _document; }
        }

        /// <summary>
        /// Gets or sets <see cref="System.Drawing.Font"/> used to print header text.
        /// </summary>
        [DefaultValue(null)]
        public Font HeaderFont
        {
            get { return _fontHeader; }
            set { _fontHeader = value; }
        }

        /// <summary>
        /// Gets or sets <see cref="System.Drawing.Font"/> used to print footer text.
        /// </summary>
        [DefaultValue(null)]
        public Font FooterFont
        {
            get { return _fontFooter; }
            set { _fontFooter = value; }
        }

        /// <summary>
        /// A null font falls back to the grid's font at the time each page is printed.
        /// </summary>
        private Font _GetHeaderFont()
        {
            if (_fontHeader == null)
                return _grid.Font;
            return _fontHeader;
        }
        private Font _GetFooterFont()
        {
            if (_fontFooter == null)
                return _grid.Font;
            return _fontFooter;
        }
        #endregion

        //-----------------------------------------------------------------------
        #region ** printing implementation

        /// <summary>
        /// Gets the current page number.
        /// </summary>
        public int PageNumber
        {
            // _current counts from 0, so this is one-based.
            get { return _current + 1; }
        }

        /// <summary>
        /// Gets the number of pages in the printout.
        /// </summary>
        public int PageCount
        {
            // Outside a print job this returns 0, so {1} only means something while printing.
            get
            {
                // _renderer could be null if printing is not started
                return (this._renderer != null)
                    ? _renderer.PageCount
                    : 0;
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating how pages are printed
        /// in the case where too many rows or columns don't fit on a page.
        /// </summary>
        [DefaultValue(C1.Win.FlexGrid.PageOrder.DownThenOver)]
        public PageOrder PageOrder
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the <see cref="PrintPreviewDialog"/> used to preview the print.
        /// </summary>
        /// <remarks>
        /// Use this member to modify <see cref="PrintPreviewDialog"/> features, if needed.
        /// Just create the PrintPreviewDialog and after changing
        /// its properties call the grid's PrintGrid method.
        /// This member will create PrintPreviewDialog with default settings
        /// if it is not created before.
        /// </remarks>
        public PrintPreviewDialog PrintPreviewDialog
        {
            get
            {
                // Created on first use and reused across previews; Dispose releases it. It is
                // centred and 1.5 times as wide as the default.
                if (_previewDlg == null)
                {
                    _previewDlg = new PrintPreviewDialog();
                    _previewDlg.StartPosition = FormStartPosition.CenterScreen;
                    _previewDlg.Width = (int)(_previewDlg.Width * 1.5);
                }
                return _previewDlg;
            }
        }

        /// <summary>
        /// Gets or sets a value used to customize the printing process.
        /// </summary>
        [DefaultValue(C1.Win.FlexGrid.PrintGridFlags.ActualSize)]
        public PrintGridFlags PrintGridFlags
        {
            get { return _flags; }
            set { _flags = value; }
        }

        /// <summary>
        /// Gets or sets a string displayed at the top of each page.
        /// </summary>
        /// <remarks>
        /// <para>Format items are replaced with corresponding values:</para>
        /// <para>{0}: page number</para>
        /// <para>{1}: page count</para>
        /// </remarks>
        [DefaultValue("")]
        public string Header
        {
            get { return _header; }
            set { _header = (value != null) ? value : string.Empty; }
        }
        /// <summary>
        /// Gets or sets a string displayed at the bottom of each page.
        /// </summary>
        /// <remarks>
        /// <para>Format items are replaced with corresponding values:</para>
        /// <para>{0}: page number</para>
        /// <para>{1}: page count</para>
        /// </remarks>
        [DefaultValue(sDefaultFooter)]
        public string Footer
        {
            get { return _footer; }
            set { _footer = (value != null) ? value : string.Empty; }
        }

        internal bool ShowDialogsAndPrint(
            string docName, PrintGridFlags flags)
        {
            // initialize document, flags
            _document.DocumentName = docName;
            _flags = flags;

            // configure print document
            if ((_flags & PrintGridFlags.ShowPrintDialog) != 0)
            {
                // Fails before showing the dialog when no printer is installed.
                if (PrinterSettings.InstalledPrinters.Count == 0)
                    throw new InvalidPrinterException(_document.PrinterSettings);

                using (PrintDialog dlg = new PrintDialog())
                {
                    PageSettings ps = _document.DefaultPageSettings;
                    Margins margins = ps.Margins;
                    RectangleF bounds = ps.PrintableArea;
                    // The bounds are swapped so they match the turned page.
                    if (ps.Landscape)
                    {
                        float temp = bounds.Width;
                        bounds.Width = bounds.Height;
                        bounds.Height = temp;
                    }
                    bounds = new RectangleF(
                        bounds.X + margins.Left, bounds.Y + margins.Top,
                        bounds.Width - (margins.Left + margins.Right),
                        bounds.Height - (margins.Top + margins.Bottom));

                    // This throwaway renderer is laid out on the default page settings only to
                    // estimate the page count shown in the dialog.
                    var renderer = new PrintDocumentGridRenderer(_grid);
                    renderer.Options = _flags;
                    renderer.PageOrder = this.PageOrder;
                    renderer.Setup(Rectangle.Truncate(bounds));

                    dlg.AllowSomePages = true;
                    PrinterSettings settings = _document.PrinterSettings;
                    settings.MinimumPage = settings.FromPage = 1;
                    // MaximumPage is raised first so the page range can reach the estimated count,
                    // which is capped at 9999.
                    settings.MaximumPage = settings.ToPage = 9999;
                    settings.PrintRange = PrintRange.AllPages;
                    settings.ToPage = renderer.PageCount;

                    dlg.UseEXDialog = true;
                    dlg.Document = _document;
                    // If the user cancels, nothing is printed and the caller gets false.
                    if (dlg.ShowDialog() != DialogResult.OK)
                        return false;
                }
            }

            if ((_flags & PrintGridFlags.ShowPageSetupDialog) != 0)
            {
                using (PageSetupDialog dlg = new PageSetupDialog())
                {
                    dlg.Document = _document;
                    dlg.EnableMetric = true;
                    if (dlg.ShowDialog() != DialogResult.OK)
                        return false;
                }
            }

            if ((_flags & PrintGridFlags.ShowPreviewDialog) != 0)
            {
                PrintPreviewDialog dlg = this.PrintPreviewDialog;
                dlg.Document = _document;
                // The preview dialog does the printing itself, so Print is not called afterwards.
                // Only Cancel counts as failure.
                return dlg.ShowDialog() != DialogResult.Cancel;
            }

            _document.Print();
            return true;
        }

        private void _document_BeginPrint(object sender, PrintEventArgs e)
        {
            _grid.OnBeginPrint(e);

            _current = 0;
            // With every page chosen, only the renderer's page count ends the job.
            _end = Int32.MaxValue;
            PrinterSettings settings = _document.PrinterSettings;
            if (settings.PrintRange == PrintRange.SomePages)
            {
                // The dialog's page numbers start at 1; _current and _end start at 0.
                _current = settings.FromPage - 1;
                _end = settings.ToPage - 1;
            }
        }
        private void _document_EndPrint(object sender, PrintEventArgs e)
        {
            _grid.OnEndPrint(e);

            _current = 0;
            _renderer = null;
        }
        private void _document_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The renderer is built on the first page because Setup needs the real page bounds.
            // EndPrint clears it, so each print or preview run lays out again with the current
            // flags and page order.
            if (this._renderer == null)
            {
                this._renderer = new PrintDocumentGridRenderer(_grid);
                this._renderer.Options = _flags;
                this._renderer.PageOrder = this.PageOrder;
                _renderer.Setup(e);
            }

            // This ends the job with nothing drawn, not even a header or footer, once the renderer
            // has no page left.
            if (this._renderer.CurrentPage >= this._renderer.PageCount)
            {
                // no more to print
                e.HasMorePages = false;
                e.Cancel = true;
                return;
            }

            Graphics graphics = e.Graphics;
            Font font = _GetHeaderFont();

            // PrintHeader
            Rectangle rcans = e.MarginBounds;
            // The header band runs from one font height below the page top down to the top margin.
            // With MarginBounds.Y 100 and a font height of 15, it covers Y 15 to 100, and the text
            // is centred vertically in it.
            rcans.Y = font.Height;
            rcans.Height = e.MarginBounds.Y - rcans.Y;
            _PrintDocument(graphics, _header, font, rcans);

            font = _GetFooterFont();

            // PrintFooter
            rcans.Y = e.MarginBounds.Bottom;
            // The footer band fills the space from the bottom margin to the page edge.
            rcans.Height = e.PageBounds.Bottom - rcans.Y;
            _PrintDocument(graphics, _footer, font, rcans);

            _renderer.PrintPage(
                e,
                _current,
                this.PrintDocument.PrintController.IsPreview);
            // Printing stops when the renderer runs out of pages, when the last requested page is
            // done, or on cancel. _current is tested before the increment: FromPage 2, ToPage 3
            // gives _current 1 and _end 2, so after index 1 more pages follow and after index 2
            // none do.
            e.HasMorePages = _renderer.CurrentPage < _renderer.PageCount && _current < _end && !e.Cancel;

            // Handlers see HasMorePages already set, and PageNumber still gives the page just
            // drawn.
            _grid.OnPrintPage(e);

            // Advancing after the handler keeps PageNumber right for the header, footer and event
            // of this page.
            _current++;
        }
        private void _PrintDocument(
            Graphics gr, string format, Font font, Rectangle rc)
        {
            // A null or empty format prints nothing; Header and Footer store null as empty.
            if (format == null || format.Length == 0)
                return;

            // initialize text format
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;

            // replace {X} with values
            if (format.IndexOf(@"{0}") > -1)
                format = format.Replace(@"{0}", PageNumber.ToString());
            if (format.IndexOf(@"{1}") > -1)
                format = format.Replace(@"{1}", PageCount.ToString());

            // print left-, center-, and right-aligned
            string[] format_array = format.Split('\t');
            if (format_array.Length > 0 && format_array[0].Length > 0)
            {
                sf.Alignment = StringAlignment.Near;
                gr.DrawString(format_array[0], font, Brushes.Black, rc, sf);
            }
            if (format_array.Length > 1 && format_array[1].Length > 0)
            {
                sf.Alignment = StringAlignment.Center;
                gr.DrawString(format_array[1], font, Brushes.Black, rc, sf);
            }
            if (format_array.Length > 2 && format_array[2].Length > 0)
            {
                sf.Alignment = StringAlignment.Far;
                gr.DrawString(format_array[2], font, Brushes.Black, rc, sf);
            }
        }

#endregion
    }
}
