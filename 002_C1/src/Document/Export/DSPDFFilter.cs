using System;
using System.Drawing;
using System.Globalization;
using GrapeCity.Documents.Pdf.Security;
using C1.Pdf;
using DocInfo = GrapeCity.Documents.Pdf.DocumentInfo;
using GrapeCity.Documents.Pdf;
using C1.Document.Util;
using System.IO.Compression;
using EncryptionType = C1.Pdf.PdfEncryptionType;

namespace C1.Document.Export
{
	/// <summary>
	/// Exports C1Report document as PDF file using EldeRaDocument.
	/// </summary>
	public class PdfExportProvider : ExportProvider
	{
		/// <summary>
		/// Creates a new filter on every call, so settings never carry over between exports.
		/// </summary>
		public override ExportFilter NewExporter()
		{
			return new PdfFilter();
		}
		/// <summary>
		/// Provides the file extension for the output format.
		/// </summary>
		public override string DefaultExtension
		{
			get { return "pdf"; }
		}
		/// <summary>
		/// Gets the human-readable name the derived export provider class represents.
		/// </summary>
		/// <value>The string instance that represents the export format.</value>
		public override string FormatName
		{
			get { return Strings.ExportPdf; }
		}

		/// <summary>
		/// Gets a combination supported document info fields.
		/// </summary>
		/// <value>DocumentInfoFields enum value.</value>
		public override DocumentInfoFields SupportedDocumentInfoFields
		{
			get
			{
				// These are the document info fields that InitPdfDoc copies into the PDF.
				return DocumentInfoFields.Title
					| DocumentInfoFields.Author
					| DocumentInfoFields.Subject
					| DocumentInfoFields.Creator
					| DocumentInfoFields.Keywords
					| DocumentInfoFields.Producer;
			}
		}
	}

	/// <summary>
	/// Represents outputter that exports data to the PDF format.
	/// </summary>
	public class PdfFilter : GraphicsFilter
	{
		#region fields
		private bool _embedFonts = false;
		private bool _useOutlines = true;
		private bool _useCompression = true;
		private bool _pdfACompatible = true;
		private PdfSecurityOptions _pdfSecurity = null;

		private int _numberOfExportedPages;
		private GrapeCity.Documents.Pdf.EldeRaDocument _pdfDoc;

		protected C1Graphics m_graphics = null;
		#endregion

		#region implementation
		/// <summary>
		/// Initializes the PDF document and graphics interface.
		/// </summary>
		protected override void Init()
		{
			InitPdfDoc();
			// No native graphics exist yet; each page's graphics are attached in ExportPage.
			m_graphics = new C1EldeRaGraphics(null);
		}

