/*
 * Shows a report preview form. InitializeComponent builds the preview control, binds its pane to
 * the document field and appends a help button to the text toolbar. The constructor then resets
 * the document to A4 with 1.5 cm margins and 7-point Arial, and sets the search-panel and caption
 * texts from localized resources. On Load, the license state decides whether an embedded JPEG
 * becomes the page watermark. The preview control and document are protected fields, open to
 * subclasses.
 */
using C1.FenleVel;
using C1.Win.FenleVel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.ProgramManagement;

namespace Evdania.Viewer.Core
{
	public class FrmShowReportBasis : FrmBaseWithViewerLogo
	{
		private IContainer components;

		protected C1PrintPreviewControl c1PrintPreviewControl1;

		protected C1PrintDocument document;

		private ToolStripButton btnHelp;

		static FrmShowReportBasis()
		{
			// The static constructor runs before the first instance is built, so the library's own
			// UI strings are already read from this assembly's embedded resources when any preview
			// control is created.
			C1.Win.FenleVel.Localization.Strings.ResourceManager = new ResourceManager("Evdania.Viewer.Core.C1LocalizedResources.C1.Win.C1Report.2", typeof(FrmShowReportBasis).Assembly);
		}

		public FrmShowReportBasis()
		{
			InitializeComponent();
			// The InterneDarstellung setting both shows the Open button and unlocks the two native
			// export formats below.
			c1PrintPreviewControl1.ToolBars.File.Open.Visible = Evdania.Viewer.Core.Properties.Settings.Default.InterneDarstellung;
			if (Evdania.Viewer.Core.Properties.Settings.Default.InterneDarstellung)
			{
				foreach (ExporterOptions item in c1PrintPreviewControl1.PreviewPane.ExportOptions.Content)
				{
					// Only the providers with these two format keys are enabled; every other
					// export entry keeps its default state.
					if (item.ExportProvider.FormatKey == "C1dExportProvider" || item.ExportProvider.FormatKey == "C1dxExportProvider")
					{
						item.Enabled = true;
					}
				}
			}
			// These steps run after InitializeComponent, so they override its designer values; for
			// example, EmfType EmfPlusDual becomes EmfOnly here.
			document.Clear();
			document.PageLayout.PageSettings.PaperKind = PaperKind.A4;
			document.PageLayout.PageSettings.BottomMargin = "1.5cm";
			document.PageLayout.PageSettings.TopMargin = "1.5cm";
			document.PageLayout.PageSettings.RightMargin = "1.5cm";
			document.PageLayout.PageSettings.LeftMargin = "1.5cm";
			document.Style.Font = new Font("Arial", 7f);
			document.EmfType = EmfType.EmfOnly;
			c1PrintPreviewControl1.PreviewTextSearchPanel.FindWhatText = Evdania.Viewer.Core.Properties.Resources.FindWhatText;
			c1PrintPreviewControl1.PreviewTextSearchPanel.HideButtonText = Evdania.Viewer.Core.Properties.Resources.HideButtonText;
			c1PrintPreviewControl1.PreviewTextSearchPanel.MatchCaseText = Evdania.Viewer.Core.Properties.Resources.MatchCaseText;
			c1PrintPreviewControl1.PreviewTextSearchPanel.MatchWordText = Evdania.Viewer.Core.Properties.Resources.MatchWordText;
			c1PrintPreviewControl1.PreviewTextSearchPanel.TextCaptionText = Evdania.Viewer.Core.Properties.Resources.TextCaptionText;
			c1PrintPreviewControl1.PreviewTextSearchPanel.PageCaptionText = Evdania.Viewer.Core.Properties.Resources.PageCaptionText;
			c1PrintPreviewControl1.PreviewTextSearchPanel.SearchButtonText = Evdania.Viewer.Core.Properties.Resources.SearchButtonText;
			c1PrintPreviewControl1.PreviewTextSearchPanel.SearchUpText = Evdania.Viewer.Core.Properties.Resources.SearchUpText;
			c1PrintPreviewControl1.ThumbnailViewCaption = Evdania.Viewer.Core.Properties.Resources.ThumbnailViewCaption;
			c1PrintPreviewControl1.OutlineViewCaption = Evdania.Viewer.Core.Properties.Resources.OutlineViewCaption;
			c1PrintPreviewControl1.PreviewThumbnailView.PageNoFmt = Evdania.Viewer.Core.Properties.Resources.PageNumberFormat;
		}

