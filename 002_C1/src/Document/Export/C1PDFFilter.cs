using System;
using System.Drawing;
using System.Globalization;
using C1.Pdf;
using C1.Document.Util;

namespace C1.Document.Export
{
	/// <summary>
	/// Exports C1Report document as PDF file using C1PdfDocument from the component called C1.Pdf.
	/// </summary>
	public class C1PdfExportProvider : C1.Document.Export.ExportProvider
	{
		/// <summary>
		/// Creates a new filter on every call, so settings never carry over between exports.
		/// </summary>
		public override ExportFilter NewExporter()
		{
			return new C1PdfFilter();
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
			get { return Strings.ExportC1Pdf; }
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
	/// Represents outputter that exports data to the C1 PDF format.
	/// </summary>
	public class C1PdfFilter : GraphicsFilter
	{
		#region fields
		private bool _embedFonts = false;
		private bool _useOutlines = true;
		private bool _useCompression = true;
		/// <summary>
		/// PDF/A is on by default, and while it is on the EmbedFonts setting is ignored.
		/// </summary>
		private bool _pdfACompatible = true;
		private bool _useJpegCompression = false;
		/// <summary>
		/// This stays null until the PdfSecurityOptions getter is read; while it is null no
		/// security is applied.
		/// </summary>
		private PdfSecurityOptions _pdfSecurity = null;

		[CLSCompliant(false)]
		protected internal C1PdfDocument m_pdf = null;
		protected C1PdfGraphics m_graphics = null;


		private int _numberOfExportedPages;
		#endregion

		#region implementation
		/// <summary>
		/// Initializes the C1PdfDocument object and graphics interface.
		/// </summary>
		protected override void Init()
		{
			// The document must exist before InitPdfDoc configures it and before the graphics
			// object is bound to it.
			m_pdf = new C1PdfDocument();
			InitPdfDoc();
			m_graphics = new C1PdfGraphics(m_pdf);
		}

		/// <summary>
		/// Set the properties of C1PdfDocument and its C1PdfDocumentInfo.
		/// </summary>
		protected void InitPdfDoc()
		{
			// The page counter is reset here so the first ExportPage reuses the document's initial
			// page.
			_numberOfExportedPages = 0;

			// PDF/A takes priority: font embedding is set only when PDF/A is off.
			if (this.PdfACompatible)
				m_pdf.ConformanceLevel = PdfAConformanceLevel.PdfA2b;
			else if (this.EmbedFonts)
				m_pdf.FontType = PdfFontType.Embedded;

			if (UseJpegCompression)
				m_pdf.SaveAllImagesAsJpeg = true;

			m_pdf.Compression = UseCompression ? CompressionLevel.DefaultCompression : CompressionLevel.NoCompression;

			//init info
			C1.Pdf.PdfDocumentInfo info = m_pdf.DocumentInfo;

			// Filter-level document info overrides the document's own; either may be null.
			DocumentInfo thisDocInfo = (DocumentInfo != null) ? DocumentInfo : this.Document.DocumentInfo;

			// Producer falls back to a fixed name when no info is given or its Producer is empty.
			info.Producer = string.IsNullOrEmpty(thisDocInfo?.Producer) ? "VelteNor FlexReport" : thisDocInfo.Producer;
			if (thisDocInfo != null) {

				info.Title = thisDocInfo.Title;
				info.Author = thisDocInfo.Author;
				info.Subject = thisDocInfo.Subject;
				string[] keywords = thisDocInfo.Keywords;
				if (keywords != null && keywords.Length != 0) {
					System.Text.StringBuilder keywordsResult = new System.Text.StringBuilder();
					foreach (string keyword in keywords) {
						// Each keyword entry may hold several keys separated by tabs or line
						// breaks; empty keys are dropped and the rest are joined with ", ", e.g.
						// {"a\tb", " "} gives "a, b".
						string[] keys = keyword.Split(new char[] { '\t', '\n', '\r' });
						foreach (string key in keys) {
							string newKey = key.Trim();
							if (newKey != string.Empty) {
								if (keywordsResult.Length > 0)
									keywordsResult.Append(", ");
								keywordsResult.Append(newKey);
							}
						}
					}
					// If no non-empty keys remain, Keywords is not set at all.
					if (keywordsResult.Length > 0)
						info.Keywords = keywordsResult.ToString();
				}
				info.Creator = thisDocInfo.Creator;
			}

			if (_pdfSecurity != null)
			{
				C1.Pdf.PdfSecurity sec = m_pdf.Security;
				// Security is applied as soon as the options object has been created, even with
				// empty passwords.
				PdfSecurityOptions securityOpt = PdfSecurityOptions;
				sec.AllowCopyContent = securityOpt.AllowCopyContent;
				sec.AllowEditAnnotations = securityOpt.AllowEditAnnotations;
				sec.AllowEditContent = securityOpt.AllowEditContent;
				sec.AllowPrint = securityOpt.AllowPrint;
				sec.OwnerPassword = securityOpt.OwnerPassword;
				sec.UserPassword = securityOpt.UserPassword;
				sec.Encryption = securityOpt.EncryptionType;
			}
		}

		/// <summary>
		/// Clears the document and dispose the graphics.
		/// </summary>
		protected override void Deinit()
		{
			// The document is cleared, not disposed, so this filter keeps m_pdf after the export.
			m_pdf.Clear();

			m_graphics.Dispose();
			m_graphics = null;
		}

		/// <summary>
		/// Adds the bookmarks to the PDF document.
		/// </summary>
		/// <param name="outlines">Bookmarks collection.</param>
		private void AddOutlineNodes(OutlineNodeCollection outlines)
		{
			foreach( OutlineNode on in outlines )
			{
				C1LinkTargetBase targ = on.LinkTarget;
				if( targ is C1LinkTargetPage )
				{
					int pageNumber = (targ as C1LinkTargetPage).PageIndex;
					// Page targets link to the top of the target page.
					m_pdf.AddBookmark(on.Caption, on.Level, pageNumber, 0);
				}
				else if( targ is C1LinkTarget )
				{
					string bookmark = ((C1LinkTarget)targ).Bookmark;
					m_pdf.AddBookmark(on.Caption, on.Level, bookmark);
				}

				// Children are added straight after their parent, keeping the outline order depth
				// first; nesting comes from each node's Level.
				if( on.HasChildren )
					AddOutlineNodes( on.Children );
			}
		}

		/// <summary>
		/// Adds Outline nodes if needed and saves the document.
		/// </summary>
		protected override void ExportFinished()
		{
			// Outlines are added only when the UseOutlines setting is on.
			if (UseOutlines)
				AddOutlineNodes(Document.Outlines);

			m_pdf.Save( GetMainStream() );
		}

		/// <summary>
		/// Creates a new page or draws on the current for the given C1Page instance.
		/// </summary>
		/// <param name="page">The C1Page instance to draw.</param>
		protected override void ExportPage(C1Page page)
		{
			// The document already has one page, so a new page is added only from the second
			// exported page on.
			if (_numberOfExportedPages > 0)
				this.m_pdf.NewPage();

			// The page size is set before drawing so that PageRectangle below reflects this page.
			this.m_pdf.PageSize = new SizeF(
				(float)Unit.Convert( page.FullWidth, this.Document.MeasurementUnits, UnitTypeEnum.Point ),
					(float)Unit.Convert( page.FullHeight, this.Document.MeasurementUnits, UnitTypeEnum.Point ) );

			// The scale maps device-independent pixels to points; at 96 dip and 72 points per inch
			// it is 0.75.
			double ex = this.m_pdf.PageSize.Width / Unit.Convert( page.FullWidth, this.Document.MeasurementUnits, UnitTypeEnum.Dip );
			double ey = this.m_pdf.PageSize.Height / Unit.Convert( page.FullHeight, this.Document.MeasurementUnits, UnitTypeEnum.Dip );
			// The transform is saved with "q", scaled, and shifted so the scaled content stays at
			// the page top; the matching "Q" below restores it.
			m_pdf.Write("q\r\n{0} 0 0 {1} {2} {3} cm\r\n", FormatNumber(ex), FormatNumber(ey), FormatNumber(0), FormatNumber(0 + m_pdf.PageRectangle.Height*(1-ey)));
			m_graphics.PageScale( ex, ey );
			m_graphics.Reset();

			page.Draw(m_graphics, new C1.Interop.Point(0, 0), null, null, DrawAttrs.Default);

			m_pdf.Write("Q\r\n");
			_numberOfExportedPages++;
		}

		internal string FormatNumber(double v)
		{
			// The invariant culture keeps "." as the decimal separator inside PDF operators; at
			// most 3 decimals, e.g. 0.75 stays "0.75".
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
		/// Gets or sets a value which indicates if this C1PdfFilter must produce PDF-A compatible document.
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
		/// Gets or sets a value whether to use JPEG compression algorithm.
		/// </summary>
		/// <remarks>If this property is true, images with no transparency will be exported as JPEGs instead of Flate compressed raw data.</remarks>
		public bool UseJpegCompression
		{
			get { return _useJpegCompression;  }
			set { _useJpegCompression = value; }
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
				return C1.Document.Export.ExportProvider.PdfExportProviderC1Pdf;
			}
		}
	}
}