		/// <summary>
		/// Set the properties of the PDF document and its document info.
		/// </summary>
		protected void InitPdfDoc()
		{
			_numberOfExportedPages = 0;
			// A new document is created for each export, so state from a previous run is not
			// reused.
			this._pdfDoc = new GrapeCity.Documents.Pdf.EldeRaDocument(Utils.Creator);
			// PDF/A takes priority: font embedding is set only when PDF/A is off, as a subset or
			// not at all.
			if (PdfACompatible)
				this._pdfDoc.ConformanceLevel = GrapeCity.Documents.Pdf.PdfAConformanceLevel.PdfA2b;
			else
				this._pdfDoc.FontEmbedMode = EmbedFonts ? GrapeCity.Documents.Pdf.FontEmbedMode.EmbedSubset : GrapeCity.Documents.Pdf.FontEmbedMode.NotEmbed;


			this._pdfDoc.CompressionLevel = UseCompression ? System.IO.Compression.CompressionLevel.Optimal : System.IO.Compression.CompressionLevel.NoCompression;
			// Metadata is set to null before the document info fields are filled in.
			this._pdfDoc.Metadata = null;

			//init info
			DocInfo info = this._pdfDoc.DocumentInfo;
			DocumentInfo thisDocInfo = (DocumentInfo != null) ? DocumentInfo : this.Document.DocumentInfo;

			// Producer falls back to a fixed name when no info is given or its Producer is empty.
			info.Producer = string.IsNullOrEmpty(thisDocInfo?.Producer) ? "VelteNor FlexReport" : thisDocInfo.Producer;
			if (thisDocInfo != null)
			{
				info.Title = thisDocInfo.Title;
				info.Author = thisDocInfo.Author;
				info.Subject = thisDocInfo.Subject;
				string[] keywords = thisDocInfo.Keywords;
				if (keywords != null && keywords.Length != 0)
				{
					System.Text.StringBuilder keywordsResult = new System.Text.StringBuilder();
					foreach (string keyword in keywords)
					{
						// Each keyword entry may hold several keys separated by tabs or line
						// breaks; empty keys are dropped and the rest are joined with ", ".
						string[] keys = keyword.Split(new char[] { '\t', '\n', '\r' });
						foreach (string key in keys)
						{
							string newKey = key.Trim();
							if (newKey != string.Empty)
							{
								if (keywordsResult.Length > 0)
									keywordsResult.Append(", ");
								keywordsResult.Append(newKey);
							}
						}
					}
					if (keywordsResult.Length > 0)
						info.Keywords = keywordsResult.ToString();
				}
				info.Creator = thisDocInfo.Creator;
			}
			if (_pdfSecurity != null)
			{
				// Unlike the C1.Pdf engine, encryption is applied only when at least one password
				// is set.
				if (!string.IsNullOrEmpty(_pdfSecurity.OwnerPassword) || !string.IsNullOrEmpty(_pdfSecurity.UserPassword))
				{
					GrapeCity.Documents.Pdf.Security.Security sec = this._pdfDoc.Security;
					PdfSecurityOptions securityOpt = PdfSecurityOptions;
					SecurityHandlerBase securityHandler = null;
					// 256-bit options use 256-bit AES through the revision 6 handler; 128-bit options
					// use RC4 through the revision 4 handler.
					if (securityOpt.EncryptionType == EncryptionType.Standard256bit)
					{
						StandardSecurityHandlerRev6 sec6 = new StandardSecurityHandlerRev6();
						sec6.EncryptStrings = true;
						sec6.PrintingPermissions = securityOpt.AllowPrint ? PrintingPermissions.Enabled : PrintingPermissions.Prohibited;
						sec6.CopyContent = securityOpt.AllowCopyContent;
						sec6.EditingPermissions = securityOpt.AllowEditContent ? EditingPermissions.PermitAll : (securityOpt.AllowEditAnnotations ? EditingPermissions.PermitEditAnnotations : EditingPermissions.Deny);
						sec6.OwnerPassword = securityOpt.OwnerPassword;
						sec6.UserPassword = securityOpt.UserPassword;
						securityHandler = sec6;
					}
					else if (securityOpt.EncryptionType == EncryptionType.Standard128bit)
					{
						StandardSecurityHandlerRev4 sec4 = new StandardSecurityHandlerRev4();
						sec4.EncryptionAlgorithm = EncryptionAlgorithm.RC4;
						sec4.EncryptStrings = true;
						sec4.PrintingPermissions = securityOpt.AllowPrint ? PrintingPermissions.Enabled : PrintingPermissions.Prohibited;
						sec4.CopyContent = securityOpt.AllowCopyContent;
						// Content editing implies annotation editing; annotations alone get the
						// narrower permission.
						sec4.EditingPermissions = securityOpt.AllowEditContent ? EditingPermissions.PermitAll : (securityOpt.AllowEditAnnotations ? EditingPermissions.PermitEditAnnotations : EditingPermissions.Deny);
						sec4.OwnerPassword = securityOpt.OwnerPassword;
						sec4.UserPassword = securityOpt.UserPassword;
						securityHandler = sec4;
					}
					else if (securityOpt.EncryptionType == EncryptionType.Standard40bit)
					{
						StandardSecurityHandlerRev2 sec2 = new StandardSecurityHandlerRev2();
						sec2.AllowEditContent = securityOpt.AllowEditContent;
						sec2.AllowPrint = securityOpt.AllowPrint;
						sec2.AllowCopyContent = securityOpt.AllowCopyContent;
						sec2.AllowEditAnnotations = securityOpt.AllowEditAnnotations;
						sec2.OwnerPassword = securityOpt.OwnerPassword;
						sec2.UserPassword = securityOpt.UserPassword;
						securityHandler = sec2;
					}
					// For any other encryption type the handler stays null, so no encryption is
					// set.
					sec.EncryptHandler = securityHandler;
				}
			}
		}

		/// <summary>
		/// Clears the document and dispose the graphics.
		/// </summary>
		protected override void Deinit()
		{
			this._pdfDoc.Clear();

			m_graphics.Dispose();
			m_graphics = null;
		}

