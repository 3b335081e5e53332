/*
 * Builds a Windows Forms print-preview control on a ToolStripContainer. The content panel holds a
 * FenleVelPane in the centre, with a thumbnail/outline tab control on the left, a text search
 * panel on the right, six toolstrips on the top and bottom panels, and a status strip. Most public
 * properties forward to the pane or to its ToolsIntegrator. The nested ObjectState classes record,
 * by reflection, the property values of each strip and item right after construction.
 * PreviewToolBars and the PreviewToolBar subclasses compare against that record to tell the
 * designer what to serialize and how to reset. Their Visible values read and write bits of
 * AvailablePreviewActions, chosen by each item's Tag string. Construction order is fixed: pane,
 * then InitializeComponent, then toolbars.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Collections;
using System.Globalization;

using C1.Util.Win;
using C1.Win.Themes.Shared;

namespace C1.Win.FenleVel
{
    /// <summary>
    /// Represents an integrated preview control, containing a preview pane, a navigation panel,
    /// toolbars and a status bar.
    /// </summary>
    [Localization.C1Description("C1PrintPreviewControl", "Represents an integrated preview control, containing a preview pane, a navigation panel, toolbars and a status bar.")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(C1PrintPreviewControl), "C1PrintPreviewControl.png")]
    [Docking(DockingBehavior.Ask)]
    [Designer("C1.Win.Design.C1ParentControlDesigner")]
    [LicenseProvider(typeof(PreviewLicenseProvider))]
    public class C1PrintPreviewControl : ToolStripContainer, ISupportInitialize, IC1ThemeControl
    {
        /// <summary>
        /// Size returned by DefaultSize. The 730 width matches the width given to the status strip
        /// and the content panel in InitializeComponent.
        /// </summary>
        internal static readonly Size InitialSize = new Size(730, 500);

        /// <summary>
        /// True between BeginInit and EndInit. While it is set, every OnResize asks the tools
        /// integrator to lay out the visible strips.
        /// </summary>
        bool _beginInitCalled;
        /// <summary>
        /// Set at the end of EndInit and cleared by the first OnResize that lays out the strips.
        /// The result is exactly one strip layout after initialization, unless BeginInit is called
        /// again.
        /// </summary>
        bool _initialized;

        #region Designer fields

        private IContainer components;
        private StatusStrip statusStrip;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel statusText;
        private Splitter leftSplitter;
        /// <summary>
        /// Declared as a plain TabControl but created in InitializeComponent as a
        /// NoScaleTabControl. Initialize also hooks its HandleCreated event to change its window
        /// style.
        /// </summary>
        private TabControl _navigationPane;
        private TabPage thumbnailPage;
        private FenleVelThumbnailView thumbnails;
        /// <summary>
        /// Created in Initialize before InitializeComponent runs. InitializeComponent assigns it to
        /// the thumbnail view, the outline view and the search panel, and adds it to the content
        /// panel, so it must already exist.
        /// </summary>
        private FenleVelPane _pane;
        private TabPage outlinePage;
        private FenleVelOutlineView outline;
        private Splitter rightSplitter;
        private FenleVelTextSearchPanel textSearchPanel;
        private ToolStrip textStrip;
        private ToolStripButton btnHandTool;
        private ToolStripButton btnSelectTextTool;
        private ToolStripButton btnFind;
        private ToolStrip zoomStrip;
        private ToolStripSplitButton btnZoomTool;
        private ToolStripMenuItem itemZoomInTool;
        private ToolStripMenuItem itemZoomOutTool;
        private ToolStripButton btnZoomOut;
        private ToolStripTextBox txtZoomFactor;
        private ToolStripDropDownButton dropZoomFactor;
        private ToolStripButton btnZoomIn;
        private ToolStrip navigationStrip;
        private ToolStripButton btnGoFirst;
        private ToolStripButton btnGoPrev;
        private ToolStripLabel lblPage;
        private ToolStripTextBox txtPageNo;
        private ToolStripLabel lblOfPages;
        private ToolStripButton btnGoNext;
        private ToolStripButton btnGoLast;
        private ToolStripSeparator sepNav2;
        private ToolStripSplitButton btnHistoryPrev;
        private ToolStripSplitButton btnHistoryNext;
        private ToolStrip pageStrip;
        private ToolStripButton btnPageSingle;
        private ToolStripButton btnPageContinuous;
        private ToolStripButton btnPageFacing;
        private ToolStripButton btnPageFacingContinuous;
        private ToolStrip fileStrip;
        private ToolStripSplitButton btnFileOpen;
        private ToolStripButton btnFileSave;
        private ToolStripButton btnPageSetup;
        private ToolStripButton btnPrint;
        private ToolStripButton btnReflow;
        private ToolStrip searchStrip;
        private ToolStripLabel lblSearch;
        private ToolStripTextBox txtSearchText;
        private ToolStripButton btnSearchNext;
        private ToolStripButton btnSearchPrevious;
        private ToolStripSeparator sepSearch1;
        private ToolStripButton btnMatchCase;
        private ToolStripButton btnMatchWholeWord;
        private ToolStripButton btnCloseSearch;
        /// <summary>
        /// Built only after InitializeComponent, because each toolbar wrapper reads one of the
        /// strip fields above and records its current property values as defaults.
        /// </summary>
        private PreviewToolBars _toolBars;

        #endregion Designer fields

        #region Default Constructor

        /// <summary>
        /// Creates an instance of the <see cref="C1PrintPreviewControl"/> class.
        /// </summary>
        public C1PrintPreviewControl()
        {
            // The license check runs before Initialize, so none of the child controls or toolbars
            // are built until it returns.
            PreviewLicenseProvider.VerifyLicense(typeof(FenleVelPane));
            Initialize();
        }

        /// <summary>
        /// The order of steps matters. The pane must exist before InitializeComponent wires it into
        /// child views. The strips must exist before the watcher and the toolbar wrappers attach to
        /// them. The toolbar wrappers read AvailablePreviewActions through the pane's integrator,
        /// so they come after both.
        /// </summary>
        private void Initialize()
        {
            // Created here rather than inside InitializeComponent. Several InitializeComponent
            // statements read this field, including the BeginInit/EndInit bracket around the
            // pane's setup.
            _pane = new FenleVelPane();

            InitializeComponent();

            // use the composited window style for the TabControl on Win Vista and later
            // to reduce flicker
            if (Environment.OSVersion.Platform == PlatformID.Win32NT
                && Environment.OSVersion.Version.Major >= 6)
            {
                // Runs on HandleCreated instead of immediately because the tab control has no
                // window handle yet. Handle recreation raises the event again, so the style is
                // reapplied each time.
                _navigationPane.HandleCreated += delegate
                {
                    C1.Util.Win.Win32.SetWindowLong(_navigationPane.Handle, -20, 0x2000000);
                };
            }

            // All six toolstrips get the same watcher, including the search strip, which starts
            // hidden. A new strip added to the control needs its own matching call here.
            TextBoxVisibilityWatcher.AttachToToolStrip(fileStrip);
            TextBoxVisibilityWatcher.AttachToToolStrip(pageStrip);
            TextBoxVisibilityWatcher.AttachToToolStrip(navigationStrip);
            TextBoxVisibilityWatcher.AttachToToolStrip(zoomStrip);
            TextBoxVisibilityWatcher.AttachToToolStrip(textStrip);
            TextBoxVisibilityWatcher.AttachToToolStrip(searchStrip);

            // Each toolbar's constructor records the property values set by InitializeComponent,
            // and those recorded values become the defaults that ShouldSerialize and Reset compare
            // against. Moving this line before InitializeComponent would fail, because the strip
            // fields would still be null.
            _toolBars = new PreviewToolBars(this);

            if (PreviewPane != null)
            {
                // Starts with the progress bar hidden and the search panel not wanted. The latter
                // matches the false DefaultValue declared on TextSearchPanelVisible.
                if (ToolsIntegrator.PreviewProgressBar != null)
                    ToolsIntegrator.PreviewProgressBar.Visible = false;
                if (ToolsIntegrator.PreviewTextSearchPanel != null)
                    ToolsIntegrator.PreviewTextSearchPanel.DesiredVisible = false;
            }
        }

        /// <summary>
        /// Returns null only when PreviewPane is null. Many of the public properties below
        /// dereference the result without a check; they rely on Initialize having assigned _pane.
        /// </summary>
        FenleVelToolsIntegrator ToolsIntegrator
        {
            get
            {
                if (PreviewPane != null)
                    return PreviewPane.ToolsIntegrator;
                return null;
            }
        }
        #endregion Default Constructor

        #region Public Properties

        /// <summary>
        /// Override the DefaultSize to lay out the preview in a big window.
        /// </summary>
        protected override Size DefaultSize
        {
            get { return InitialSize; }
        }

        #region ToolStripContainer override properties

        /// <summary>
        /// Indicates whether <see cref="T:System.Windows.Forms.ToolStripContainer.TopToolStripPanel"/>
        /// is visible or collapsed.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// true if the panel is visible; otherwise, false.
        /// </returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public bool TopToolStripPanelVisible
        {
            // These redeclarations with new keep the base behaviour exactly. They only add
            // Browsable(false) and Hidden serialization, so the panel settings neither appear in
            // the property grid nor get written into designer code.
            get { return base.TopToolStripPanelVisible; }
            set { base.TopToolStripPanelVisible = value; }
        }

        /// <summary>
        /// Indicates whether <see cref="P:System.Windows.Forms.ToolStripContainer.BottomToolStripPanel"/>
        /// is visible or collapsed.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// true if the panel is visible; otherwise, false.
        /// </returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public bool BottomToolStripPanelVisible
        {
            get { return base.BottomToolStripPanelVisible; }
            set { base.BottomToolStripPanelVisible = value; }
        }

        /// <summary>
        /// Indicates whether <see cref="T:System.Windows.Forms.ToolStripContainer.LeftToolStripPanel"/>
        /// is visible or collapsed.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// true if the panel is visible; otherwise, false.
        /// </returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public bool LeftToolStripPanelVisible
        {
            get { return base.LeftToolStripPanelVisible; }
            set { base.LeftToolStripPanelVisible = value; }
        }

        /// <summary>
        /// Indicates whether <see cref="P:System.Windows.Forms.ToolStripContainer.RightToolStripPanel"/>
        /// is visible or collapsed.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// true if the panel is visible; otherwise, false.
        /// </returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public bool RightToolStripPanelVisible
        {
            get { return base.RightToolStripPanelVisible; }
            set { base.RightToolStripPanelVisible = value; }
        }

        /// <summary>
        /// Gets the <b>ToolStripContentPanel</b> associated with this
        /// <see cref="C1PrintPreviewControl"/>.
        /// </summary>
		/// <value></value>
        /// <returns>
        /// A <see cref="T:System.Windows.Forms.ToolStripContentPanel"/> that represents the content panel.
        /// </returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public System.Windows.Forms.ToolStripContentPanel ContentPanel
        {
            get { return base.ContentPanel; }
        }

        /// <summary>
        /// Gets the <b>ToolStripPanel</b> that is docked to the left side of the
        /// <see cref="C1PrintPreviewControl"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.Forms.ToolStripPanel"/> that represents the left side panel.
        /// </returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public ToolStripPanel LeftToolStripPanel
        {
            get { return base.LeftToolStripPanel; }
        }

        /// <summary>
        /// Gets the <b>ToolStripPanel</b> that is docked to the top side of the
        /// <see cref="C1PrintPreviewControl"/>.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// A <see cref="T:System.Windows.Forms.ToolStripPanel"/> that represents the top panel.
        /// </returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public ToolStripPanel TopToolStripPanel
        {
            get { return base.TopToolStripPanel; }
        }

        /// <summary>
        /// Gets the <b>ToolStripPanel</b> that is docked to the right side of the
        /// <see cref="C1PrintPreviewControl"/>.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// A <see cref="T:System.Windows.Forms.ToolStripPanel"/> that represents the right panel.
        /// </returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public ToolStripPanel RightToolStripPanel
        {
            get { return base.RightToolStripPanel; }
        }

        /// <summary>
        /// Gets the <b>ToolStripPanel</b> that is docked to the bottom side of the
        /// <see cref="C1PrintPreviewControl"/>.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// A <see cref="T:System.Windows.Forms.ToolStripPanel"/> that represents the bottom panel.
        /// </returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public ToolStripPanel BottomToolStripPanel
        {
            get { return base.BottomToolStripPanel; }
        }
        #endregion ToolStripContainer override properties

        internal IDesignerHost DesignerHost2
        {
            get
            {
                // Returns null when the control has no site, as at run time. Toolbar resets pass
                // this host on to EnumerablePropValue.Reset, which then removes items without
                // destroying components.
                return ((IDesignerHost)GetService(typeof(IDesignerHost)));
            }
        }

        /// <summary>
        /// Gets options controlling the behavior of export modules.
        /// </summary>
        [Localization.C1Description("C1PrintPreviewControl.ExportOptions", "Gets options controlling the behavior of export modules.")]
        [Localization.C1Category("Preview")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExportOptions ExportOptions
        {
            get
            {
                // A read-only pass-through to the pane. It is visible in the property grid but
                // marked Hidden, so the designer never writes it out.
                return PreviewPane.ExportOptions;
            }
        }

        /// <summary>
        /// Gets the preview pane.
        /// </summary>
        [Localization.C1Description("C1PrintPreviewControl.PreviewPane", "Gets the preview pane.")]
        [Localization.C1Category("Preview")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FenleVelPane PreviewPane
        {
            get { return this._pane; }
        }

        /// <summary>
        /// Gets or sets the document shown by the preview.
        /// </summary>
        /// <value>
        /// The document to show in the preview - a <see cref="IPrintable"/> object,
        /// a <see cref="System.Drawing.Printing.PrintDocument"/> object or
        /// an array of <see cref="System.Drawing.Imaging.Metafile"/> objects.
        /// </value>
        [Localization.C1Description("C1PrintPreviewControl.Document", "Gets or sets the document shown by the preview.")]
        [Localization.C1Category("Preview")]
        [TypeConverter(typeof(FenleVelPane.DocumentTypeConverter))]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Document
        {
            // Forwards to the pane in both directions. Serialization is Hidden, so a document
            // chosen at design time is not written into designer code; the value shown in the grid
            // uses the pane's own type converter.
            get { return PreviewPane.Document; }
            set { PreviewPane.Document = value; }
        }

        /// <summary>
        /// Gets or sets flags indicating which tools should be
        /// available in the preview.
        /// </summary>
        [Localization.C1Description("C1PrintPreviewControl.AvailablePreviewActions", "Gets or sets flags indicating which tools should be available in the preview.")]
        [Localization.C1Category("Preview")]
        [DefaultValue(FenleVelActionFlags.All)]
        [Browsable(true)]
        public FenleVelActionFlags AvailablePreviewActions
        {
            get
            {
                // This flags value drives toolbar and item visibility. PreviewToolBar.Visible and
                // the per-item Visible descriptors set or clear bits in it, so one assignment here
                // can hide or show whole toolbars at once.
                return ToolsIntegrator.AvailablePreviewActions;
            }
            set
            {
                ToolsIntegrator.AvailablePreviewActions = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the navigation pane
        /// should be visible in the preview.
        /// </summary>
        [Localization.C1Description("C1PrintPreviewControl.NavigationPanelVisible", "Gets or sets a value indicating whether the navigation panel should be visible in the preview.")]
        [Localization.C1Category("Preview")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool NavigationPanelVisible
        {
            get
            {
                // Stored by the integrator, not by this control. The DefaultValue of true must
                // match the integrator's initial value for the designer to skip writing it.
                return ToolsIntegrator.NavigationPanelVisible;
            }
            set
            {
                ToolsIntegrator.NavigationPanelVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the status bar
        /// should be visible in the preview.
        /// </summary>
        [Localization.C1Description("C1PrintPreviewControl.StatusBarVisible", "Gets or sets a value indicating whether the status bar should be visible in the preview.")]
        [Localization.C1Category("Preview")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool StatusBarVisible
        {
            get
            {
                return ToolsIntegrator.StatusBarVisible;
            }
            set
            {
                ToolsIntegrator.StatusBarVisible = value;
            }
        }

        [Localization.C1Description("C1PrintPreviewControl.TextSearchPanelVisible", "Gets or sets a value indicating whether the text search panel should be visible in the preview.")]
        [Localization.C1Category("Preview")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        public bool TextSearchPanelVisible
        {
            get
            {
                // Panel style reports the search panel's DesiredVisible. Any other style reports
                // the search toolbar's visibility, but only outside design mode. In design mode
                // with toolbar style the result is false, and it is also false when there is no
                // integrator.
                FenleVelToolsIntegrator i = ToolsIntegrator;
                if (i != null)
                {
                    if (i.TextSearchUIStyle == TextSearchUIStyle.Panel)
                        return i.PreviewTextSearchPanel.DesiredVisible;

                    if (!DesignMode)
                        return i.SearchToolBarVisible;
                }
                return false;
            }
            set
            {
                FenleVelToolsIntegrator i = ToolsIntegrator;
                if (i != null)
                {
                    // Mirrors the getter. In Panel style only the panel's DesiredVisible changes.
                    // Otherwise the search toolbar changes, except in design mode, where the
                    // assignment is ignored. Serialization is Hidden, so none of these values are
                    // written by the designer.
                    if (i.TextSearchUIStyle == TextSearchUIStyle.Panel)
                        i.PreviewTextSearchPanel.DesiredVisible = value;

                    else if (!DesignMode)
                        i.SearchToolBarVisible = value;
                }
            }
        }

        [Localization.C1Description("C1PrintPreviewControl.TextSearchUIStyle", "Specifies the type of UI used for text search.")]
        [Localization.C1Category("Preview")]
        [DefaultValue(TextSearchUIStyle.Panel)]
        [Browsable(true)]
        public TextSearchUIStyle TextSearchUIStyle
        {
            get
            {
                // Selects which of the two search UIs TextSearchPanelVisible reads and writes.
                // Change the style before setting visibility, because the visibility setter
                // consults the current style.
                return ToolsIntegrator.TextSearchUIStyle;
            }
            set
            {
                this.ToolsIntegrator.TextSearchUIStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating which set of predefined images is used by the preview.
        /// </summary>
        [Localization.C1Description("C1PrintPreviewControl.ImageSet", "Gets or sets a value indicating which set of predefined images is used by the preview.")]
        [Localization.C1Category("Preview")]
        [DefaultValue(ImageSetEnum.Flat)]
        [Browsable(true)]
        public ImageSetEnum ImageSet
        {
            get
            {
                return ToolsIntegrator.ImageSet;
            }
            set
            {
                // Returns early when the set is unchanged, which avoids a layout pass and, in
                // design mode, needless change notifications.
                if (ToolsIntegrator.ImageSet == value)
                    return;

                // While the pane is still initializing, the images are applied directly. There is
                // no layout suspension and no designer notification, because the serialized state
                // is still being loaded.
                if (PreviewPane == null || PreviewPane.IsInitializing)
                {
                    ToolsIntegrator.ApplyImageSetToPane(value);
                    return;
                }

                ISite site = this.Site;
                // In design mode with a host that offers IComponentChangeService, the images are
                // applied through that service, the channel designer hosts use to learn that
                // components changed. Layout is suspended for the duration.
                if (site != null && site.DesignMode)
                {
                    IDesignerHost designerHost = (IDesignerHost)site.GetService(typeof(IDesignerHost));
                    if (designerHost != null)
                    {
                        IComponentChangeService changeService = (IComponentChangeService)designerHost.GetService(typeof(IComponentChangeService));
                        if (changeService != null)
                        {
                            // Suspending layout around the swap lets many image changes cost a
                            // single layout pass when ResumeLayout(true) runs.
                            SuspendLayout();
                            ToolsIntegrator.ApplyImageSetDesigner(value, changeService);
                            ResumeLayout(true);
                            return;
                        }
                    }
                }

                // This path serves run time and also design-mode sites that lack a designer host
                // or change service.
                SuspendLayout();
                ToolsIntegrator.ImageSet = value;
                ResumeLayout(true);
            }
        }

        /// <summary>
        /// Gets or sets the thumbnail view caption.
        /// </summary>
        [Localization.C1Description("C1PrintPreviewControl.ThumbnailViewCaption", "Gets or sets the thumbnail view caption.")]
        [Localization.C1Category("Preview")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ThumbnailViewCaption
        {
            // The caption lives only in the tab page's Text, so changing the localized strings
            // after construction does not affect a caption already shown.
            get { return thumbnailPage.Text; }
            set { thumbnailPage.Text = value; }
        }

        protected internal bool ShouldSerializeThumbnailViewCaption()
        {
            // Lets the designer write the caption only when it differs from the localized default.
            // For example, an untouched caption equals
            // Strings.PrintPreviewControl.ThumbnailViewCaption, so this returns false and nothing
            // is written.
            return thumbnailPage.Text != Localization.Strings.PrintPreviewControl.ThumbnailViewCaption;
        }

        protected internal void ResetThumbnailViewCaption()
        {
            // Restores the localized default, which is the value assigned in InitializeComponent.
            thumbnailPage.Text = Localization.Strings.PrintPreviewControl.ThumbnailViewCaption;
        }

        /// <summary>
        /// Gets or sets the outline view caption.
        /// </summary>
        [Localization.C1Description("C1PrintPreviewControl.OutlineViewCaption", "Gets or sets the outline view caption.")]
        [Localization.C1Category("Preview")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string OutlineViewCaption
        {
            get { return outlinePage.Text; }
            set { outlinePage.Text = value; }
        }

        protected internal bool ShouldSerializeOutlineViewCaption()
        {
            // Same rule as the thumbnail caption: the caption is written only when it differs from
            // the localized default string.
            return outlinePage.Text != Localization.Strings.PrintPreviewControl.OutlineViewCaption;
        }

        protected internal void ResetOutlineViewCaption()
        {
            outlinePage.Text = Localization.Strings.PrintPreviewControl.OutlineViewCaption;
        }

        /// <summary>
        /// Gets the thumbnail view.
        /// </summary>
        [Localization.C1Category("Preview")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FenleVelThumbnailView PreviewThumbnailView
        {
            // Reads through the integrator rather than the thumbnails field, so these getters
            // depend on the pane's integrator being present.
            get { return ToolsIntegrator.PreviewThumbnailView; }
        }

        /// <summary>
        /// Gets the outline view.
        /// </summary>
        [Localization.C1Category("Preview")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FenleVelOutlineView PreviewOutlineView
        {
            get { return ToolsIntegrator.PreviewOutlineView; }
        }

        /// <summary>
        /// Gets the text search panel.
        /// </summary>
        [Localization.C1Category("Preview")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FenleVelTextSearchPanel PreviewTextSearchPanel
        {
            get { return ToolsIntegrator.PreviewTextSearchPanel; }
        }

        /// <summary>
        /// Gets the progress bar shown in the status bar.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripProgressBar PreviewProgressBar
        {
            get { return ToolsIntegrator.PreviewProgressBar; }
        }

        /// <summary>
        /// Gets the status text label shown in the status bar.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripStatusLabel PreviewStatusText
        {
            get { return ToolsIntegrator.PreviewStatusText; }
        }

        /// <summary>
        /// Gets the navigation panel.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control PreviewNavigationPanel
        {
            get { return ToolsIntegrator.PreviewNavigationPanel; }
        }

        /// <summary>
        /// Gets the status bar.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control PreviewStatusBar
        {
            get { return ToolsIntegrator.PreviewStatusBar; }
        }

        /// <summary>
        /// Tab control used as the navigation pane that ignores partial scaling requests.
        /// </summary>
        internal class NoScaleTabControl : TabControl
        {
            protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
            {
                // Scales only when the caller passes BoundsSpecified.All. Any narrower request,
                // such as size only, leaves the control unscaled.
                if (specified == BoundsSpecified.All)
                    base.ScaleControl(factor, specified);
            }
        }

        /// <summary>
        /// Records the values of an object's public properties at construction. Later it reports
        /// whether any current value differs from the record, and it can write the recorded values
        /// back. Subclasses choose which properties are recorded through StoreProperty.
        /// </summary>
        internal class ObjectState
        {
            private object _obj;
            private ArrayList _propValues;

            /// <summary>
            /// Init, a virtual call, runs here before any derived constructor body. Overrides of
            /// StoreProperty therefore run while fields of derived classes, such as
            /// ToolStripItemState._itemInfo, are still unassigned.
            /// </summary>
            public ObjectState(object obj)
            {
                _obj = obj;
                _propValues = new ArrayList();
                Init();
            }

            /// <summary>
            /// Filter applied by Init and by the property-grid type converters. The default keeps
            /// every property. Overrides must use only the name, because they run before derived
            /// fields are set.
            /// </summary>
            protected internal virtual bool StoreProperty(string propName)
            {
                return true;
            }

            protected virtual void Init()
            {
                // Reflects over public instance properties of the object's runtime type. Each
                // property that passes StoreProperty and that PropValueBase.Create accepts becomes
                // one recorded value.
                foreach (PropertyInfo info in _obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (StoreProperty(info.Name))
                    {
                        PropValueBase value = PropValueBase.Create(info, this);
                        if (value != null)
                        {
                            _propValues.Add(value);
                        }
                    }
                }
            }

            /// <summary>
            /// True only if every recorded value matches. With nothing recorded it returns true, so
            /// such an object never reports a change.
            /// </summary>
            protected bool IsPropValuesEqual()
            {
                foreach (PropValueBase item in _propValues)
                {
                    if (!item.IsEqual()) return false;
                }
                return true;
            }

            /// <summary>
            /// Writes every recorded value back in list order. The designer host is passed through
            /// so collection resets can destroy components they remove.
            /// </summary>
            protected void ResetPropValues(IDesignerHost designerHost)
            {
                foreach (PropValueBase item in _propValues)
                {
                    item.Reset(designerHost);
                }
            }

            /// <summary>
            /// Virtual so ToolStripItemState can add its action check before the property
            /// comparison.
            /// </summary>
            public virtual bool IsEqual()
            {
                return IsPropValuesEqual();
            }

            public void Reset(IDesignerHost designerHost)
            {
                ResetPropValues(designerHost);
            }

            /// <summary>
            /// Returns false when the name was never recorded, which callers cannot tell apart from
            /// an actual difference.
            /// </summary>
            public bool IsPropertyEqual(string propName)
            {
                foreach (PropValueBase item in _propValues)
                {
                    if (item.Info.Name == propName)
                    {
                        return item.IsEqual();
                    }
                }
                return false;
            }

            /// <summary>
            /// Resets only the first recorded value with that name and does nothing if the name is
            /// missing.
            /// </summary>
            public void ResetProperty(IDesignerHost designerHost, string propName)
            {
                foreach (PropValueBase item in _propValues)
                {
                    if (item.Info.Name == propName)
                    {
                        item.Reset(designerHost);
                        break;
                    }
                }
            }

            /// <summary>
            /// The first matching type test wins. A type derived from one listed here, for example
            /// ToolStripStatusLabel from ToolStripLabel, gets its base's state class. Any other
            /// ToolStripItem gets ToolStripItemState and non-items get a plain ObjectState.
            /// itemInfo is passed as null for a ToolStrip.
            /// </summary>
            public static ObjectState Create(object obj, PreviewToolBar.ToolStripItemInfo itemInfo)
            {
                if (obj is ToolStrip)
                {
                    return new ToolStripState(obj);
                }
                if (obj is ToolStripMenuItem)
                {
                    return new ToolStripMenuItemState(obj, itemInfo);
                }
                if (obj is ToolStripLabel)
                {
                    return new ToolStripLabelState(obj, itemInfo);
                }
                if (obj is ToolStripTextBox)
                {
                    return new ToolStripTextBoxState(obj, itemInfo);
                }
                if (obj is ToolStripDropDownButton)
                {
                    return new ToolStripDropDownButtonState(obj, itemInfo);
                }
                if (obj is ToolStripSplitButton)
                {
                    return new ToolStripSplitButtonState(obj, itemInfo);
                }
                if (obj is ToolStripButton)
                {
                    return new ToolStripButtonState(obj, itemInfo);
                }
                if (obj is ToolStripItem)
                {
                    return new ToolStripItemState(obj, itemInfo);
                }
                return new ObjectState(obj);
            }

            public object Obj
            {
                get
                {
                    return _obj;
                }
            }

            public ArrayList PropValues
            {
                get
                {
                    return _propValues;
                }
            }

            /// <summary>
            /// One recorded property. Info identifies the property, Value holds what was read at
            /// construction, and Owner gives access to the live object for later comparisons and
            /// resets.
            /// </summary>
            internal abstract class PropValueBase
            {
                public PropertyInfo Info;
                public object Value;
                public ObjectState Owner;

                public abstract bool IsEqual();
                public abstract void Reset(IDesignerHost designerHost);

                /// <summary>
                /// Fields are assigned before Init is called, so overrides of Init can read Value.
                /// Subclass constructor bodies run only after Init.
                /// </summary>
                public PropValueBase(ObjectState owner, PropertyInfo info, object value)
                {
                    Owner = owner;
                    Info = info;
                    Value = value;
                    Init();
                }

                protected virtual void Init()
                {
                }

                public static PropValueBase Create(PropertyInfo propertyInfo, ObjectState owner)
                {
                    // Write-only and indexed properties are skipped, because they cannot be read
                    // without arguments.
                    if (!propertyInfo.CanRead) return null;
                    ParameterInfo[] infoParams = propertyInfo.GetIndexParameters();
                    if (infoParams != null && infoParams.Length > 0) return null;
                    bool browsable = true;
                    DesignerSerializationVisibility propDesignSerVisible = DesignerSerializationVisibility.Visible;
                    // Attributes are scanned in the order returned. When one type appears more
                    // than once, the last one seen decides. Without attributes, a property counts
                    // as browsable and Visible.
                    foreach (Attribute attr in propertyInfo.GetCustomAttributes(true))
                    {
                        if (attr is DesignerSerializationVisibilityAttribute)
                        {
                            propDesignSerVisible = ((DesignerSerializationVisibilityAttribute)attr).Visibility;
                        }
                        if (attr is BrowsableAttribute)
                        {
                            browsable = ((BrowsableAttribute)attr).Browsable;
                        }
                    }
                    if (!browsable) return null;
                    // A read-only property is kept only when marked Content, since its value
                    // cannot be assigned back and can only be restored from inside.
                    if (!propertyInfo.CanWrite && propDesignSerVisible != DesignerSerializationVisibility.Content) return null;
                    // The value is read at this moment, so the record reflects the object's state
                    // at construction.
                    object value = propertyInfo.GetValue(owner.Obj, null);
                    // CanRead is already known to be true here, so this branch means read-write.
                    if (propertyInfo.CanRead && propertyInfo.CanWrite)
                    {
                        // The choice uses the runtime type of the current value. An Image property
                        // that is null when recorded becomes a SimplePropValue and is later
                        // compared with Equals, not by image content.
                        if (value is Image)
                        {
                            return new ImagePropValue(owner, propertyInfo, value);
                        }
                        return new SimplePropValue(owner, propertyInfo, value);
                    }
                    // Read-only enumerable values are recorded item by item. This test comes
                    // before the Content test, so a Content property whose value is enumerable is
                    // treated as a collection.
                    if (value is IEnumerable)
                    {
                        return new EnumerablePropValue(owner, propertyInfo, value);
                    }
                    if (propDesignSerVisible == DesignerSerializationVisibility.Content)
                        return new ContentPropValue(owner, propertyInfo, value);
                    return null;
                }

                /// <summary>
                /// Null-aware equality. (null, null) gives true, (x, null) or (null, x) gives
                /// false, and otherwise the result comes from o1.Equals(o2), so two distinct but
                /// equal strings compare equal.
                /// </summary>
                public static bool IsObjectsEqual(object o1, object o2)
                {
                    if (o1 != null && o2 == null) return false;
                    if (o1 == null && o2 != null) return false;
                    if (o1 == null) return true;
                    return o1.Equals(o2);
                }

                public object OwnerObj
                {
                    get
                    {
                        return Owner.Obj;
                    }
                }
            }
            /// <summary>
            /// Compares the live property value with the recorded one through IsObjectsEqual and
            /// restores by assigning the recorded value. A change that leaves Equals returning true
            /// is not detected.
            /// </summary>
            private class SimplePropValue : PropValueBase
            {
                public SimplePropValue(ObjectState owner, PropertyInfo info, object value)
                    : base(owner, info, value)
                {
                }

                public override bool IsEqual()
                {
                    return IsObjectsEqual(Info.GetValue(OwnerObj, null), Value);
                }

                public override void Reset(IDesignerHost designerHost)
                {
                    Info.SetValue(OwnerObj, Value, null);
                }
            }

            /// <summary>
            /// For a read-only Content property, records the returned object's own properties in a
            /// nested ObjectState and defers equality and reset to it. The recorded value must be
            /// non-null, because the nested state reflects over its type.
            /// </summary>
            private class ContentPropValue : PropValueBase
            {
                public ObjectState Properties;

                public ContentPropValue(ObjectState owner, PropertyInfo info, object value)
                    : base(owner, info, value)
                {
                }

                protected override void Init()
                {
                    Properties = new ObjectState(Value);
                }

                public override bool IsEqual()
                {
                    return Properties.IsEqual();
                }

                public override void Reset(IDesignerHost designerHost)
                {
                    Properties.Reset(designerHost);
                }
            }

            /// <summary>
            /// Records a read-only collection's items so later additions, removals or reordering
            /// can be detected and undone.
            /// </summary>
            private class EnumerablePropValue : PropValueBase
            {
                public ArrayList Items;

                public EnumerablePropValue(ObjectState owner, PropertyInfo info, object value)
                    : base(owner, info, value)
                {
                }

                protected override void Init()
                {
                    Items = new ArrayList();
                    // Copies the items into a separate list. IsEqual and Reset then work on the
                    // collection object captured in Value, not on a fresh read of the property.
                    foreach (object obj in ((IEnumerable)Value))
                    {
                        Items.Add(obj);
                    }
                }

                public override bool IsEqual()
                {
                    // Two passes, first comparing counts and then comparing items position by
                    // position by reference. For example, a record of [A, B] against a current [B,
                    // A] has equal counts but differs at position 0, so the result is false.
                    int count = 0;
                    foreach (object item in ((IEnumerable)Value))
                    {
                        count++;
                    }
                    if (count != Items.Count) return false;
                    count = 0;
                    foreach (object item in ((IEnumerable)Value))
                    {
                        if (item != Items[count]) return false;
                        count++;
                    }
                    return true;
                }

                public override void Reset(IDesignerHost designerHost)
                {
                    // Only collections implementing IList can be restored. Anything else is left
                    // unchanged.
                    IList owner = Value as IList;
                    if (owner == null) return;
                    ArrayList itemsToRemove = new ArrayList();
                    // Items added since the record are collected first and removed afterwards,
                    // because removing them while enumerating the live list would invalidate the
                    // enumerator.
                    foreach (object item in owner)
                    {
                        if (!Items.Contains(item))
                        {
                            itemsToRemove.Add(item);
                        }
                    }
                    foreach (object item in itemsToRemove)
                    {
                        // Each such item is removed and, when a designer host is present and the
                        // item is a component, destroyed so it also leaves the designer's
                        // container.
                        owner.Remove(item);
                        IComponent component = item as IComponent;
                        if (designerHost != null && component != null)
                        {
                            designerHost.DestroyComponent(component);
                        }
                    }
                    // Clearing and re-adding restores the recorded order. For example, recorded
                    // [A, B] and current [B, C]: C is removed and destroyed, the list is cleared,
                    // then A and B are added back in that order.
                    owner.Clear();
                    for (int i = 0; i < Items.Count; i++)
                    {
                        owner.Add(Items[i]);
                    }
                }
            }

            /// <summary>
            /// Records an image-valued read-write property. Equality goes through content
            /// comparison helpers instead of reference equality; reset assigns the recorded image
            /// back.
            /// </summary>
            private class ImagePropValue : PropValueBase
            {
                public ImagePropValue(ObjectState owner, PropertyInfo info, object value)
                    : base(owner, info, value)
                {
                }

                public override bool IsEqual()
                {
                    // Both null counts as equal, and exactly one null counts as different, before
                    // any image helper is called.
                    Image control = Info.GetValue(OwnerObj, null) as Image;
                    if (control == null && Value == null) return true;
                    if (control == null && Value != null) return false;
                    if (control != null && Value == null) return false;

                    // For non-item owners, the two images are compared by content. For toolstrip
                    // items, the recorded image is compared against the item through a helper that
                    // takes the item itself.
                    ToolStripItem obj = OwnerObj as ToolStripItem;
                    if (obj == null)
                        return C1.FenleVel.GraphicsUtils.IsImagesContentEqual(control, Value as Image, true);

                    return C1.FenleVel.GraphicsUtils.IsImageEqualToolStripItemImage(Value as Image, obj);
                }

                public override void Reset(IDesignerHost designerHost)
                {
                    Info.SetValue(OwnerObj, Value, null);
                }
            }
        }

        /// <summary>
        /// For a whole ToolStrip only the Items collection is recorded, so changes to strip-level
        /// properties such as colours never make a toolbar serialize through this state.
        /// </summary>
        internal class ToolStripState : ObjectState
        {
            public ToolStripState(object obj)
                : base(obj)
            {
            }

            protected internal override bool StoreProperty(string propName)
            {
                return propName == "Items";
            }
        }

        internal class ToolStripItemState : ObjectState
        {
            private PreviewToolBar.ToolStripItemInfo _itemInfo;

            public ToolStripItemState(object obj, PreviewToolBar.ToolStripItemInfo itemInfo)
                : base(obj)
            {
                _itemInfo = itemInfo;
            }

            /// <summary>
            /// Leaves out Enabled, CheckState, Size, Margin, Tag and Visible. Changes to these
            /// never count as a difference, and Reset never touches them. Item visibility is
            /// handled through AvailablePreviewActions instead.
            /// </summary>
            protected internal override bool StoreProperty(string propName)
            {
                return (propName != "Enabled" &&
                    propName != "CheckState" &&
                    propName != "Size" &&
                    propName != "Margin" &&
                    propName != "Tag" &&
                    propName != "Visible");
            }

            public override bool IsEqual()
            {
                // An item whose action bit is cleared in AvailablePreviewActions always counts as
                // changed. Hiding an item therefore makes its toolbar serialize, and the item's
                // descriptor becomes resettable.
                if ((_itemInfo.ToolBar.PreviewControl.AvailablePreviewActions & _itemInfo.PreviewAction) == 0)
                {
                    return false;
                }
                return base.IsEqual();
            }
        }

        internal class ToolStripMenuItemState : ToolStripItemState
        {
            public ToolStripMenuItemState(object obj, PreviewToolBar.ToolStripItemInfo itemInfo)
                : base(obj, itemInfo)
            {
            }

            protected internal override bool StoreProperty(string propName)
            {
                // Menu item sub-items are not recorded as a collection property of the parent.
                return base.StoreProperty(propName) && propName != "DropDownItems";
            }
        }

        internal class ToolStripButtonState : ToolStripItemState
        {
            public ToolStripButtonState(object obj, PreviewToolBar.ToolStripItemInfo itemInfo)
                : base(obj, itemInfo)
            {
            }

            protected internal override bool StoreProperty(string propName)
            {
                // Buttons also leave out Checked, which, like CheckState, reflects the current
                // tool or view state.
                return (base.StoreProperty(propName) && propName != "CheckState" && propName != "Checked");
            }
        }

        internal class ToolStripSplitButtonState : ToolStripItemState
        {
            public ToolStripSplitButtonState(object obj, PreviewToolBar.ToolStripItemInfo itemInfo)
                : base(obj, itemInfo)
            {
            }

            protected internal override bool StoreProperty(string propName)
            {
                // A split button's drop-down items are not recorded as a collection here. The
                // toolbar constructor gives each of them its own ToolStripItemInfo instead.
                return base.StoreProperty(propName) && (propName != "DropDownItems");
            }
        }

        internal class ToolStripDropDownButtonState : ToolStripItemState
        {
            public ToolStripDropDownButtonState(object obj, PreviewToolBar.ToolStripItemInfo itemInfo)
                : base(obj, itemInfo)
            {
            }

            protected internal override bool StoreProperty(string propName)
            {
                // Drop-down items of a ToolStripDropDownButton are neither recorded here nor given
                // their own ToolStripItemInfo, so changes to that list are not tracked.
                return base.StoreProperty(propName) && propName != "DropDownItems";
            }
        }

        internal class ToolStripLabelState : ToolStripItemState
        {
            /// <summary>
            /// Labels use the base filter unchanged, so label Text is recorded and compared, for
            /// example the "page" label on the navigation strip.
            /// </summary>
            public ToolStripLabelState(object obj, PreviewToolBar.ToolStripItemInfo itemInfo)
                : base(obj, itemInfo)
            {
            }
        }

        internal class ToolStripTextBoxState : ToolStripItemState
        {
            public ToolStripTextBoxState(object obj, PreviewToolBar.ToolStripItemInfo itemInfo)
                : base(obj, itemInfo)
            {
            }

            protected internal override bool StoreProperty(string propName)
            {
                // Text and Lines of text boxes are left out, because they hold what the user
                // types, such as the page number or the search text.
                return (base.StoreProperty(propName) && propName != "Text" && propName != "Lines");
            }
        }
        #endregion Public Properties

        #region Private Fields

        /// <summary>
        /// Re-localizes an item's tooltip only if it still holds the built-in string. The named
        /// public static string property is read twice: once with user resources skipped, to get
        /// the built-in text, and once normally.
        /// </summary>
        private void UpdateToolTipText(System.Windows.Forms.ToolStripItem item, Type stringsType, string propertyName)
        {
            // The property must exist as a public static member of stringsType. Otherwise pi is
            // null and the GetValue call that follows throws.
            PropertyInfo pi = stringsType.GetProperty(propertyName, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            // The switch is global, so the finally block restores it even if the getter throws.
            // Otherwise later string reads would keep ignoring user resources.
            C1.Win.Localization.StringsManager.SkipUserResources = true;
            string sd;
            try
            {
                sd = (string)pi.GetValue(null, null);
            }
            finally
            {
                C1.Win.Localization.StringsManager.SkipUserResources = false;
            }
            // A tooltip the user set at design time differs from the built-in string and is kept.
            // For example, if the item still reads the built-in "Print" text, it is replaced by
            // the user-resource version of that string.
            if (item.ToolTipText == sd)
                item.ToolTipText = (string)pi.GetValue(null, null);
        }

        /// <summary>
        /// Same rule as UpdateToolTipText, applied to the item's Text instead of its tooltip.
        /// </summary>
        private void UpdateText(System.Windows.Forms.ToolStripItem item, Type stringsType, string propertyName)
        {
            PropertyInfo pi = stringsType.GetProperty(propertyName, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            C1.Win.Localization.StringsManager.SkipUserResources = true;
            string sd;
            try
            {
                sd = (string)pi.GetValue(null, null);
            }
            finally
            {
                C1.Win.Localization.StringsManager.SkipUserResources = false;
            }
            if (item.Text == sd)
                item.Text = (string)pi.GetValue(null, null);
        }

		#endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Signals the object that initialization is starting.
        /// </summary>
        public void BeginInit()
        {
            // Only marks initialization as in progress, which makes OnResize lay out the strips on
            // every resize until EndInit.
            this._beginInitCalled = true;
        }

        /// <summary>
        /// Signals the object that initialization is complete.
        /// </summary>
        public void EndInit()
        {
            // Runs after the designer has applied serialized values, so the text checks below see
            // user customizations and leave them alone.
            _beginInitCalled = false;
            this.UpdateToolTipText(btnHandTool, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipToolHand");
            this.UpdateToolTipText(btnSelectTextTool, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipToolTextSelect");
            this.UpdateToolTipText(btnFind, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipFind");

            // The zoom split button and its zoom-in menu item share one string, matching the
            // values assigned in InitializeComponent. The two menu items also get their Text
            // updated, because their Text is that same string.
            this.UpdateToolTipText(btnZoomTool, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipToolZoomIn");
            this.UpdateToolTipText(itemZoomInTool, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipToolZoomIn");
            this.UpdateText(itemZoomInTool, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipToolZoomIn");
            this.UpdateToolTipText(itemZoomOutTool, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipToolZoomOut");
            this.UpdateText(itemZoomOutTool, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipToolZoomOut");
            this.UpdateToolTipText(btnZoomOut, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipZoomOut");
            this.UpdateToolTipText(btnZoomIn, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipZoomIn");

            this.UpdateToolTipText(btnGoFirst, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipGoToFirstPage");
            this.UpdateToolTipText(btnGoPrev, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipGoToPrevPage");
            // The page label's text comes from the ToolsIntegrator string set, not PreviewAction,
            // and only its Text is updated. The page-count label, the search label and the page
            // and search text boxes are not touched here.
            this.UpdateText(lblPage, typeof(C1.Win.FenleVel.Localization.Strings.ToolsIntegrator), "LabelPage");
            this.UpdateToolTipText(btnGoNext, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipGoToNextPage");
            this.UpdateToolTipText(btnGoLast, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipGotoLastPage");
            this.UpdateToolTipText(btnHistoryPrev, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipHistoryPrev");
            this.UpdateToolTipText(btnHistoryNext, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipHistoryNext");

            this.UpdateToolTipText(btnPageSingle, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipViewSinglePage");
            this.UpdateToolTipText(btnPageContinuous, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipViewContinuous");
            this.UpdateToolTipText(btnPageFacing, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipViewFacing");
            this.UpdateToolTipText(btnPageFacingContinuous, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipViewFacingContinuous");

            this.UpdateToolTipText(btnFileOpen, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipFileOpen");
            this.UpdateToolTipText(btnFileSave, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipFileSave");
            this.UpdateToolTipText(btnPageSetup, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipPageSetup");
            this.UpdateToolTipText(btnPrint, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipPrint");
            this.UpdateToolTipText(btnReflow, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipReflow");

            this.UpdateToolTipText(btnSearchNext, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipSearchNext");
            this.UpdateToolTipText(btnSearchPrevious, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipSearchPrevious");
            this.UpdateToolTipText(btnMatchCase, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipMatchCase");
            this.UpdateToolTipText(btnMatchWholeWord, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipMatchWholeWord");
            this.UpdateToolTipText(btnCloseSearch, typeof(C1.Win.FenleVel.Localization.Strings.PreviewAction), "ToolTipCloseSearch");

            // Set last so the next OnResize performs the one layout of visible strips that follows
            // initialization.
            this._initialized = true;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="C1PrintPreviewControl"/> and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Child controls placed on the panels are disposed by the base class. Only the
            // components container is handled here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Public Methods

        #region Protected methods

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.ContainerControl.Resize"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnResize(EventArgs e)
		{
			// The base handler runs first, so the container's own layout is current before the
			// strips are arranged.
			base.OnResize(e);
			// Strip layout runs on every resize during BeginInit/EndInit, and on the first resize
			// after EndInit. Later resizes skip it until BeginInit is called again.
			if (_beginInitCalled || _initialized)
			{
				if (_pane  != null)
				{
					this.ToolsIntegrator.LayoutVisibleStrips();
                    // Cleared here, not in EndInit, so the single post-initialization layout waits
                    // until the control actually has a size.
                    _initialized = false;
				}
			}
		}

        #endregion Protected methods

        #region Component Designer generated code

        /// <summary>
        /// Creates every child control, gives each toolstrip item a Tag naming its action
        /// (FenleVelActionEnum.X), and places the strips on the top and bottom panels. The pane's
        /// setup is bracketed by its BeginInit/EndInit. Controls are added to the content panel in
        /// the order pane, left splitter, navigation pane, right splitter, search panel. Windows
        /// Forms docks controls from the end of the collection backwards, so the pane, added first,
        /// fills what the docked side controls leave. Changing a Tag changes which action flag
        /// governs the item's visibility.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(C1PrintPreviewControl));
            this.statusStrip = new StatusStrip();
            this.progressBar = new ToolStripProgressBar();
            this.statusText = new ToolStripStatusLabel();
            this.leftSplitter = new Splitter();
            this._navigationPane = new NoScaleTabControl();
            this.thumbnailPage = new TabPage();
            this.thumbnails = new FenleVelThumbnailView();
            this.outlinePage = new TabPage();
            this.outline = new FenleVelOutlineView();
            this.rightSplitter = new Splitter();
            this.textSearchPanel = new FenleVelTextSearchPanel();
            this.textStrip = new ToolStrip();
            this.btnHandTool = new ToolStripButton();
            this.btnSelectTextTool = new ToolStripButton();
            this.btnFind = new ToolStripButton();
            this.zoomStrip = new ToolStrip();
            this.btnZoomTool = new ToolStripSplitButton();
            this.itemZoomInTool = new ToolStripMenuItem();
            this.itemZoomOutTool = new ToolStripMenuItem();
            this.btnZoomOut = new ToolStripButton();
            this.txtZoomFactor = new ToolStripTextBox();
            this.dropZoomFactor = new ToolStripDropDownButton();
            this.btnZoomIn = new ToolStripButton();
            this.navigationStrip = new ToolStrip();
            this.btnGoFirst = new ToolStripButton();
            this.btnGoPrev = new ToolStripButton();
            this.lblPage = new ToolStripLabel();
            this.txtPageNo = new ToolStripTextBox();
            this.lblOfPages = new ToolStripLabel();
            this.btnGoNext = new ToolStripButton();
            this.btnGoLast = new ToolStripButton();
            this.sepNav2 = new ToolStripSeparator();
            this.btnHistoryPrev = new ToolStripSplitButton();
            this.btnHistoryNext = new ToolStripSplitButton();
            this.pageStrip = new ToolStrip();
            this.btnPageSingle = new ToolStripButton();
            this.btnPageContinuous = new ToolStripButton();
            this.btnPageFacing = new ToolStripButton();
            this.btnPageFacingContinuous = new ToolStripButton();
            this.fileStrip = new ToolStrip();
            this.btnFileOpen = new ToolStripSplitButton();
            this.btnFileSave = new ToolStripButton();
            this.btnPageSetup = new ToolStripButton();
            this.btnPrint = new ToolStripButton();
            this.btnReflow = new ToolStripButton();
            this.searchStrip = new ToolStrip();
            this.lblSearch = new ToolStripLabel();
            this.txtSearchText = new ToolStripTextBox();
            this.btnSearchNext = new ToolStripButton();
            this.btnSearchPrevious = new ToolStripButton();
            this.sepSearch1 = new ToolStripSeparator();
            this.btnMatchCase = new ToolStripButton();
            this.btnMatchWholeWord = new ToolStripButton();
            this.btnCloseSearch = new ToolStripButton();
            this.statusStrip.SuspendLayout();
            this._navigationPane.SuspendLayout();
            this.thumbnailPage.SuspendLayout();
            ((ISupportInitialize)this._pane).BeginInit();
            this.outlinePage.SuspendLayout();
            this.searchStrip.SuspendLayout();
            this.textStrip.SuspendLayout();
            this.zoomStrip.SuspendLayout();
            this.navigationStrip.SuspendLayout();
            this.pageStrip.SuspendLayout();
            this.fileStrip.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // statusStrip
            //
            this.statusStrip.Dock = DockStyle.None;
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.progressBar, this.statusText });
            this.statusStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip.Location = new Point(0, 0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(730, 22);
            this.statusStrip.TabIndex = 0;
            //
            // progressBar
            //
            this.progressBar.Alignment = ToolStripItemAlignment.Right;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(100, 16);
            this.progressBar.Tag = "FenleVelProgressBar";
            //
            // statusText
            //
            this.statusText.Alignment = ToolStripItemAlignment.Left;
            this.statusText.Name = "statusText";
            this.statusText.Size = new Size(0, 17);
            this.statusText.Tag = "FenleVelStatusLabel";
            //
            // leftSplitter
            //
            this.leftSplitter.Dock = DockStyle.Left;
            this.leftSplitter.Location = new Point(173, 0);
            this.leftSplitter.Name = "leftSplitter";
            this.leftSplitter.Size = new Size(4, 490);
            this.leftSplitter.TabIndex = 0;
            this.leftSplitter.TabStop = false;
            //
            // navigationPane
            //
            this._navigationPane.Multiline = true;
            this._navigationPane.Controls.Add(this.thumbnailPage);
            this._navigationPane.Controls.Add(this.outlinePage);
            this._navigationPane.Dock = DockStyle.Left;
            this._navigationPane.Location = new Point(0, 0);
            this._navigationPane.MinimumSize = new Size(80, 100);
            this._navigationPane.Name = "navigationPane";
            this._navigationPane.SelectedIndex = 0;
            this._navigationPane.Size = new Size(173, 490);
            this._navigationPane.TabIndex = 0;
            //
            // thumbnailPage
            //
            this.thumbnailPage.Controls.Add(this.thumbnails);
            this.thumbnailPage.Location = new Point(4, 22);
            this.thumbnailPage.Name = "thumbnailPage";
            this.thumbnailPage.Size = new Size(165, 464);
            this.thumbnailPage.TabIndex = 0;
            this.thumbnailPage.Text = Localization.Strings.PrintPreviewControl.ThumbnailViewCaption;
            //
            // thumbnails
            //
            this.thumbnails.Dock = DockStyle.Fill;
            this.thumbnails.Location = new Point(0, 0);
            this.thumbnails.Name = "thumbnails";
            this.thumbnails.OwnerDraw = true;
            this.thumbnails.PreviewPane = this._pane;
            this.thumbnails.Size = new Size(165, 464);
            this.thumbnails.TabIndex = 0;
            this.thumbnails.ThumbnailNavigation = true;
            this.thumbnails.ThumbnailSize = new Size(96, 96);
            this.thumbnails.UseImageAsThumbnail = false;
            //
            // previewPane
            //
            this._pane.Dock = DockStyle.Fill;
            this._pane.Document = null;
            this._pane.IntegrateExternalTools = true;
            this._pane.Location = new Point(176, 0);
            this._pane.Name = "previewPane";
            this._pane.Size = new Size(343, 490);
            this._pane.TabIndex = 0;
            //
            // outlinePage
            //
            this.outlinePage.Controls.Add(this.outline);
            this.outlinePage.Location = new Point(4, 22);
            this.outlinePage.Name = "outlinePage";
            this.outlinePage.Size = new Size(162, 527);
            this.outlinePage.TabIndex = 1;
            this.outlinePage.Text = Localization.Strings.PrintPreviewControl.OutlineViewCaption;
            //
            // outline
            //
            this.outline.Dock = DockStyle.Fill;
            this.outline.LineColor = Color.Empty;
            this.outline.Location = new Point(0, 0);
            this.outline.Name = "outline";
            this.outline.PreviewPane = this._pane;
            this.outline.Size = new Size(162, 527);
            this.outline.TabIndex = 0;
            //
            // rightSplitter
            //
            this.rightSplitter.Dock = DockStyle.Right;
            this.rightSplitter.Location = new Point(490, 0);
            this.rightSplitter.Name = "rightSplitter";
            this.rightSplitter.Size = new Size(4, 490);
            this.rightSplitter.TabIndex = 1;
            this.rightSplitter.TabStop = false;
            //
            // textSearchPanel
            //
            this.textSearchPanel.Dock = DockStyle.Right;
            this.textSearchPanel.Location = new Point(493, 0);
            this.textSearchPanel.MinimumSize = new Size(200, 240);
            this.textSearchPanel.Name = "textSearchPanel";
            this.textSearchPanel.PreviewPane = this._pane;
            this.textSearchPanel.Size = new Size(200, 240);
            this.textSearchPanel.TabIndex = 0;
            //
            // fileStrip
            //
            this.fileStrip.Dock = DockStyle.None;
            this.fileStrip.Items.AddRange(new ToolStripItem[] { this.btnFileOpen, this.btnFileSave, this.btnPageSetup, this.btnPrint, this.btnReflow });
            this.fileStrip.Location = new Point(0, 0);
            this.fileStrip.Name = "fileStrip";
            this.fileStrip.TabIndex = 0;
            //
            // btnFileOpen
            //
            this.btnFileOpen.Image = (Image)resources.GetObject("btnFileOpen.Image");
            this.btnFileOpen.ImageTransparentColor = Color.Magenta;
            this.btnFileOpen.Name = "btnFileOpen";
            this.btnFileOpen.Size = new Size(32, 22);
            this.btnFileOpen.Tag = "FenleVelActionEnum.FileOpen";
            this.btnFileOpen.ToolTipText = Localization.Strings.PreviewAction.ToolTipFileOpen;
            //
            // btnFileSave
            //
            this.btnFileSave.Image = (Image)resources.GetObject("btnFileSave.Image");
            this.btnFileSave.ImageTransparentColor = Color.Magenta;
            this.btnFileSave.Name = "btnFileSave";
            this.btnFileSave.Size = new Size(23, 22);
            this.btnFileSave.Tag = "FenleVelActionEnum.FileSave";
            this.btnFileSave.ToolTipText = Localization.Strings.PreviewAction.ToolTipFileSave;
            //
            // btnPageSetup
            //
            this.btnPageSetup.Image = (Image)resources.GetObject("btnPageSetup.Image");
            this.btnPageSetup.ImageTransparentColor = Color.Magenta;
            this.btnPageSetup.Name = "btnPageSetup";
            this.btnPageSetup.Size = new Size(23, 22);
            this.btnPageSetup.Tag = "FenleVelActionEnum.PageSetup";
            this.btnPageSetup.ToolTipText = Localization.Strings.PreviewAction.ToolTipPageSetup;
            //
            // btnPrint
            //
            this.btnPrint.Image = (Image)resources.GetObject("btnPrint.Image");
            this.btnPrint.ImageTransparentColor = Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(23, 22);
            this.btnPrint.Tag = "FenleVelActionEnum.Print";
            this.btnPrint.ToolTipText = Localization.Strings.PreviewAction.ToolTipPrint;
            //
            // btnReflow
            //
            this.btnReflow.Image = (Image)resources.GetObject("btnReflow.Image");
            this.btnReflow.ImageTransparentColor = Color.Magenta;
            this.btnReflow.Name = "btnReflow";
            this.btnReflow.Size = new Size(23, 22);
            this.btnReflow.Tag = "FenleVelActionEnum.Reflow";
            this.btnReflow.ToolTipText = Localization.Strings.PreviewAction.ToolTipReflow;
            //
            // zoomStrip
            //
            this.zoomStrip.Dock = DockStyle.None;
            this.zoomStrip.Items.AddRange(new ToolStripItem[] { this.btnZoomTool, this.btnZoomOut, this.txtZoomFactor, this.dropZoomFactor, this.btnZoomIn });
            this.zoomStrip.Location = new Point(0, 0);
            this.zoomStrip.Name = "zoomStrip";
            this.zoomStrip.TabIndex = 1;
            //
            // btnZoomTool
            //
            this.btnZoomTool.DropDownItems.AddRange(new ToolStripItem[] { this.itemZoomInTool, this.itemZoomOutTool });
            this.btnZoomTool.Image = (Image)resources.GetObject("btnZoomTool.Image");
            this.btnZoomTool.ImageTransparentColor = Color.Magenta;
            this.btnZoomTool.Name = "btnZoomTool";
            this.btnZoomTool.Size = new Size(32, 22);
            this.btnZoomTool.Tag = "FenleVelActionEnum.ZoomInTool";
            this.btnZoomTool.ToolTipText = Localization.Strings.PreviewAction.ToolTipToolZoomIn;
            //
            // itemZoomInTool
            //
            this.itemZoomInTool.Image = (Image)resources.GetObject("itemZoomInTool.Image");
            this.itemZoomInTool.ImageTransparentColor = Color.Magenta;
            this.itemZoomInTool.Name = "itemZoomInTool";
            this.itemZoomInTool.Size = new Size(144, 22);
            this.itemZoomInTool.Tag = "FenleVelActionEnum.ZoomInTool";
            this.itemZoomInTool.Text = Localization.Strings.PreviewAction.ToolTipToolZoomIn;
            this.itemZoomInTool.ToolTipText = Localization.Strings.PreviewAction.ToolTipToolZoomIn;
            //
            // itemZoomOutTool
            //
            this.itemZoomOutTool.Image = (Image)resources.GetObject("itemZoomOutTool.Image");
            this.itemZoomOutTool.ImageTransparentColor = Color.Magenta;
            this.itemZoomOutTool.Name = "itemZoomOutTool";
            this.itemZoomOutTool.Size = new Size(144, 22);
            this.itemZoomOutTool.Tag = "FenleVelActionEnum.ZoomOutTool";
            this.itemZoomOutTool.Text = Localization.Strings.PreviewAction.ToolTipToolZoomOut;
            this.itemZoomOutTool.ToolTipText = Localization.Strings.PreviewAction.ToolTipToolZoomOut;
            //
            // btnZoomOut
            //
            this.btnZoomOut.Image = (Image)resources.GetObject("btnZoomOut.Image");
            this.btnZoomOut.ImageTransparentColor = Color.Magenta;
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new Size(23, 22);
            this.btnZoomOut.Tag = "FenleVelActionEnum.ZoomOut";
            this.btnZoomOut.ToolTipText = Localization.Strings.PreviewAction.ToolTipZoomOut;
            //
            // txtZoomFactor
            //
            this.txtZoomFactor.Name = "txtZoomFactor";
            this.txtZoomFactor.Size = new Size(48, 25);
            this.txtZoomFactor.Tag = "FenleVelActionEnum.ZoomFactor";
            //
            // dropZoomFactor
            //
            this.dropZoomFactor.Name = "dropZoomFactor";
            this.dropZoomFactor.Size = new Size(13, 22);
            this.dropZoomFactor.Tag = "FenleVelActionEnum.ZoomFactor";
            //
            // btnZoomIn
            //
            this.btnZoomIn.Image = (Image)resources.GetObject("btnZoomIn.Image");
            this.btnZoomIn.ImageTransparentColor = Color.Magenta;
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new Size(23, 22);
            this.btnZoomIn.Tag = "FenleVelActionEnum.ZoomIn";
            this.btnZoomIn.ToolTipText = Localization.Strings.PreviewAction.ToolTipZoomIn;
            //
            // navigationStrip
            //
            this.navigationStrip.Dock = DockStyle.None;
            this.navigationStrip.Items.AddRange(new ToolStripItem[] { this.btnGoFirst, this.btnGoPrev, this.lblPage, this.txtPageNo, this.lblOfPages, this.btnGoNext, this.btnGoLast, this.sepNav2, this.btnHistoryPrev, this.btnHistoryNext });
            this.navigationStrip.Location = new Point(0, 0);
            this.navigationStrip.Name = "navigationStrip";
            this.navigationStrip.TabIndex = 2;
            //
            // btnGoFirst
            //
            this.btnGoFirst.Image = (Image)resources.GetObject("btnGoFirst.Image");
            this.btnGoFirst.ImageTransparentColor = Color.Magenta;
            this.btnGoFirst.Name = "btnGoFirst";
            this.btnGoFirst.Size = new Size(23, 22);
            this.btnGoFirst.Tag = "FenleVelActionEnum.GoFirst";
            this.btnGoFirst.ToolTipText = Localization.Strings.PreviewAction.ToolTipGoToFirstPage;
            //
            // btnGoPrev
            //
            this.btnGoPrev.Image = (Image)resources.GetObject("btnGoPrev.Image");
            this.btnGoPrev.ImageTransparentColor = Color.Magenta;
            this.btnGoPrev.Name = "btnGoPrev";
            this.btnGoPrev.Size = new Size(23, 22);
            this.btnGoPrev.Tag = "FenleVelActionEnum.GoPrev";
            this.btnGoPrev.ToolTipText = Localization.Strings.PreviewAction.ToolTipGoToPrevPage;
            //
            // lblPage
            //
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new Size(31, 22);
            this.lblPage.Tag = "FenleVelActionEnum.GoPageLabel";
            this.lblPage.Text = Localization.Strings.ToolsIntegrator.LabelPage;
            //
            // txtPageNo
            //
            this.txtPageNo.Name = "txtPageNo";
            this.txtPageNo.Size = new Size(34, 25);
            this.txtPageNo.Tag = "FenleVelActionEnum.GoPageNumber";
            //
            // lblOfPages
            //
            this.lblOfPages.Name = "lblOfPages";
            this.lblOfPages.Size = new Size(26, 22);
            this.lblOfPages.Tag = "FenleVelActionEnum.GoPageCount";
            this.lblOfPages.Text = string.Format(Localization.Strings.ToolsIntegrator.OfPagesFmt, 0);
            //
            // btnGoNext
            //
            this.btnGoNext.Image = (Image)resources.GetObject("btnGoNext.Image");
            this.btnGoNext.ImageTransparentColor = Color.Magenta;
            this.btnGoNext.Name = "btnGoNext";
            this.btnGoNext.Size = new Size(23, 22);
            this.btnGoNext.Tag = "FenleVelActionEnum.GoNext";
            this.btnGoNext.ToolTipText = Localization.Strings.PreviewAction.ToolTipGoToNextPage;
            //
            // btnGoLast
            //
            this.btnGoLast.Image = (Image)resources.GetObject("btnGoLast.Image");
            this.btnGoLast.ImageTransparentColor = Color.Magenta;
            this.btnGoLast.Name = "btnGoLast";
            this.btnGoLast.Size = new Size(23, 22);
            this.btnGoLast.Tag = "FenleVelActionEnum.GoLast";
            this.btnGoLast.ToolTipText = Localization.Strings.PreviewAction.ToolTipGotoLastPage;
            //
            // sepNav2
            //
            this.sepNav2.Name = "sepNav2";
            this.sepNav2.Size = new Size(6, 25);
            this.sepNav2.Tag = "FenleVelActionEnum.None";
            //
            // btnHistoryPrev
            //
            this.btnHistoryPrev.Image = (Image)resources.GetObject("btnHistoryPrev.Image");
            this.btnHistoryPrev.ImageTransparentColor = Color.Magenta;
            this.btnHistoryPrev.Name = "btnHistoryPrev";
            this.btnHistoryPrev.Size = new Size(32, 22);
            this.btnHistoryPrev.Tag = "FenleVelActionEnum.HistoryPrev";
            this.btnHistoryPrev.ToolTipText = Localization.Strings.PreviewAction.ToolTipHistoryPrev;
            //
            // btnHistoryNext
            //
            this.btnHistoryNext.Image = (Image)resources.GetObject("btnHistoryNext.Image");
            this.btnHistoryNext.ImageTransparentColor = Color.Magenta;
            this.btnHistoryNext.Name = "btnHistoryNext";
            this.btnHistoryNext.Size = new Size(32, 22);
            this.btnHistoryNext.Tag = "FenleVelActionEnum.HistoryNext";
            this.btnHistoryNext.ToolTipText = Localization.Strings.PreviewAction.ToolTipHistoryNext;
            //
            // pageStrip
            //
            this.pageStrip.Dock = DockStyle.None;
            this.pageStrip.Items.AddRange(new ToolStripItem[] { this.btnPageSingle, this.btnPageContinuous, this.btnPageFacing, this.btnPageFacingContinuous });
            this.pageStrip.Location = new Point(0, 0);
            this.pageStrip.Name = "pageStrip";
            this.pageStrip.TabIndex = 3;
            //
            // btnPageSingle
            //
            this.btnPageSingle.Image = (Image)resources.GetObject("btnPageSingle.Image");
            this.btnPageSingle.ImageTransparentColor = Color.Magenta;
            this.btnPageSingle.Name = "btnPageSingle";
            this.btnPageSingle.Size = new Size(23, 22);
            this.btnPageSingle.Tag = "FenleVelActionEnum.PageSingle";
            this.btnPageSingle.ToolTipText = Localization.Strings.PreviewAction.ToolTipViewSinglePage;
            //
            // btnPageContinuous
            //
            this.btnPageContinuous.Image = (Image)resources.GetObject("btnPageContinuous.Image");
            this.btnPageContinuous.ImageTransparentColor = Color.Magenta;
            this.btnPageContinuous.Name = "btnPageContinuous";
            this.btnPageContinuous.Size = new Size(23, 22);
            this.btnPageContinuous.Tag = "FenleVelActionEnum.PageContinuous";
            this.btnPageContinuous.ToolTipText = Localization.Strings.PreviewAction.ToolTipViewContinuous;
            //
            // btnPageFacing
            //
            this.btnPageFacing.Image = (Image)resources.GetObject("btnPageFacing.Image");
            this.btnPageFacing.ImageTransparentColor = Color.Magenta;
            this.btnPageFacing.Name = "btnPageFacing";
            this.btnPageFacing.Size = new Size(23, 22);
            this.btnPageFacing.Tag = "FenleVelActionEnum.PageFacing";
            this.btnPageFacing.ToolTipText = Localization.Strings.PreviewAction.ToolTipViewFacing;
            //
            // btnPageFacingContinuous
            //
            this.btnPageFacingContinuous.Image = (Image)resources.GetObject("btnPageFacingContinuous.Image");
            this.btnPageFacingContinuous.ImageTransparentColor = Color.Magenta;
            this.btnPageFacingContinuous.Name = "btnPageFacingContinuous";
            this.btnPageFacingContinuous.Size = new Size(23, 22);
            this.btnPageFacingContinuous.Tag = "FenleVelActionEnum.PageFacingContinuous";
            this.btnPageFacingContinuous.ToolTipText = Localization.Strings.PreviewAction.ToolTipViewFacingContinuous;
            //
            // textStrip
            //
            this.textStrip.Dock = DockStyle.None;
            this.textStrip.Items.AddRange(new ToolStripItem[] { this.btnHandTool, this.btnSelectTextTool, this.btnFind });
            this.textStrip.Location = new Point(0, 0);
            this.textStrip.Name = "textStrip";
            this.textStrip.TabIndex = 4;
            //
            // btnHandTool
            //
            this.btnHandTool.Image = (Image)resources.GetObject("btnHandTool.Image");
            this.btnHandTool.ImageTransparentColor = Color.Magenta;
            this.btnHandTool.Name = "btnHandTool";
            this.btnHandTool.Size = new Size(23, 22);
            this.btnHandTool.Tag = "FenleVelActionEnum.HandTool";
            this.btnHandTool.ToolTipText = Localization.Strings.PreviewAction.ToolTipToolHand;
            //
            // btnSelectTextTool
            //
            this.btnSelectTextTool.Image = (Image)resources.GetObject("btnSelectTextTool.Image");
            this.btnSelectTextTool.ImageTransparentColor = Color.Magenta;
            this.btnSelectTextTool.Name = "btnSelectTextTool";
            this.btnSelectTextTool.Size = new Size(23, 22);
            this.btnSelectTextTool.Tag = "FenleVelActionEnum.SelectTextTool";
            this.btnSelectTextTool.ToolTipText = Localization.Strings.PreviewAction.ToolTipToolTextSelect;
            //
            // btnFind
            //
            this.btnFind.Image = (Image)resources.GetObject("btnFind.Image");
            this.btnFind.ImageTransparentColor = Color.Magenta;
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new Size(23, 22);
            this.btnFind.Tag = "FenleVelActionEnum.Find";
            this.btnFind.ToolTipText = Localization.Strings.PreviewAction.ToolTipFind;
            //
            // searchStrip
            //
            this.searchStrip.Dock = DockStyle.None;
            this.searchStrip.Items.AddRange(new ToolStripItem[] { this.lblSearch, this.txtSearchText, this.btnSearchNext, this.btnSearchPrevious, this.sepSearch1, this.btnMatchCase, this.btnMatchWholeWord, this.btnCloseSearch });
            this.searchStrip.Location = new Point(0, 0);
            this.searchStrip.Name = "searchStrip";
            this.searchStrip.Size = new Size(444, 25);
            this.searchStrip.Tag = "FenleVelSearchToolStrip";
            this.searchStrip.TabIndex = 6;
            this.searchStrip.Visible = false;
            //
            // lblSearch
            //
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(33, 22);
            this.lblSearch.Tag = "FenleVelActionEnum.SearchLabel";
            this.lblSearch.Text = Localization.Strings.ToolsIntegrator.LabelFind;
            //
            // txtSearchText
            //
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new Size(200, 25);
            this.txtSearchText.Tag = "FenleVelActionEnum.SearchText";
            //
            // btnSearchNext
            //
            this.btnSearchNext.Image = (Image)resources.GetObject("btnSearchNext.Image");
            this.btnSearchNext.Name = "btnSearchNext";
            this.btnSearchNext.Size = new Size(23, 22);
            this.btnSearchNext.Tag = "FenleVelActionEnum.SearchNext";
            this.btnSearchNext.ToolTipText = Localization.Strings.PreviewAction.ToolTipSearchNext;
            //
            // btnSearchPrevious
            //
            this.btnSearchPrevious.Image = (Image)resources.GetObject("btnSearchPrevious.Image");
            this.btnSearchPrevious.Name = "btnSearchPrevious";
            this.btnSearchPrevious.Size = new Size(23, 22);
            this.btnSearchPrevious.Tag = "FenleVelActionEnum.SearchPrevious";
            this.btnSearchPrevious.ToolTipText = Localization.Strings.PreviewAction.ToolTipSearchPrevious;
            //
            // sepSearch1
            //
            this.sepSearch1.Name = "sepSearch1";
            this.sepSearch1.Size = new Size(6, 25);
            //
            // btnMatchCase
            //
            this.btnMatchCase.Name = "btnMatchCase";
            this.btnMatchCase.Size = new Size(73, 22);
            this.btnMatchCase.Tag = "FenleVelActionEnum.MatchCase";
            this.btnMatchCase.Text = Localization.Strings.ToolsIntegrator.LabelMatchCase;
            this.btnMatchCase.ToolTipText = Localization.Strings.PreviewAction.ToolTipMatchCase;
            //
            // btnMatchWholeWord
            //
            this.btnMatchWholeWord.Name = "btnMatchWholeWord";
            this.btnMatchWholeWord.Size = new Size(77, 22);
            this.btnMatchWholeWord.Tag = "FenleVelActionEnum.MatchWholeWord";
            this.btnMatchWholeWord.Text = Localization.Strings.ToolsIntegrator.LabelMatchWholeWord;
            this.btnMatchWholeWord.ToolTipText = Localization.Strings.PreviewAction.ToolTipMatchWholeWord;
            //
            // btnCloseSearch
            //
            this.btnCloseSearch.Image = (Image)resources.GetObject("btnCloseSearch.Image");
            this.btnCloseSearch.Name = "btnCloseSearch";
            this.btnCloseSearch.Size = new Size(23, 22);
            this.btnCloseSearch.Tag = "FenleVelActionEnum.CloseSearch";
            this.btnCloseSearch.ToolTipText = Localization.Strings.PreviewAction.ToolTipCloseSearch;
            //
            // C1PrintPreviewControl
            //
            this.BackColor = SystemColors.Control;
            this.ContentPanel.Controls.Add(this._pane);
            this.ContentPanel.Controls.Add(this.leftSplitter);
            this.ContentPanel.Controls.Add(this._navigationPane);
            this.ContentPanel.Controls.Add(this.rightSplitter);
            this.ContentPanel.Controls.Add(this.textSearchPanel);
            this.ContentPanel.Size = new Size(730, 490);
            this.BottomToolStripPanel.RightToLeft = RightToLeft.No;
            this.BottomToolStripPanel.Controls.Add(this.statusStrip);
            this.BottomToolStripPanel.Controls.Add(this.searchStrip);
            this.TopToolStripPanel.RightToLeft = RightToLeft.No;
            this.TopToolStripPanel.Controls.Add(this.textStrip);
            this.TopToolStripPanel.Controls.Add(this.pageStrip);
            this.TopToolStripPanel.Controls.Add(this.navigationStrip);
            this.TopToolStripPanel.Controls.Add(this.zoomStrip);
            this.TopToolStripPanel.Controls.Add(this.fileStrip);
            ((ISupportInitialize)this._pane).EndInit();
            this.textStrip.ResumeLayout(false);
            this.textStrip.PerformLayout();
            this.pageStrip.ResumeLayout(false);
            this.pageStrip.PerformLayout();
            this.navigationStrip.ResumeLayout(false);
            this.navigationStrip.PerformLayout();
            this.zoomStrip.ResumeLayout(false);
            this.zoomStrip.PerformLayout();
            this.fileStrip.ResumeLayout(false);
            this.fileStrip.PerformLayout();
            this.searchStrip.ResumeLayout(false);
            this.searchStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this._navigationPane.ResumeLayout(false);
            this.thumbnailPage.ResumeLayout(false);
            this.outlinePage.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #region Theme support

        /// <internalonly/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ThemeChanged(object theme)
        {
            // A null theme leaves everything unchanged, including the child views, which are not
            // notified.
            if (theme == null)
                return;

            // Children of the container, that is its content and toolstrip panels, get the theme
            // applied to their whole tree unless they implement IC1ThemeControl themselves.
            ThemeApplicator bg = new ThemeApplicator(theme);
            foreach (Control child in this.Controls)
            {
                if (!(child is IC1ThemeControl))
                    bg.ApplyThemeToControlTree(child);
            }

            Color color;
            color = bg.GetColor("FenleVel\\FenleVelPane\\BackColor", SystemColors.Control);
            // Only a fully opaque colour is used. A theme colour with any transparency leaves the
            // control and all five panels at their current background.
            if (color.A == 255)
            {
                this.BackColor = color;
                this.ContentPanel.BackColor = color;

                // set BackColor for ToolStrip panels
                this.TopToolStripPanel.BackColor = color;
                this.BottomToolStripPanel.BackColor = color;
                this.LeftToolStripPanel.BackColor = color;
                this.RightToolStripPanel.BackColor = color;
            }
            // Falls back to Control.DefaultFont when the theme has no font entry.
            Font = bg.GetFont("FenleVel\\C1PrintPreviewControl\\Font", Control.DefaultFont);

            // Assigned through the ImageSet property, so the initializing, design-mode and
            // run-time paths of its setter all apply here too.
            ImageSet = bg.GetEnum<ImageSetEnum>("FenleVel\\C1PrintPreviewControl\\ToolBar\\ImageSet", ImageSetEnum.Flat);

            // The pane and the three views each get the theme directly. The view getters go
            // through the integrator, so they must be available at this point.
            PreviewPane.ThemeChanged(theme);
            PreviewOutlineView.ThemeChanged(theme);
            PreviewThumbnailView.ThemeChanged(theme);
            PreviewTextSearchPanel.ThemeChanged(theme);
        }

        #endregion Theme support

        #region Toolbars

        /// <summary>
        /// The designer writes the ToolBars content only when some toolbar or item differs from the
        /// state recorded at construction.
        /// </summary>
        protected bool ShouldSerializeToolBars()
        {
            return _toolBars != null && _toolBars.ShouldSerialize();
        }

        /// <summary>
        /// Restores every toolbar to the values recorded at construction. The null check covers a
        /// call made before Initialize has built the toolbars.
        /// </summary>
        protected void ResetToolBars()
        {
            if (_toolBars == null)
                return;
            _toolBars.Reset();
        }

        /// <summary>
        /// Gets the toolbars of the preview.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PreviewToolBars ToolBars
        {
            // Content serialization lets the designer write individual toolbar members, such as
            // Open on the file toolbar, instead of the object as a whole.
            get { return _toolBars; }
        }

        /// <summary>
        /// Represents the set of toolbars of a <see cref="C1PrintPreviewControl"/>.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class PreviewToolBars
        {
            /// <summary>
            /// Holds the control and one wrapper per strip. The set is fixed at construction and
            /// each wrapper is bound to one strip for its whole life.
            /// </summary>
            private C1PrintPreviewControl _owner;
            private FileToolBar _file;
            private PageToolBar _page;
            private NavigationToolBar _navigation;
            private ZoomToolBar _zoom;
            private TextToolBar _text;
            private SearchToolBar _search;

            /// <summary>
            /// _owner is assigned first because each toolbar constructor reaches the control
            /// through Owner, both to find item properties and to read AvailablePreviewActions.
            /// </summary>
            internal PreviewToolBars(C1PrintPreviewControl owner)
            {
                _owner = owner;
                _file = new FileToolBar(this, _owner.fileStrip);
                _page = new PageToolBar(this, _owner.pageStrip);
                _navigation = new NavigationToolBar(this, _owner.navigationStrip);
                _zoom = new ZoomToolBar(this, _owner.zoomStrip);
                _text = new TextToolBar(this, _owner.textStrip);
                _search = new SearchToolBar(this, _owner.searchStrip);
            }

            internal bool ShouldSerialize()
            {
                // Stops at the first toolbar that reports a difference, in the order file, page,
                // navigation, zoom, text, search.
                return ShouldSerializeFile() || ShouldSerializePage() || ShouldSerializeNavigation() ||
                    ShouldSerializeZoom() || ShouldSerializeText() || ShouldSerializeSearch();
            }

            internal void Reset()
            {
                // Resets all six toolbars in a fixed order. Each reset restores its strip's Items
                // before the individual items.
                ResetFile();
                ResetPage();
                ResetNavigation();
                ResetZoom();
                ResetText();
                ResetSearch();
            }

            /// <summary>
            /// These pairs follow the ShouldSerializeX/ResetX naming that the component model finds
            /// by reflection for the File, Page, Navigation, Zoom, Text and Search properties.
            /// Renaming any of them breaks that link.
            /// </summary>
            protected bool ShouldSerializeFile() { return _file.ShouldSerialize(); }
            protected void ResetFile() { _file.Reset(); }
            protected bool ShouldSerializePage() { return _page.ShouldSerialize(); }
            protected void ResetPage() { _page.Reset(); }
            protected bool ShouldSerializeNavigation() { return _navigation.ShouldSerialize(); }
            protected void ResetNavigation() { _navigation.Reset(); }
            protected bool ShouldSerializeZoom() { return _zoom.ShouldSerialize(); }
            protected void ResetZoom() { _zoom.Reset(); }
            protected bool ShouldSerializeText() { return _text.ShouldSerialize(); }
            protected void ResetText() { _text.Reset(); }
            protected bool ShouldSerializeSearch() { return _search.ShouldSerialize(); }
            protected void ResetSearch() { _search.Reset(); }

            /// <summary>
            /// Passed to the recorded-state resets so removed collection items can be destroyed in
            /// the designer. It is null outside design time.
            /// </summary>
            internal IDesignerHost DesignerHost
            {
                get
                {
                    if (_owner != null)
                        return _owner.DesignerHost2;
                    return null;
                }
            }

            [Browsable(false)]
            public C1PrintPreviewControl Owner
            {
                get { return _owner; }
            }

            [Browsable(true)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public FileToolBar File
            {
                get { return _file; }
            }

            [Browsable(true)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public PageToolBar Page
            {
                get { return _page; }
            }

            [Browsable(true)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public NavigationToolBar Navigation
            {
                get { return _navigation; }
            }

            [Browsable(true)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ZoomToolBar Zoom
            {
                get { return _zoom; }
            }

            [Browsable(true)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public TextToolBar Text
            {
                get { return _text; }
            }

            [Browsable(true)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public SearchToolBar Search
            {
                get { return _search; }
            }
        }

        /// <summary>
        /// Base class for a toolbar of a <see cref="C1PrintPreviewControl"/>.
        /// </summary>
        [TypeConverterAttribute(typeof(PreviewToolBar.TypeConverter))]
        public abstract class PreviewToolBar
        {
            /// <summary>
            /// The strip state records the Items collection. _toolStripItems holds one entry per
            /// non-separator item and per split-button drop-down item.
            /// </summary>
            private PreviewToolBars _owner;
            private ToolStrip _toolStrip;
            private ObjectState _toolStripState;
            private ToolStripItemInfoCollection _toolStripItems;

            /// <summary>
            /// The flag in AvailablePreviewActions that governs this whole toolbar's Visible.
            /// </summary>
            public abstract FenleVelActionFlags PreviewAction { get; }

            /// <summary>
            /// Records the strip first, then builds an entry for each item. Each entry's name is
            /// looked up among this subclass's public properties, so every item must have a
            /// matching property or construction throws.
            /// </summary>
            internal PreviewToolBar(PreviewToolBars owner, ToolStrip toolStrip)
            {
                _owner = owner;
                _toolStrip = toolStrip;
                // A strip has no item info, so null is passed and ObjectState.Create returns a
                // ToolStripState.
                _toolStripState = ObjectState.Create(_toolStrip, null);
                _toolStripItems = new ToolStripItemInfoCollection();
                foreach (ToolStripItem item in _toolStrip.Items)
                {
                    // Separators are skipped, which is why sepNav2 and sepSearch1 have no toolbar
                    // property.
                    if (!(item is ToolStripSeparator))
                    {
                        _toolStripItems.Add(new ToolStripItemInfo(this, item, GetToolStripItemPropertyName(item)));
                        ToolStripSplitButton splitButton = item as ToolStripSplitButton;
                        if (splitButton != null)
                        {
                            foreach (ToolStripItem dropDownItem in splitButton.DropDownItems)
                            {
                                // Drop-down items of split buttons get their own entries. For
                                // example, the zoom strip yields ZoomTool, then ZoomInTool and
                                // ZoomOutTool, ahead of the remaining items.
                                _toolStripItems.Add(new ToolStripItemInfo(this, dropDownItem, GetToolStripItemPropertyName(dropDownItem)));
                            }
                        }
                    }
                }
                foreach (ToolStripItemInfo info in _toolStripItems)
                {
                    foreach (ObjectState.PropValueBase value in info.State.PropValues)
                    {
                        if (value.Info.Name == "Visible")
                            value.Value = (PreviewControl.AvailablePreviewActions & info.PreviewAction) != 0;
                    }
                }
            }

            /// <summary>
            /// True as soon as the strip's Items differ from the record or any item's state
            /// differs. A hidden item also counts as a difference.
            /// </summary>
            protected internal bool ShouldSerialize()
            {
                if (ShouldSerializeToolStrip())
                    return true;
                foreach (ToolStripItemInfo info in _toolStripItems)
                {
                    if (!info.State.IsEqual())
                        return true;
                }
                return false;
            }

            /// <summary>
            /// The strip is reset first so the recorded items are back in the collection before
            /// each item's own properties are restored.
            /// </summary>
            protected internal void Reset()
            {
                ResetToolStrip();
                foreach (ToolStripItemInfo info in _toolStripItems)
                {
                    info.State.Reset(DesignerHost);
                }
            }

            protected virtual bool ShouldSerializeToolStrip()
            {
                return !_toolStripState.IsEqual();
            }

            protected virtual void ResetToolStrip()
            {
                _toolStripState.Reset(DesignerHost);
            }

            /// <summary>
            /// Finds which public property of this toolbar returns the given item and uses that
            /// property's name, for example "Open" for the file strip's open button. The name
            /// becomes the item's property name in the designer.
            /// </summary>
            protected virtual string GetToolStripItemPropertyName(ToolStripItem toolStripItem)
            {
                foreach (PropertyInfo info in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (info.CanRead)
                    {
                        ParameterInfo[] infoParams = info.GetIndexParameters();
                        if (infoParams == null || infoParams.Length == 0)
                        {
                            // Compares by reference, so properties returning strings or other
                            // objects never match an item.
                            if (info.GetValue(this, null) == (object)toolStripItem)
                                return info.Name;
                        }
                    }
                }
                // Reached when no property returns the item, for example after adding an item to a
                // strip without a matching toolbar property.
                throw new WinPreviewException(Localization.Strings.PrintPreviewControl.UnknownToolStripItem);
            }

            internal IDesignerHost DesignerHost
            {
                get
                {
                    if (Owner != null)
                        return Owner.DesignerHost;
                    return null;
                }
            }

            internal ToolStripItemInfoCollection ToolStripItems
            {
                get { return _toolStripItems; }
            }

            [Browsable(false)]
            public PreviewToolBars Owner
            {
                get { return _owner; }
            }

            /// <summary>
            /// Goes through the owning PreviewToolBars, which the toolbar constructors rely on to
            /// reach the control's private item fields.
            /// </summary>
            [Browsable(false)]
            public C1PrintPreviewControl PreviewControl
            {
                get { return _owner.Owner; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStrip ToolStrip
            {
                get { return _toolStrip; }
            }

            /// <summary>
            /// Serialization is Hidden. The designer persists toolbar visibility only through
            /// AvailablePreviewActions and the Visible descriptor.
            /// </summary>
            [Browsable(true)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool Visible
            {
                get
                {
                    // True when the toolbar's flag has at least one bit set in
                    // AvailablePreviewActions.
                    return (Owner.Owner.AvailablePreviewActions & PreviewAction) != 0;
                }
                set
                {
                    if (value)
                    {
                        // Showing ORs the flag in and hiding ANDs it out, leaving every other bit
                        // unchanged.
                        Owner.Owner.AvailablePreviewActions |= PreviewAction;
                    }
                    else
                    {
                        C1PrintPreviewControl control = Owner.Owner;
                        control.AvailablePreviewActions = control.AvailablePreviewActions & ~PreviewAction;
                    }
                }
            }

            /// <summary>
            /// Pairs a toolstrip item with its toolbar, its property name and its recorded state.
            /// The action is derived from the item's Tag.
            /// </summary>
            internal class ToolStripItemInfo
            {
                public PreviewToolBar ToolBar;
                public ToolStripItem Item;
                public string PropertyName;
                public ObjectState State;

                public ToolStripItemInfo(PreviewToolBar toolBar, ToolStripItem item, string propertyName)
                {
                    ToolBar = toolBar;
                    Item = item;
                    PropertyName = propertyName;
                    // The type of state is chosen by the item's runtime type. This entry is passed
                    // in, but is assigned to the state only after the recording in its base
                    // constructor has finished.
                    State = ObjectState.Create(item, this);
                }

                public FenleVelActionFlags PreviewAction
                {
                    // The action is parsed from the Tag string on every access. The Tag text must
                    // be one that FenleVelAction.ActionFromTag recognizes. Changing a Tag changes
                    // which flag controls the item.
                    get { return FenleVelAction.ActionFlags(FenleVelAction.ActionFromTag(Item.Tag as string)); }
                }

                /// <summary>
                /// Parsed from the Tag on every access, just like PreviewAction.
                /// </summary>
                public FenleVelActionEnum Action
                {
                    get { return FenleVelAction.ActionFromTag(Item.Tag as string); }
                }
            }

            /// <summary>
            /// Typed list of item entries. Lookup by item is a linear scan.
            /// </summary>
            internal class ToolStripItemInfoCollection : CollectionBase
            {
                public int Add(ToolStripItemInfo tsii)
                {
                    return InnerList.Add(tsii);
                }

                public ToolStripItemInfo this[int index]
                {
                    get { return (ToolStripItemInfo)InnerList[index]; }
                }

                /// <summary>
                /// Returns null for an item that has no entry, for example a
                /// ToolStripDropDownButton's drop-down item. The ShouldSerializeX methods
                /// dereference the result directly.
                /// </summary>
                public ToolStripItemInfo this[ToolStripItem tsi]
                {
                    get
                    {
                        foreach (ToolStripItemInfo info in this)
                        {
                            if (info.Item == tsi)
                                return info;
                        }
                        return null;
                    }
                }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            public class TypeConverter : System.ComponentModel.TypeConverter
            {
                public override bool GetPropertiesSupported(ITypeDescriptorContext context)
                {
                    return true;
                }

                /// <summary>
                /// Exposes the toolbar to the property grid as a fixed list: ToolStrip, then
                /// Visible, then one entry per recorded item, in recording order.
                /// </summary>
                public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
                {
                    PreviewToolBar toolBar = (PreviewToolBar)value;
                    // Two fixed entries plus one per item. The file toolbar gets 2 + 5 = 7. The
                    // zoom toolbar gets 2 + 7 = 9, because it has five strip items plus two
                    // split-button drop-down items.
                    PropertyDescriptor[] props = new PropertyDescriptor[2 + toolBar._toolStripItems.Count];
                    props[0] = new ToolStripProperty(toolBar);
                    props[1] = new ToolBarVisibleProperty(toolBar);
                    for (int i = 0; i < toolBar._toolStripItems.Count; i++)
                    {
                        props[i + 2] = new ToolStripItemProperty(toolBar, toolBar._toolStripItems[i]);
                    }
                    return new PropertyDescriptorCollection(props);
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                public class ToolStripPropTypeConverter : System.ComponentModel.TypeConverter
                {
                    /// <summary>
                    /// Shows the value's runtime type name, such as ToolStrip, as its collapsed
                    /// text in the grid.
                    /// </summary>
                    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
                    {
                        if (destinationType == typeof(string))
                            return value.GetType().Name;
                        return base.ConvertTo(context, culture, value, destinationType);
                    }

                    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
                    {
                        return true;
                    }

                    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
                    {
                        // context.Instance is cast to the owning PreviewToolBar, so this converter
                        // works only when the strip is reached through the ToolStrip descriptor.
                        PropertyDescriptorCollection allProps = TypeDescriptor.GetProperties(value, attributes);
                        ObjectState state = ((PreviewToolBar)context.Instance)._toolStripState;
                        ArrayList props = new ArrayList();
                        foreach (PropertyDescriptor prop in allProps)
                        {
                            // For a strip, StoreProperty keeps only Items, so the expanded strip
                            // shows its item collection and nothing else.
                            if (state == null || state.StoreProperty(prop.Name))
                                props.Add(prop);
                        }
                        return new PropertyDescriptorCollection((PropertyDescriptor[])props.ToArray(typeof(PropertyDescriptor)));
                    }
                }

                [EditorBrowsable(EditorBrowsableState.Never)]
                public class ToolStripItemPropTypeConverter : System.ComponentModel.TypeConverter
                {
                    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
                    {
                        if (destinationType == typeof(string))
                            return value.GetType().Name;
                        return base.ConvertTo(context, culture, value, destinationType);
                    }

                    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
                    {
                        return true;
                    }

                    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
                    {
                        PropertyDescriptorCollection allProps = TypeDescriptor.GetProperties(value, attributes);
                        // The item is looked up in its toolbar's entries. Properties that
                        // StoreProperty rejects, such as Enabled or Size, are dropped from the
                        // grid.
                        ToolStripItemInfo info = ((PreviewToolBar)context.Instance)._toolStripItems[(ToolStripItem)value];
                        ArrayList props = new ArrayList();
                        foreach (PropertyDescriptor prop in allProps)
                        {
                            // The item's own Visible is replaced by a descriptor that reads and
                            // writes AvailablePreviewActions instead of the item.
                            if (prop.Name == "Visible")
                                props.Add(new ToolStripItemVisibleProperty(info));
                            else if (info.State.StoreProperty(prop.Name))
                                props.Add(prop);
                        }
                        return new PropertyDescriptorCollection((PropertyDescriptor[])props.ToArray(typeof(PropertyDescriptor)));
                    }

                    /// <summary>
                    /// Visible for one item, stored as bits of AvailablePreviewActions. Items whose
                    /// Tags map to the same flag show and hide together.
                    /// </summary>
                    private class ToolStripItemVisibleProperty : PropertyDescriptor
                    {
                        private ToolStripItemInfo _toolStripItemInfo;

                        public ToolStripItemVisibleProperty(ToolStripItemInfo toolStripItemInfo)
                            : base("Visible", new Attribute[] { new BrowsableAttribute(true) })
                        {
                            _toolStripItemInfo = toolStripItemInfo;
                        }

                        public override bool CanResetValue(object component)
                        {
                            return ShouldSerializeValue(component);
                        }

                        public override object GetValue(object component)
                        {
                            // True when any bit of the item's flag is set. The flag comes from the
                            // Tag, so txtZoomFactor and dropZoomFactor, both tagged ZoomFactor,
                            // always report the same value.
                            return (_toolStripItemInfo.ToolBar.PreviewControl.AvailablePreviewActions & _toolStripItemInfo.PreviewAction) != 0;
                        }

                        public override void SetValue(object component, object value)
                        {
                            if ((bool)value)
                            {
                                _toolStripItemInfo.ToolBar.PreviewControl.AvailablePreviewActions |= _toolStripItemInfo.PreviewAction;
                            }
                            else
                            {
                                C1PrintPreviewControl control = _toolStripItemInfo.ToolBar.PreviewControl;
                                control.AvailablePreviewActions = control.AvailablePreviewActions & ~_toolStripItemInfo.PreviewAction;
                            }
                        }

                        /// <summary>
                        /// Reset means visible, which is the default, so the bit is set again.
                        /// </summary>
                        public override void ResetValue(object component)
                        {
                            _toolStripItemInfo.ToolBar.PreviewControl.AvailablePreviewActions |= _toolStripItemInfo.PreviewAction;
                        }

                        /// <summary>
                        /// Serialized only when hidden. For example, clearing the zoom-in tool's
                        /// bit makes this true, and CanResetValue follows it.
                        /// </summary>
                        public override bool ShouldSerializeValue(object component)
                        {
                            return (_toolStripItemInfo.ToolBar.PreviewControl.AvailablePreviewActions & _toolStripItemInfo.PreviewAction) == 0;
                        }

                        public override string Description
                        {
                            get { return Localization.Strings.PrintPreviewControl.DescriptionItemVisible; }
                        }

                        public override Type ComponentType
                        {
                            // The component type is the item's runtime type, matching the object
                            // being expanded in the grid.
                            get { return _toolStripItemInfo.State.Obj.GetType(); }
                        }

                        public override bool DesignTimeOnly
                        {
                            get { return true; }
                        }

                        public override bool IsReadOnly
                        {
                            get { return false; }
                        }

                        public override Type PropertyType
                        {
                            get { return typeof(bool); }
                        }
                    }
                }

                /// <summary>
                /// Grid entry for the whole toolbar's Visible, backed by PreviewToolBar.Visible.
                /// Its default is true, so only a hidden toolbar is serialized or resettable.
                /// </summary>
                private class ToolBarVisibleProperty : PropertyDescriptor
                {
                    private PreviewToolBar _owner;

                    public ToolBarVisibleProperty(PreviewToolBar owner)
                        : base("Visible", new Attribute[] { new BrowsableAttribute(true) })
                    {
                        _owner = owner;
                    }

                    public override bool CanResetValue(object component)
                    {
                        return ShouldSerializeValue(component);
                    }

                    public override object GetValue(object component)
                    {
                        return _owner.Visible;
                    }

                    public override void SetValue(object component, object value)
                    {
                        _owner.Visible = (bool)value;
                    }

                    public override void ResetValue(object component)
                    {
                        // Reset shows the toolbar by setting its flag again.
                        _owner.Visible = true;
                    }

                    public override bool ShouldSerializeValue(object component)
                    {
                        return !_owner.Visible;
                    }

                    public override string Description
                    {
                        get { return Localization.Strings.PrintPreviewControl.DescriptionToolbarVisible; }
                    }

                    public override Type ComponentType
                    {
                        get { return _owner.GetType(); }
                    }

                    public override bool DesignTimeOnly
                    {
                        get { return true; }
                    }

                    public override bool IsReadOnly
                    {
                        get { return false; }
                    }

                    public override Type PropertyType
                    {
                        get { return typeof(bool); }
                    }
                }

                /// <summary>
                /// Read-only grid entry for the strip itself. Its value is the ToolStrip object,
                /// and it can be reset when the strip's Items differ from the record.
                /// </summary>
                private class ToolStripProperty : PropertyDescriptor
                {
                    private PreviewToolBar _owner;

                    public ToolStripProperty(PreviewToolBar owner)
                        : base("ToolStrip", new Attribute[] { new BrowsableAttribute(true), new TypeConverterAttribute(typeof(ToolStripPropTypeConverter)) })
                    {
                        _owner = owner;
                    }

                    public override bool CanResetValue(object component)
                    {
                        return !_owner._toolStripState.IsEqual();
                    }

                    public override object GetValue(object component)
                    {
                        return _owner._toolStrip;
                    }

                    /// <summary>
                    /// The property is read-only. Edits happen inside the strip object, so
                    /// assigning a new value does nothing.
                    /// </summary>
                    public override void SetValue(object component, object value)
                    {
                    }

                    public override void ResetValue(object component)
                    {
                        _owner._toolStripState.Reset(_owner.DesignerHost);
                    }

                    public override bool ShouldSerializeValue(object component)
                    {
                        return !_owner._toolStripState.IsEqual();
                    }

                    public override Type ComponentType
                    {
                        get { return _owner.GetType(); }
                    }

                    public override bool DesignTimeOnly
                    {
                        get { return true; }
                    }

                    public override bool IsReadOnly
                    {
                        get { return true; }
                    }

                    public override Type PropertyType
                    {
                        get { return _owner._toolStrip.GetType(); }
                    }
                }

                /// <summary>
                /// Read-only grid entry for one item, named after its toolbar property, for example
                /// "Print". Its reset restores the item's recorded state.
                /// </summary>
                private class ToolStripItemProperty : PropertyDescriptor
                {
                    private ToolStripItemInfo _toolStripItemInfo;
                    private PreviewToolBar _owner;

                    /// <summary>
                    /// The descriptor name comes from the property name found at construction, so
                    /// it matches the toolbar's public property and its ShouldSerializeX method.
                    /// </summary>
                    public ToolStripItemProperty(PreviewToolBar owner, ToolStripItemInfo toolStripItemInfo)
                        : base(toolStripItemInfo.PropertyName, new Attribute[] { new BrowsableAttribute(true), new TypeConverterAttribute(typeof(ToolStripItemPropTypeConverter)) })
                    {
                        _owner = owner;
                        _toolStripItemInfo = toolStripItemInfo;
                    }

                    public override bool CanResetValue(object component)
                    {
                        return !_toolStripItemInfo.State.IsEqual();
                    }

                    public override object GetValue(object component)
                    {
                        return _toolStripItemInfo.Item;
                    }

                    public override void SetValue(object component, object value)
                    {
                    }

                    public override void ResetValue(object component)
                    {
                        _toolStripItemInfo.State.Reset(_owner.DesignerHost);
                    }

                    public override bool ShouldSerializeValue(object component)
                    {
                        return !_toolStripItemInfo.State.IsEqual();
                    }

                    public override Type ComponentType
                    {
                        get { return _owner.GetType(); }
                    }

                    public override bool DesignTimeOnly
                    {
                        get { return true; }
                    }

                    public override bool IsReadOnly
                    {
                        get { return true; }
                    }

                    public override Type PropertyType
                    {
                        get { return _toolStripItemInfo.Item.GetType(); }
                    }
                }
            }
        }

        /// <summary>
        /// Represents the file toolbar.
        /// </summary>
        public class FileToolBar : PreviewToolBar
        {
            /// <summary>
            /// Wraps the file strip: Open, Save, PageSetup, Print and Reflow, in that order. The
            /// base constructor finds each of them through the properties below.
            /// </summary>
            internal FileToolBar(PreviewToolBars owner, ToolStrip toolStrip)
                : base(owner, toolStrip)
            {
            }

            /// <summary>
            /// Plain pass-throughs to the item's ToolTipText, kept out of the grid and out of
            /// IntelliSense by the attributes.
            /// </summary>
            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipFileOpen
            {
                get { return Open.ToolTipText; }
                set { Open.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipFileOpen()
            {
                return Open.ToolTipText != Localization.Strings.PreviewAction.ToolTipFileOpen && string.IsNullOrEmpty(Open.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipFileSave
            {
                get { return Save.ToolTipText; }
                set { Save.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipFileSave()
            {
                return Save.ToolTipText != Localization.Strings.PreviewAction.ToolTipFileSave && string.IsNullOrEmpty(Save.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipPageSetup
            {
                get { return PageSetup.ToolTipText; }
                set { PageSetup.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipPageSetup()
            {
                return PageSetup.ToolTipText != Localization.Strings.PreviewAction.ToolTipPageSetup && string.IsNullOrEmpty(PageSetup.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipPrint
            {
                get { return Print.ToolTipText; }
                set { Print.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipPrint()
            {
                return Print.ToolTipText != Localization.Strings.PreviewAction.ToolTipPrint && string.IsNullOrEmpty(Print.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipReflow
            {
                get { return Reflow.ToolTipText; }
                set { Reflow.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipReflow()
            {
                return Reflow.ToolTipText != Localization.Strings.PreviewAction.ToolTipReflow && string.IsNullOrEmpty(Reflow.ToolTipText);
            }

            /// <summary>
            /// Named for the Open property, so the designer writes Open only when the open button's
            /// recorded state differs, or when the button is hidden.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeOpen()
            {
                return !ToolStripItems[Open].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeSave()
            {
                return !ToolStripItems[Save].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializePageSetup()
            {
                return !ToolStripItems[PageSetup].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializePrint()
            {
                return !ToolStripItems[Print].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeReflow()
            {
                return !ToolStripItems[Reflow].State.IsEqual();
            }

            /// <summary>
            /// Flag governing the whole file toolbar in AvailablePreviewActions.
            /// </summary>
            public override FenleVelActionFlags PreviewAction
            {
                get { return FenleVelActionFlags.File; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripSplitButton Open
            {
                // Returns the control's private field, the same instance that the base constructor
                // matched by reference when it named the entry.
                get { return PreviewControl.btnFileOpen; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton Save
            {
                get { return PreviewControl.btnFileSave; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton PageSetup
            {
                get { return PreviewControl.btnPageSetup; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton Print
            {
                get { return PreviewControl.btnPrint; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton Reflow
            {
                get { return PreviewControl.btnReflow; }
            }
        }

        /// <summary>
        /// Represents the page view toolbar.
        /// </summary>
        public class PageToolBar : PreviewToolBar
        {
            /// <summary>
            /// Wraps the page view strip: Single, Continuous, Facing and FacingContinuous. None of
            /// these is a split button, so the toolbar has exactly four entries.
            /// </summary>
            internal PageToolBar(PreviewToolBars owner, ToolStrip toolStrip)
                : base(owner, toolStrip)
            {
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipViewSinglePage
            {
                get { return Single.ToolTipText; }
                set { Single.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipViewSinglePage()
            {
                return Single.ToolTipText != Localization.Strings.PreviewAction.ToolTipViewSinglePage && string.IsNullOrEmpty(Single.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipViewContinuous
            {
                get { return Continuous.ToolTipText; }
                set { Continuous.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipViewContinuous()
            {
                return Continuous.ToolTipText != Localization.Strings.PreviewAction.ToolTipViewContinuous && string.IsNullOrEmpty(Continuous.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipViewFacing
            {
                get { return Facing.ToolTipText; }
                set { Facing.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipViewFacing()
            {
                return Facing.ToolTipText != Localization.Strings.PreviewAction.ToolTipViewFacing && string.IsNullOrEmpty(Facing.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipViewFacingContinuous
            {
                get { return FacingContinuous.ToolTipText; }
                set { FacingContinuous.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipViewFacingContinuous()
            {
                return FacingContinuous.ToolTipText != Localization.Strings.PreviewAction.ToolTipViewFacingContinuous && string.IsNullOrEmpty(FacingContinuous.ToolTipText);
            }

            /// <summary>
            /// Each view button is written by the designer only when its recorded state differs or
            /// when its action is hidden.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeSingle()
            {
                return !ToolStripItems[Single].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeContinuous()
            {
                return !ToolStripItems[Continuous].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeFacing()
            {
                return !ToolStripItems[Facing].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeFacingContinuous()
            {
                return !ToolStripItems[FacingContinuous].State.IsEqual();
            }

            public override FenleVelActionFlags PreviewAction
            {
                get { return FenleVelActionFlags.PageView; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton Single
            {
                get { return PreviewControl.btnPageSingle; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton Continuous
            {
                get { return PreviewControl.btnPageContinuous; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton Facing
            {
                get { return PreviewControl.btnPageFacing; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton FacingContinuous
            {
                get { return PreviewControl.btnPageFacingContinuous; }
            }
        }

        /// <summary>
        /// Represents the navigation toolbar.
        /// </summary>
        public class NavigationToolBar : PreviewToolBar
        {
            /// <summary>
            /// Wraps the navigation strip's nine non-separator items, from GoFirst through
            /// HistoryNext. The history split buttons have no drop-down items at construction, so
            /// they add no extra entries.
            /// </summary>
            internal NavigationToolBar(PreviewToolBars owner, ToolStrip toolStrip)
                : base(owner, toolStrip)
            {
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipGoToFirstPage
            {
                get { return GoFirst.ToolTipText; }
                set { GoFirst.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipGoToFirstPage()
            {
                return GoFirst.ToolTipText != Localization.Strings.PreviewAction.ToolTipGoToFirstPage && string.IsNullOrEmpty(GoFirst.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipGoToPrevPage
            {
                get { return GoPrev.ToolTipText; }
                set { GoPrev.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipGoToPrevPage()
            {
                return GoPrev.ToolTipText != Localization.Strings.PreviewAction.ToolTipGoToPrevPage && string.IsNullOrEmpty(GoPrev.ToolTipText);
            }

            /// <summary>
            /// Pass-through to the page number box. No tooltip is assigned to that box in
            /// InitializeComponent, and EndInit does not re-localize it.
            /// </summary>
            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipPageNo
            {
                get { return PageNo.ToolTipText; }
                set { PageNo.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipPageNo()
            {
                return PageNo.ToolTipText != Localization.Strings.PreviewAction.ToolTipPageNo && string.IsNullOrEmpty(PageNo.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipGoToNextPage
            {
                get { return GoNext.ToolTipText; }
                set { GoNext.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipGoToNextPage()
            {
                return GoNext.ToolTipText != Localization.Strings.PreviewAction.ToolTipGoToNextPage && string.IsNullOrEmpty(GoNext.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipGoToLastPage
            {
                get { return GoLast.ToolTipText; }
                set { GoLast.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipGoToLastPage()
            {
                return GoLast.ToolTipText != Localization.Strings.PreviewAction.ToolTipGotoLastPage && string.IsNullOrEmpty(GoLast.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipHistoryPrev
            {
                get { return HistoryPrev.ToolTipText; }
                set { HistoryPrev.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipHistoryPrev()
            {
                return HistoryPrev.ToolTipText != Localization.Strings.PreviewAction.ToolTipHistoryPrev && string.IsNullOrEmpty(HistoryPrev.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipHistoryNext
            {
                get { return HistoryNext.ToolTipText; }
                set { HistoryNext.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipHistoryNext()
            {
                return HistoryNext.ToolTipText != Localization.Strings.PreviewAction.ToolTipHistoryNext && string.IsNullOrEmpty(HistoryNext.ToolTipText);
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeGoFirst()
            {
                return !ToolStripItems[GoFirst].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeGoPrev()
            {
                return !ToolStripItems[GoPrev].State.IsEqual();
            }

            /// <summary>
            /// The label's Text is recorded, so changing the "page" label text makes the designer
            /// write LblPage.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeLblPage()
            {
                return !ToolStripItems[LblPage].State.IsEqual();
            }

            /// <summary>
            /// The page box's Text is not recorded, so typing a page number never makes the
            /// designer write PageNo.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializePageNo()
            {
                return !ToolStripItems[PageNo].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeLblOfPages()
            {
                return !ToolStripItems[LblOfPages].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeGoNext()
            {
                return !ToolStripItems[GoNext].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeGoLast()
            {
                return !ToolStripItems[GoLast].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeHistoryPrev()
            {
                return !ToolStripItems[HistoryPrev].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeHistoryNext()
            {
                return !ToolStripItems[HistoryNext].State.IsEqual();
            }

            public override FenleVelActionFlags PreviewAction
            {
                get { return FenleVelActionFlags.Navigation; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton GoFirst
            {
                get { return PreviewControl.btnGoFirst; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton GoPrev
            {
                get { return PreviewControl.btnGoPrev; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripLabel LblPage
            {
                get { return PreviewControl.lblPage; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripTextBox PageNo
            {
                get { return PreviewControl.txtPageNo; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripLabel LblOfPages
            {
                get { return PreviewControl.lblOfPages; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton GoNext
            {
                get { return PreviewControl.btnGoNext; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton GoLast
            {
                get { return PreviewControl.btnGoLast; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripSplitButton HistoryPrev
            {
                get { return PreviewControl.btnHistoryPrev; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripSplitButton HistoryNext
            {
                get { return PreviewControl.btnHistoryNext; }
            }
        }

        /// <summary>
        /// Represents the zoom toolbar.
        /// </summary>
        public class ZoomToolBar : PreviewToolBar
        {
            /// <summary>
            /// Wraps the zoom strip. The split button ZoomTool is followed by its two menu items,
            /// then ZoomOut, ZoomFactor, DropZoomFactor and ZoomIn.
            /// </summary>
            internal ZoomToolBar(PreviewToolBars owner, ToolStrip toolStrip)
                : base(owner, toolStrip)
            {
            }

            /// <summary>
            /// Pass-through to the zoom split button's tooltip. The button starts with the zoom-in
            /// tool's string, matching EndInit.
            /// </summary>
            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipZoomTool
            {
                get { return ZoomTool.ToolTipText; }
                set { ZoomTool.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipZoomTool()
            {
                return ZoomTool.ToolTipText != Localization.Strings.PreviewAction.ToolTipToolZoomIn && string.IsNullOrEmpty(ZoomTool.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipZoomIn
            {
                get { return ZoomIn.ToolTipText; }
                set { ZoomIn.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipZoomIn()
            {
                return ZoomIn.ToolTipText != Localization.Strings.PreviewAction.ToolTipZoomIn && string.IsNullOrEmpty(ZoomIn.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipZoomOut
            {
                get { return ZoomOut.ToolTipText; }
                set { ZoomOut.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipZoomOut()
            {
                return ZoomOut.ToolTipText != Localization.Strings.PreviewAction.ToolTipZoomOut && string.IsNullOrEmpty(ZoomOut.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipToolZoomIn
            {
                get { return ZoomInTool.ToolTipText; }
                set { ZoomInTool.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipToolZoomIn()
            {
                return ZoomInTool.ToolTipText != Localization.Strings.PreviewAction.ToolTipToolZoomIn && string.IsNullOrEmpty(ZoomInTool.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipToolZoomOut
            {
                get { return ZoomOutTool.ToolTipText; }
                set { ZoomOutTool.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipToolZoomOut()
            {
                return ZoomOutTool.ToolTipText != Localization.Strings.PreviewAction.ToolTipToolZoomOut && string.IsNullOrEmpty(ZoomOutTool.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipZoomFactor
            {
                get { return ZoomFactor.ToolTipText; }
                set { ZoomFactor.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipZoomFactor()
            {
                return ZoomFactor.ToolTipText != Localization.Strings.PreviewAction.ToolTipZoomFactor && string.IsNullOrEmpty(ZoomFactor.ToolTipText);
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeZoomTool()
            {
                // The split button's drop-down items are not part of its recorded state. The two
                // menu items are compared through their own entries.
                return !ToolStripItems[ZoomTool].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeZoomInTool()
            {
                return !ToolStripItems[ZoomInTool].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeZoomOutTool()
            {
                return !ToolStripItems[ZoomOutTool].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeZoomOut()
            {
                return !ToolStripItems[ZoomOut].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeZoomFactor()
            {
                // The text box's Text is not recorded, so the displayed zoom value never counts as
                // a change.
                return !ToolStripItems[ZoomFactor].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeDropZoomFactor()
            {
                return !ToolStripItems[DropZoomFactor].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeZoomIn()
            {
                return !ToolStripItems[ZoomIn].State.IsEqual();
            }

            public override FenleVelActionFlags PreviewAction
            {
                get { return FenleVelActionFlags.Zoom; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripSplitButton ZoomTool
            {
                get { return PreviewControl.btnZoomTool; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripMenuItem ZoomInTool
            {
                get { return PreviewControl.itemZoomInTool; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripMenuItem ZoomOutTool
            {
                get { return PreviewControl.itemZoomOutTool; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton ZoomOut
            {
                get { return PreviewControl.btnZoomOut; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripTextBox ZoomFactor
            {
                // The text box and the drop-down button are both tagged ZoomFactor, so hiding
                // either through its Visible descriptor hides both.
                get { return PreviewControl.txtZoomFactor; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripDropDownButton DropZoomFactor
            {
                get { return PreviewControl.dropZoomFactor; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton ZoomIn
            {
                get { return PreviewControl.btnZoomIn; }
            }
        }

        /// <summary>
        /// Represents the text tools toolbar.
        /// </summary>
        public class TextToolBar : PreviewToolBar
        {
            /// <summary>
            /// Wraps the text tools strip: Hand, SelectText and Find. Its flag is Text.
            /// </summary>
            internal TextToolBar(PreviewToolBars owner, ToolStrip toolStrip)
                : base(owner, toolStrip)
            {
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipToolHand
            {
                get { return Hand.ToolTipText; }
                set { Hand.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipToolHand()
            {
                return Hand.ToolTipText != Localization.Strings.PreviewAction.ToolTipToolHand && string.IsNullOrEmpty(Hand.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipToolTextSelect
            {
                get { return SelectText.ToolTipText; }
                set { SelectText.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipToolTextSelect()
            {
                return SelectText.ToolTipText != Localization.Strings.PreviewAction.ToolTipToolTextSelect && string.IsNullOrEmpty(SelectText.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipFind
            {
                get { return Find.ToolTipText; }
                set { Find.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipFind()
            {
                return Find.ToolTipText != Localization.Strings.PreviewAction.ToolTipFind && string.IsNullOrEmpty(Find.ToolTipText);
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeHand()
            {
                return !ToolStripItems[Hand].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeSelectText()
            {
                return !ToolStripItems[SelectText].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeFind()
            {
                return !ToolStripItems[Find].State.IsEqual();
            }

            public override FenleVelActionFlags PreviewAction
            {
                get { return FenleVelActionFlags.Text; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton Hand
            {
                get { return PreviewControl.btnHandTool; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton SelectText
            {
                get { return PreviewControl.btnSelectTextTool; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton Find
            {
                get { return PreviewControl.btnFind; }
            }
        }

        /// <summary>
        /// Represents the search toolbar.
        /// </summary>
        public class SearchToolBar : PreviewToolBar
        {
            /// <summary>
            /// Wraps the search strip, which starts hidden. Its seven non-separator items run from
            /// SearchLabel to CloseSearch, and its flag is Search.
            /// </summary>
            internal SearchToolBar(PreviewToolBars owner, ToolStrip toolStrip)
                : base(owner, toolStrip)
            {
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipSearchNext
            {
                get { return SearchNext.ToolTipText; }
                set { SearchNext.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipSearchNext()
            {
                return SearchNext.ToolTipText != Localization.Strings.PreviewAction.ToolTipSearchNext && string.IsNullOrEmpty(SearchNext.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipSearchPrevious
            {
                get { return SearchPrevious.ToolTipText; }
                set { SearchPrevious.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipSearchPrevious()
            {
                return SearchPrevious.ToolTipText != Localization.Strings.PreviewAction.ToolTipSearchPrevious && string.IsNullOrEmpty(SearchPrevious.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipMatchCase
            {
                get { return MatchCase.ToolTipText; }
                set { MatchCase.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipMatchCase()
            {
                return MatchCase.ToolTipText != Localization.Strings.PreviewAction.ToolTipMatchCase && string.IsNullOrEmpty(MatchCase.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipMatchWholeWord
            {
                get { return MatchWholeWord.ToolTipText; }
                set { MatchWholeWord.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipMatchWholeWord()
            {
                return MatchWholeWord.ToolTipText != Localization.Strings.PreviewAction.ToolTipMatchWholeWord && string.IsNullOrEmpty(MatchWholeWord.ToolTipText);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string ToolTipCloseSearch
            {
                get { return CloseSearch.ToolTipText; }
                set { CloseSearch.ToolTipText = value; }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected bool ShouldSerializeToolTipCloseSearch()
            {
                return CloseSearch.ToolTipText != Localization.Strings.PreviewAction.ToolTipCloseSearch && string.IsNullOrEmpty(CloseSearch.ToolTipText);
            }

            /// <summary>
            /// The label's Text is recorded, so a changed "find" label makes the designer write
            /// SearchLabel.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeSearchLabel()
            {
                return !ToolStripItems[SearchLabel].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeSearchText()
            {
                // The search box's Text and Lines are not recorded, so the search text itself is
                // never serialized through this state.
                return !ToolStripItems[SearchText].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeSearchNext()
            {
                return !ToolStripItems[SearchNext].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeSearchPrevious()
            {
                return !ToolStripItems[SearchPrevious].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeMatchCase()
            {
                // Checked and CheckState are not recorded for buttons, so toggling Match case at
                // run time does not count as a change.
                return !ToolStripItems[MatchCase].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeMatchWholeWord()
            {
                return !ToolStripItems[MatchWholeWord].State.IsEqual();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual bool ShouldSerializeCloseSearch()
            {
                return !ToolStripItems[CloseSearch].State.IsEqual();
            }

            public override FenleVelActionFlags PreviewAction
            {
                get { return FenleVelActionFlags.Search; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripLabel SearchLabel
            {
                get { return PreviewControl.lblSearch; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripTextBox SearchText
            {
                get { return PreviewControl.txtSearchText; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton SearchNext
            {
                get { return PreviewControl.btnSearchNext; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton SearchPrevious
            {
                get { return PreviewControl.btnSearchPrevious; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton MatchCase
            {
                get { return PreviewControl.btnMatchCase; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton MatchWholeWord
            {
                get { return PreviewControl.btnMatchWholeWord; }
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ToolStripButton CloseSearch
            {
                get { return PreviewControl.btnCloseSearch; }
            }
        }

        #endregion Toolbars
    }
}
