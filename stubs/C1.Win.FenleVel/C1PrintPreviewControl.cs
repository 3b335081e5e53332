// Stand-in for the print preview control C1PrintPreviewControl (outside code: 019 holds the product's control,
// which rests on the print document's internals that no part holds): tool strips with the buttons and labels the
// program's forms set up, and the preview pane showing the document's generated pages. Its licence check stays:
// the constructor asks PreviewLicenseProvider first, as the product's control does.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.FenleVel
{
    public class C1PrintPreviewControl : UserControl, ISupportInitialize
    {
        private readonly FenleVelPane _pane;

        public C1PrintPreviewControl()
        {
            PreviewLicenseProvider.VerifyLicense(typeof(FenleVelPane));
            _pane = new FenleVelPane { Dock = DockStyle.Fill };
            ToolBars = new PreviewToolBars(_pane);
            Controls.Add(_pane);
            foreach (var strip in ToolBars.Strips)
                Controls.Add(strip);
        }

        public FenleVelPane PreviewPane => _pane;
        public PreviewToolBars ToolBars { get; }
        public string OutlineViewCaption { get; set; } = "Struktur";
        public string ThumbnailViewCaption { get; set; } = "Seiten";
        public FenleVelTextSearchPanel PreviewTextSearchPanel { get; } = new FenleVelTextSearchPanel();
        public FenleVelThumbnailView PreviewThumbnailView { get; } = new FenleVelThumbnailView();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The control's tool strips: file, navigation, page view, zoom and text tools.</summary>
        public class PreviewToolBars
        {
            internal PreviewToolBars(FenleVelPane pane)
            {
                Text = new TextToolBar();
                Zoom = new ZoomToolBar(pane);
                Page = new PageToolBar();
                Navigation = new NavigationToolBar(pane);
                File = new FileToolBar();
            }

            public FileToolBar File { get; }
            public NavigationToolBar Navigation { get; }
            public PageToolBar Page { get; }
            public ZoomToolBar Zoom { get; }
            public TextToolBar Text { get; }

            internal ToolStrip[] Strips => new[] { Text.ToolStrip, Zoom.ToolStrip, Page.ToolStrip, Navigation.ToolStrip, File.ToolStrip };
        }

        public abstract class PreviewToolBar
        {
            protected PreviewToolBar()
            {
                ToolStrip = new ToolStrip { Dock = DockStyle.Top };
            }

            public ToolStrip ToolStrip { get; }

            protected T Add<T>(T item) where T : ToolStripItem
            {
                ToolStrip.Items.Add(item);
                return item;
            }

            protected ToolStripButton Button(EventHandler click = null)
            {
                var button = Add(new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.Image });
                if (click != null)
                    button.Click += click;
                return button;
            }
        }

        public class FileToolBar : PreviewToolBar
        {
            internal FileToolBar()
            {
                Open = Button();
                Save = Button();
                Print = Button();
                PageSetup = Button();
                Reflow = Button();
            }

            public ToolStripButton Open { get; }
            public ToolStripButton Save { get; }
            public ToolStripButton Print { get; }
            public ToolStripButton PageSetup { get; }
            public ToolStripButton Reflow { get; }
        }

        /// <summary>Page buttons, the current page's number and the number of pages ("von N").</summary>
        public class NavigationToolBar : PreviewToolBar
        {
            private readonly FenleVelPane _pane;
            private readonly ToolStripTextBox _pageNo;

            internal NavigationToolBar(FenleVelPane pane)
            {
                _pane = pane;
                GoFirst = Button((s, e) => pane.StartPageIndex = 0);
                GoPrev = Button((s, e) => pane.StartPageIndex--);
                LblPage = Add(new ToolStripLabel("Seite"));
                _pageNo = Add(new ToolStripTextBox { Width = 40 });
                _pageNo.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter && int.TryParse(_pageNo.Text, out int no))
                        pane.StartPageIndex = no - 1;
                };
                LblOfPages = Add(new ToolStripLabel());
                GoNext = Button((s, e) => pane.StartPageIndex++);
                GoLast = Button((s, e) => pane.StartPageIndex = pane.PageCount - 1);
                HistoryPrev = Button();
                HistoryNext = Button();
                pane.PagesChanged += (s, e) => Show();
                Show();
            }

            private void Show()
            {
                _pageNo.Text = _pane.PageCount > 0 ? (_pane.StartPageIndex + 1).ToString() : "";
                LblOfPages.Text = "von " + _pane.PageCount;
            }

            public ToolStripButton GoFirst { get; }
            public ToolStripButton GoPrev { get; }
            public ToolStripButton GoNext { get; }
            public ToolStripButton GoLast { get; }
            public ToolStripButton HistoryPrev { get; }
            public ToolStripButton HistoryNext { get; }
            public ToolStripLabel LblPage { get; }
            public ToolStripLabel LblOfPages { get; }
            public string ToolTipPageNo { get; set; }
        }

        public class PageToolBar : PreviewToolBar
        {
            internal PageToolBar()
            {
                Single = Button();
                Continuous = Button();
                Facing = Button();
                FacingContinuous = Button();
            }

            public ToolStripButton Single { get; }
            public ToolStripButton Continuous { get; }
            public ToolStripButton Facing { get; }
            public ToolStripButton FacingContinuous { get; }
        }

        public class ZoomToolBar : PreviewToolBar
        {
            internal ZoomToolBar(FenleVelPane pane)
            {
                ZoomIn = Button((s, e) => pane.ZoomFactor *= 1.25f);
                ZoomOut = Button((s, e) => pane.ZoomFactor /= 1.25f);
                ZoomTool = Add(new ToolStripDropDownButton());
                ZoomInTool = new ToolStripMenuItem();
                ZoomInTool.Click += (s, e) => pane.ZoomFactor *= 1.25f;
                ZoomOutTool = new ToolStripMenuItem();
                ZoomOutTool.Click += (s, e) => pane.ZoomFactor /= 1.25f;
            }

            public ToolStripButton ZoomIn { get; }
            public ToolStripButton ZoomOut { get; }
            public ToolStripDropDownButton ZoomTool { get; }
            public ToolStripMenuItem ZoomInTool { get; }
            public ToolStripMenuItem ZoomOutTool { get; }
            public string ToolTipZoomFactor { get; set; }
        }

        public class TextToolBar : PreviewToolBar
        {
            internal TextToolBar()
            {
                Hand = Button();
                SelectText = Button();
                Find = Button();
            }

            public ToolStripButton Hand { get; }
            public ToolStripButton SelectText { get; }
            public ToolStripButton Find { get; }
        }
    }

    /// <summary>The texts of the search panel.</summary>
    public class FenleVelTextSearchPanel
    {
        public string FindWhatText { get; set; }
        public string HideButtonText { get; set; }
        public string MatchCaseText { get; set; }
        public string MatchWordText { get; set; }
        public string TextCaptionText { get; set; }
        public string PageCaptionText { get; set; }
        public string SearchButtonText { get; set; }
        public string SearchUpText { get; set; }
    }

    /// <summary>The page thumbnails' settings.</summary>
    public class FenleVelThumbnailView
    {
        public string PageNoFmt { get; set; }
    }

    /// <summary>
    /// The preview's licence check. No licence for the preview exists here, so it refuses as the product's provider
    /// does without one (the control fails to initialize).
    /// </summary>
    internal static class PreviewLicenseProvider
    {
        internal static void VerifyLicense(Type type)
        {
            throw new LicenseException(type);
        }
    }
}