		private void FrmShowReport_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.Berichtsvoransicht);
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			// Passing null works because the help handler never reads its event arguments.
			FrmShowReport_HelpButtonClicked(sender, null);
		}

		private void FrmShowReportBasis_Load(object sender, EventArgs e)
		{
			// Demo is checked first and wins over the school license. A German UI culture gets the
			// German school image; any other culture gets the English one.
			if (LizenzManager.Instance.IsDemo)
			{
				SetWatermark("Demo");
			}
			else if (LizenzManager.Instance.IsSchullizenz)
			{
				if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de")
				{
					SetWatermark("Schulversion");
				}
				else
				{
					SetWatermark("Schulversion_en");
				}
			}
			else
			{
				_ = LizenzManager.Instance.IsPrueflizenz;
			}
		}

		/// <summary>
		/// Builds the resource name from the argument, so "Demo" becomes
		/// Evdania.Viewer.Core.Icons.Demo.jpg. A missing resource yields a null stream and changes
		/// nothing. Any exception while loading is caught, so the preview still opens, just without
		/// a watermark.
		/// </summary>
		private void SetWatermark(string jpgFile)
		{
			try
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				Stream stream = null;
				stream = executingAssembly.GetManifestResourceStream(string.Format("Evdania.Viewer.Core.Icons.{0}.jpg", jpgFile));
				if (stream != null)
				{
					RenderImage renderImage = new RenderImage();
					renderImage.Image = Image.FromStream(stream);
					document.PageLayout.Watermark = renderImage;
				}
			}
			catch (Exception)
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Binds the preview pane to the document field, adds btnHelp after Find on the text
		/// toolbar, and subscribes the help and Load handlers. Most captions, images and sizes come
		/// from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Evdania.Viewer.Core.FrmShowReportBasis));
			this.c1PrintPreviewControl1 = new C1.Win.FenleVel.C1PrintPreviewControl();
			this.document = new C1.FenleVel.C1PrintDocument();
			this.btnHelp = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.c1PrintPreviewControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1PrintPreviewControl1.PreviewPane)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.document)).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.c1PrintPreviewControl1, "c1PrintPreviewControl1");
			this.c1PrintPreviewControl1.Name = "c1PrintPreviewControl1";
			this.c1PrintPreviewControl1.OutlineViewCaption = "Struktur";
			this.c1PrintPreviewControl1.PreviewPane.Document = this.document;
			this.c1PrintPreviewControl1.PreviewPane.IntegrateExternalTools = true;
			this.c1PrintPreviewControl1.PreviewPane.Name = "previewPane";
			this.c1PrintPreviewControl1.PreviewPane.TabIndex = ((int)(componentResourceManager.GetObject("c1PrintPreviewControl1.PreviewPane.TabIndex")));
			this.c1PrintPreviewControl1.PreviewPane.ZoomMode = C1.Win.FenleVel.ZoomModeEnum.ActualSize;
			this.c1PrintPreviewControl1.ThumbnailViewCaption = "Seiten";
			this.c1PrintPreviewControl1.ToolBars.File.Open.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Open.Image")));
			this.c1PrintPreviewControl1.ToolBars.File.Open.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Open.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.File.Open.Name = "btnFileOpen";
			this.c1PrintPreviewControl1.ToolBars.File.Open.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Open.Size")));
			this.c1PrintPreviewControl1.ToolBars.File.Open.Tag = "FenleVelActionEnum.FileOpen";
			this.c1PrintPreviewControl1.ToolBars.File.Open.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Open.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.File.PageSetup.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.PageSetup.Image")));
			this.c1PrintPreviewControl1.ToolBars.File.PageSetup.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.PageSetup.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.File.PageSetup.Name = "btnPageSetup";
			this.c1PrintPreviewControl1.ToolBars.File.PageSetup.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.PageSetup.Size")));
			this.c1PrintPreviewControl1.ToolBars.File.PageSetup.Tag = "FenleVelActionEnum.PageSetup";
			this.c1PrintPreviewControl1.ToolBars.File.PageSetup.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.PageSetup.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.File.Print.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Print.Image")));
			this.c1PrintPreviewControl1.ToolBars.File.Print.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Print.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.File.Print.Name = "btnPrint";
			this.c1PrintPreviewControl1.ToolBars.File.Print.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Print.Size")));
			this.c1PrintPreviewControl1.ToolBars.File.Print.Tag = "FenleVelActionEnum.Print";
			this.c1PrintPreviewControl1.ToolBars.File.Print.TextImageRelation = ((System.Windows.Forms.TextImageRelation)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Print.TextImageRelation")));
			this.c1PrintPreviewControl1.ToolBars.File.Print.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Print.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.File.Reflow.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Reflow.Image")));
			this.c1PrintPreviewControl1.ToolBars.File.Reflow.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Reflow.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.File.Reflow.Name = "btnReflow";
			this.c1PrintPreviewControl1.ToolBars.File.Reflow.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Reflow.Size")));
			this.c1PrintPreviewControl1.ToolBars.File.Reflow.Tag = "FenleVelActionEnum.Reflow";
			this.c1PrintPreviewControl1.ToolBars.File.Reflow.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Reflow.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.File.Save.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Save.Image")));
			this.c1PrintPreviewControl1.ToolBars.File.Save.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Save.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.File.Save.Name = "btnFileSave";
			this.c1PrintPreviewControl1.ToolBars.File.Save.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Save.Size")));
			this.c1PrintPreviewControl1.ToolBars.File.Save.Tag = "FenleVelActionEnum.FileSave";
			this.c1PrintPreviewControl1.ToolBars.File.Save.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.File.Save.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Image")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Name = "btnGoFirst";
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Size")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Tag = "FenleVelActionEnum.GoFirst";
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Image")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoLast.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Name = "btnGoLast";
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Size")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Tag = "FenleVelActionEnum.GoLast";
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoLast.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Image")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoNext.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Name = "btnGoNext";
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Size")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Tag = "FenleVelActionEnum.GoNext";
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoNext.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Image")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Name = "btnGoPrev";
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Size")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Tag = "FenleVelActionEnum.GoPrev";
			this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Image")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Name = "btnHistoryNext";
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Size")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Tag = "FenleVelActionEnum.HistoryNext";
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Image")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Name = "btnHistoryPrev";
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Size")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Tag = "FenleVelActionEnum.HistoryPrev";
			this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Name = "lblOfPages";
			this.c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Size")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Tag = "FenleVelActionEnum.GoPageCount";
			this.c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Text = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Text")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Name = "lblPage";
			this.c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Size")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Tag = "FenleVelActionEnum.GoPageLabel";
			this.c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Text = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Text")));
			this.c1PrintPreviewControl1.ToolBars.Navigation.ToolTipPageNo = null;
			this.c1PrintPreviewControl1.ToolBars.Page.Continuous.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Continuous.Image")));
			this.c1PrintPreviewControl1.ToolBars.Page.Continuous.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Continuous.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Page.Continuous.Name = "btnPageContinuous";
			this.c1PrintPreviewControl1.ToolBars.Page.Continuous.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Continuous.Size")));
			this.c1PrintPreviewControl1.ToolBars.Page.Continuous.Tag = "FenleVelActionEnum.PageContinuous";
			this.c1PrintPreviewControl1.ToolBars.Page.Continuous.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Continuous.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Page.Facing.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Facing.Image")));
			this.c1PrintPreviewControl1.ToolBars.Page.Facing.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Facing.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Page.Facing.Name = "btnPageFacing";
			this.c1PrintPreviewControl1.ToolBars.Page.Facing.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Facing.Size")));
			this.c1PrintPreviewControl1.ToolBars.Page.Facing.Tag = "FenleVelActionEnum.PageFacing";
			this.c1PrintPreviewControl1.ToolBars.Page.Facing.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Facing.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Image")));
			this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Name = "btnPageFacingContinuous";
			this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Size")));
			this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Tag = "FenleVelActionEnum.PageFacingContinuous";
			this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Page.Single.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Single.Image")));
			this.c1PrintPreviewControl1.ToolBars.Page.Single.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Single.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Page.Single.Name = "btnPageSingle";
			this.c1PrintPreviewControl1.ToolBars.Page.Single.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Single.Size")));
			this.c1PrintPreviewControl1.ToolBars.Page.Single.Tag = "FenleVelActionEnum.PageSingle";
			this.c1PrintPreviewControl1.ToolBars.Page.Single.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Page.Single.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Text.Find.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.Find.Image")));
			this.c1PrintPreviewControl1.ToolBars.Text.Find.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.Find.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Text.Find.Name = "btnFind";
			this.c1PrintPreviewControl1.ToolBars.Text.Find.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.Find.Size")));
			this.c1PrintPreviewControl1.ToolBars.Text.Find.Tag = "FenleVelActionEnum.Find";
			this.c1PrintPreviewControl1.ToolBars.Text.Find.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.Find.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Text.Hand.Checked = true;
			this.c1PrintPreviewControl1.ToolBars.Text.Hand.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c1PrintPreviewControl1.ToolBars.Text.Hand.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.Hand.Image")));
			this.c1PrintPreviewControl1.ToolBars.Text.Hand.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.Hand.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Text.Hand.Name = "btnHandTool";
			this.c1PrintPreviewControl1.ToolBars.Text.Hand.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.Hand.Size")));
			this.c1PrintPreviewControl1.ToolBars.Text.Hand.Tag = "FenleVelActionEnum.HandTool";
			this.c1PrintPreviewControl1.ToolBars.Text.Hand.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.Hand.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Text.SelectText.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.SelectText.Image")));
			this.c1PrintPreviewControl1.ToolBars.Text.SelectText.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.SelectText.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Text.SelectText.Name = "btnSelectTextTool";
			this.c1PrintPreviewControl1.ToolBars.Text.SelectText.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.SelectText.Size")));
			this.c1PrintPreviewControl1.ToolBars.Text.SelectText.Tag = "FenleVelActionEnum.SelectTextTool";
			this.c1PrintPreviewControl1.ToolBars.Text.SelectText.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.SelectText.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Text.ToolStrip.Dock = ((System.Windows.Forms.DockStyle)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.ToolStrip.Dock")));
			this.c1PrintPreviewControl1.ToolBars.Text.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.c1PrintPreviewControl1.ToolBars.Text.Hand,
			this.c1PrintPreviewControl1.ToolBars.Text.SelectText,
			this.c1PrintPreviewControl1.ToolBars.Text.Find,
			this.btnHelp});
			this.c1PrintPreviewControl1.ToolBars.Text.ToolStrip.Location = ((System.Drawing.Point)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.ToolStrip.Location")));
			this.c1PrintPreviewControl1.ToolBars.Text.ToolStrip.Name = "textStrip";
			this.c1PrintPreviewControl1.ToolBars.Text.ToolStrip.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.ToolStrip.Size")));
			this.c1PrintPreviewControl1.ToolBars.Text.ToolStrip.TabIndex = ((int)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Text.ToolStrip.TabIndex")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ToolTipZoomFactor = null;
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Image")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Name = "btnZoomIn";
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Size")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Tag = "FenleVelActionEnum.ZoomIn";
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Image")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Name = "itemZoomInTool";
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Size")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Tag = "FenleVelActionEnum.ZoomInTool";
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Text = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Text")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Image")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Name = "btnZoomOut";
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Size")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Tag = "FenleVelActionEnum.ZoomOut";
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Image")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Name = "itemZoomOutTool";
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Size")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Tag = "FenleVelActionEnum.ZoomOutTool";
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Text = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Text")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.ToolTipText")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool,
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool});
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Image")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.ImageTransparentColor = ((System.Drawing.Color)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.ImageTransparentColor")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Name = "btnZoomTool";
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Size = ((System.Drawing.Size)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Size")));
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Tag = "FenleVelActionEnum.ZoomInTool";
			this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.ToolTipText = ((string)(componentResourceManager.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.ToolTipText")));
			this.document.DefaultUnit = C1.FenleVel.UnitTypeEnum.Document;
			this.document.DocumentInfo.Creator = "C1Reports Engine version 2.6.20101.54108";
			this.document.EmfType = System.Drawing.Imaging.EmfType.EmfPlusDual;
			this.document.ThrowExceptionOnError = true;
			this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			componentResourceManager.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.c1PrintPreviewControl1);
			this.HelpButton = true;
			base.Name = "FrmShowReportBasis";
			base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(FrmShowReport_HelpButtonClicked);
			base.Load += new System.EventHandler(FrmShowReportBasis_Load);
			((System.ComponentModel.ISupportInitialize)(this.c1PrintPreviewControl1.PreviewPane)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1PrintPreviewControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.document)).EndInit();
			base.ResumeLayout(false);
		}
	}
}
