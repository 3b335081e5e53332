using GrapeCity.Documents.Drawing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SizeF = System.Drawing.SizeF;

namespace C1.Excel
{
	/// <summary>
	/// Specifies print settings used in when an XLSheet is exported to a file or stream.
	/// </summary>
	public class XLPrintSettings : ICloneable
	{
		object ICloneable.Clone() { return this.Clone(); }
		/// <summary>
		/// Creates a copy of this XLPrintSettings.
		/// </summary>
		public XLPrintSettings Clone()
		{
			// This is a shallow copy: picture shapes are shared with the original, while strings
			// and value fields are independent.
			return (XLPrintSettings)this.MemberwiseClone();
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public XLPrintSettings()
		{
			// -1 marks each margin as unset. Unset margins are not written, and the header and
			// footer margins then take their values from the top and bottom margins in WriteTo.
			this.MarginLeft = this.MarginRight = this.MarginTop = this.MarginBottom = this.MarginHeader = this.MarginFooter = -1;

			this.m_optimizeFlags = (uint)PrintOption.Portrait;

			// initialize to Excel's default values
			this.Init();

			this.fitPagesAcrossCount = this.fitPagesDownCount = -1;
			// This is the initial WsBool bit set. Bit 256 is the fit-to-page bit read by
			// AutoScaleEnabled.
			this.m_wsBool = 0x0CC1;
		}

		// initialize to Excel's default values
		private void Init()
		{
			this.SetOptFlag(PrintOption.Portrait, true);

			this.m_nScale = 100;
			this.paperKindCode = -1;
			this.m_Copies = 1;
			this.m_headerFooterFlags = (UInt16)(PageOptionFlag.ScaleWithDocument2 | PageOptionFlag.AlignWithMargins2);
			this.m_res_x = 600;
			this.m_res_y = 600;
		}

		/// <summary>
		/// Gets or sets the header text.
		/// </summary>
		public string Header
		{
			get { return (m_header == null) ? string.Empty : m_header; }
			set { this.m_header = value; }
		}
		string m_header;

		/// <summary>
		/// Gets or sets the footer text.
		/// </summary>
		public string Footer
		{
			get { return (m_footer == null) ? string.Empty : m_footer; }
			set { this.m_footer = value; }
		}
		string m_footer;

		/// <summary>
		/// Gets or sets whether the printout is centered horizontally.
		/// </summary>
		public bool CenterHorizontal
		{
			get { return this.m_hCenter; }
			set { this.m_hCenter = value; }
		}
		bool m_hCenter;

		/// <summary>
		/// Gets or sets whether the printout is centered vertically.
		/// </summary>
		public bool CenterVertical
		{
			get { return this.m_vCenter; }
			set { this.m_vCenter = value; }
		}
		bool m_vCenter;

		/// <summary>
		/// Gets or sets the left margin (used when printing or when exporting to PDF).
		/// Negative value indicates that sheet setting should be used.
		/// </summary>
		public double MarginLeft
		{
			get { return this.m_left; }
			set { this.m_left = value; }
		}
		double m_left;

		/// <summary>
		/// Gets or sets the right margin (used when printing or when exporting to PDF).
		/// Negative value indicates that sheet setting should be used.
		/// </summary>
		public double MarginRight
		{
			get { return this.m_right; }
			set { this.m_right = value; }
		}
		double m_right;

		/// <summary>
		/// Gets or sets the top margin (used when printing or when exporting to PDF).
		/// Negative value indicates that sheet setting should be used.
		/// </summary>
		public double MarginTop
		{
			get { return this.m_top; }
			set { this.m_top = value; }
		}

		/// <summary>
		/// Gets or sets the bottom margin (used when printing or when exporting to PDF).
		/// Negative value indicates that sheet setting should be used.
		/// </summary>
		public double MarginBottom
		{
			get { return this.m_bottom; }
			set { this.m_bottom = value; }
		}

		/// <summary>
		/// Gets or sets the header margin (used when printing or when exporting to PDF).
		/// Negative value indicates that sheet setting should be used.
		/// </summary>
		public double MarginHeader
		{
			get { return this.m_header_margin; }
			set { this.m_header_margin = value; }
		}

		/// <summary>
		/// Gets or sets the footer margin (used when printing or when exporting to PDF).
		/// Negative value indicates that sheet setting should be used.
		/// </summary>
		public double MarginFooter
		{
			get { return this.m_footer_margin; }
			set { this.m_footer_margin = value; }
		}

		/// <summary>
		/// Gets or sets whether the printout includes row and column headings.
		/// </summary>
		public bool PrintHeaders
		{
			get { return this.m_printHeaders; }
			set { this.m_printHeaders = value; }
		}
		bool m_printHeaders;

		/// <summary>
		/// Gets or sets whether the printout includes grid lines.
		/// </summary>
		public bool PrintGridlines
		{
			get { return this.m_printGridlines; }
			set { this.m_printGridlines = value; }
		}
		bool m_printGridlines;

		/// <summary>
		/// Gets or sets the paper size kind (pre-defined) for the printout.
		/// See GrapeCity.Documents.Common.PaperKind documentation.
		/// </summary>
		public short PaperKind
		{
			// A negative code, which is the default, means no paper was chosen, and A4 is
			// reported. Codes outside the enum reach GetPaperSize and map to Letter.
			get { return (this.paperKindCode < 0) ? (short)GrapeCity.Documents.Common.PaperKind.A4 : this.paperKindCode; }
			set { this.paperKindCode = value; }
		}

		/// <summary>
		/// Returns the paper size for the printout.
		/// </summary>
		public SizeF PaperSize
		{
			get { return GetPaperSize((GrapeCity.Documents.Common.PaperKind)this.PaperKind); }
		}

		/// <summary>
		/// Gets or sets scaling percentage for the printout.
		/// </summary>
		public int ScalingFactor
		{
			// Stored values below 10, including 0 or negative values read from a file, are
			// reported and written as 10.
			get { return (this.m_nScale < 10) ? 10 : this.m_nScale; }
			set
			{
				// The value is cast to short before comparing, so values above 32767 wrap. Any
				// real change turns off autoScaleFlag, but the WsBool fit bit stays as it is.
				if (this.m_nScale != (short)value)
				{
					this.m_nScale = (short)value;
					this.autoScaleFlag = false;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the printout should be scaled automatically to fit the page (overrides ScalingFactor).
		/// </summary>
		public bool AutoScale
		{
			// This is true if either the in-memory flag or the WsBool bit (256) is set. A loaded
			// WsBool with bit 256 therefore reports AutoScale even though autoScaleFlag is false.
			get { return (this.autoScaleFlag || this.AutoScaleEnabled); }
			set
			{ 
				this.m_wsBool = (value) ? (short)((ushort)this.m_wsBool | 256) : (short)(this.m_wsBool & ~256);
				autoScaleFlag = value;
			}
		}

		internal bool AutoScaleEnabled
		{
			get { return (m_wsBool & 256) != 0; }
			set
			{
				m_wsBool = (value) ? (short)((ushort)m_wsBool | 256) : (short)(m_wsBool & ~256);
			}
		}

		internal bool HasHeaderOrFooter
		{
			get
			{
				return Header.Length > 0 || Footer.Length > 0 ||
					HeaderEven.Length > 0 || FooterEven.Length > 0 ||
					HeaderFirst.Length > 0 || FooterFirst.Length > 0;
			}
		}

		/// <summary>
		/// Sets header/footer flags, depending on values of the corresponding raw
		/// text header/footer val-s (header/footer, even, first).
		/// </summary>
		/// <param name="header">'Raw content of main page header.</param>
		/// <param name="footer">'Raw content of main page footer.</param>
		/// <param name="flag0">Flag to operate upon.</param>
		private void SetAltHeaderFooterFlag(string header, string footer, PageOptionFlag flag0)
		{
			// The flag stays set while either the header or the footer of the pair has text. The
			// setters pass the stored partner field, which may be null, together with the new
			// value.
			bool _even = !(string.IsNullOrEmpty(header) && string.IsNullOrEmpty(footer));
			if (!_even)
			{
				this.m_headerFooterFlags &= (UInt16)~(uint)flag0;
			}
			else
			{
				this.m_headerFooterFlags |= (UInt16)flag0;
			}
		}

		/// <summary>
		/// Gets or sets the header text for even pages.
		/// </summary>
		public string HeaderEven
		{
			get { return (this.m_heven == null) ? string.Empty : this.m_heven; }
			set
			{
				SetAltHeaderFooterFlag(value, this.m_feven, PageOptionFlag.EvenHeaderFooter);
				this.m_heven = value;
			}
		}		

		/// <summary>
		/// Gets or sets the footer text for even pages.
		/// </summary>
		public string FooterEven
		{
			get { return (this.m_feven == null) ? string.Empty : this.m_feven; }
			set
			{
				SetAltHeaderFooterFlag(this.m_heven, value, PageOptionFlag.EvenHeaderFooter);
				this.m_feven = value;
			}
		}

		/// <summary>
		/// Gets or sets the header text for the first page.
		/// </summary>
		public string HeaderFirst
		{
			get { return (this.m_hfirst == null) ? string.Empty : this.m_hfirst; }
			set
			{
				SetAltHeaderFooterFlag(value, this.m_ffirst, PageOptionFlag.FirstHeaderFooter);
				this.m_hfirst = value;
			}
		}

		/// <summary>
		/// Gets or sets the footer text for the first page.
		/// </summary>
		public string FooterFirst
		{
			get { return (this.m_ffirst == null) ? string.Empty : this.m_ffirst; }
			set
			{
				SetAltHeaderFooterFlag(this.m_hfirst, value, PageOptionFlag.FirstHeaderFooter);
				this.m_ffirst = value;
			}
		}

		/// <summary>
		/// Gets or sets whether headers and footers should be scaled if sheet is scaled.
		/// </summary>
		public bool ScaleWithDocument
		{
			get { return (this.m_headerFooterFlags & (UInt16)PageOptionFlag.ScaleWithDocument2) != 0; }
			set { this.m_headerFooterFlags = (value) ? (UInt16)(this.m_headerFooterFlags | (UInt16)PageOptionFlag.ScaleWithDocument2) : (UInt16)(this.m_headerFooterFlags & ~(UInt16)PageOptionFlag.ScaleWithDocument2); }
		}

		/// <summary>
		/// Gets or sets whether headers and footers should be aligned horizontally with sheet margins.
		/// </summary>
		public bool AlignWithMargins
		{
			get { return (this.m_headerFooterFlags & (UInt16)PageOptionFlag.AlignWithMargins2) != 0; }
			set { this.m_headerFooterFlags = (value) ? (UInt16)(this.m_headerFooterFlags | (UInt16)PageOptionFlag.AlignWithMargins2) : (UInt16)(this.m_headerFooterFlags & ~(UInt16)PageOptionFlag.AlignWithMargins2); }
		}

		internal bool NeedsRefresh
		{
			get { return (this.m_wsBool & 64) != 0; }
			set
			{
				this.m_wsBool = (value) ? (short)((ushort)this.m_wsBool | 64) : (short)(this.m_wsBool & ~64);
			}
		}

		internal bool NeedsRepaginate
		{
			get { return (this.m_wsBool & 128) != 0; }
			set
			{
				this.m_wsBool = (value) ? (short)((ushort)this.m_wsBool | 128) : (short)(this.m_wsBool & ~128);
			}
		}

		/// <summary>
		/// Gets or sets the starting page number for the printout.
		/// </summary>
		public int StartPage
		{
			get { return (this.m_pageStart <= 0) ? 1 : this.m_pageStart; }
			set
			{
				// A value below 1 only clears the CustomStartPage flag and leaves the old stored
				// page, but the getter still reports that stored page.
				if (value < 1)
				{
					this.SetOptFlag(PrintOption.CustomStartPage, false);
				}
				else
				{
					this.m_pageStart = (short)value;
					this.SetOptFlag(PrintOption.CustomStartPage, true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of pages to print across.
		/// </summary>
		public int FitPagesAcross
		{
			// The constructor and an unread Setup keep -1 here; it is reported and written as 0.
			get { return (this.fitPagesAcrossCount < 0) ? 0 : this.fitPagesAcrossCount; }
			set
			{
				if (value < 0)
					value = 0;

				// Setting a count above zero turns AutoScale on. Setting it back to zero does not
				// turn AutoScale off.
				if (this.fitPagesAcrossCount != (short)value)
				{
					this.fitPagesAcrossCount = (short)value;
					if (value > 0)
					{
						this.AutoScale = true;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of pages to print down.
		/// </summary>
		public int FitPagesDown
		{
			get { return (this.fitPagesDownCount < 0) ? 0 : this.fitPagesDownCount; }
			set
			{
				if (value < 0)
					value = 0;

				if (this.fitPagesDownCount != (short)value)
				{
					this.fitPagesDownCount = (short)value;
					if (value > 0)
					{
						this.AutoScale = true;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of copies to print. Default is 1.
		/// </summary>
		public int Copies
		{
			// A stored zero or negative value is reported and written as 1. The setter itself can
			// store 0.
			get { return (this.m_Copies <= 0) ? 1 : this.m_Copies; }
			set
			{
				if (value < 0)
					value = 0;
				this.m_Copies = (short)value;
			}
		}

		/// <summary>
		/// Gets or sets whether to print pages in rows instead of columns.
		/// </summary>
		public bool PrintPagesInRows
		{
			get { return this.optFlag(PrintOption.PrintPagesInRows2); }
			set { this.SetOptFlag(PrintOption.PrintPagesInRows2, value); }
		}

		/// <summary>
		/// Gets or sets whether to print in landscape mode instead of portrait.
		/// </summary>
		public bool Landscape
		{
			// Landscape is reported only when neither Portrait nor LandscapeOverride is set.
			// Setting it always clears LandscapeOverride, so a loaded override is lost.
			get { return !this.optFlag(PrintOption.LandscapeOverride) && !this.optFlag(PrintOption.Portrait); }
			set
			{
				this.SetOptFlag(PrintOption.Portrait, !value);
				this.SetOptFlag(PrintOption.LandscapeOverride, false);
			}
		}

		/// <summary>
		/// Gets or sets whether to print black and white instead of color.
		/// </summary>
		public bool BlackAndWhite
		{
			get { return this.optFlag(PrintOption.BlackAndWhite2); }
			set { this.SetOptFlag(PrintOption.BlackAndWhite2, value); }
		}

		/// <summary>
		/// Gets or sets whether to print in draft quality instead of normal.
		/// </summary>
		public bool DraftQuality
		{
			get { return this.optFlag(PrintOption.DraftQuality2); }
			set { this.SetOptFlag(PrintOption.DraftQuality2, value); }
		}

		/// <summary>
		/// Gets or sets the picture to use in the left position in the header.
		/// </summary>
		/// <remarks>Must be of type XLPictureShape.</remarks>
		public object HeaderPictureLeft
		{
			get { return this.m_headerPictureLeft; }
			set { this.m_SetPictureVal(value, ref m_headerPictureLeft); }
		}

		/// <summary>
		/// Gets or sets the picture to use in the center position in the header.
		/// </summary>
		/// <remarks>Must be of type XLPictureShape.</remarks>
		public object HeaderPictureCenter
		{
			get { return this.m_headerPictureCenter; }
			set { this.m_SetPictureVal(value, ref m_headerPictureCenter); }
		}

		/// <summary>
		/// Gets or sets the picture to use in the right position in the header.
		/// </summary>
		/// <remarks>Must be of type XLPictureShape.</remarks>
		public object HeaderPictureRight
		{
			get { return this.m_headerPictureRight; }
			set { this.m_SetPictureVal(value, ref m_headerPictureRight); }
		}

		/// <summary>
		/// Gets or sets the picture to use in the left position in the footer.
		/// </summary>
		/// <remarks>Must be of type XLPictureShape.</remarks>
		public object FooterPictureLeft
		{
			get { return this.m_footerPictureLeft; }
			set { this.m_SetPictureVal(value, ref m_footerPictureLeft); }
		}

		/// <summary>
		/// Gets or sets the picture to use in the center position in the footer.
		/// </summary>
		/// <remarks>Must be of type XLPictureShape.</remarks>
		public object FooterPictureCenter
		{
			get { return this.m_footerPictureCenter; }
			set { this.m_SetPictureVal(value, ref m_footerPictureCenter); }
		}

		/// <summary>
		/// Gets or sets the picture to use in the right position in the footer.
		/// </summary>
		/// <remarks>Must be of type XLPictureShape.</remarks>
		public object FooterPictureRight
		{
			get { return this.m_footerPictureRight; }
			set { this.m_SetPictureVal(value, ref m_footerPictureRight); }
		}

		/// <summary>
		/// A null value clears the slot. An Image is wrapped in a new XLPictureShape, and any other
		/// type throws. Every accepted change rebuilds the header and footer placeholders.
		/// </summary>
		private void m_SetPictureVal(object value, ref XLPictureShape out_pic)
		{
			if (value == null)
			{
				out_pic = null;
				this.ResolvePlaceholders(); // update picture placeholders in headers and footers
			}
			else if (value is XLPictureShape)
			{
				out_pic = (XLPictureShape)value;
				this.ResolvePlaceholders();
			}
			else if (value is Image)
			{
				out_pic = new XLPictureShape((Image)value);
				this.ResolvePlaceholders();
			}
			else
			{
				throw new ArgumentException("Header/FooterPicture value must be Image or XLPictureShape.");
			}
		}

		/// <summary>
		/// The sizes are in points (1/72 inch); for example, Letter is 8.5 × 11 in = 612 × 792. Any
		/// kind not listed falls back to Letter.
		/// </summary>
		internal static SizeF GetPaperSize(GrapeCity.Documents.Common.PaperKind paperKind)
		{
			switch (paperKind)
			{
				case GrapeCity.Documents.Common.PaperKind.A2:			return new SizeF(1190.6f, 1683.8f);
				case GrapeCity.Documents.Common.PaperKind.A3:			return new SizeF(841.9f, 1190.6f);
				case GrapeCity.Documents.Common.PaperKind.A3Extra:		return new SizeF(912.8f, 1261.4f);
				case GrapeCity.Documents.Common.PaperKind.A3ExtraTransverse: 
																		return new SizeF(912.8f, 1261.4f);
				case GrapeCity.Documents.Common.PaperKind.A3Rotated:	return new SizeF(1190.6f, 841.9f);
				case GrapeCity.Documents.Common.PaperKind.A3Transverse: return new SizeF(841.9f, 1190.6f);
				case GrapeCity.Documents.Common.PaperKind.A4:			return new SizeF(595.3f, 841.9f);
				case GrapeCity.Documents.Common.PaperKind.A4Extra:		return new SizeF(669f, 912.8f);
				case GrapeCity.Documents.Common.PaperKind.A4Plus:		return new SizeF(595.3f, 935.4f);
				case GrapeCity.Documents.Common.PaperKind.A4Rotated:	return new SizeF(841.9f, 595.3f);
				case GrapeCity.Documents.Common.PaperKind.A4Small:		return new SizeF(595.3f, 841.9f);
				case GrapeCity.Documents.Common.PaperKind.A4Transverse:	return new SizeF(595.3f, 841.9f);
				case GrapeCity.Documents.Common.PaperKind.A5:			return new SizeF(419.5f, 595.3f);
				case GrapeCity.Documents.Common.PaperKind.A5Extra:		return new SizeF(493.2f, 666.1f);
				case GrapeCity.Documents.Common.PaperKind.A5Rotated:	return new SizeF(595.3f, 419.5f);
				case GrapeCity.Documents.Common.PaperKind.A5Transverse:	return new SizeF(419.5f, 595.3f);
				case GrapeCity.Documents.Common.PaperKind.A6:			return new SizeF(297.6f, 419.5f);
				case GrapeCity.Documents.Common.PaperKind.A6Rotated:	return new SizeF(419.5f, 297.6f);
				case GrapeCity.Documents.Common.PaperKind.APlus:		return new SizeF(643.5f, 1009.1f);
				case GrapeCity.Documents.Common.PaperKind.B4:			return new SizeF(708.7f, 1000.6f);
				case GrapeCity.Documents.Common.PaperKind.B4Envelope:	return new SizeF(708.7f, 1000.6f);
				case GrapeCity.Documents.Common.PaperKind.B4JisRotated:	return new SizeF(1031.8f, 728.5f);
				case GrapeCity.Documents.Common.PaperKind.B5:			return new SizeF(498.9f, 708.7f);
				case GrapeCity.Documents.Common.PaperKind.B5Envelope:	return new SizeF(498.9f, 708.7f);
				case GrapeCity.Documents.Common.PaperKind.B5Extra:		return new SizeF(569.8f, 782.4f);
				case GrapeCity.Documents.Common.PaperKind.B5JisRotated:	return new SizeF(728.5f, 515.9f);
				case GrapeCity.Documents.Common.PaperKind.B5Transverse:	return new SizeF(515.9f, 728.5f);
				case GrapeCity.Documents.Common.PaperKind.B6Envelope:	return new SizeF(498.9f, 354.3f);
				case GrapeCity.Documents.Common.PaperKind.B6Jis:		return new SizeF(362.8f, 515.9f);
				case GrapeCity.Documents.Common.PaperKind.B6JisRotated:	return new SizeF(515.9f, 362.8f);
				case GrapeCity.Documents.Common.PaperKind.BPlus:		return new SizeF(864.6f, 1380.5f);
				case GrapeCity.Documents.Common.PaperKind.C3Envelope:	return new SizeF(918.4f, 1298.3f);
				case GrapeCity.Documents.Common.PaperKind.C4Envelope:	return new SizeF(649.1f, 918.4f);
				case GrapeCity.Documents.Common.PaperKind.C5Envelope:	return new SizeF(459.2f, 649.1f);
				case GrapeCity.Documents.Common.PaperKind.C65Envelope:	return new SizeF(323.1f, 649.1f);
				case GrapeCity.Documents.Common.PaperKind.C6Envelope:	return new SizeF(323.1f, 459.2f);
				case GrapeCity.Documents.Common.PaperKind.CSheet:		return new SizeF(1224f, 1584f);
				case GrapeCity.Documents.Common.PaperKind.DLEnvelope:	return new SizeF(311.8f, 623.6f);
				case GrapeCity.Documents.Common.PaperKind.DSheet:		return new SizeF(1584f, 2448f);
				case GrapeCity.Documents.Common.PaperKind.ESheet:		return new SizeF(2448f, 3168f);
				case GrapeCity.Documents.Common.PaperKind.Executive:	return new SizeF(522f, 756f);
				case GrapeCity.Documents.Common.PaperKind.Folio:		return new SizeF(612f, 936f);
				case GrapeCity.Documents.Common.PaperKind.GermanLegalFanfold:
																		return new SizeF(612f, 936f);
				case GrapeCity.Documents.Common.PaperKind.GermanStandardFanfold:
																		return new SizeF(612f, 864f);
				case GrapeCity.Documents.Common.PaperKind.InviteEnvelope:
																		return new SizeF(623.6f, 623.6f);
				case GrapeCity.Documents.Common.PaperKind.IsoB4:		return new SizeF(708.7f, 1000.6f);
				case GrapeCity.Documents.Common.PaperKind.ItalyEnvelope:
																		return new SizeF(311.8f, 652f);
				case GrapeCity.Documents.Common.PaperKind.JapaneseDoublePostcard:
																		return new SizeF(566.9f, 419.5f);
				case GrapeCity.Documents.Common.PaperKind.JapaneseDoublePostcardRotated:
																		return new SizeF(419.5f, 566.9f);
				case GrapeCity.Documents.Common.PaperKind.JapanesePostcard:
																		return new SizeF(283.5f, 419.5f);
				case GrapeCity.Documents.Common.PaperKind.JapanesePostcardRotated:
																		return new SizeF(419.5f, 283.5f);
				case GrapeCity.Documents.Common.PaperKind.Ledger:		return new SizeF(1224f, 792f);
				case GrapeCity.Documents.Common.PaperKind.Legal:		return new SizeF(612f, 1008f);
				case GrapeCity.Documents.Common.PaperKind.LegalExtra:	return new SizeF(667.8f, 1080f);
				case GrapeCity.Documents.Common.PaperKind.Letter:		return new SizeF(612f, 792f);
				case GrapeCity.Documents.Common.PaperKind.LetterExtra:	return new SizeF(667.8f, 864f);
				case GrapeCity.Documents.Common.PaperKind.LetterExtraTransverse: 
																		return new SizeF(667.8f, 864f);
				case GrapeCity.Documents.Common.PaperKind.LetterPlus:	return new SizeF(612f, 933.1f);
				case GrapeCity.Documents.Common.PaperKind.LetterRotated: return new SizeF(792f, 612f);
				case GrapeCity.Documents.Common.PaperKind.LetterSmall:	return new SizeF(612f, 792f);
				case GrapeCity.Documents.Common.PaperKind.LetterTransverse: 
																		return new SizeF(595.8f, 792f);
				case GrapeCity.Documents.Common.PaperKind.MonarchEnvelope: 
																		return new SizeF(279f, 540f);
				case GrapeCity.Documents.Common.PaperKind.Note:			return new SizeF(612f, 792f);
				case GrapeCity.Documents.Common.PaperKind.Number10Envelope: 
																		return new SizeF(297f, 684f);
				case GrapeCity.Documents.Common.PaperKind.Number11Envelope: 
																		return new SizeF(324f, 747f);
				case GrapeCity.Documents.Common.PaperKind.Number12Envelope: 
																		return new SizeF(342f, 792f);
				case GrapeCity.Documents.Common.PaperKind.Number14Envelope: 
																		return new SizeF(360f, 828f);
				case GrapeCity.Documents.Common.PaperKind.Number9Envelope: 
																		return new SizeF(243.7f, 639f);
				case GrapeCity.Documents.Common.PaperKind.PersonalEnvelope: 
																		return new SizeF(261f, 468f);
				case GrapeCity.Documents.Common.PaperKind.Prc16K:		return new SizeF(413.9f, 609.4f);
				case GrapeCity.Documents.Common.PaperKind.Prc16KRotated:
																		return new SizeF(413.9f, 609.4f);
				case GrapeCity.Documents.Common.PaperKind.Prc32K:		return new SizeF(275f, 428f);
				case GrapeCity.Documents.Common.PaperKind.Prc32KBig:	return new SizeF(275f, 428f);
				case GrapeCity.Documents.Common.PaperKind.Prc32KBigRotated:
																		return new SizeF(275f, 428f);
				case GrapeCity.Documents.Common.PaperKind.Prc32KRotated:
																		return new SizeF(275f, 428f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber1:
																		return new SizeF(289.1f, 467.7f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber10:
																		return new SizeF(918.4f, 1298.3f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber10Rotated:
																		return new SizeF(1298.3f, 918.4f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber1Rotated:
																		return new SizeF(467.7f, 289.1f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber2:
																		return new SizeF(289.1f, 498.9f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber2Rotated:
																		return new SizeF(498.9f, 289.1f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber3:
																		return new SizeF(354.3f, 498.9f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber3Rotated:
																		return new SizeF(498.9f, 354.3f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber4:
																		return new SizeF(311.8f, 589.6f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber4Rotated:
																		return new SizeF(589.6f, 311.8f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber5:
																		return new SizeF(311.8f, 623.6f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber5Rotated:
																		return new SizeF(623.6f, 311.8f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber6:
																		return new SizeF(340.2f, 652f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber6Rotated:
																		return new SizeF(652f, 340.2f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber7:
																		return new SizeF(453.5f, 652f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber7Rotated:
																		return new SizeF(652f, 453.5f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber8:
																		return new SizeF(340.2f, 875.9f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber8Rotated:
																		return new SizeF(875.9f, 340.2f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber9:
																		return new SizeF(649.1f, 918.4f);
				case GrapeCity.Documents.Common.PaperKind.PrcEnvelopeNumber9Rotated:
																		return new SizeF(918.4f, 649.1f);
				case GrapeCity.Documents.Common.PaperKind.Quarto:		return new SizeF(609.4f, 779.5f);
				case GrapeCity.Documents.Common.PaperKind.Standard10x11: 
																		return new SizeF(720f, 792f);
				case GrapeCity.Documents.Common.PaperKind.Standard10x14: 
																		return new SizeF(720f, 1008f);
				case GrapeCity.Documents.Common.PaperKind.Standard11x17: 
																		return new SizeF(792f, 1224f);
				case GrapeCity.Documents.Common.PaperKind.Standard12x11: 
																		return new SizeF(864f, 792f);
				case GrapeCity.Documents.Common.PaperKind.Standard15x11: 
																		return new SizeF(1080f, 792f);
				case GrapeCity.Documents.Common.PaperKind.Standard9x11: 
																		return new SizeF(648f, 792f);
				case GrapeCity.Documents.Common.PaperKind.Statement:	return new SizeF(396f, 612f);
				case GrapeCity.Documents.Common.PaperKind.Tabloid:		return new SizeF(792f, 1224f);
				case GrapeCity.Documents.Common.PaperKind.TabloidExtra:	return new SizeF(841.7f, 1296f);
				case GrapeCity.Documents.Common.PaperKind.USStandardFanfold:
																		return new SizeF(1071f, 792f);
			}
			return GetPaperSize(GrapeCity.Documents.Common.PaperKind.Letter);
		}

		#region Reading/writing

		[System.Flags]
		private enum PrintOption : int
		{
			PrintPagesInRows2 = 1,
			Portrait = 2,
			ResetPending = 4,
			BlackAndWhite2 = 8,
			DraftQuality2 = 16,
			/// <summary>
			/// This alias has the same bit as DraftQuality2.
			/// </summary>
			DraftQualityAlias = 16,
			LandscapeOverride = 64,
			CustomStartPage = 128,
		}

		[System.Flags]
		private enum PageOptionFlag : ushort
		{
			EvenHeaderFooter = 1,
			FirstHeaderFooter = 2,
			ScaleWithDocument2 = 4,
			AlignWithMargins2 = 8,
		}

		internal void LoadFromReader(BiffReader reader)
		{
			switch(reader.RecordType)
			{
				case BiffRecordType.Header:
					this.Header = reader.ReadString();
					break;
				case BiffRecordType.Footer:
					this.Footer = reader.ReadString();
					break;
				case BiffRecordType.HCenter:
					this.m_hCenter = reader.ReadInt16() != 0;
					break;
				case BiffRecordType.VCenter:
					this.m_vCenter = reader.ReadInt16() != 0;
					break;
				case BiffRecordType.LeftMargin:
					this.m_left = reader.ReadDouble2();
					break;
				case BiffRecordType.RightMargin:
					this.m_right = reader.ReadDouble2();
					break;
				case BiffRecordType.TopMargin:
					this.m_top = reader.ReadDouble2();
					break;
				case BiffRecordType.BottomMargin:
					this.m_bottom = reader.ReadDouble2();
					break;
				case BiffRecordType.PrintHeaders:
					this.m_printHeaders = reader.ReadInt16() != 0;
					break;
				case BiffRecordType.PrintGridlines:
					this.m_printGridlines = reader.ReadInt16() != 0;
					break;
				case BiffRecordType.WsBool:
					this.m_wsBool = reader.ReadInt16();
					break;
				case BiffRecordType.Setup:
					{
						this.paperKindCode = reader.ReadInt16();
						this.m_nScale = reader.ReadInt16();
						this.m_pageStart = reader.ReadInt16();
						this.fitPagesAcrossCount = reader.ReadInt16();
						this.fitPagesDownCount = reader.ReadInt16();
						this.m_optimizeFlags = reader.ReadUInt16();
						this.m_res_x = reader.ReadInt16();
						this.m_res_y = reader.ReadInt16();
						this.m_header_margin = reader.ReadDouble2();
						this.m_footer_margin = reader.ReadDouble2();
						this.m_Copies = reader.ReadInt16();

						// When the record carries ResetPending, the paper, scale, copies,
						// resolution and header/footer flags return to their defaults. Start page,
						// fit counts and margins keep the values just read.
						if (this.optFlag(PrintOption.ResetPending))
						{
							this.Init();
						}
					}
					break;
				case BiffRecordType.HeaderFooter:
					{
						// These leading fields and the 16-byte GUID are read only to move past
						// them; their values are dropped.
						reader.ReadInt16();
						reader.ReadInt16();
						reader.ReadInt32();
						reader.ReadInt32();
						new Guid(reader.ReadBytes(0x10));
						// The flags are read before the alternate texts, but the
						// HeaderEven/FirstHeader setters below change the Even/First bits again to
						// match whether those texts are non-empty.
						this.m_headerFooterFlags = reader.ReadUInt16();
						var h = reader.ReadInt16();
						var f = reader.ReadInt16();
						var hfirst = reader.ReadInt16();
						var ffirst = reader.ReadInt16();

						if (h > 0)
						{
							this.HeaderEven = reader.ReadString();
						}

						if (f > 0)
						{
							this.FooterEven = reader.ReadString();
						}

						if (hfirst > 0)
						{
							this.HeaderFirst = reader.ReadString();
						}

						if (ffirst > 0)
						{
							this.FooterFirst = reader.ReadString();
						}
					}
					break;
			}
		}

		internal void WriteTo(BiffWriter writer)
		{
			// Placeholders are rebuilt before anything is written, so the Header/Footer records
			// and their lengths include the "&G" for each assigned picture.
			this.ResolvePlaceholders();

			writer.BeginRecord(BiffRecordType.WsBool);
			writer.WriteInt16(this.m_wsBool);
			writer.EndRecord();

			if (this.Header.Length > 0)
			{
				writer.BeginRecord(BiffRecordType.Header);
				writer.WriteString(this.Header);
				writer.EndRecord();
			}

			if (this.Footer.Length > 0)
			{
				writer.BeginRecord(BiffRecordType.Footer);
				writer.WriteString(this.Footer);
				writer.EndRecord();
			}

			if (this.CenterHorizontal)
			{
				writer.BeginRecord(BiffRecordType.HCenter);
				writer.WriteInt16((Int16)1);
				writer.EndRecord();
			}

			if (this.CenterVertical)
			{
				writer.BeginRecord(BiffRecordType.VCenter);
				writer.WriteInt16((Int16)1);
				writer.EndRecord();
			}

			if (this.MarginLeft >= 0)
			{
				writer.BeginRecord(BiffRecordType.LeftMargin);
				writer.WriteDouble(this.MarginLeft);
				writer.EndRecord();
			}

			if (this.MarginRight >= 0)
			{
				writer.BeginRecord(BiffRecordType.RightMargin);
				writer.WriteDouble(this.MarginRight);
				writer.EndRecord();
			}

			if (this.MarginTop >= 0)
			{
				writer.BeginRecord(BiffRecordType.TopMargin);
				writer.WriteDouble(this.MarginTop);
				writer.EndRecord();
			}

			if (this.MarginBottom >= 0)
			{
				writer.BeginRecord(BiffRecordType.BottomMargin);
				writer.WriteDouble(this.MarginBottom);
				writer.EndRecord();
			}

			double header = this.MarginHeader;
			if (header < 0)
			{
				// When no header margin is set, half the top margin is used; for example, a top
				// margin of 0.75 gives 0.375. If the top margin is also unset (-1), the result is
				// -0.5 and falls through to the 0.5 default below.
				header = this.MarginTop / 2;
			}
			if (header < 0)
			{
				header = .5;
			}
			double footer = this.MarginFooter;
			if (footer < 0)
			{
				footer = this.MarginBottom / 2;
			}
			if (footer < 0)
			{
				footer = .5;
			}

			// ResetPending is cleared before the Setup record is written. When that flag is set on
			// load, the Setup values are replaced by the defaults from Init.
			this.SetOptFlag(PrintOption.ResetPending, false);
			writer.BeginRecord(BiffRecordType.Setup);
			writer.WriteInt16(this.PaperKind);
			writer.WriteInt16((short)this.ScalingFactor);
			writer.WriteInt16((short)this.StartPage);
			writer.WriteInt16((short)this.FitPagesAcross);
			writer.WriteInt16((short)this.FitPagesDown);
			writer.WriteInt16((short)this.m_optimizeFlags);
			writer.WriteInt16(this.m_res_x);
			writer.WriteInt16(this.m_res_y);
			writer.WriteDouble(header);
			writer.WriteDouble(footer);
			writer.WriteInt16((short)this.Copies);
			writer.EndRecord();

			// The HeaderFooter record is left out only when the flags equal ScaleWithDocument
			// alone. The default set in Init also has AlignWithMargins, so a default instance
			// still writes the record.
			if (this.m_headerFooterFlags != (UInt16)PageOptionFlag.ScaleWithDocument2)
			{
				var f = Guid.Empty;
				writer.BeginRecord(BiffRecordType.HeaderFooter);
				writer.WriteInt16((Int16)2204);
				writer.WriteInt16((Int16)0);
				writer.WriteInt32((Int32)0);
				writer.WriteInt32((Int32)0);
				writer.WriteBytes(f.ToByteArray());
				writer.WriteInt16((short)this.m_headerFooterFlags);

				// Each length is written as the raw string length even when it is zero. The reader
				// reads a string only for counts above zero, and the strings keep this fixed
				// order: even header, even footer, first header, first footer.
				writer.WriteInt16((short)this.HeaderEven.Length);
				writer.WriteInt16((short)this.FooterEven.Length);
				writer.WriteInt16((short)this.HeaderFirst.Length);
				writer.WriteInt16((short)this.FooterFirst.Length);
				if (this.HeaderEven.Length > 0)
				{
					writer.WriteString(this.HeaderEven);
				}
				if (this.FooterEven.Length > 0)
				{
					writer.WriteString(this.FooterEven);
				}
				if (this.HeaderFirst.Length > 0)
				{
					writer.WriteString(this.HeaderFirst);
				}
				if (this.FooterFirst.Length > 0)
				{
					writer.WriteString(this.FooterFirst);
				}

				writer.EndRecord();
			}
		}

		// Checks a page setup option flag.
		private bool optFlag(PrintOption asked)
		{
			return (this.m_optimizeFlags & (uint)asked) != 0;
		}

		// Sets or clears a page setup option flag.
		private void SetOptFlag(PrintOption flag, bool value)
		{
			if (value)
			{
				this.m_optimizeFlags |= (uint)flag;
			}
			else
			{
				this.m_optimizeFlags &= ~(uint)flag;
			}
		}

		/// <summary>
		/// Gets the number of pictures used in headers or footers.
		/// </summary>
		internal int PictureCount
		{
			get
			{
				// Only slots holding a shape that has an image are counted. This matches the slots
				// for which m_AddIfValid inserts "&G".
				int cPict = 0;
				if (this.HeaderPictureLeft is XLPictureShape && ((XLPictureShape)this.HeaderPictureLeft).Image != null)
					++cPict;
				if (this.HeaderPictureCenter is XLPictureShape && ((XLPictureShape)this.HeaderPictureCenter).Image != null)
					++cPict;
				if (this.HeaderPictureRight is XLPictureShape && ((XLPictureShape)this.HeaderPictureRight).Image != null)
					++cPict;
				if (this.FooterPictureLeft is XLPictureShape && ((XLPictureShape)this.FooterPictureLeft).Image != null)
					++cPict;
				if (this.FooterPictureCenter is XLPictureShape && ((XLPictureShape)this.FooterPictureCenter).Image != null)
					++cPict;
				if (this.FooterPictureRight is XLPictureShape && ((XLPictureShape)this.FooterPictureRight).Image != null)
					++cPict;
				return cPict;
			}
		}

		internal bool TryAssignPicture(XLPictureShape pict)
		{
			if (pict == null)
				return false;

			bool result = false;

			// Set the descriptor
			string e = (pict.ShapeName.Length < 2) ? string.Empty : pict.ShapeName.Substring(0, 2);
			switch (e)
			{
				case "LH":
					this.HeaderPictureLeft = pict;
					result = true;
					break;
				case "CH":
					this.HeaderPictureCenter = pict;
					result = true;
					break;
				case "RH":
					this.HeaderPictureRight = pict;
					result = true;
					break;
				case "LF":
					this.FooterPictureLeft = pict;
					result = true;
					break;
				case "CF":
					this.FooterPictureCenter = pict;
					result = true;
					break;
				case "RF":
					this.FooterPictureRight = pict;
					result = true;
					break;
				default:
					break;
			}
			return result;
		}

		// Inserts picture placeholders (&G) into headers and footers.
		internal void ResolvePlaceholders()
		{
			// Header and Footer are always rebuilt, even when empty, so a picture alone still
			// makes a "&G" section. The even and first-page texts are rebuilt only when non-empty,
			// because setting them also flips the alternate header/footer flags.
			Header = m_NextHeader(Header);
			Footer = m_NextFooter(Footer);
			if (HeaderEven.Length > 0)
				HeaderEven = m_NextHeader(HeaderEven);
			if (FooterEven.Length > 0)
				FooterEven = m_NextFooter(FooterEven);
			if (HeaderFirst.Length > 0)
				HeaderFirst = m_NextHeader(HeaderFirst);
			if (FooterFirst.Length > 0)
				FooterFirst = m_NextFooter(FooterFirst);
		}

		private static void m_AddIfValid(XLPictureShape pict, List<string> dest)
		{
			// At most one "&G" is added per section, so running this again on text it already
			// produced adds nothing new. A section with text but no picture keeps its text, and a
			// removed picture does not take out an "&G" already in the text.
			if (pict != null && pict.Image != null && !dest.Contains("&G"))
				dest.Add("&G");
		}

		/// <summary>
		/// The source is split into left, center and right sections by the &amp;L/&amp;C/&amp;R
		/// codes. All three lists are always created, even for null or empty input.
		/// </summary>
		private static void m_Parse(string source, out List<string> dest1, out List<string> dest2, out List<string> dest3)
		{
			dest1 = new List<string>();
			dest2 = new List<string>();
			dest3 = new List<string>();

			if (source == null || source.Length == 0)
				return;

			List<string> writeTo = null;
			var lst = source.Split('&');

			// With no '&' at all, the whole text goes to the center section. This matches how a
			// plain header without section codes is shown.
			if (lst.Length == 1)
			{
				dest2.Add(lst[0]); // text without section codes goes to the center
			}
			else
			{
				// The split removes the '&', so put it back
				// into each part after the first.
				for (int i = 0; i < lst.Length; i++)
				{
					// The split drops every '&', so each part after the first gets it back. An
					// empty part (from "&&") is not checked for a section code and is added as a
					// bare "&" to the current section, or dropped if no section has started yet.
					var s = ((i > 0) ? "&" : string.Empty) + lst[i];
					if (lst[i].Length > 0)
					{
						if (s.StartsWith("&L"))
						{
							s = s.Substring(2);
							writeTo = dest1;
						}
						else if (s.StartsWith("&C"))
						{
							s = s.Substring(2);
							writeTo = dest2;
						}
						else if (s.StartsWith("&R"))
						{
							s = s.Substring(2);
							writeTo = dest3;
						}
						else if (writeTo == null)
						{
							writeTo = dest2;
						}
					}

					if (writeTo != null)
						writeTo.Add(s);
				}
			}
		}

		// Splits a header into its left, center and right sections and
		// inserts the header picture placeholders.
		string m_NextHeader(string source)
		{
			List<string> lh, ch, rh;
			m_Parse(source, out lh, out ch, out rh);

			// Insert appropriate picture descriptors into the lists.
			m_AddIfValid(m_headerPictureLeft, lh);
			m_AddIfValid(m_headerPictureCenter, ch);
			m_AddIfValid(m_headerPictureRight, rh);

			// Output order is always left, center, right, whatever the order in the source. For
			// example, "&Rb&La" becomes "&La&Rb".
			return m_Format(lh, ch, rh);
		}

		// Splits a footer into its left, center and right sections and
		// inserts the footer picture placeholders.
		string m_NextFooter(string source)
		{
			List<string> lf, cf, rf;
			m_Parse(source, out lf, out cf, out rf);

			// Insert appropriate picture descriptors into the lists.
			m_AddIfValid(m_footerPictureLeft, lf);
			m_AddIfValid(m_footerPictureCenter, cf);
			m_AddIfValid(m_footerPictureRight, rf);

			return m_Format(lf, cf, rf);
		}

		static string m_Format(List<string> l, List<string> c, List<string> r)
		{
			var s = new StringBuilder();
			if (l != null && l.Count > 0)
			{
				s.Append("&L");
				foreach (var str in l)
					s.Append(str);
			}

			if (c!= null && c.Count > 0)
			{
				s.Append("&C");
				foreach (var str in c)
					s.Append(str);
			}

			if (r != null && r.Count > 0)
			{
				s.Append("&R");
				foreach (var str in r)
					s.Append(str);
			}

			return s.ToString();
		}

		#endregion

		#region object model

		double m_top, m_bottom;
		short m_nScale;
		short m_pageStart;
		internal short paperKindCode;
		internal short fitPagesAcrossCount;
		internal short fitPagesDownCount;
		internal bool autoScaleFlag;
		UInt32 m_optimizeFlags;
		short m_res_x, m_res_y;
		double m_header_margin, m_footer_margin;
		short m_Copies;
		short m_wsBool;
		UInt16 m_headerFooterFlags;
		string m_heven, m_feven, m_hfirst, m_ffirst;
		XLPictureShape m_headerPictureLeft, m_headerPictureCenter, m_headerPictureRight, m_footerPictureLeft, m_footerPictureCenter, m_footerPictureRight;
		#endregion
	}
}
