// Stand-in for the preview pane FenleVelPane (outside code: 019 holds the product's pane, which rests on the
// print document's internals): shows the current page of the document's generated pages on grey, zoomed to
// the whole page, its actual size or the pane's width, and scrolls; with the export formats the preview offers.
// Like the product's pane it asks the preview's licence first.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.FenleVel;
using C1.FenleVel.Export;

namespace C1.Win.FenleVel
{
    public enum ZoomModeEnum { Custom, ActualSize, PageWidth, WholePage }

    public class FenleVelPane : ScrollableControl, ISupportInitialize
    {
        private C1PrintDocument _document;
        private int _pageIndex;
        private float _zoom = 1;
        private ZoomModeEnum _zoomMode = ZoomModeEnum.WholePage;

        public FenleVelPane()
        {
            PreviewLicenseProvider.VerifyLicense(typeof(FenleVelPane));
            DoubleBuffered = true;
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
        }

        /// <summary>The document shown (a C1PrintDocument).</summary>
        public object Document
        {
            get => _document;
            set
            {
                if (_document != null)
                    _document.Generated -= OnGenerated;
                _document = value as C1PrintDocument;
                if (_document != null)
                    _document.Generated += OnGenerated;
                OnGenerated(this, EventArgs.Empty);
            }
        }

        public bool IntegrateExternalTools { get; set; }
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        public ZoomModeEnum ZoomMode
        {
            get => _zoomMode;
            set { _zoomMode = value; Relayout(); }
        }

        /// <summary>Zoom (1 = actual size); setting it switches to a custom zoom.</summary>
        internal float ZoomFactor
        {
            get => _zoom;
            set { _zoom = Math.Max(0.05f, Math.Min(value, 10)); _zoomMode = ZoomModeEnum.Custom; Relayout(); }
        }

        internal int PageCount => _document?.Pages.Count ?? 0;

        /// <summary>Index of the page shown (0-based).</summary>
        internal int StartPageIndex
        {
            get => _pageIndex;
            set
            {
                _pageIndex = Math.Max(0, Math.Min(value, PageCount - 1));
                Relayout();
                PagesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal event EventHandler PagesChanged;

        private void OnGenerated(object sender, EventArgs e)
        {
            _pageIndex = Math.Max(0, Math.Min(_pageIndex, PageCount - 1));
            Relayout();
            PagesChanged?.Invoke(this, EventArgs.Empty);
        }

        private C1Page Page => PageCount > 0 ? _document.Pages[_pageIndex] : null;

        /// <summary>Screen pixels per point at the current zoom.</summary>
        private float Scale
        {
            get
            {
                var page = Page;
                float actual;
                using (var g = CreateGraphics())
                    actual = g.DpiX / 72f;
                if (page == null)
                    return actual;
                var room = new SizeF(ClientSize.Width - 20, ClientSize.Height - 20);
                switch (_zoomMode)
                {
                    case ZoomModeEnum.ActualSize: return actual;
                    case ZoomModeEnum.Custom: return actual * _zoom;
                    case ZoomModeEnum.WholePage:
                        return Math.Max(0.05f, Math.Min(room.Width / page.SizeInPoints.Width, room.Height / page.SizeInPoints.Height));
                    default: return Math.Max(0.05f, room.Width / page.SizeInPoints.Width);
                }
            }
        }

        private void Relayout()
        {
            var page = Page;
            AutoScrollMinSize = page == null || _zoomMode == ZoomModeEnum.WholePage ? Size.Empty
                : new Size((int)(page.SizeInPoints.Width * Scale) + 20, (int)(page.SizeInPoints.Height * Scale) + 20);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Relayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var page = Page;
            if (page == null)
                return;
            float scale = Scale;
            var size = new SizeF(page.SizeInPoints.Width * scale, page.SizeInPoints.Height * scale);
            float x = Math.Max(10, (ClientSize.Width - size.Width) / 2) + AutoScrollPosition.X;
            float y = 10 + AutoScrollPosition.Y;
            using (var bitmap = page.RenderToBitmap(72 * scale))
                e.Graphics.DrawImage(bitmap, x, y, size.Width, size.Height);
            e.Graphics.DrawRectangle(Pens.Black, x, y, size.Width, size.Height);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The export formats the preview offers.</summary>
    public class ExportOptions
    {
        public List<ExporterOptions> Content { get; } = new List<ExporterOptions> { new ExporterOptions(new PdfExportProvider()) };
    }

    public class ExporterOptions
    {
        internal ExporterOptions(ExportProvider exportProvider)
        {
            ExportProvider = exportProvider;
        }

        public ExportProvider ExportProvider { get; }
        public bool Enabled { get; set; } = true;
    }
}