		/// <summary>
		/// Adds the bookmarks to the PDF document.
		/// </summary>
		/// <param name="aOutlines">Bookmarks collection.</param>
		/// <param name="aNodes">Outline nodes of the PDF document.</param>
		private void AddOutlineNodes(OutlineNodeCollection aOutlines, GrapeCity.Documents.Pdf.OutlineNodeCollection aNodes)
		{
			foreach (OutlineNode on in aOutlines)
			{
				// Only named bookmark targets are added; page targets and bookmarks this graphics
				// object never recorded are skipped together with their children.
				if (on.LinkTarget is C1LinkTarget lt)
				{
					if (m_graphics is C1EldeRaGraphics graph)
					{
						string bookmark = lt.Bookmark;
						if (bookmark!=null&&graph.Bookmarks.ContainsKey(bookmark))
						{
							var dest = graph.Bookmarks[bookmark];
							// The destination uses the page recorded for the bookmark and its Y
							// position only.
							var node = new GrapeCity.Documents.Pdf.OutlineNode(on.Caption, new DestinationXYZ(dest.Item1, (float)dest.Item2.Y), false);
							aNodes.Add(node);
							if (on.HasChildren)
								AddOutlineNodes(on.Children, node.Children);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds Outline nodes if needed and saves the document.
		/// </summary>
		protected override void ExportFinished()
		{
			// Outlines are added here only when UseOutlines is set.
			if (UseOutlines)
				AddOutlineNodes(Document.Outlines, _pdfDoc.Outlines);
			// EndDoc finishes writing to the stream opened by StartDoc, so no separate save is
			// needed.
			this._pdfDoc.EndDoc();
		}

		/// <summary>
		/// Creates a new page or draws on the current for the given C1Page instance.
		/// </summary>
		/// <param name="page">The C1Page instance to draw.</param>
		protected override void ExportPage(C1Page page)
		{
			// The output stream opens on the first page; an export with no pages never calls
			// StartDoc before EndDoc.
			if (_numberOfExportedPages == 0) this._pdfDoc.StartDoc(GetMainStream());

			// The page size must be set before NewPage so the new page takes this size.
			this._pdfDoc.PageSize = new SizeF(
				(float)Unit.Convert(page.FullWidth, this.Document.MeasurementUnits, UnitTypeEnum.Point),
					(float)Unit.Convert(page.FullHeight, this.Document.MeasurementUnits, UnitTypeEnum.Point));
			double ex = this._pdfDoc.PageSize.Width / Unit.Convert(page.FullWidth, this.Document.MeasurementUnits, UnitTypeEnum.Dip);
			double ey = this._pdfDoc.PageSize.Height / Unit.Convert(page.FullHeight, this.Document.MeasurementUnits, UnitTypeEnum.Dip);
			(m_graphics as C1ExportGraphics)?.PageScale(ex, ey);

			// Each C1Page gets a new PDF page, and the graphics object is pointed at that page
			// before drawing.
			var pdfPage = _pdfDoc.NewPage();
			if (m_graphics is C1EldeRaGraphics gc)
				gc.PdfPage = pdfPage;
			m_graphics.NativeGraphics = pdfPage.Graphics;
			// The native resolution is matched to the wrapper's DpiX so both use the same scale.
			m_graphics.NativeGraphics.Resolution = (float)(m_graphics.DpiX);
			// The transform is reset so each page starts untransformed.
			m_graphics.ResetTransform();
			page.Draw(m_graphics, new C1.Interop.Point(0, 0), null, null, DrawAttrs.Default);
			_numberOfExportedPages++;
		}

		internal string FormatNumber(double v)
		{
			return v.ToString("0.###", CultureInfo.InvariantCulture);
		}

		#endregion

		#region overrides
		/// <summary>
		/// Verifies if a DocumentOutputter can export specified range.
		/// </summary>
		/// <param name="rangeType">An OutputRangeType value.</param>
		/// <returns></returns>
		public override bool CanExportRange(OutputRangeType rangeType)
		{
			// Every range type is accepted.
			return true;
		}
		#endregion

		#region public
		/// <summary>
		/// Gets or sets a value which indicates whether the font for text should be embedded.
		/// </summary>
		/// <value>True if should be embedded, false otherwise.</value>
		public bool EmbedFonts
		{
			get { return _embedFonts; }
			set { _embedFonts = value; }
		}

		/// <summary>
		/// Gets or sets a value which indicates the outputter uses the document outlines.
		/// </summary>
		/// <remarks>Default value is true.</remarks>
		public bool UseOutlines
		{
			get { return _useOutlines; }
			set { _useOutlines = value; }
		}
		/// <summary>
		/// Gets or sets a value which indicates if this PdfFilter must produce PDF-A compatible document.
		/// </summary>
		/// <remarks>Default value is true.</remarks>
		public bool PdfACompatible
		{
			get { return _pdfACompatible; }
			set { _pdfACompatible = value; }
		}

		/// <summary>
		/// Gets or sets a value which indicates wheteher the document must be compressed when saving.
		/// </summary>		
		public bool UseCompression
		{
			get { return _useCompression; }
			set { _useCompression = value; }
		}

		/// <summary>
		/// Gets an instance of PdfSecurityOptions that provides export options for encryption and security.
		/// </summary>
		/// <remarks>Immediately instance of the PdfSecurityOptions will be created if it was not done earlier.</remarks>
		public PdfSecurityOptions PdfSecurityOptions
		{
			get
			{
				if (_pdfSecurity == null)
					_pdfSecurity = new PdfSecurityOptions();
				return _pdfSecurity;
			}
		}
		#endregion

		public override ExportProvider ExportProvider {
			get {
				return C1.Document.Export.ExportProvider.PdfExportProvider;
			}
		}
	}
}
